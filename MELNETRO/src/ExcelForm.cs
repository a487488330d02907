/*
 * Lets the user define output schemes that map incoming measurement values to cells of an Excel
 * workbook, shows that workbook in a WebBrowser, and writes each value into it. DeviceMac holds
 * the device entries shown in comboBox_mac, and inputPoints holds one InputPoint per scheme; the
 * insert code keeps an "All" entry last in both. A scheme is edited in column mode (a column
 * letter with a range of rows) or in row mode (a row number with a range of column letters), and
 * it is saved to or loaded from XML through XmlRW. Opening a file adds a WebBrowser whose
 * DocumentCompleted handler binds excelWrite. After that, WriteExcel places each value at the next
 * point of the matching scheme, and WebExcelSave saves the workbook on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ExcelHelper;
using DALLANIA_III_Library;
using Microsoft.Office.Interop.Excel;
using SHDocVw;
using XmlOperation;

namespace MELNETRO
{
    public partial class ExcelForm : Form
    {
        /// <summary>
        /// Index 0 holds "." so that a column number can be used directly as an index: columnStr[1]
        /// is "A" and columnStr[26] is "Z". GetColumnEN and GetColumnNum both depend on this
        /// offset.
        /// </summary>
        private readonly string[] columnStr = { ".", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// The main form, used here only by the new-scheme button.
        /// </summary>
        private readonly MainForm main;
        /// <summary>
        /// SaveExcel writes this on the worker thread, and WebExcelSave reads it on the UI thread
        /// once the wait form returns. True means the last save succeeded.
        /// </summary>
        private bool saveCompleted = true;
        /// <summary>
        /// Name of the scheme picked in comboBox_mac. The add, delete and sheet-name handlers find
        /// their InputPoint by matching this against DeviceName. It starts as "All".
        /// </summary>
        private string NowDeviceName = "All";
        public string GetNowDeviceName
        {
            get { return NowDeviceName; }
        }

        /// <summary>
        /// false:导出
        /// true：导入
        /// </summary>
        public bool InputBL;

        /// <summary>
        /// Start time of the current workbook session. WebExcelInit resets it when a file is
        /// chosen, and it is passed to ExcelRW together with the time the document finished
        /// loading.
        /// </summary>
        private DateTime beforeTime = DateTime.Now;

        /// <summary>
        /// Each entry is {MAC, device name}. The combo items are rebuilt from element 1 in the same
        /// order, so a combo index is also an index into this list.
        /// </summary>
        private readonly List<String[]> DeviceMac = new List<string[]>();
        /// <summary>
        /// One InputPoint per scheme, looked up by DeviceName, or by MAC in WriteExcel. The "All"
        /// scheme is expected last, because DocumentCompleted and the combo handler use Count - 1
        /// for it.
        /// </summary>
        private readonly List<InputPoint> inputPoints = new List<InputPoint>();
        /// <summary>
        /// 当前加载的Excel，WebBrowser_DocumentCompleted 中绑定
        /// </summary>
        private ExcelRW excelWrite;
        /// <summary>
        /// The pattern is applied to one typed character at a time, so only a single uppercase
        /// letter A to Z passes.
        /// </summary>
        private readonly Regex upperCase = new Regex("^[A-Z]+$"); // 只允许输入大写字母

        /// <summary>
        /// inputbl only sets the starting InputBL value. It becomes true when a workbook finishes
        /// loading and false when the form is closed.
        /// </summary>
        public ExcelForm(bool inputbl, MainForm mainForm)
        {
            main = mainForm;
            InputBL = inputbl;
            InitializeComponent();
        }

        private void Button_loadExcel_Click(object sender, EventArgs e)
        {
            // A workbook can only be opened once inputPoints holds at least one scheme, because
            // DocumentCompleted indexes into it.
            if (inputPoints.Count > 0)
            {
                WebExcelInit(); //模拟加载EXCEL
            }
            else
            {
                MessageBox.Show("未加载输出方案，请配置输出方案", "温馨提示");
            }
        }

        private void Button_ExcelSaveAs_Click(object sender, EventArgs e)
        {
            // Does nothing until DocumentCompleted has bound excelWrite.
            if (excelWrite != null)
            {
                WebExcelSave();
            }
        }

        private void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser myWebBrowser = (WebBrowser)sender;
            // A title of "导航已取消" marks a cancelled navigation, and nothing is done for it.
            // Otherwise scheme editing and the output mode are locked, the schemes in use are
            // reset, and the hosted workbook is bound to excelWrite.
            if (myWebBrowser.DocumentTitle != "导航已取消")
            {
                gb_sheetset.Enabled = false;
                InputBL = true;
                // In single mode only the last scheme ("All") is initialised. In multiple mode
                // every scheme before it is initialised. This matches the scheme WriteExcel looks
                // up in each mode.
                if (checkBox_InputSingle.Checked)
                {
                    inputPoints[inputPoints.Count - 1].InputPointInit();
                }
                else
                {
                    for (int i = 0; i < inputPoints.Count - 1; i++)
                    {
                        inputPoints[i].InputPointInit();
                    }
                }
                checkBox_InputMultiple.Enabled = false;
                checkBox_InputSingle.Enabled = false;
                button_ExcelSaveAs.Enabled = true;

                // Missing.Value fills the two optional input and output arguments of ExecWB.
                Object nothing = Missing.Value;
                Object[] procname = { OLECMDID.OLECMDID_HIDETOOLBARS, OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, nothing, nothing };
                object getActiveObject = myWebBrowser.ActiveXInstance;
                getActiveObject.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, getActiveObject, procname); ///参数执行，这个ExecWB属性ExecWB(1,2,3,4) 字面参数就是   隐藏工具栏

                // The Document of the hosted control is cast to an Interop Workbook, and ExcelRW
                // writes and saves through it from then on.
                object doc = getActiveObject.GetType().InvokeMember("Document", BindingFlags.GetProperty, null, getActiveObject, null);
                excelWrite = new ExcelHelper.ExcelRW(beforeTime, DateTime.Now, (Workbook)doc);
            }
        }

        private void ExcelForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the form. Setting e.Cancel keeps the instance and its schemes
            // alive so the form can be shown again. Before hiding, the export is closed, the
            // browsers are disposed and the controls return to the editing state.
            if (excelWrite != null)
            { //储存最后一份excel
                excelWrite.CloseExport();
            }
            foreach (WebBrowser webBrowser in panel_Excel.Controls)
            {
                webBrowser.Dispose();
            }
            button_ExcelSaveAs.Enabled = false;
            gb_sheetset.Enabled = true;
            checkBox_InputMultiple.Enabled = true;
            checkBox_InputSingle.Enabled = true;
            InputBL = false;
            Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// 切换列还是行模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_coolumn_Click(object sender, EventArgs e)
        {
            // With the default AutoCheck, Checked already holds the new state when Click fires. In
            // column mode textBox_X takes up to 3 column letters, and the Y boxes take row numbers
            // of up to 5 digits.
            if (checkBox_coolumn.Checked)
            {
                listView_sheet.Items.Clear();
                listView_sheet.Columns[0].Text = "列";
                listView_sheet.Columns[1].Text = "起始行";
                listView_sheet.Columns[2].Text = "结束行";
                label_x.Text = "列";
                label_y.Text = "行";
                textBox_X.MaxLength = 3;
                textBox_YStart.MaxLength = 5;
                textBox_YEnd.MaxLength = 5;
                textBox_X.Text = string.Empty;
                textBox_YStart.Text = string.Empty;
                textBox_YEnd.Text = string.Empty;
                // Switches the mode of the current scheme and lists its points again in the new
                // layout. The stored numbers are not converted; they are only shown differently.
                int index = inputPoints.FindIndex(x => x.DeviceName == comboBox_mac.Text);
                if (index >= 0)
                {
                    inputPoints[index].C_R_bl = true;
                    Refresh_LV_Column(listView_sheet, index);
                }
                // Keeps the two mode boxes as an exclusive pair. Refresh_LV_Column above has
                // already set both of them from C_R_bl.
                checkBox_row.Checked = false;
            }
            else
            {
                // Row mode swaps the meanings: textBox_X takes a row number of up to 5 digits, and
                // the Y boxes take up to 3 column letters.
                listView_sheet.Items.Clear();
                listView_sheet.Columns[0].Text = "行";
                listView_sheet.Columns[1].Text = "起始列";
                listView_sheet.Columns[2].Text = "结束列";
                label_x.Text = "行";
                label_y.Text = "列";
                textBox_X.MaxLength = 5;
                textBox_X.Text = string.Empty;
                textBox_YStart.MaxLength = 3;
                textBox_YStart.Text = string.Empty;
                textBox_YEnd.MaxLength = 3;
                textBox_YEnd.Text = string.Empty;
                int index = inputPoints.FindIndex(x => x.DeviceName == comboBox_mac.Text);
                if (index >= 0)
                {
                    inputPoints[index].C_R_bl = false;
                    Refresh_LV_Column(listView_sheet, index);
                }
                checkBox_row.Checked = true;
            }
        }

        /// <summary>
        /// 切换列还是行模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_row_Click(object sender, EventArgs e)
        {
            // Mirrors CheckBox_coolumn_Click with the roles reversed, so clicking either box
            // switches the mode.
            if (checkBox_row.Checked)
            {
                listView_sheet.Items.Clear();
                listView_sheet.Columns[0].Text = "行";
                listView_sheet.Columns[1].Text = "起始列";
                listView_sheet.Columns[2].Text = "结束列";
                label_x.Text = "行";
                label_y.Text = "列";
                textBox_X.MaxLength = 5;
                textBox_X.Text = string.Empty;
                textBox_YStart.MaxLength = 3;
                textBox_YStart.Text = string.Empty;
                textBox_YEnd.MaxLength = 3;
                textBox_YEnd.Text = string.Empty;
                int index = inputPoints.FindIndex(x => x.DeviceName == comboBox_mac.Text);
                if (index >= 0)
                {
                    inputPoints[index].C_R_bl = false;
                    Refresh_LV_Column(listView_sheet, index);
                }
                checkBox_coolumn.Checked = false;
            }
            else
            {
                listView_sheet.Items.Clear();
                listView_sheet.Columns[0].Text = "列";
                listView_sheet.Columns[1].Text = "起始行";
                listView_sheet.Columns[2].Text = "结束行";
                label_x.Text = "列";
                label_y.Text = "行";
                textBox_X.MaxLength = 3;
                textBox_YStart.MaxLength = 5;
                textBox_YEnd.MaxLength = 5;
                textBox_X.Text = string.Empty;
                textBox_YStart.Text = string.Empty;
                textBox_YEnd.Text = string.Empty;
                int index = inputPoints.FindIndex(x => x.DeviceName == comboBox_mac.Text);
                if (index >= 0)
                {
                    inputPoints[index].C_R_bl = true;
                    Refresh_LV_Column(listView_sheet, index);
                }
                checkBox_coolumn.Checked = true;
            }
        }

        private void Button_ADD_Click(object sender, EventArgs e)
        {
            // Adds one range of points to the current scheme, stored as {x, start, end}. In column
            // mode x is a column number and start and end are rows, so "C", 2, 10 gives {3, 2,
            // 10}. In row mode x is a row and start and end are column numbers.
            int index = inputPoints.FindIndex(x => x.DeviceName == NowDeviceName);
            if (textBox_X.Text != string.Empty && textBox_YStart.Text != string.Empty && textBox_YEnd.Text != string.Empty && index >= 0)
            {
                if (checkBox_coolumn.Checked)
                {
                    // The KeyPress filters allow only letters or digits here. MaxLength 5 keeps a
                    // typed row below 100000, so Convert.ToInt32 receives digits that fit an int.
                    inputPoints[index].AddPointRC(GetColumnNum(textBox_X.Text), Convert.ToInt32(textBox_YStart.Text), Convert.ToInt32(textBox_YEnd.Text));
                }
                else
                {
                    inputPoints[index].AddPointRC(Convert.ToInt32(textBox_X.Text), GetColumnNum(textBox_YStart.Text), GetColumnNum(textBox_YEnd.Text));
                }
                // An empty sheet box leaves the scheme's existing SheetName unchanged.
                if (textBox_sheet.Text != string.Empty)
                {
                    inputPoints[index].SheetName = textBox_sheet.Text;
                }

                // The mode is stored with the scheme, so Refresh_LV_Column and a later save show
                // it the same way.
                inputPoints[index].C_R_bl = checkBox_coolumn.Checked;
                Refresh_LV_Column(listView_sheet, index);
            }
            else
            {
                MessageBox.Show("有空项请查证后在添加", "温馨提示");
            }
        }

        private void Button_delete_Click(object sender, EventArgs e)
        {
            int index = inputPoints.FindIndex(x => x.DeviceName == NowDeviceName);
            // The list view shows the PointRC entries in order, one row each, and MultiSelect is
            // off. So the single selected row index is the index of the point to remove.
            if (listView_sheet.SelectedIndices.Count > 0 && index >= 0)
            {
                inputPoints[index].DeletePointRC(listView_sheet.SelectedIndices[0]);
                Refresh_LV_Column(listView_sheet, index);
            }
        }

        #region KeyPress

        private void Num_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace reach the text box; every other key is marked handled and
            // dropped.
            if (new Regex("^[0-9]+$").IsMatch(e.KeyChar.ToString()) || e.KeyChar.ToString() == "\b")
                e.Handled = false;
            else
                e.Handled = true;
        }

        private void EN_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only uppercase letters and backspace pass. Lowercase letters are rejected, so typed
            // text reaching GetColumnNum is uppercase.
            if (upperCase.IsMatch(e.KeyChar.ToString()) || e.KeyChar.ToString() == "J")
            {
                e.Handled = false;
            }
            else
                if (e.KeyChar.ToString() == "\b")
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
        }

        private void TextBox_X_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The filter depends on the mode: in column mode textBox_X holds letters, in row mode
            // it holds digits.
            if (checkBox_coolumn.Checked)
            {
                EN_KeyPress(sender, e);
            }
            else
            {
                Num_KeyPress(sender, e);
            }
        }

        private void TextBox_YStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The range boxes take the opposite kind of input to textBox_X.
            if (checkBox_coolumn.Checked)
            {
                Num_KeyPress(sender, e);
            }
            else
            {
                EN_KeyPress(sender, e);
            }
        }

        private void TextBox_YEnd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as TextBox_YStart_KeyPress.
            if (checkBox_coolumn.Checked)
            {
                Num_KeyPress(sender, e);
            }
            else
            {
                EN_KeyPress(sender, e);
            }
        }

        #endregion KeyPress

        /// <summary>
        /// 加载方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_loadProject_Click(object sender, EventArgs e)
        {
            // Reads a file in the layout written by Button_saveProject_Click and rebuilds
            // DeviceMac, the combo and inputPoints from it. Exceptions are logged and reported to
            // the user.
            try
            {
                string fileName = string.Empty;
                XmlRW xmlRW = new XmlRW();
                // When loadXml returns false, the current schemes stay as they are.
                if (xmlRW.loadXml(out fileName))
                {
                    panel1.Enabled = false;
                    gb_sheetset.Text = fileName;
                    ClearDeviceMac();
                    comboBox_mac.Items.Clear();
                    inputPoints.Clear();
                    // One "链接模式" value sets the mode of every scheme read below: "1" means column
                    // mode, and anything else means row mode.
                    if (xmlRW.variableValu("输出方案", "链接模式") == "1")
                    {
                        checkBox_coolumn.Checked = true;
                        checkBox_row.Checked = false;
                    }
                    else
                    {
                        checkBox_coolumn.Checked = false;
                        checkBox_row.Checked = true;
                    }
                    // Scheme i is stored under subnode "MAC{i+1}". It holds the MAC, the device
                    // name, the sheet name, the point count "X方向个数", and the triples x{j},
                    // yStart{j}, yEnd{j} numbered from 1.
                    int totalMac = Convert.ToInt32(xmlRW.variableValu("输出方案", "方案个数"));
                    for (int i = 0; i < totalMac; i++)
                    {
                        string mac = xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "MAC" + (i + 1).ToString());
                        string deviceName = xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "DviceName");
                        string sheetName = xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "SheetName");
                        // AddDeviceMac skips a saved "All" entry, because ClearDeviceMac already
                        // added one. inputPoints, cleared above, gets every entry in file order,
                        // so inputPoints[i] is the scheme just added.
                        AddDeviceMac(mac, deviceName);
                        inputPoints.Add(new InputPoint(mac, deviceName, sheetName));
                        inputPoints[i].C_R_bl = checkBox_coolumn.Checked;
                        int total = Convert.ToInt32(xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "X方向个数"));
                        for (int j = 0; j < total; j++)
                        {
                            int x = Convert.ToInt32(xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "x" + (j + 1).ToString()));
                            int yStart = Convert.ToInt32(xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "yStart" + (j + 1).ToString()));
                            int yEnd = Convert.ToInt32(xmlRW.variableValuTwo("输出方案", "MAC" + (i + 1).ToString(), "yEnd" + (j + 1).ToString()));
                            inputPoints[i].AddPointRC(x, yStart, yEnd);
                        }
                    }
                    // Selecting the last entry raises SelectedIndexChanged. That sets
                    // NowDeviceName and adds a scheme for a device that has none yet.
                    comboBox_mac.SelectedIndex = (DeviceMac.Count - 1);
                    GC.Collect();
                    panel1.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                PublicClass.log.Error(ex.Message);
                MessageBox.Show("出现异常，请重试", "温馨提示");
            }
        }

        /// <summary>
        /// 保存方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_saveProject_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes every scheme in the layout Button_loadProject_Click reads back. For
                // example, one scheme with two points produces 方案个数 1, subnode MAC1, and keys x1,
                // x2, yStart1, yStart2, yEnd1 and yEnd2.
                panel1.Enabled = false;
                XmlRW xmlRW = new XmlRW();
                xmlRW.AddNode("输出方案");
                xmlRW.Addvariable("方案个数", inputPoints.Count.ToString());
                for (int i = 0; i < inputPoints.Count; i++)
                {
                    // "链接模式" is written once per scheme from that scheme's mode, while loading
                    // reads one value for all schemes.
                    if (inputPoints[i].C_R_bl)
                    {
                        xmlRW.Addvariable("链接模式", "1");
                    }
                    else
                    {
                        xmlRW.Addvariable("链接模式", "0");
                    }
                    xmlRW.AddNodeTwo("MAC" + (i + 1).ToString());
                    xmlRW.AddvariableTwo("MAC" + (i + 1).ToString(), inputPoints[i].MAC);
                    xmlRW.AddvariableTwo("DviceName", inputPoints[i].DeviceName);
                    xmlRW.AddvariableTwo("SheetName", inputPoints[i].SheetName);
                    xmlRW.AddvariableTwo("X方向个数", inputPoints[i].PointRC.Count.ToString());
                    for (int j = 0; j < inputPoints[i].PointRC.Count; j++)
                    {
                        xmlRW.AddvariableTwo("x" + (j + 1).ToString(), inputPoints[i].PointRC[j][0].ToString());
                        xmlRW.AddvariableTwo("yStart" + (j + 1).ToString(), inputPoints[i].PointRC[j][1].ToString());
                        xmlRW.AddvariableTwo("yEnd" + (j + 1).ToString(), inputPoints[i].PointRC[j][2].ToString());
                    }
                }
                // The confirmation appears only when saveXml returns true.
                if (xmlRW.saveXml())
                {
                    MessageBox.Show("保存完成", "温馨提示");
                }
                panel1.Enabled = true;
            }
            catch (Exception ex)
            {
                PublicClass.log.Error(ex.Message);
                panel1.Enabled = true;
                MessageBox.Show("出现异常，请重试", "温馨提示");
            }

        }

        /// <summary>
        /// 界面加载，添加背景颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExcelForm_Load(object sender, EventArgs e)
        {
            // ARGB (255, 96, 125, 139) is an opaque grey-blue shared by all the buttons.
            System.Drawing.Color colour = System.Drawing.Color.FromArgb(255, 96, 125, 139);
            button_ADD.BackColor = colour;
            button_delete.BackColor = colour;
            button_ExcelSaveAs.BackColor = colour;
            button_loadExcel.BackColor = colour;
            button_loadProject.BackColor = colour;
            button_saveProject.BackColor = colour;
            btton_deleteMac.BackColor = colour;
            button_NewProject.BackColor = colour;
            // Fills the combo from DeviceMac and selects its last entry. If DeviceMac is still
            // empty, SelectedIndex is set to -1.
            RefreshDeviceMac();
        }

        /// <summary>
        /// 选择方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_mac_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items or selecting -1 also raises this event, so only a real selection
            // is handled.
            if (comboBox_mac.SelectedIndex >= 0)
            {
                NowDeviceName = comboBox_mac.Text;
                int index = inputPoints.FindIndex(x => x.DeviceName == comboBox_mac.Text);
                if (index < 0)
                {//添加MAC地址匹配的InputPoints
                    // The "All" entry is kept last in inputPoints, so a new scheme goes in just
                    // before it and takes the mode shown.
                    inputPoints.Insert(inputPoints.Count - 1, new InputPoint(DeviceMac[comboBox_mac.SelectedIndex][0], DeviceMac[comboBox_mac.SelectedIndex][1]));
                    inputPoints[inputPoints.Count - 2].C_R_bl = checkBox_coolumn.Checked;
                }
                // For a newly inserted scheme, index is still negative, so the list is only
                // cleared; such a scheme has no points yet.
                Refresh_LV_Column(listView_sheet, index);
            }
        }

        /// <summary>
        /// 增加输出方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_NewProject_Click(object sender, EventArgs e)
        {
            // Both lists are reset to just "All" before main.AddDeviceMac runs. The combo is then
            // rebuilt and its last entry selected.
            ProjectInit();
            main.AddDeviceMac();
            RefreshDeviceMac();
        }

        /// <summary>
        /// 删除当前方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btton_deleteMac_Click(object sender, EventArgs e)
        {
            // The "All" scheme cannot be deleted, which keeps the entry the rest of the form
            // expects to find last.
            if (comboBox_mac.Text != "All")
            {
                if (MessageBox.Show("是否删除方案" + comboBox_mac.Text, "温馨提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The scheme is found by comboBox_mac.Text, which still shows the removed name
                    // because the combo items are rebuilt only later by RefreshDeviceMac. This
                    // order must be kept.
                    DeviceMac.RemoveAt(comboBox_mac.SelectedIndex);
                    int index = inputPoints.FindIndex(x => x.DeviceName == comboBox_mac.Text);
                    inputPoints.RemoveAt(index);
                    RefreshDeviceMac();
                }
            }
        }


        private void CheckBox_InputSingle_Click(object sender, EventArgs e)
        {
            // Each click swaps the two output modes. If multiple was on, single ends on, multiple
            // ends off and "All" is selected. Otherwise single ends off and multiple ends on.
            if (checkBox_InputMultiple.Checked)
            {
                checkBox_InputSingle.Checked = true;
                if ((DeviceMac.Count - 1) >= 0)
                {
                    // Single output writes through the "All" scheme, which is kept last, so that
                    // scheme is selected.
                    comboBox_mac.SelectedIndex = (DeviceMac.Count - 1);
                }
            }
            else
            {
                checkBox_InputSingle.Checked = false;
            }
            checkBox_InputMultiple.Checked = !checkBox_InputMultiple.Checked;
        }

        private void CheckBox_InputMultiple_Click(object sender, EventArgs e)
        {
            // Swaps the modes the same way. If single was on, multiple ends on and single ends
            // off. Otherwise multiple ends off and single ends on.
            if (checkBox_InputSingle.Checked)
            {
                checkBox_InputMultiple.Checked = true;
            }
            else
            {
                checkBox_InputMultiple.Checked = false;
            }
            checkBox_InputSingle.Checked = !checkBox_InputSingle.Checked;
        }

        /// <summary>
        /// 主界面添加MAC地址，需要刷新
        /// </summary>
        /// <param name="Mac"></param>
        /// <param name="DeviceName"></param>
        public void AddDeviceMac(string Mac, string DeviceName)
        {
            if (DeviceMac.Count > 0)
            {
                if (Mac != "All")
                {
                    // New devices go in before the trailing "All" entry so that it stays last, and
                    // "All" is never added twice. Colons are removed from the MAC so it matches
                    // the lookup in WriteExcel. Nothing happens while DeviceMac is empty, which is
                    // the case before ClearDeviceMac or ProjectInit has added "All".
                    DeviceMac.Insert((DeviceMac.Count - 1), new string[2] { Mac.Replace(":", ""), DeviceName });
                }

                // Rebuilds the combo in DeviceMac order so combo and list indices stay aligned.
                // Unlike RefreshDeviceMac, it does not select an entry afterwards.
                comboBox_mac.Items.Clear();
                foreach (String[] device in DeviceMac)
                {
                    comboBox_mac.Items.Add(device[1]);
                }
            }
        }

        /// <summary>
        /// 刷新下低栏
        /// </summary>
        public void RefreshDeviceMac()
        {
            // The last entry is "All" whenever DeviceMac was built through ClearDeviceMac or
            // ProjectInit, so "All" is what gets selected. The selection raises
            // SelectedIndexChanged.
            comboBox_mac.Items.Clear();
            foreach (String[] device in DeviceMac)
            {
                comboBox_mac.Items.Add(device[1]);
            }
            comboBox_mac.SelectedIndex = (DeviceMac.Count - 1);
        }

        public void ClearDeviceMac()
        {
            // Leaves DeviceMac holding only the "All" entry, which AddDeviceMac needs before it
            // adds anything.
            DeviceMac.Clear();
            DeviceMac.Add(new string[] { "All", "All" });
        }

        /// <summary>
        /// 加载Excel文件 ActiveXControl
        /// </summary>
        private void WebExcelInit()
        {
            // Each browser still in the panel holds an unsaved workbook, so the user is offered a
            // save before it is disposed. A save that is cancelled or fails leaves the browser, and
            // the workbook stays loaded.
            foreach (WebBrowser webBrowser in panel_Excel.Controls)
            {
                if (MessageBox.Show("当前测量数据未保存，是否保存", "温馨提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    WebExcelSave();
                    if (!webBrowser.IsDisposed)
                    {
                        return;
                    }
                }
                webBrowser.Dispose();
            }
            // Editing is enabled again so schemes can be changed before a file is picked.
            // DocumentCompleted locks it once the file has loaded.
            gb_sheetset.Enabled = true;
            checkBox_InputMultiple.Enabled = true;
            checkBox_InputSingle.Enabled = true;
            OpenFileDialog openFileDialog = new OpenFileDialog() { Filter = "Excel文件（*.xlsx）|*.xlsx" };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Recorded before navigation so the session includes the loading time.
                // DocumentCompleted passes it, with the completion time, to ExcelRW.
                beforeTime = DateTime.Now;
                WebBrowser myWebBrowser = new WebBrowser { Dock = DockStyle.Fill, ScrollBarsEnabled = true, AllowWebBrowserDrop = false };
                myWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(WebBrowser_DocumentCompleted);
                myWebBrowser.ScriptErrorsSuppressed = true;
                panel_Excel.Controls.Add(myWebBrowser);
                // Passing false loads the file into this control rather than a new window. The
                // handler attached above continues the setup when loading finishes.
                myWebBrowser.Navigate(openFileDialog.FileName, false);
            }
        }

        /// <summary>
        /// 保存Excel文件
        /// </summary>
        private void WebExcelSave()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog() { Filter = "Excel文件（*.xlsx）|*.xlsx", RestoreDirectory = true, FileName = "YourFileName" };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The save runs on its own thread while ToolForm shows a wait form; SaveExcel
                // closes that form when it is done.
                System.Threading.Thread thread = new Thread(new ParameterizedThreadStart(SaveExcel));
                thread.Start(saveFileDialog.FileName);
                ToolForm.Tools.ShowWaitForm();
                // Relies on SaveExcel having set saveCompleted by the time ShowWaitForm returns.
                // After a failed save the browser is kept, and WebExcelInit detects this through
                // IsDisposed.
                if (!saveCompleted)//有异常因此跳出
                {
                    return;
                }
                foreach (WebBrowser webBrowser in panel_Excel.Controls)
                {
                    webBrowser.Dispose();
                }
                GC.Collect();
                button_loadExcel.Enabled = true;
                button_ExcelSaveAs.Enabled = false;
                gb_sheetset.Enabled = true;
                checkBox_InputMultiple.Enabled = true;
                checkBox_InputSingle.Enabled = true;
            }
        }

        private void SaveExcel(object fileName)
        {
            // Runs on the worker thread started by WebExcelSave, with the target path as its
            // argument. The export is closed only after a successful save, so after a failure the
            // workbook stays bound for another attempt.
            if (excelWrite.SaveExcel((string)fileName))
            {
                saveCompleted = true;
                excelWrite.CloseExport();
            }
            else
            {
                saveCompleted = false;
            }
            // Waits one second before closing the wait form.
            Thread.Sleep(1000);
            ToolForm.Tools.CloseWaitForm();
        }

        /// <summary>
        /// 向EXCEL输出
        /// </summary>
        /// <param name="value"></param>
        /// <param name="Mac"></param>
        public void WriteExcel(string value, string Mac)
        {
            int index = 0;
            // Single output sends every value to the "All" scheme, whatever device sent it.
            // Multiple output picks the scheme whose MAC equals the sender's with colons removed,
            // so "AA:BB" matches "AABB". When nothing matches, the value is not written.
            if (checkBox_InputSingle.Checked)
            {
                index = inputPoints.FindIndex(x => x.DeviceName == "All");
            }
            else
            {
                index = inputPoints.FindIndex(x => x.MAC == Mac.Replace(":", ""));
            }
            if (index >= 0)
            {
                int[] site = inputPoints[index].GetPoint();
                // A negative first element is taken to mean the scheme is finished. The user is
                // told, and nothing is written.
                if (site[0] < 0)
                {
                    MessageBox.Show("量具" + inputPoints[index].DeviceName + "：" + inputPoints[index].MAC + "测量已完成", "温馨提示");
                    return;
                }
                // An empty SheetName uses the overload that takes no sheet name.
                if (inputPoints[index].SheetName.Equals(string.Empty))
                {
                    excelWrite.WriteExcel(value, site[0], site[1]);
                }
                else
                {
                    excelWrite.WriteExcel(value, site[0], site[1], inputPoints[index].SheetName);
                }
            }
        }

        private void ProjectInit()
        {
            // Starts a fresh project in which both lists hold only their "All" entry, the state
            // the insert-before-last code expects.
            DeviceMac.Clear();
            inputPoints.Clear();
            DeviceMac.Add(new String[] { "All", "All" });
            inputPoints.Add(new InputPoint("All", "All"));
            GC.Collect();
        }

        private void Refresh_LV_Column(ListView listView, int projectIndex)
        {
            // Rebuilds the list view from one scheme's points and sets the mode boxes and the
            // sheet box to match it. A negative projectIndex only clears the list.
            listView.Items.Clear();
            if (projectIndex >= 0)
            {
                checkBox_coolumn.Checked = (inputPoints[projectIndex].C_R_bl);
                checkBox_row.Checked = !(inputPoints[projectIndex].C_R_bl);
                foreach (int[] item in inputPoints[projectIndex].PointRC)
                {
                    ListViewItem lvi = new ListViewItem();
                    // Column mode shows the first number as letters and the range as row numbers,
                    // so {3, 2, 10} shows "C", "2", "10". Row mode shows {5, 1, 3} as "5", "A",
                    // "C".
                    if (inputPoints[projectIndex].C_R_bl)
                    {
                        lvi.Text = GetColumnEN(item[0]);
                        lvi.SubItems.Add(item[1].ToString());
                        lvi.SubItems.Add(item[2].ToString());
                        listView.Items.Add(lvi);
                    }
                    else
                    {
                        lvi.Text = item[0].ToString();
                        lvi.SubItems.Add(GetColumnEN(item[1]));
                        lvi.SubItems.Add(GetColumnEN(item[2]));
                        listView.Items.Add(lvi);
                    }
                }
                textBox_sheet.Text = inputPoints[projectIndex].SheetName;
            }
        }

        /// <summary>
        /// Converts a 1-based column number to letters using columnStr, where A=1 and Z=26. Two
        /// letters run from 27 ("AA") to 702 ("ZZ"): 28 gives 27/26=1 and 27%26+1=2, so "AB", and
        /// 52 gives "AZ". Three letters run from 703 ("AAA") to 18278 ("ZZZ"): 731 is 28 past 703,
        /// and 28/676+1=1, 28%676/26+1=2 and 28%26+1=3 give "ABC". Larger numbers return an empty
        /// string, and 0 returns ".".
        /// </summary>
        public string GetColumnEN(int index)
        {
            string str = string.Empty;
            // The three ranges are tested separately. For a negative index the first test holds,
            // and indexing columnStr throws IndexOutOfRangeException.
            if (index <= 26)
            {
                str = columnStr[(index)];
            }
            if (index > 26 & index <= (26 * 26 + 26))
            {
                // For 27, 26/26=1 and 26%26+1=1 give "AA". For 702, 701/26=26 and 701%26+1=26 give
                // "ZZ".
                str = columnStr[((index - 1) / 26)] + columnStr[((index - 1) % 26 + 1)];
            }
            if (index > (26 * 26 + 26) & index <= (26 * 26 * 26 + 26 * 26 + 26))
            {
                // For 18278, the offset is 17575: 17575/676+1=26, 17575%676/26+1=26 and
                // 17575%26+1=26 give "ZZZ".
                str = columnStr[((index - 703) / 676 + 1)] + columnStr[((index - 703) % 676 / 26 + 1)] + columnStr[((index - 703) % 26 + 1)];
            }
            return str;
        }

        /// <summary>
        /// Reverse of GetColumnEN for one to three letters: "AB" gives 1*26+2=28 and "ABC" gives
        /// 1*676+2*26+3=731. Any other length returns 0. A character not in columnStr counts as
        /// -1.
        /// </summary>
        public int GetColumnNum(string str)
        {
            int i = 0;
            char[] charArr = str.ToArray();
            List<string> listStr = columnStr.ToList();
            // Letters count by position with A=1 and Z=26, so "ZZ" gives 26*26+26=702, matching
            // GetColumnEN. An empty string returns 0.
            switch (charArr.Length)
            {
                case 1:
                    i = listStr.FindIndex(x => x.Equals(charArr[0].ToString()));
                    break;

                case 2:
                    i = listStr.FindIndex(x => x.Equals(charArr[0].ToString())) * 26 + listStr.FindIndex(x => x.Equals(charArr[1].ToString()));
                    break;

                case 3:
                    // "AAA" gives 676+26+1=703 and "ZZZ" gives 17576+676+26=18278, the same limits
                    // as GetColumnEN.
                    i = listStr.FindIndex(x => x.Equals(charArr[0].ToString())) * 26 * 26 + listStr.FindIndex(x => x.Equals(charArr[1].ToString())) * 26 + listStr.FindIndex(x => x.Equals(charArr[2].ToString()));
                    break;
            }
            return i;
        }

        /// <summary>
        /// 修改表名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_sheet_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter saves the text as the current scheme's SheetName and is marked handled so the
            // box does not receive it. Every other key is typed normally.
            if (e.KeyChar == '\r')
            {
                int index = inputPoints.FindIndex(x => x.DeviceName == NowDeviceName);
                if (index >= 0)
                {
                    inputPoints[index].SheetName = textBox_sheet.Text;
                    MessageBox.Show("表名修改完成", "温馨提示");
                }
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }
    }
}
