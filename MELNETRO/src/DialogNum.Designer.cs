namespace MELNETRO
{
    partial class DialogNum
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

        #region 窗体设计器生成的代码
        private System.Windows.Forms.PictureBox pictureBox_1;
        private System.Windows.Forms.PictureBox pictureBox_2;
        private System.Windows.Forms.PictureBox pictureBox_3;
        private System.Windows.Forms.PictureBox pictureBox_4;
        private System.Windows.Forms.PictureBox pictureBox_5;
        private System.Windows.Forms.PictureBox pictureBox_6;
        private System.Windows.Forms.PictureBox pictureBox_11;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox_7;
        private System.Windows.Forms.PictureBox pictureBox_8;
        private System.Windows.Forms.PictureBox pictureBox_9;
        private System.Windows.Forms.PictureBox pictureBox_10;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox_7 = new System.Windows.Forms.PictureBox();
            this.pictureBox_8 = new System.Windows.Forms.PictureBox();
            this.pictureBox_9 = new System.Windows.Forms.PictureBox();
            this.pictureBox_10 = new System.Windows.Forms.PictureBox();
            this.pictureBox_6 = new System.Windows.Forms.PictureBox();
            this.pictureBox_11 = new System.Windows.Forms.PictureBox();
            this.pictureBox_1 = new System.Windows.Forms.PictureBox();
            this.pictureBox_2 = new System.Windows.Forms.PictureBox();
            this.pictureBox_5 = new System.Windows.Forms.PictureBox();
            this.pictureBox_3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_4 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.pictureBox_7);
            this.panel1.Controls.Add(this.pictureBox_8);
            this.panel1.Controls.Add(this.pictureBox_9);
            this.panel1.Controls.Add(this.pictureBox_10);
            this.panel1.Controls.Add(this.pictureBox_6);
            this.panel1.Controls.Add(this.pictureBox_11);
            this.panel1.Controls.Add(this.pictureBox_1);
            this.panel1.Controls.Add(this.pictureBox_2);
            this.panel1.Controls.Add(this.pictureBox_5);
            this.panel1.Controls.Add(this.pictureBox_3);
            this.panel1.Controls.Add(this.pictureBox_4);
            this.panel1.Location = new System.Drawing.Point(15, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 88);
            this.panel1.TabIndex = 16;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // pictureBox_7
            // 
            this.pictureBox_7.Image = global::MELNETRO.Properties.Resources.number_11;
            this.pictureBox_7.Location = new System.Drawing.Point(259, 69);
            this.pictureBox_7.Name = "pictureBox_7";
            this.pictureBox_7.Size = new System.Drawing.Size(9, 9);
            this.pictureBox_7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_7.TabIndex = 19;
            this.pictureBox_7.TabStop = false;
            // 
            // pictureBox_8
            // 
            this.pictureBox_8.Image = global::MELNETRO.Properties.Resources.number_11;
            this.pictureBox_8.Location = new System.Drawing.Point(207, 69);
            this.pictureBox_8.Name = "pictureBox_8";
            this.pictureBox_8.Size = new System.Drawing.Size(9, 9);
            this.pictureBox_8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_8.TabIndex = 18;
            this.pictureBox_8.TabStop = false;
            // 
            // pictureBox_9
            // 
            this.pictureBox_9.Image = global::MELNETRO.Properties.Resources.number_11;
            this.pictureBox_9.Location = new System.Drawing.Point(155, 69);
            this.pictureBox_9.Name = "pictureBox_9";
            this.pictureBox_9.Size = new System.Drawing.Size(9, 9);
            this.pictureBox_9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_9.TabIndex = 17;
            this.pictureBox_9.TabStop = false;
            // 
            // pictureBox_10
            // 
            this.pictureBox_10.Image = global::MELNETRO.Properties.Resources.number_11;
            this.pictureBox_10.Location = new System.Drawing.Point(103, 69);
            this.pictureBox_10.Name = "pictureBox_10";
            this.pictureBox_10.Size = new System.Drawing.Size(9, 9);
            this.pictureBox_10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_10.TabIndex = 16;
            this.pictureBox_10.TabStop = false;
            // 
            // pictureBox_6
            // 
            this.pictureBox_6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_6.Image = global::MELNETRO.Properties.Resources.number;
            this.pictureBox_6.Location = new System.Drawing.Point(10, 10);
            this.pictureBox_6.Name = "pictureBox_6";
            this.pictureBox_6.Size = new System.Drawing.Size(39, 68);
            this.pictureBox_6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_6.TabIndex = 14;
            this.pictureBox_6.TabStop = false;
            this.pictureBox_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // pictureBox_11
            // 
            this.pictureBox_11.Image = global::MELNETRO.Properties.Resources.number_11;
            this.pictureBox_11.Location = new System.Drawing.Point(51, 69);
            this.pictureBox_11.Name = "pictureBox_11";
            this.pictureBox_11.Size = new System.Drawing.Size(9, 9);
            this.pictureBox_11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_11.TabIndex = 15;
            this.pictureBox_11.TabStop = false;
            // 
            // pictureBox_1
            // 
            this.pictureBox_1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_1.Image = global::MELNETRO.Properties.Resources.number;
            this.pictureBox_1.Location = new System.Drawing.Point(270, 10);
            this.pictureBox_1.Name = "pictureBox_1";
            this.pictureBox_1.Size = new System.Drawing.Size(39, 68);
            this.pictureBox_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_1.TabIndex = 1;
            this.pictureBox_1.TabStop = false;
            this.pictureBox_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // pictureBox_2
            // 
            this.pictureBox_2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_2.Image = global::MELNETRO.Properties.Resources.number;
            this.pictureBox_2.Location = new System.Drawing.Point(218, 10);
            this.pictureBox_2.Name = "pictureBox_2";
            this.pictureBox_2.Size = new System.Drawing.Size(39, 68);
            this.pictureBox_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_2.TabIndex = 7;
            this.pictureBox_2.TabStop = false;
            this.pictureBox_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // pictureBox_5
            // 
            this.pictureBox_5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_5.Image = global::MELNETRO.Properties.Resources.number;
            this.pictureBox_5.Location = new System.Drawing.Point(62, 10);
            this.pictureBox_5.Name = "pictureBox_5";
            this.pictureBox_5.Size = new System.Drawing.Size(39, 68);
            this.pictureBox_5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_5.TabIndex = 13;
            this.pictureBox_5.TabStop = false;
            this.pictureBox_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // pictureBox_3
            // 
            this.pictureBox_3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_3.Image = global::MELNETRO.Properties.Resources.number;
            this.pictureBox_3.Location = new System.Drawing.Point(166, 10);
            this.pictureBox_3.Name = "pictureBox_3";
            this.pictureBox_3.Size = new System.Drawing.Size(39, 68);
            this.pictureBox_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_3.TabIndex = 9;
            this.pictureBox_3.TabStop = false;
            this.pictureBox_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // pictureBox_4
            // 
            this.pictureBox_4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_4.Image = global::MELNETRO.Properties.Resources.number;
            this.pictureBox_4.Location = new System.Drawing.Point(114, 10);
            this.pictureBox_4.Name = "pictureBox_4";
            this.pictureBox_4.Size = new System.Drawing.Size(39, 68);
            this.pictureBox_4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_4.TabIndex = 11;
            this.pictureBox_4.TabStop = false;
            this.pictureBox_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel1_MouseDown);
            // 
            // DialogNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 123);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DialogNum";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DialogNum";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DialogNum_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialogNum_MouseDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
