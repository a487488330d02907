namespace MELNETRO
{
    partial class ExcelForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox_InputMultiple = new System.Windows.Forms.CheckBox();
            this.checkBox_InputSingle = new System.Windows.Forms.CheckBox();
            this.button_saveProject = new System.Windows.Forms.Button();
            this.button_loadProject = new System.Windows.Forms.Button();
            this.gb_sheetset = new System.Windows.Forms.GroupBox();
            this.button_NewProject = new System.Windows.Forms.Button();
            this.textBox_sheet = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btton_deleteMac = new System.Windows.Forms.Button();
            this.comboBox_mac = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_row = new System.Windows.Forms.CheckBox();
            this.checkBox_coolumn = new System.Windows.Forms.CheckBox();
            this.button_delete = new System.Windows.Forms.Button();
            this.button_ADD = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_YEnd = new System.Windows.Forms.TextBox();
            this.label_y = new System.Windows.Forms.Label();
            this.textBox_YStart = new System.Windows.Forms.TextBox();
            this.label_x = new System.Windows.Forms.Label();
            this.textBox_X = new System.Windows.Forms.TextBox();
            this.listView_sheet = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.button_ExcelSaveAs = new System.Windows.Forms.Button();
            this.button_loadExcel = new System.Windows.Forms.Button();
            this.panel_Excel = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.gb_sheetset.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.checkBox_InputMultiple);
            this.panel1.Controls.Add(this.checkBox_InputSingle);
            this.panel1.Controls.Add(this.gb_sheetset);
            this.panel1.Controls.Add(this.button_ExcelSaveAs);
            this.panel1.Controls.Add(this.button_loadExcel);
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(182, 585);
            this.panel1.TabIndex = 0;
            // 
            // checkBox_InputMultiple
            // 
            this.checkBox_InputMultiple.AutoSize = true;
            this.checkBox_InputMultiple.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_InputMultiple.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBox_InputMultiple.Location = new System.Drawing.Point(95, 58);
            this.checkBox_InputMultiple.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_InputMultiple.Name = "checkBox_InputMultiple";
            this.checkBox_InputMultiple.Size = new System.Drawing.Size(87, 21);
            this.checkBox_InputMultiple.TabIndex = 16;
            this.checkBox_InputMultiple.Text = "多方案输出";
            this.checkBox_InputMultiple.UseVisualStyleBackColor = true;
            this.checkBox_InputMultiple.Click += new System.EventHandler(this.CheckBox_InputMultiple_Click);
            // 
            // checkBox_InputSingle
            // 
            this.checkBox_InputSingle.AutoSize = true;
            this.checkBox_InputSingle.Checked = true;
            this.checkBox_InputSingle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_InputSingle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_InputSingle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBox_InputSingle.Location = new System.Drawing.Point(10, 58);
            this.checkBox_InputSingle.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_InputSingle.Name = "checkBox_InputSingle";
            this.checkBox_InputSingle.Size = new System.Drawing.Size(87, 21);
            this.checkBox_InputSingle.TabIndex = 15;
            this.checkBox_InputSingle.Text = "单方案输出";
            this.checkBox_InputSingle.UseVisualStyleBackColor = true;
            this.checkBox_InputSingle.Click += new System.EventHandler(this.CheckBox_InputSingle_Click);
            // 
            // button_saveProject
            // 
            this.button_saveProject.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.button_saveProject.FlatAppearance.BorderSize = 0;
            this.button_saveProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_saveProject.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_saveProject.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_saveProject.Location = new System.Drawing.Point(8, 445);
            this.button_saveProject.Margin = new System.Windows.Forms.Padding(2);
            this.button_saveProject.Name = "button_saveProject";
            this.button_saveProject.Size = new System.Drawing.Size(142, 24);
            this.button_saveProject.TabIndex = 6;
            this.button_saveProject.Text = "保存输出方案";
            this.button_saveProject.UseVisualStyleBackColor = false;
            this.button_saveProject.Click += new System.EventHandler(this.Button_saveProject_Click);
            // 
            // button_loadProject
            // 
            this.button_loadProject.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.button_loadProject.FlatAppearance.BorderSize = 0;
            this.button_loadProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_loadProject.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_loadProject.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_loadProject.Location = new System.Drawing.Point(8, 417);
            this.button_loadProject.Margin = new System.Windows.Forms.Padding(2);
            this.button_loadProject.Name = "button_loadProject";
            this.button_loadProject.Size = new System.Drawing.Size(142, 24);
            this.button_loadProject.TabIndex = 5;
            this.button_loadProject.Text = "加载输出方案";
            this.button_loadProject.UseVisualStyleBackColor = false;
            this.button_loadProject.Click += new System.EventHandler(this.Button_loadProject_Click);
            // 
            // gb_sheetset
            // 
            this.gb_sheetset.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.gb_sheetset.Controls.Add(this.button_NewProject);
            this.gb_sheetset.Controls.Add(this.textBox_sheet);
            this.gb_sheetset.Controls.Add(this.button_saveProject);
            this.gb_sheetset.Controls.Add(this.label2);
            this.gb_sheetset.Controls.Add(this.button_loadProject);
            this.gb_sheetset.Controls.Add(this.btton_deleteMac);
            this.gb_sheetset.Controls.Add(this.comboBox_mac);
            this.gb_sheetset.Controls.Add(this.label1);
            this.gb_sheetset.Controls.Add(this.checkBox_row);
            this.gb_sheetset.Controls.Add(this.checkBox_coolumn);
            this.gb_sheetset.Controls.Add(this.button_delete);
            this.gb_sheetset.Controls.Add(this.button_ADD);
            this.gb_sheetset.Controls.Add(this.label4);
            this.gb_sheetset.Controls.Add(this.textBox_YEnd);
            this.gb_sheetset.Controls.Add(this.label_y);
            this.gb_sheetset.Controls.Add(this.textBox_YStart);
            this.gb_sheetset.Controls.Add(this.label_x);
            this.gb_sheetset.Controls.Add(this.textBox_X);
            this.gb_sheetset.Controls.Add(this.listView_sheet);
            this.gb_sheetset.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gb_sheetset.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.gb_sheetset.Location = new System.Drawing.Point(8, 94);
            this.gb_sheetset.Margin = new System.Windows.Forms.Padding(2);
            this.gb_sheetset.Name = "gb_sheetset";
            this.gb_sheetset.Padding = new System.Windows.Forms.Padding(2);
            this.gb_sheetset.Size = new System.Drawing.Size(161, 479);
            this.gb_sheetset.TabIndex = 4;
            this.gb_sheetset.TabStop = false;
            this.gb_sheetset.Text = "输出方案名";
            // 
            // button_NewProject
            // 
            this.button_NewProject.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.button_NewProject.FlatAppearance.BorderSize = 0;
            this.button_NewProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_NewProject.Location = new System.Drawing.Point(7, 57);
            this.button_NewProject.Margin = new System.Windows.Forms.Padding(2);
            this.button_NewProject.Name = "button_NewProject";
            this.button_NewProject.Size = new System.Drawing.Size(143, 26);
            this.button_NewProject.TabIndex = 17;
            this.button_NewProject.Text = "新建输出方案";
            this.button_NewProject.UseVisualStyleBackColor = false;
            this.button_NewProject.Click += new System.EventHandler(this.Button_NewProject_Click);
            // 
            // textBox_sheet
            // 
            this.textBox_sheet.Location = new System.Drawing.Point(74, 117);
            this.textBox_sheet.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_sheet.Name = "textBox_sheet";
            this.textBox_sheet.Size = new System.Drawing.Size(77, 23);
            this.textBox_sheet.TabIndex = 16;
            this.textBox_sheet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_sheet_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(6, 120);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "工作表名称：";
            // 
            // btton_deleteMac
            // 
            this.btton_deleteMac.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.btton_deleteMac.FlatAppearance.BorderSize = 0;
            this.btton_deleteMac.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btton_deleteMac.Location = new System.Drawing.Point(7, 87);
            this.btton_deleteMac.Margin = new System.Windows.Forms.Padding(2);
            this.btton_deleteMac.Name = "btton_deleteMac";
            this.btton_deleteMac.Size = new System.Drawing.Size(143, 26);
            this.btton_deleteMac.TabIndex = 14;
            this.btton_deleteMac.Text = "删除当前MAC方案";
            this.btton_deleteMac.UseVisualStyleBackColor = false;
            this.btton_deleteMac.Click += new System.EventHandler(this.Btton_deleteMac_Click);
            // 
            // comboBox_mac
            // 
            this.comboBox_mac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_mac.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_mac.FormattingEnabled = true;
            this.comboBox_mac.Location = new System.Drawing.Point(50, 27);
            this.comboBox_mac.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox_mac.Name = "comboBox_mac";
            this.comboBox_mac.Size = new System.Drawing.Size(101, 25);
            this.comboBox_mac.TabIndex = 13;
            this.comboBox_mac.SelectedIndexChanged += new System.EventHandler(this.ComboBox_mac_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(8, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "设备ID";
            // 
            // checkBox_row
            // 
            this.checkBox_row.AutoSize = true;
            this.checkBox_row.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_row.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBox_row.Location = new System.Drawing.Point(91, 142);
            this.checkBox_row.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_row.Name = "checkBox_row";
            this.checkBox_row.Size = new System.Drawing.Size(63, 21);
            this.checkBox_row.TabIndex = 11;
            this.checkBox_row.Text = "行输出";
            this.checkBox_row.UseVisualStyleBackColor = true;
            this.checkBox_row.Click += new System.EventHandler(this.CheckBox_row_Click);
            // 
            // checkBox_coolumn
            // 
            this.checkBox_coolumn.AutoSize = true;
            this.checkBox_coolumn.Checked = true;
            this.checkBox_coolumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_coolumn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_coolumn.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.checkBox_coolumn.Location = new System.Drawing.Point(11, 142);
            this.checkBox_coolumn.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox_coolumn.Name = "checkBox_coolumn";
            this.checkBox_coolumn.Size = new System.Drawing.Size(63, 21);
            this.checkBox_coolumn.TabIndex = 10;
            this.checkBox_coolumn.Text = "列输出";
            this.checkBox_coolumn.UseVisualStyleBackColor = true;
            this.checkBox_coolumn.Click += new System.EventHandler(this.CheckBox_coolumn_Click);
            // 
            // button_delete
            // 
            this.button_delete.FlatAppearance.BorderSize = 0;
            this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_delete.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_delete.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_delete.Location = new System.Drawing.Point(93, 372);
            this.button_delete.Margin = new System.Windows.Forms.Padding(2);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(56, 20);
            this.button_delete.TabIndex = 9;
            this.button_delete.Text = "删除";
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.Button_delete_Click);
            // 
            // button_ADD
            // 
            this.button_ADD.FlatAppearance.BorderSize = 0;
            this.button_ADD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ADD.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_ADD.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_ADD.Location = new System.Drawing.Point(8, 372);
            this.button_ADD.Margin = new System.Windows.Forms.Padding(2);
            this.button_ADD.Name = "button_ADD";
            this.button_ADD.Size = new System.Drawing.Size(56, 20);
            this.button_ADD.TabIndex = 7;
            this.button_ADD.Text = "添加";
            this.button_ADD.UseVisualStyleBackColor = true;
            this.button_ADD.Click += new System.EventHandler(this.Button_ADD_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label4.Location = new System.Drawing.Point(82, 348);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 8;
            this.label4.Text = "至";
            // 
            // textBox_YEnd
            // 
            this.textBox_YEnd.Location = new System.Drawing.Point(101, 345);
            this.textBox_YEnd.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_YEnd.MaxLength = 5;
            this.textBox_YEnd.Name = "textBox_YEnd";
            this.textBox_YEnd.Size = new System.Drawing.Size(49, 23);
            this.textBox_YEnd.TabIndex = 7;
            this.textBox_YEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_YEnd_KeyPress);
            // 
            // label_y
            // 
            this.label_y.AutoSize = true;
            this.label_y.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_y.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_y.Location = new System.Drawing.Point(6, 348);
            this.label_y.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_y.Name = "label_y";
            this.label_y.Size = new System.Drawing.Size(23, 17);
            this.label_y.TabIndex = 6;
            this.label_y.Text = "行:";
            // 
            // textBox_YStart
            // 
            this.textBox_YStart.Location = new System.Drawing.Point(28, 345);
            this.textBox_YStart.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_YStart.MaxLength = 5;
            this.textBox_YStart.Name = "textBox_YStart";
            this.textBox_YStart.Size = new System.Drawing.Size(48, 23);
            this.textBox_YStart.TabIndex = 5;
            this.textBox_YStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_YStart_KeyPress);
            // 
            // label_x
            // 
            this.label_x.AutoSize = true;
            this.label_x.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_x.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label_x.Location = new System.Drawing.Point(6, 322);
            this.label_x.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_x.Name = "label_x";
            this.label_x.Size = new System.Drawing.Size(23, 17);
            this.label_x.TabIndex = 4;
            this.label_x.Text = "列:";
            // 
            // textBox_X
            // 
            this.textBox_X.Location = new System.Drawing.Point(28, 320);
            this.textBox_X.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_X.MaxLength = 3;
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.Size = new System.Drawing.Size(122, 23);
            this.textBox_X.TabIndex = 3;
            this.textBox_X.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_X_KeyPress);
            // 
            // listView_sheet
            // 
            this.listView_sheet.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView_sheet.FullRowSelect = true;
            this.listView_sheet.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_sheet.HideSelection = false;
            this.listView_sheet.Location = new System.Drawing.Point(9, 171);
            this.listView_sheet.Margin = new System.Windows.Forms.Padding(2);
            this.listView_sheet.MultiSelect = false;
            this.listView_sheet.Name = "listView_sheet";
            this.listView_sheet.Size = new System.Drawing.Size(142, 145);
            this.listView_sheet.TabIndex = 2;
            this.listView_sheet.UseCompatibleStateImageBehavior = false;
            this.listView_sheet.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "列";
            this.columnHeader1.Width = 35;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "行起始";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "行结束";
            this.columnHeader3.Width = 50;
            // 
            // button_ExcelSaveAs
            // 
            this.button_ExcelSaveAs.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.button_ExcelSaveAs.Enabled = false;
            this.button_ExcelSaveAs.FlatAppearance.BorderSize = 0;
            this.button_ExcelSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ExcelSaveAs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_ExcelSaveAs.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_ExcelSaveAs.Location = new System.Drawing.Point(15, 30);
            this.button_ExcelSaveAs.Margin = new System.Windows.Forms.Padding(2);
            this.button_ExcelSaveAs.Name = "button_ExcelSaveAs";
            this.button_ExcelSaveAs.Size = new System.Drawing.Size(142, 24);
            this.button_ExcelSaveAs.TabIndex = 1;
            this.button_ExcelSaveAs.Text = "Excel文件另存";
            this.button_ExcelSaveAs.UseVisualStyleBackColor = false;
            this.button_ExcelSaveAs.Click += new System.EventHandler(this.Button_ExcelSaveAs_Click);
            // 
            // button_loadExcel
            // 
            this.button_loadExcel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.button_loadExcel.FlatAppearance.BorderSize = 0;
            this.button_loadExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_loadExcel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_loadExcel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_loadExcel.Location = new System.Drawing.Point(15, 2);
            this.button_loadExcel.Margin = new System.Windows.Forms.Padding(2);
            this.button_loadExcel.Name = "button_loadExcel";
            this.button_loadExcel.Size = new System.Drawing.Size(142, 24);
            this.button_loadExcel.TabIndex = 0;
            this.button_loadExcel.Text = "加载Excel文件";
            this.button_loadExcel.UseVisualStyleBackColor = false;
            this.button_loadExcel.Click += new System.EventHandler(this.Button_loadExcel_Click);
            // 
            // panel_Excel
            // 
            this.panel_Excel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Excel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel_Excel.Location = new System.Drawing.Point(188, 2);
            this.panel_Excel.Margin = new System.Windows.Forms.Padding(2);
            this.panel_Excel.Name = "panel_Excel";
            this.panel_Excel.Size = new System.Drawing.Size(673, 585);
            this.panel_Excel.TabIndex = 1;
            // 
            // ExcelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(862, 586);
            this.Controls.Add(this.panel_Excel);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(641, 486);
            this.Name = "ExcelForm";
            this.Text = "ExcelForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExcelForm_FormClosing);
            this.Load += new System.EventHandler(this.ExcelForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gb_sheetset.ResumeLayout(false);
            this.gb_sheetset.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows 窗体设计器生成的代码

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_Excel;
        private System.Windows.Forms.Button button_loadExcel;
        private System.Windows.Forms.Button button_ExcelSaveAs;
        private System.Windows.Forms.GroupBox gb_sheetset;
        private System.Windows.Forms.Button button_delete;
        private System.Windows.Forms.Button button_ADD;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_YEnd;
        private System.Windows.Forms.Label label_y;
        private System.Windows.Forms.TextBox textBox_YStart;
        private System.Windows.Forms.Label label_x;
        private System.Windows.Forms.TextBox textBox_X;
        private System.Windows.Forms.ListView listView_sheet;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.CheckBox checkBox_row;
        private System.Windows.Forms.CheckBox checkBox_coolumn;
        private System.Windows.Forms.Button button_saveProject;
        private System.Windows.Forms.Button button_loadProject;
        private System.Windows.Forms.ComboBox comboBox_mac;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btton_deleteMac;
        private System.Windows.Forms.CheckBox checkBox_InputMultiple;
        private System.Windows.Forms.CheckBox checkBox_InputSingle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_sheet;
        private System.Windows.Forms.Button button_NewProject;
    }
}
