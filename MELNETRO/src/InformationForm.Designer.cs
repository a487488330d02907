namespace MELNETRO
{
    partial class InformationForm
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
            this.groupBox_Key = new System.Windows.Forms.GroupBox();
            this.label_Before = new System.Windows.Forms.Label();
            this.comboBox_Before = new System.Windows.Forms.ComboBox();
            this.label_After = new System.Windows.Forms.Label();
            this.comboBox_After = new System.Windows.Forms.ComboBox();
            this.checkBox_Date = new System.Windows.Forms.CheckBox();
            this.checkBox_Time = new System.Windows.Forms.CheckBox();
            this.groupBox_Show = new System.Windows.Forms.GroupBox();
            this.checkBox_Speech = new System.Windows.Forms.CheckBox();
            this.checkBox_Dialog = new System.Windows.Forms.CheckBox();
            this.label_Size = new System.Windows.Forms.Label();
            this.comboBox_Size = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.groupBox_Key.SuspendLayout();
            this.groupBox_Show.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Key
            // 
            this.groupBox_Key.Controls.Add(this.label_Before);
            this.groupBox_Key.Controls.Add(this.comboBox_Before);
            this.groupBox_Key.Controls.Add(this.label_After);
            this.groupBox_Key.Controls.Add(this.comboBox_After);
            this.groupBox_Key.Controls.Add(this.checkBox_Date);
            this.groupBox_Key.Controls.Add(this.checkBox_Time);
            this.groupBox_Key.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Key.Name = "groupBox_Key";
            this.groupBox_Key.Size = new System.Drawing.Size(300, 130);
            this.groupBox_Key.TabIndex = 0;
            this.groupBox_Key.TabStop = false;
            this.groupBox_Key.Text = "键盘输出";
            // 
            // label_Before
            // 
            this.label_Before.AutoSize = true;
            this.label_Before.Location = new System.Drawing.Point(15, 28);
            this.label_Before.Name = "label_Before";
            this.label_Before.Size = new System.Drawing.Size(65, 12);
            this.label_Before.TabIndex = 0;
            this.label_Before.Text = "数据前按键";
            // 
            // comboBox_Before
            // 
            this.comboBox_Before.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Before.Items.AddRange(new object[] {
            "无", "{BACK}", "{TAB}", "{ENTER}", "{PGUP}", "{PGDN}", "{End}", "{Home}", "{LEFT}", "{Up}", "{Right}", "{Down}", "{Delete}", "{Space}"});
            this.comboBox_Before.Location = new System.Drawing.Point(100, 24);
            this.comboBox_Before.Name = "comboBox_Before";
            this.comboBox_Before.Size = new System.Drawing.Size(180, 20);
            this.comboBox_Before.TabIndex = 1;
            // 
            // label_After
            // 
            this.label_After.AutoSize = true;
            this.label_After.Location = new System.Drawing.Point(15, 62);
            this.label_After.Name = "label_After";
            this.label_After.Size = new System.Drawing.Size(65, 12);
            this.label_After.TabIndex = 2;
            this.label_After.Text = "数据后按键";
            // 
            // comboBox_After
            // 
            this.comboBox_After.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_After.Items.AddRange(new object[] {
            "无", "{BACK}", "{TAB}", "{ENTER}", "{PGUP}", "{PGDN}", "{End}", "{Home}", "{LEFT}", "{Up}", "{Right}", "{Down}", "{Delete}", "{Space}"});
            this.comboBox_After.Location = new System.Drawing.Point(100, 58);
            this.comboBox_After.Name = "comboBox_After";
            this.comboBox_After.Size = new System.Drawing.Size(180, 20);
            this.comboBox_After.TabIndex = 3;
            // 
            // checkBox_Date
            // 
            this.checkBox_Date.AutoSize = true;
            this.checkBox_Date.Location = new System.Drawing.Point(17, 96);
            this.checkBox_Date.Name = "checkBox_Date";
            this.checkBox_Date.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Date.TabIndex = 4;
            this.checkBox_Date.Text = "日期输出";
            this.checkBox_Date.UseVisualStyleBackColor = true;
            // 
            // checkBox_Time
            // 
            this.checkBox_Time.AutoSize = true;
            this.checkBox_Time.Location = new System.Drawing.Point(120, 96);
            this.checkBox_Time.Name = "checkBox_Time";
            this.checkBox_Time.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Time.TabIndex = 5;
            this.checkBox_Time.Text = "时间输出";
            this.checkBox_Time.UseVisualStyleBackColor = true;
            // 
            // groupBox_Show
            // 
            this.groupBox_Show.Controls.Add(this.checkBox_Speech);
            this.groupBox_Show.Controls.Add(this.checkBox_Dialog);
            this.groupBox_Show.Controls.Add(this.label_Size);
            this.groupBox_Show.Controls.Add(this.comboBox_Size);
            this.groupBox_Show.Location = new System.Drawing.Point(12, 152);
            this.groupBox_Show.Name = "groupBox_Show";
            this.groupBox_Show.Size = new System.Drawing.Size(300, 90);
            this.groupBox_Show.TabIndex = 1;
            this.groupBox_Show.TabStop = false;
            this.groupBox_Show.Text = "显示设置";
            // 
            // checkBox_Speech
            // 
            this.checkBox_Speech.AutoSize = true;
            this.checkBox_Speech.Location = new System.Drawing.Point(17, 26);
            this.checkBox_Speech.Name = "checkBox_Speech";
            this.checkBox_Speech.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Speech.TabIndex = 0;
            this.checkBox_Speech.Text = "语音输出";
            this.checkBox_Speech.UseVisualStyleBackColor = true;
            // 
            // checkBox_Dialog
            // 
            this.checkBox_Dialog.AutoSize = true;
            this.checkBox_Dialog.Location = new System.Drawing.Point(17, 58);
            this.checkBox_Dialog.Name = "checkBox_Dialog";
            this.checkBox_Dialog.Size = new System.Drawing.Size(96, 16);
            this.checkBox_Dialog.TabIndex = 1;
            this.checkBox_Dialog.Text = "显示数字窗口";
            this.checkBox_Dialog.UseVisualStyleBackColor = true;
            // 
            // label_Size
            // 
            this.label_Size.AutoSize = true;
            this.label_Size.Location = new System.Drawing.Point(150, 60);
            this.label_Size.Name = "label_Size";
            this.label_Size.Size = new System.Drawing.Size(53, 12);
            this.label_Size.TabIndex = 2;
            this.label_Size.Text = "窗口大小";
            // 
            // comboBox_Size
            // 
            this.comboBox_Size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Size.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBox_Size.Location = new System.Drawing.Point(220, 56);
            this.comboBox_Size.Name = "comboBox_Size";
            this.comboBox_Size.Size = new System.Drawing.Size(60, 20);
            this.comboBox_Size.TabIndex = 3;
            this.comboBox_Size.SelectedIndex = 0;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(237, 252);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // InformationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 292);
            this.Controls.Add(this.groupBox_Key);
            this.Controls.Add(this.groupBox_Show);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输出及显示设置";
            this.VisibleChanged += new System.EventHandler(this.InformationForm_VisibleChanged);
            this.groupBox_Key.ResumeLayout(false);
            this.groupBox_Key.PerformLayout();
            this.groupBox_Show.ResumeLayout(false);
            this.groupBox_Show.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Key;
        private System.Windows.Forms.Label label_Before;
        private System.Windows.Forms.ComboBox comboBox_Before;
        private System.Windows.Forms.Label label_After;
        private System.Windows.Forms.ComboBox comboBox_After;
        private System.Windows.Forms.CheckBox checkBox_Date;
        private System.Windows.Forms.CheckBox checkBox_Time;
        private System.Windows.Forms.GroupBox groupBox_Show;
        private System.Windows.Forms.CheckBox checkBox_Speech;
        private System.Windows.Forms.CheckBox checkBox_Dialog;
        private System.Windows.Forms.Label label_Size;
        private System.Windows.Forms.ComboBox comboBox_Size;
        private System.Windows.Forms.Button button_OK;
    }
}
