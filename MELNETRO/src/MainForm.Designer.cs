namespace MELNETRO
{
    partial class MainForm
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button_AutoLoad = new System.Windows.Forms.Button();
            this.button_DialogSet = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.重新连接ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_ble = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.button_DeleteInformation = new System.Windows.Forms.Button();
            this.button_SetDialog = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_com = new System.Windows.Forms.ComboBox();
            this.DGV_DeviceList = new System.Windows.Forms.DataGridView();
            this.Num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConnectionStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeasurementMode = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DataOutput = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_COM = new System.Windows.Forms.CheckBox();
            this.checkBox_BLE = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip_com = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.连接设备ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.断开设备ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部断链ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Excel = new System.Windows.Forms.Button();
            this.timerOut = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip_ble.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DeviceList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip_com.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Image = global::MELNETRO.Properties.Resources.DALLANIALogo;
            this.pictureBox1.Location = new System.Drawing.Point(21, 4);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(259, 71);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // button_AutoLoad
            // 
            this.button_AutoLoad.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_AutoLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_AutoLoad.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_AutoLoad.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_AutoLoad.Location = new System.Drawing.Point(183, 416);
            this.button_AutoLoad.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_AutoLoad.Name = "button_AutoLoad";
            this.button_AutoLoad.Size = new System.Drawing.Size(145, 40);
            this.button_AutoLoad.TabIndex = 24;
            this.button_AutoLoad.Text = "自动加载前次配置";
            this.button_AutoLoad.UseVisualStyleBackColor = false;
            this.button_AutoLoad.Click += new System.EventHandler(this.Button_AutoLoad_Click);
            // 
            // button_DialogSet
            // 
            this.button_DialogSet.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_DialogSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_DialogSet.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_DialogSet.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_DialogSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_DialogSet.Location = new System.Drawing.Point(21, 416);
            this.button_DialogSet.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_DialogSet.Name = "button_DialogSet";
            this.button_DialogSet.Size = new System.Drawing.Size(145, 40);
            this.button_DialogSet.TabIndex = 21;
            this.button_DialogSet.Text = "输出及显示设置";
            this.button_DialogSet.UseVisualStyleBackColor = false;
            this.button_DialogSet.Click += new System.EventHandler(this.Button_DialogSet_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.panel1.Location = new System.Drawing.Point(-2, 457);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 20);
            this.panel1.TabIndex = 20;
            // 
            // 重新连接ToolStripMenuItem
            // 
            this.重新连接ToolStripMenuItem.Name = "重新连接ToolStripMenuItem";
            this.重新连接ToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.重新连接ToolStripMenuItem.Text = "BLE重新连接";
            this.重新连接ToolStripMenuItem.Click += new System.EventHandler(this.重新连接ToolStripMenuItem_Click);
            // 
            // contextMenuStrip_ble
            // 
            this.contextMenuStrip_ble.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.重新连接ToolStripMenuItem});
            this.contextMenuStrip_ble.Name = "contextMenuStrip1";
            this.contextMenuStrip_ble.Size = new System.Drawing.Size(146, 26);
            // 
            // button_DeleteInformation
            // 
            this.button_DeleteInformation.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_DeleteInformation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_DeleteInformation.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_DeleteInformation.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_DeleteInformation.Image = global::MELNETRO.Properties.Resources.Delete;
            this.button_DeleteInformation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_DeleteInformation.Location = new System.Drawing.Point(771, 33);
            this.button_DeleteInformation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_DeleteInformation.Name = "button_DeleteInformation";
            this.button_DeleteInformation.Size = new System.Drawing.Size(100, 31);
            this.button_DeleteInformation.TabIndex = 18;
            this.button_DeleteInformation.Text = "删除设备";
            this.button_DeleteInformation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_DeleteInformation.UseVisualStyleBackColor = false;
            this.button_DeleteInformation.Click += new System.EventHandler(this.Button_DeleteInformation_Click);
            // 
            // button_SetDialog
            // 
            this.button_SetDialog.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.button_SetDialog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button_SetDialog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_SetDialog.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_SetDialog.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_SetDialog.Image = global::MELNETRO.Properties.Resources.Account;
            this.button_SetDialog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_SetDialog.Location = new System.Drawing.Point(641, 33);
            this.button_SetDialog.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_SetDialog.Name = "button_SetDialog";
            this.button_SetDialog.Size = new System.Drawing.Size(100, 31);
            this.button_SetDialog.TabIndex = 17;
            this.button_SetDialog.Text = "配置设备";
            this.button_SetDialog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_SetDialog.UseVisualStyleBackColor = false;
            this.button_SetDialog.Click += new System.EventHandler(this.Button_SetDialog_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(505, 39);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "No:";
            this.label1.Visible = false;
            // 
            // comboBox_com
            // 
            this.comboBox_com.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.comboBox_com.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_com.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_com.Location = new System.Drawing.Point(543, 35);
            this.comboBox_com.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.comboBox_com.Name = "comboBox_com";
            this.comboBox_com.Size = new System.Drawing.Size(80, 28);
            this.comboBox_com.TabIndex = 16;
            this.comboBox_com.Visible = false;
            this.comboBox_com.SelectedIndexChanged += new System.EventHandler(this.ComboBox_com_SelectedIndexChanged);
            // 
            // DGV_DeviceList
            // 
            this.DGV_DeviceList.AllowUserToAddRows = false;
            this.DGV_DeviceList.AllowUserToDeleteRows = false;
            this.DGV_DeviceList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DGV_DeviceList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_DeviceList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGV_DeviceList.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.DGV_DeviceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGV_DeviceList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_DeviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV_DeviceList.ColumnHeadersHeight = 40;
            this.DGV_DeviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DGV_DeviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Num,
            this.DeviceID,
            this.DeviceName,
            this.ConnectionStatus,
            this.MeasurementMode,
            this.DataOutput});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_DeviceList.DefaultCellStyle = dataGridViewCellStyle3;
            this.DGV_DeviceList.EnableHeadersVisualStyles = false;
            this.DGV_DeviceList.Location = new System.Drawing.Point(21, 78);
            this.DGV_DeviceList.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.DGV_DeviceList.MultiSelect = false;
            this.DGV_DeviceList.Name = "DGV_DeviceList";
            this.DGV_DeviceList.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_DeviceList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DGV_DeviceList.RowHeadersVisible = false;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DGV_DeviceList.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.DGV_DeviceList.RowTemplate.Height = 23;
            this.DGV_DeviceList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DGV_DeviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_DeviceList.Size = new System.Drawing.Size(850, 322);
            this.DGV_DeviceList.TabIndex = 14;
            this.DGV_DeviceList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DeviceList_CellClick);
            this.DGV_DeviceList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_DeviceList_CellMouseDown);
            this.DGV_DeviceList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_DeviceList_CellValueChanged);
            // 
            // Num
            // 
            this.Num.FillWeight = 50F;
            this.Num.HeaderText = "序号";
            this.Num.Name = "Num";
            this.Num.ReadOnly = true;
            this.Num.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DeviceID
            // 
            this.DeviceID.HeaderText = "设备ID";
            this.DeviceID.Name = "DeviceID";
            this.DeviceID.ReadOnly = true;
            this.DeviceID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeviceID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DeviceName
            // 
            this.DeviceName.HeaderText = "设备名";
            this.DeviceName.Name = "DeviceName";
            this.DeviceName.ReadOnly = true;
            this.DeviceName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ConnectionStatus
            // 
            this.ConnectionStatus.FillWeight = 128.6217F;
            this.ConnectionStatus.HeaderText = "连接状态";
            this.ConnectionStatus.Name = "ConnectionStatus";
            this.ConnectionStatus.ReadOnly = true;
            this.ConnectionStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ConnectionStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MeasurementMode
            // 
            this.MeasurementMode.FillWeight = 50F;
            this.MeasurementMode.HeaderText = "蜂鸣";
            this.MeasurementMode.Name = "MeasurementMode";
            this.MeasurementMode.ReadOnly = true;
            this.MeasurementMode.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // DataOutput
            // 
            this.DataOutput.FillWeight = 70F;
            this.DataOutput.HeaderText = "数据输出";
            this.DataOutput.Name = "DataOutput";
            this.DataOutput.ReadOnly = true;
            this.DataOutput.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_COM);
            this.groupBox1.Controls.Add(this.checkBox_BLE);
            this.groupBox1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(734, 409);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Size = new System.Drawing.Size(130, 45);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接模式";
            // 
            // checkBox_COM
            // 
            this.checkBox_COM.AutoSize = true;
            this.checkBox_COM.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_COM.Location = new System.Drawing.Point(69, 20);
            this.checkBox_COM.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_COM.Name = "checkBox_COM";
            this.checkBox_COM.Size = new System.Drawing.Size(46, 20);
            this.checkBox_COM.TabIndex = 1;
            this.checkBox_COM.Text = "串口";
            this.checkBox_COM.UseVisualStyleBackColor = true;
            this.checkBox_COM.Click += new System.EventHandler(this.CheckBox_COM_Click);
            // 
            // checkBox_BLE
            // 
            this.checkBox_BLE.AutoSize = true;
            this.checkBox_BLE.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_BLE.Location = new System.Drawing.Point(12, 20);
            this.checkBox_BLE.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.checkBox_BLE.Name = "checkBox_BLE";
            this.checkBox_BLE.Size = new System.Drawing.Size(46, 20);
            this.checkBox_BLE.TabIndex = 0;
            this.checkBox_BLE.Text = "蓝牙";
            this.checkBox_BLE.UseVisualStyleBackColor = true;
            this.checkBox_BLE.Click += new System.EventHandler(this.CheckBox_BLE_Click);
            // 
            // contextMenuStrip_com
            // 
            this.contextMenuStrip_com.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.连接设备ToolStripMenuItem,
            this.断开设备ToolStripMenuItem,
            this.全部断链ToolStripMenuItem});
            this.contextMenuStrip_com.Name = "contextMenuStrip_com";
            this.contextMenuStrip_com.Size = new System.Drawing.Size(125, 70);
            // 
            // 连接设备ToolStripMenuItem
            // 
            this.连接设备ToolStripMenuItem.Name = "连接设备ToolStripMenuItem";
            this.连接设备ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.连接设备ToolStripMenuItem.Text = "连接设备";
            this.连接设备ToolStripMenuItem.Click += new System.EventHandler(this.连接设备ToolStripMenuItem_Click);
            // 
            // 断开设备ToolStripMenuItem
            // 
            this.断开设备ToolStripMenuItem.Name = "断开设备ToolStripMenuItem";
            this.断开设备ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.断开设备ToolStripMenuItem.Text = "断开设备";
            this.断开设备ToolStripMenuItem.Click += new System.EventHandler(this.断开设备ToolStripMenuItem_Click);
            // 
            // 全部断链ToolStripMenuItem
            // 
            this.全部断链ToolStripMenuItem.Enabled = false;
            this.全部断链ToolStripMenuItem.Name = "全部断链ToolStripMenuItem";
            this.全部断链ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.全部断链ToolStripMenuItem.Text = "全部断链";
            this.全部断链ToolStripMenuItem.Click += new System.EventHandler(this.全部断链ToolStripMenuItem_Click);
            // 
            // button_Excel
            // 
            this.button_Excel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.button_Excel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Excel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Excel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.button_Excel.Location = new System.Drawing.Point(347, 416);
            this.button_Excel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.button_Excel.Name = "button_Excel";
            this.button_Excel.Size = new System.Drawing.Size(145, 40);
            this.button_Excel.TabIndex = 27;
            this.button_Excel.Text = "Excel自定义输出";
            this.button_Excel.UseVisualStyleBackColor = false;
            this.button_Excel.Click += new System.EventHandler(this.Button_Excel_Click);
            // 
            // timerOut
            // 
            this.timerOut.Interval = 60000;
            this.timerOut.Tick += new System.EventHandler(this.timerOut_Tick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.DGV_DeviceList);
            this.panel2.Controls.Add(this.comboBox_com);
            this.panel2.Controls.Add(this.button_Excel);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.button_SetDialog);
            this.panel2.Controls.Add(this.button_DeleteInformation);
            this.panel2.Controls.Add(this.button_AutoLoad);
            this.panel2.Controls.Add(this.button_DialogSet);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(895, 460);
            this.panel2.TabIndex = 28;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(896, 477);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(912, 516);
            this.MinimumSize = new System.Drawing.Size(912, 516);
            this.Name = "MainForm";
            this.Text = "DALLANIA-III 1.5.4.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip_ble.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_DeviceList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.contextMenuStrip_com.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button_AutoLoad;
        private System.Windows.Forms.Button button_DialogSet;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem 重新连接ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ble;
        private System.Windows.Forms.Button button_DeleteInformation;
        private System.Windows.Forms.Button button_SetDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_com;
        private System.Windows.Forms.DataGridView DGV_DeviceList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_COM;
        private System.Windows.Forms.CheckBox checkBox_BLE;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_com;
        private System.Windows.Forms.ToolStripMenuItem 连接设备ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 断开设备ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部断链ToolStripMenuItem;
        private System.Windows.Forms.Button button_Excel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Num;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceID;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn MeasurementMode;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DataOutput;
        private System.Windows.Forms.Timer timerOut;
        private System.Windows.Forms.Panel panel2;
    }
}
