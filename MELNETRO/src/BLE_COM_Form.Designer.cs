namespace MELNETRO
{
    partial class BLE_COM_Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.DGV_BLE = new System.Windows.Forms.DataGridView();
            this.button_Connect = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_BLE)).BeginInit();
            this.SuspendLayout();
            // 
            // DGV_BLE
            // 
            this.DGV_BLE.AllowUserToAddRows = false;
            this.DGV_BLE.AllowUserToDeleteRows = false;
            this.DGV_BLE.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGV_BLE.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.DGV_BLE.Location = new System.Drawing.Point(12, 12);
            this.DGV_BLE.MultiSelect = false;
            this.DGV_BLE.Name = "DGV_BLE";
            this.DGV_BLE.ReadOnly = true;
            this.DGV_BLE.RowHeadersVisible = false;
            this.DGV_BLE.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_BLE.Size = new System.Drawing.Size(420, 260);
            this.DGV_BLE.TabIndex = 0;
            // 
            // button_Connect
            // 
            this.button_Connect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(125)))), ((int)(((byte)(139)))));
            this.button_Connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Connect.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_Connect.Location = new System.Drawing.Point(332, 282);
            this.button_Connect.Name = "button_Connect";
            this.button_Connect.Size = new System.Drawing.Size(100, 31);
            this.button_Connect.TabIndex = 1;
            this.button_Connect.Text = "连接设备";
            this.button_Connect.UseVisualStyleBackColor = false;
            this.button_Connect.Click += new System.EventHandler(this.Button_Connect_Click);
            // 
            // BLE_COM_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 325);
            this.Controls.Add(this.DGV_BLE);
            this.Controls.Add(this.button_Connect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BLE_COM_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "配置设备";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BLE_COM_Form_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_BLE)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DGV_BLE;
        private System.Windows.Forms.Button button_Connect;
    }
}
