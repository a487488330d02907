/*
 * Runs the main window for linking devices either over Bluetooth LE or through serial ports, shows
 * each link in a fixed seven-row grid, and forwards the data the devices send. In BLE mode the
 * list bles holds one entry per device and entry i is drawn in row i; in serial mode
 * DALLANIA_Com.PortComs holds the ports and their devices, and each device's ConnectNum is its
 * row. Device events (GetValue, GetData, EventRunDevice) update the grid and pass readings to
 * OutPutText, which either fills the Excel form or types the text into the focused window through
 * keybd_event. The two mode check boxes work as a pair that swaps the active transport, and
 * settings go to two XML files on close and come back on load or on request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DALLANIA_III_Library;
using SpeechLib;
using XmlOperation;

namespace MELNETRO
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Native key injection used by PressKey; each call sends one key-down or key-up to
        /// whichever window has input focus, which is how readings reach other programs when Excel
        /// output is off.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
        /// <summary>
        /// Holds the operating system's major version after MainForm_Load; SetBLEDialog opens the
        /// BLE dialog only when it equals 10, so any other major number blocks BLE configuration
        /// from the grid.
        /// </summary>
        private static int windowsOS = 10;

        /// <summary>
        /// Built once in MainForm_Load with this form as owner; OutPutText sends readings here when
        /// its InputBL flag is set, and FormClosing closes and disposes it.
        /// </summary>
        private ExcelForm excelForm;

        /// <summary>
        /// Set to the application's startup folder in MainForm_Load; init.xml and
        /// OutPutModelInit.xml are read from and written to this folder by appending a backslash
        /// and the file name.
        /// </summary>
        private string filePath = string.Empty;
        /// <summary>
        /// These service and characteristic IDs are passed to every BluetoothLECode created in
        /// LoadProject and BLE_COM_Form.
        /// </summary>
        readonly internal string _serviceGuid = "6e400001-b5a3-f393-e0a9-e50e24dcca9e";
        readonly internal string _writeCharacteristicGuid = "6e400002-b5a3-f393-e0a9-e50e24dcca9e";
        readonly internal string _notifyCharacteristicGuid = "6e400003-b5a3-f393-e0a9-e50e24dcca9e";
        /// <summary>
        /// Stays false until DGVinit and ComInit have run, so DGV_DeviceList_CellValueChanged
        /// ignores the cell writes made while the seven rows are first filled.
        /// </summary>
        private bool DGVInitbl = false;
        /// <summary>
        /// One BLE dialog instance, created in MainForm_Load with this form and the grid, and
        /// reused each time SetBLEDialog shows it for the selected row.
        /// </summary>
        private BLE_COM_Form BCF;
        /// <summary>
        /// BLE-mode devices in the order they were added; the row index in the grid is the list
        /// index, so every BLE handler indexes bles with a grid row number and RefreshDGV_BLE keeps
        /// the two aligned after any add or removal.
        /// </summary>
        public List<BLE> bles;


        /// <summary>
        /// Created by ComInit; each entry of PortComs pairs an open port (sp, matched by PortName)
        /// with its Device_MAC_NAME list of devices, and every serial handler finds the port by
        /// comparing PortName with the combo box text.
        /// </summary>
        public DALLANIA_Com_Tool DALLANIA_Com;
        /// <summary>
        /// This is the index in DALLANIA_Com.PortComs of the port named in comboBox_com, refreshed
        /// on mode switch and port change. SetBeep_Com checks it, then writes to the port it finds
        /// by name; timerOut_Tick writes to each device's own port.
        /// </summary>
        public int comIndex;
        public PortInstructionsType pt;

        /// <summary>
        /// Filled in MainForm_Load and written to a device's write characteristic by SetBeepBLE and
        /// by the Success branch of CellValueChanged; the two arrays differ only in their last
        /// byte.
        /// </summary>
        byte[] BeepClose;
        byte[] BeepOpen;
        /// <summary>
        /// Created in MainForm_Load and shown modally by Button_DialogSet_Click; it is reused, not
        /// rebuilt, on each click.
        /// </summary>
        private InformationForm InformationForm;
        public MainForm()
        {
            // Only the designer layout is built here; everything that needs the grid rows, the
            // serial tool or saved settings is set up in MainForm_Load.
            InitializeComponent();
            
        }

        /// <summary>
        /// Reacts to program and user writes into the grid: column 3 is the connection status text
        /// and column 5 the output check box; both branches act only in BLE mode and only after
        /// DGVInitbl is set.
        /// </summary>
        private void DGV_DeviceList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //连接状态变化，连接成功后关闭蜂鸣
            if (DGVInitbl == true && e.RowIndex >= 0 && e.ColumnIndex == 3)
            {
                //设备链接模式
                switch (PublicClass.connectType)
                {
                    case PublicClass.ConnectType.BLE:
                        {
                            // When GetValue writes the Success status for a BLE device, the
                            // device's beeper is turned off at once and the beep check box is
                            // cleared to match.
                            if (DGV_DeviceList.Rows[e.RowIndex].Cells[3].Value.ToString() == "设备连接状态Success")
                            {
                                // The current write characteristic is fetched before every Write,
                                // here and in SetBeepBLE, so the write targets the characteristic
                                // of the now-connected device.
                                bles[e.RowIndex].bluetoothLE.GetCurrentWriteCharacteristic();
                                bles[e.RowIndex].bluetoothLE.Write(BeepClose);
                                // This write raises CellValueChanged again for column 4, which
                                // this handler does not act on, so there is no loop.
                                DGV_DeviceList.Rows[e.RowIndex].Cells[4].Value = false;
                            }
                            break;
                        }
                    case PublicClass.ConnectType.COM:
                        {
                            // Serial output state lives in Device_MAC_NAME[..].output, which
                            // DGV_DeviceList_CellClick sets directly, so nothing is needed here.
                            break;
                        }
                    default:
                        break;
                }
            }
            //输出
            if (DGVInitbl == true && e.RowIndex >= 0 && e.ColumnIndex == 5)
            {
                //设备链接模式
                switch (PublicClass.connectType)
                {
                    case PublicClass.ConnectType.BLE:
                        {
                            // Copies the column-5 check box into bles[row].Outputbl; GetData only
                            // forwards data for devices whose Outputbl is true.
                            SetOutputBLE(e.RowIndex);
                            break;
                        }
                    case PublicClass.ConnectType.COM:
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
        }


        private void DGV_DeviceList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click moves the selection to the clicked row, because the context-menu
            // handlers act on SelectedRows[0] rather than on the row under the pointer.
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Right)//试验的时候出了一点小问题，所以右键也会视为左键的功能。
            {
                (sender as DataGridView).CurrentRow.Selected = false;
                (sender as DataGridView).Rows[e.RowIndex].Selected = true;
            }
            // Each mouse-down is passed on, and the reconnection helpers themselves show a menu
            // only for right-clicks on rows that hold a device.
            if (checkBox_BLE.Checked)
            {
                Reconnection_BLE(e);
            }
            else
            {
                Reconnection_com(e);
            }
        }

        /// <summary>
        /// The grid is ReadOnly, so check box cells do not toggle themselves; this handler flips
        /// them. The status text picks the transport: "设备连接状态Success" rows are connected BLE
        /// devices, "设备已链接" rows are connected serial devices, and any other row ignores clicks.
        /// </summary>
        private void DGV_DeviceList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && DGV_DeviceList.Rows[e.RowIndex].Cells[3].Value.ToString() == "设备连接状态Success")
            {
                switch (e.ColumnIndex)
                {
                    case 4:
                        {
                            // Both branches call SetBeep, which reads the current cell 4 value
                            // itself and flips it, so the branch taken makes no difference.
                            if ((bool)DGV_DeviceList.Rows[e.RowIndex].Cells[4].Value == false)
                            {
                                SetBeep(e.RowIndex);
                            }
                            else
                            {
                                SetBeep(e.RowIndex);
                            }
                        }
                        break;

                    case 5:
                        // Flipping cell 5 raises CellValueChanged, which in BLE mode copies the
                        // new value into bles[row].Outputbl through SetOutputBLE.
                        if ((bool)DGV_DeviceList.Rows[e.RowIndex].Cells[5].Value == false)
                        {
                            DGV_DeviceList.Rows[e.RowIndex].Cells[5].Value = true;
                        }
                        else
                        {
                            DGV_DeviceList.Rows[e.RowIndex].Cells[5].Value = false;
                        }

                        break;
                }
            }
            //COM
            if (e.RowIndex >= 0 && DGV_DeviceList.Rows[e.RowIndex].Cells[3].Value.ToString() == "设备已链接")
            {
                switch (e.ColumnIndex)
                {
                    case 4:
                        {
                            // The argument is the new state: a cleared box means beep on, so
                            // SetBeep_Com(true) is sent and the box becomes checked inside
                            // SetBeep_Com.
                            if ((bool)DGV_DeviceList.Rows[e.RowIndex].Cells[4].Value == false)
                            {
                                SetBeep_Com(true, e.RowIndex);
                            }
                            else
                            {
                                SetBeep_Com(false, e.RowIndex);
                            }
                        }
                        break;

                    case 5:
                        if ((bool)DGV_DeviceList.Rows[e.RowIndex].Cells[5].Value == false)
                        {
                            // The grid cell is flipped first, then the device's output flag; the
                            // device is found by the selected port name and by ConnectNum equal to
                            // the clicked row.
                            DGV_DeviceList.Rows[e.RowIndex].Cells[5].Value = true;
                            int comindex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
                            if (comindex >= 0)
                            {

                                int deviceindex = DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == e.RowIndex);
                                if (deviceindex >= 0)
                                {
                                    DALLANIA_Com.PortComs[comindex].Device_MAC_NAME[deviceindex].output = true;

                                }
                                else
                                {
                                    // The row shows a connected device that the port list no
                                    // longer holds, so the user is told and the row is blanked to
                                    // "-" with both boxes cleared.
                                    MessageBox.Show("设备" + DGV_DeviceList.Rows[e.RowIndex].Cells[2].Value.ToString() + "已断开", "温馨提示");
                                    AddDGV(e.RowIndex, "-", "-", "-", false, false);
                                }
                            }

                        }
                        else
                        {
                            // Same lookup as the branch above, storing false so UploadData stops
                            // forwarding this device's readings.
                            DGV_DeviceList.Rows[e.RowIndex].Cells[5].Value = false;
                            int comindex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
                            if (comindex >= 0)
                            {

                                int deviceindex = DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == e.RowIndex);
                                if (deviceindex >= 0)
                                {
                                    DALLANIA_Com.PortComs[comindex].Device_MAC_NAME[deviceindex].output = false;
                                }
                                else
                                {

                                    MessageBox.Show("设备" + DGV_DeviceList.Rows[e.RowIndex].Cells[2].Value.ToString() + "已断开", "温馨提示");
                                    AddDGV(e.RowIndex, "-", "-", "-", false, false);
                                }
                            }
                        }

                        break;
                }
            }


        }

        private void Button_SetDialog_Click(object sender, EventArgs e)
        {
            // In BLE mode the button opens the configuration dialog for the selected row; in
            // serial mode it blanks every row that is not connected and asks the selected port to
            // scan for devices.
            if (checkBox_BLE.Checked)
            {
                SetBLEDialog();
            }
            else
            {
                RemoveNotConnect();
                pt = PortInstructionsType.SeachBluetooth;
                WriteComPort(PortInstructionsType.SeachBluetooth, 0);
            }
        }

        /// <summary>
        /// Order of setup: DGVinit must create the seven rows before DGVInitbl is set, because
        /// filling cells raises CellValueChanged. BeepClose, BeepOpen and bles must exist before
        /// any BLE connection. ComInit must run before timerOut starts, since the tick reads
        /// DALLANIA_Com.PortComs.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            #region 系统类型
            // Only the major part of the reported version is kept, for the Windows 10 check in
            // SetBLEDialog.
            OperatingSystem osInfo = System.Environment.OSVersion;
            windowsOS = osInfo.Version.Major;
            #endregion

            #region 调整为发布版本时，需要开启
            // Replaces the designer title with the running assembly's version, so the title
            // follows the build number.
            this.Text = "DALLANIA-III " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            #endregion
            // Created hidden; it is shown only by Button_Excel_Click, but OutPutText may write to
            // it at any time through WriteExcel.
            excelForm = new ExcelForm(false,this);

            #region 公共类创建
            // Shared dialog that GetData and EventRunDevice feed with each reading through
            // SetPicture.
            PublicClass.dialogForm = new DialogNum();
            #endregion

            #region 文件路径

            // Both XML settings files are located relative to this folder, not to the working
            // directory.
            filePath = Application.StartupPath;


            #endregion

            #region 设置蜂鸣发光颜色
            // The two beep commands used for BLE devices; BeepClose is also sent automatically
            // when a device reports the Success status.
            BeepClose = new byte[] { 0xA1, 0x01, 0x01 };
            BeepOpen = new byte[] { 0xA1, 0x01, 0x00 };
            #endregion
            #region 颜色设置
            // These colours replace the SystemColors set in the designer for the four buttons and
            // the bottom strip.
            button_DeleteInformation.BackColor = Color.FromArgb(255, 96, 125, 139);
            button_DialogSet.BackColor = Color.FromArgb(255, 96, 125, 139);
            button_SetDialog.BackColor = Color.FromArgb(255, 96, 125, 139);
            button_AutoLoad.BackColor = Color.FromArgb(255, 96, 125, 139);
            panel1.BackColor = Color.FromArgb(255, 96, 125, 139);
            button_Excel.BackColor = Color.FromArgb(255, 96, 125, 139);
            #endregion

            // Publishes the grid through PublicClass so other forms can reach the same rows.
            PublicClass.DGV_DeviceList = DGV_DeviceList;

            //创建蓝牙窗体
            BCF = new BLE_COM_Form(this, DGV_DeviceList);
            //创建链接信息设置界面
            InformationForm = new InformationForm();
            //蓝牙设备列表
            bles = new List<BLE>();

            //初始化列表
            DGVinit();
            //初始化COM口
            ComInit();
            //告知事件控制允许执行
            DGVInitbl = true;


            // Setting Checked from code raises no Click event, so no confirmation appears and no
            // mode-switch logic runs here.
            checkBox_BLE.Checked = true;

            //加载输出模式
            LoadOutPutModel();

            // The tick reads DALLANIA_Com.PortComs, which ComInit has already created above.
            timerOut.Enabled = true;
            timerOut.Start();
        }
        /// <summary>
        /// 选择 蓝牙链接模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_BLE_Click(object sender, EventArgs e)
        {

            // CheckBox.Click arrives after Checked has toggled, so inside this handler Checked
            // already holds the state the user asked for.
            if (MessageBox.Show("更换模式会清空当前链接设备，是否更换？", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Redraws the grid from bles before switching; when leaving BLE, FullCloseBLE
                // below then clears bles and blanks the rows again.
                RefreshDGV_BLE();
                if (checkBox_BLE.Checked == true)
                {
                    // Checking BLE sends a disconnect-all to every port that holds devices and
                    // empties their lists before the mode changes.
                    CloseComDeviceConnect();
                    checkBox_COM.Checked = false;
                    PublicClass.connectType = PublicClass.ConnectType.BLE;
                    button_SetDialog.Text = "配置设备";
                }
                else
                {
                    // Unchecking BLE switches to serial mode: every BLE device is disposed and the
                    // COM box is checked, so exactly one mode stays selected.
                    FullCloseBLE();
                    checkBox_COM.Checked = true;
                    PublicClass.connectType = PublicClass.ConnectType.COM;
                    button_SetDialog.Text = "扫描设备";
                }
            }
            else
            {
                // On "No" the toggle is undone by hand, because Checked already changed before
                // Click was raised.
                checkBox_BLE.Checked = !checkBox_BLE.Checked;
            }

            // Auto-load only applies to BLE; the port label and port selector only apply to serial
            // mode.
            button_AutoLoad.Visible = checkBox_BLE.Checked;
            label1.Visible = !checkBox_BLE.Checked;

            comboBox_com.Visible = !checkBox_BLE.Checked;
        }

        private void CheckBox_COM_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("更换模式会清空当前链接设备，是否更换？", "温馨提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {

                // If a port is selected it is told to clear its connection numbers, and comIndex
                // is refreshed to that port's position before the mode switch.
                if (!GetText(comboBox_com).Equals(string.Empty))
                {
                    WriteComPort(PortInstructionsType.ClearConnectNum, 0);

                    pt = PortInstructionsType.ClearConnectNum;
                    comIndex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
                }

                if (checkBox_COM.Checked == true)
                {
                    // Checking COM disposes every BLE device and unchecks BLE, then relabels the
                    // button for scanning.
                    FullCloseBLE();
                    checkBox_BLE.Checked = false;
                    PublicClass.connectType = PublicClass.ConnectType.COM;
                    button_SetDialog.Text = "扫描设备";
                }
                else
                {
                    CloseComDeviceConnect();
                    // bles is empty in serial mode, so this blanks the serial rows.
                    RefreshDGV_BLE();
                    checkBox_BLE.Checked = true;
                    PublicClass.connectType = PublicClass.ConnectType.BLE;
                    button_SetDialog.Text = "配置设备";
                }
            }
            else
            {
                // Reverts the toggle the user declined, for the same reason as in
                // CheckBox_BLE_Click.
                checkBox_COM.Checked = !checkBox_COM.Checked;
            }

            button_AutoLoad.Visible = checkBox_BLE.Checked;
            label1.Visible = !checkBox_BLE.Checked;
            comboBox_com.Visible = !checkBox_BLE.Checked;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so no tick writes to a serial port while the ports are being
            // closed.
            timerOut.Stop();
            excelForm.Close();
            excelForm.Dispose();
            // Saved before FullCloseBLE, because FullCloseBLE clears bles and SaveProject writes
            // bles.Count and each device's MAC and name.
            SaveProject();
            SaveOutPutModel();
            // BLE is stopped in the dialog, then all device links are disposed, and the port
            // thread is closed last.
            BCF.StopBLE();
            FullCloseBLE();
            DALLANIA_Com.ClosePortThread();
        }

        private void Button_DeleteInformation_Click(object sender, EventArgs e)
        {
            if (checkBox_BLE.Checked)
            {
                // MultiSelect is off and rows are full-row selected, so SelectedRows[0] is the one
                // chosen row; the bound check keeps empty rows from reaching
                // DeleteInformation_BLE.
                int index_ = DGV_DeviceList.SelectedRows[0].Index;
                if (index_ < bles.Count && index_ >= 0)
                {
                    DeleteInformation_BLE(index_);
                }
            }
            else
            {
                int index = DGV_DeviceList.SelectedRows[0].Index;
                // In serial mode only a row with a connected device can be deleted.
                if (index >= 0 && DGV_DeviceList.Rows[index].Cells[3].Value.ToString() == "设备已链接")
                {

                    int comindex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
                    if (comindex >= 0)
                    {
                        int deviceindex = DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == index);

                        if (deviceindex >= 0)
                        {
                            // The device leaves the port's list, the port is told to drop slot
                            // index, and the row is blanked; a row with no matching device is left
                            // unchanged.
                            DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.RemoveAt(deviceindex);
                            WriteComPort(PortInstructionsType.DeleteDevice, index);
                            AddDGV(index, "-", "-", "-", false, false);
                        }

                    }
                }
            }

        }

        private void 重新连接ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //BLE
            if (DGV_DeviceList.SelectedRows.Count > 0)
            {
                // Reconnects with the MAC stored in the existing link object, which keeps its
                // handlers and its place in bles; the menu is only shown by Reconnection_BLE for
                // rows below bles.Count.
                int index_ = DGV_DeviceList.SelectedRows[0].Index;
                if (index_ >= 0)
                {
                    bles[index_].bluetoothLE.ConnectBLE(bles[index_].bluetoothLE.CurrentDeviceMAC);
                }
            }
            else
            {
                MessageBox.Show("未选中所需目标", "温馨提示");
            }
        }

        private void 连接设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DGV_DeviceList.SelectedRows.Count > 0)
            {
                int index_ = DGV_DeviceList.SelectedRows[0].Index;

                if (index_ >= 0)
                {
                    // Asks the selected port to connect the device in this slot and marks the row
                    // "正在链接", which disables panel2 until a ConnectDevice event sets the row to
                    // linked or failed.
                    WriteComPort(PortInstructionsType.ConnectByOrder, index_);
                    SetConnectType(index_, 1);
                }
            }
            else
            {
                MessageBox.Show("未选中所需目标", "温馨提示");
            }
        }
        
        private void 断开设备ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DGV_DeviceList.SelectedRows.Count > 0)
            {
                int index = DGV_DeviceList.SelectedRows[0].Index;

                if (index >= 0)
                {
                    // Same removal sequence as the serial branch of
                    // Button_DeleteInformation_Click, but without checking the row's status text
                    // first.
                    int comindex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
                    if (comindex >= 0)
                    {

                        int deviceindex = DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == index);
                        if (deviceindex >= 0)
                        {
                            DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.RemoveAt(deviceindex);
                            WriteComPort(PortInstructionsType.DeleteDevice, index);
                            AddDGV(index, "-", "-", "-", false, false);
                        }
                    }

                }
            }
            else
            {
                MessageBox.Show("未选中所需目标", "温馨提示");
            }
        }

        private void 全部断链ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends one disconnect-all to the selected port and blanks all seven rows.
            WriteComPort(PortInstructionsType.DisconnectAll, 0);
            for (int i = 0; i < 7; i++)
            {
                AddDGV(i, "-", "-", "-", false, false);
            }
        }

        private void Button_DialogSet_Click(object sender, EventArgs e)
        {
            this.InformationForm.ShowDialog();
        }

        private void Button_AutoLoad_Click(object sender, EventArgs e)
        {
            // Loading is skipped when any BLE device is already in the list, so the saved devices
            // are not added a second time.
            if (bles.Count == 0)
            {
                LoadProject();
            }
        }

        private void ComboBox_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Only acts in serial mode; SetComBox also lands here when it selects the first port
            // after the list changes.
            if (comboBox_com.SelectedIndex >= 0 && checkBox_COM.Checked)
            {
                // A new port means new devices, so all seven rows are blanked, the port is told to
                // clear its connection numbers, and comIndex is pointed at it.
                for (int i = 0; i < 7; i++)
                {
                    AddDGV(i, "-", "-", "-", false, false);
                }
                WriteComPort(PortInstructionsType.ClearConnectNum, 0);

                pt = PortInstructionsType.ClearConnectNum;
                comIndex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
            }
        }
        #region BLE

        /// <summary>
        /// 扫描配置BLE
        /// </summary>
        private void SetBLEDialog()
        {
            // The selected row is passed to the dialog as the slot to configure; the dialog opens
            // only when windowsOS is 10.
            if (DGV_DeviceList.SelectedRows[0].Index >= 0)
            {
                if (windowsOS == 10)
                {
                    BCF.SetBCF_BLE(DGV_DeviceList.SelectedRows[0].Index);
                    BCF.ShowDialog();
                }
                else
                {
                    MessageBox.Show("非windows10系统，无法启动蓝牙链接功能");
                }
            }
        }

        /// <summary>
        /// 蓝牙连接操作
        /// </summary>
        /// <param name="bluetoothLE"></param>
        /// <param name="DeviceName"></param>
        public void BlueToothConnect(BLECode.BluetoothLECode bluetoothLE, string DeviceName)
        {
            // Wraps a configured link object, subscribes status and data handlers, starts the
            // connection and appends the device, so its row is bles.Count before the Add.
            BLE singleBLE = new BLE();

            singleBLE.bluetoothLE = bluetoothLE;

            singleBLE.UserDeviceName = DeviceName;
            //加载事件
            singleBLE.bluetoothLE.ValueChanged += GetValue;
            singleBLE.bluetoothLE.DataChanged += GetData;

            // The connection starts before bles.Add; any status or data event handled before the
            // Add finds index -1 in GetBlueToothIndex and is ignored.
            singleBLE.bluetoothLE.ConnectBLE(bluetoothLE.CurrentDeviceMAC);

            //添加设备
            bles.Add(singleBLE);
            
            //DGV添加进度
            RefreshDGV_BLE();
        }
        
        /// <summary>
        /// 连接状态信息接收
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="str">信息</param>
        /// <param name="ID">设备ID</param>
        private void GetValue(BLECode.MsgType type, string str, string ID)
        {
            // Every status message is logged before the lookup, including ones for devices not in
            // bles.
            PublicClass.log.Debug(type.ToString() + ",Id =" + ID + ",str=" + str);
            // Events are matched to rows by MAC, so a message whose ID is not in bles changes
            // nothing.
            int index = GetBlueToothIndex(ID);
            if (index >= 0)
            {
                switch (type)
                {
                    case BLECode.MsgType.WriteCharacteristic:
                        {
                            break;
                        }
                    case BLECode.MsgType.Notify:
                        {
                            break;
                        }
                    //标识发送连接状态
                    case BLECode.MsgType.CTS:
                        {
                            // The status text is both shown in column 3 and kept in CTS, because
                            // RefreshDGV_BLE redraws rows from CTS; writing the cell raises
                            // CellValueChanged, which turns the beeper off when the text is the
                            // Success string.
                            DGV_DeviceList.Rows[index].Cells[3].Value = str;
                            bles[index].CTS = str;
                        }
                        break;
                    case BLECode.MsgType.BlueToothTypeName:
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 接受数据事件
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ID"></param>
        private void GetData(string[] str, string ID)
        {

            // Only str[0] is used; the readings of a device whose box in column 5 is cleared are
            // logged and dropped.
            int index = GetBlueToothIndex(ID);


            PublicClass.log.Debug("data ,Id =" + ID + ",str=" + str[0]);

            if (index >= 0)
            {
                if (bles[index].Outputbl)
                {
                    // The picture and the speech are queued on the UI thread with BeginInvoke, so
                    // this handler does not wait for them.
                    this.BeginInvoke(new EventHandler(delegate
                    {
                        PublicClass.dialogForm.SetPicture(str[0]);
                    }));

                    if (PublicClass.speechbl)
                    {
                        this.BeginInvoke(new EventHandler(delegate
                        {
                            SpeechText(str[0]);
                        }));
                    }
                    // The text output runs directly on the thread that raised the event, after the
                    // UI work has been queued.
                    OutPutText(str[0], ID);
                }
            }
            
        }

        /// <summary>
        /// 根据ID获取设备标识
        /// </summary>
        /// <param name="ID">设备ID</param>
        /// <returns></returns>
        public int GetBlueToothIndex(string ID)
        {
            // Returns the first entry whose stored MAC equals ID exactly, or -1 when none matches.
            return bles.FindIndex(x => x.bluetoothLE.CurrentDeviceMAC == ID);
        }

        /// <summary>
        /// 刷新BLE_DGV表格
        /// </summary>
        private void RefreshDGV_BLE()
        {
            // Row i shows bles[i] when it exists and "-" with cleared boxes otherwise; for example
            // with two devices, rows 0 and 1 show them and rows 2 to 6 are blank.
            for (int i = 0; i < 7; i++)
            {
                if (i < bles.Count)
                {
                    AddDGV(i,
                       bles[i].bluetoothLE.CurrentDeviceMAC,
                       bles[i].UserDeviceName,
                       bles[i].CTS,
                       bles[i].BEEPbl,
                       bles[i].Outputbl
                       );
                }
                else
                {
                    AddDGV(i,
                        "-",
                        "-",
                        "-",
                        false,
                        false);
                }
            }
        }
        


        /// <summary>
        /// 蜂鸣
        /// </summary>
        /// <param name="index"></param>
        private void SetBeepBLE(int index)
        {
            // Beep commands go only to a device whose last status was the Success string; other
            // devices ignore the click.
            if (bles[index].CTS == "设备连接状态Success")
            {
                bles[index].bluetoothLE.GetCurrentWriteCharacteristic();
                // The check box is the source of the current state: checked means the beeper is
                // on, so BeepClose is sent and the box, the grid and BEEPbl all become false.
                if ((bool)DGV_DeviceList.Rows[index].Cells[4].Value == true)
                {

                    DGV_DeviceList.Rows[index].Cells[4].Value = false;
                    bles[index].bluetoothLE.Write(BeepClose);
                    bles[index].BEEPbl = false;
                }
                else
                {
                    DGV_DeviceList.Rows[index].Cells[4].Value = true;
                    bles[index].bluetoothLE.Write(BeepOpen);
                    bles[index].BEEPbl = true;

                }
            }
        }

        /// <summary>
        /// 蓝牙断链及清空
        /// </summary>
        private void FullCloseBLE()
        {
            // Every entry is disposed, also one still linking, and its handlers are removed.
            foreach(var ble in bles)
            {
                ble.bluetoothLE.ValueChanged -= GetValue;
                ble.bluetoothLE.DataChanged -= GetData;
                ble.bluetoothLE.Dispose();
            }
            // After the list is emptied the grid is redrawn blank and a full collection is forced
            // to release the disposed link objects.
            bles.Clear();
            RefreshDGV_BLE();
            GC.Collect();

        }

        /// <summary>
        /// 蓝牙删除单个设备
        /// </summary>
        /// <param name="index"></param>
        public void DeleteInformation_BLE(int index)
        {
            // The caller must pass an index below bles.Count. A device still linking is disposed too.
            bles[index].bluetoothLE.ValueChanged -= GetValue;
            bles[index].bluetoothLE.DataChanged -= GetData;
            bles[index].bluetoothLE.Dispose();
            bles[index].bluetoothLE = null;
            // RemoveAt shifts later devices up one place and RefreshDGV_BLE redraws them one row
            // higher; for example deleting index 1 of three devices moves the old index 2 to row 1
            // and blanks row 2.
            bles.RemoveAt(index);
            GC.Collect();
            RefreshDGV_BLE();
        }

        /// <summary>
        ///设置输出列表
        /// </summary>
        /// <param name="index">标识</param>
        private void SetOutputBLE(int index)
        {
            // Rows at or above bles.Count have no device, so changes to their output box are
            // ignored.
            if (index < bles.Count)
            {
                if ((bool)DGV_DeviceList.Rows[index].Cells[5].Value == false)
                {
                    bles[index].Outputbl = false;
                }
                else
                {
                    bles[index].Outputbl = true;
                }
            }
        }

        /// <summary>
        /// 重链
        /// </summary>
        /// <param name="e"></param>
        private void Reconnection_BLE(DataGridViewCellMouseEventArgs e)
        {
            // The menu opens only for right-clicks on rows that hold a BLE device.
            if (e.RowIndex >= 0 && e.RowIndex < bles.Count && e.Button == MouseButtons.Right)
            {

                // Reconnect is offered only when the status is the auto-reconnect text or empty;
                // for every other status the menu still opens but its only item is disabled.
                if (DGV_DeviceList.Rows[e.RowIndex].Cells[3].Value.ToString() == "设备已断开,自动重连" ||
                    DGV_DeviceList.Rows[e.RowIndex].Cells[3].Value.ToString() == string.Empty)
                {
                    contextMenuStrip_ble.Items[0].Enabled = true;
                }
                else
                {
                    contextMenuStrip_ble.Items[0].Enabled = false;
                }
                contextMenuStrip_ble.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }
        #endregion

        #region COM

        /// <summary>
        /// 串口操作
        /// </summary>
        private void ComInit()
        {
            DALLANIA_Com = new DALLANIA_Com_Tool();

            // The handler is attached before AutoLink so that port events raised while ports are
            // linked reach EventRunDevice.
            DALLANIA_Com.ValueChanged += EventRunDevice;

            DALLANIA_Com.AutoLink();
        }

        /// <summary>
        /// Keeps the port selector in step with connect and disconnect reports: deletebl true
        /// removes a port name, false adds it once. Adding a name already present or removing one
        /// that is absent changes nothing.
        /// </summary>
        private void SetComBox(ComboBox Ctrl, string text, bool deletebl)
        {
            if (deletebl)
            {
                if (Ctrl.Items.IndexOf(text) >= 0)
                {
                    Ctrl.Items.Remove(text);
                    Ctrl.Text = string.Empty;
                    PublicClass.log.Debug(text + "链接已断开");
                }
            }
            else
            {
                if (Ctrl.Items.IndexOf(text) < 0 && !deletebl)
                {
                    Ctrl.Items.Add(text);
                    PublicClass.log.Debug(text + "链接已链接");
                }
            }


            // If the shown text no longer names this port it is cleared.
            if (!Ctrl.Text.Equals(string.Empty) && Ctrl.Items.IndexOf(text) < 0)
            {
                Ctrl.Text = string.Empty;
            }
            // With no selection and at least one port, the first port is selected, which raises
            // SelectedIndexChanged and, in serial mode, blanks the rows and clears the port's
            // connection numbers.
            if (Ctrl.Text == string.Empty && Ctrl.Items.Count > 0)
            {
                Ctrl.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 串口操作事件驱动
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="Num"></param>
        /// <param name="MAC"></param>
        /// <param name="Name"></param>
        /// <param name="data"></param>
        /// <param name="portname"></param>
        public void EventRunDevice(ComMsgType msg, string Num, string MAC, string Name, string data, string portname)
        {
            // Raised by DALLANIA_Com_Tool. Any exception, including a non-numeric Num in
            // Convert.ToInt32, is only logged.
            try
            {
                // The reporting port's position in PortComs, or -1 when no port has that name; the
                // cases that index with it, except SpaceBeep, check it first.
                int PortComsIndex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == portname);

                switch (msg)
                {
                    case ComMsgType.ScanningStatus:
                        {
                            // Only the exact text "正在扫描" locks the panel; every other scanning
                            // status relabels the button and unlocks it.
                            if (data == "正在扫描")
                            {
                                button_SetDialog.BeginInvoke(new EventHandler(delegate
                                {
                                    button_SetDialog.Text = "正在扫描";
                                    panel2.Enabled = false;
                                }));
                            }
                            else
                            {
                                button_SetDialog.BeginInvoke(new EventHandler(delegate
                                {
                                    button_SetDialog.Text = "扫描设备";
                                    panel2.Enabled = true;
                                }));
                            }
                            break;
                        }
                    case ComMsgType.SpaceBeep:
                        {
                            // SpaceBeep redraws every device of the reporting port from its stored
                            // state, on the UI thread while the port thread waits.
                            this.Invoke(new EventHandler(delegate
                            {
                            foreach (var device in DALLANIA_Com.PortComs[PortComsIndex].Device_MAC_NAME)
                            {
                                if (device.Connectbl)
                                {
                                    AddDGV(device.ConnectNum, device.DeviceMac, device.DeviceName, "设备已链接", device.beep, device.output);
                                }
                                else
                                {
                                    AddDGV(device.ConnectNum, device.DeviceMac, device.DeviceName, "-", device.beep, device.output);
                                }

                            }
                            }));
                            break;
                        }
                    case ComMsgType.RestartConnect:
                        {
                            if (PortComsIndex >= 0)
                            {
                            // Num is the slot number as text; for example "3" finds the device
                            // whose ConnectNum is 3.
                            int index = DALLANIA_Com.PortComs[PortComsIndex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == Convert.ToInt32(Num));
                            if (index >= 0)
                            {
                                // The reconnect runs on a pool thread so the thread that raised
                                // this event is not held up by the port write.
                                ThreadPool.QueueUserWorkItem(o =>
                                {
                                    ReconnectDevice(PortComsIndex, index);
                                });
                            
                            }
                            else
                            {
                                    
                                this.Invoke(new EventHandler(delegate
                                {
                                // No device holds this slot, so its row is blanked instead of
                                // reconnecting.
                                AddDGV(Convert.ToInt32(Num), "-", "-", "-", false, false);
                                }));
                            }
                            }
                        }
                        break;
                    case ComMsgType.ErrorMessage:
                        {
                            PublicClass.log.Error(msg.ToString() + ",num= " + Num + ",mac=" + MAC + ",name =" + Name + ",data=" + data + ",portname=" + portname);
                            break;
                        }
                    case ComMsgType.UploadData:
                        {
                            PublicClass.log.Info(msg.ToString() + ",num= " + Num + ",mac=" + MAC + ",name =" + Name + ",data=" + data + ",portname=" + portname);
                            if (PortComsIndex >= 0)
                            {
                                int DevIndex = DALLANIA_Com.PortComs[PortComsIndex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == Convert.ToInt32(Num));
                                // Readings are forwarded only for known devices with output on;
                                // storing the time also restarts that device's idle count in
                                // timerOut_Tick, so a device that keeps sending is never sent the
                                // keep-alive beep command.
                                if (DevIndex >= 0 && DALLANIA_Com.PortComs[PortComsIndex].Device_MAC_NAME[DevIndex].output)
                                {
                                    //赋初值
                                    DALLANIA_Com.PortComs[PortComsIndex].Device_MAC_NAME[DevIndex].time = DateTime.Now;
                                    this.BeginInvoke(new EventHandler(delegate
                                    {
                                        PublicClass.dialogForm.SetPicture(data);
                                    }));

                                    if (PublicClass.speechbl)
                                    {
                                        this.BeginInvoke(new EventHandler(delegate
                                        {
                                            SpeechText(data);
                                        }));
                                    }
                                    // The row's column 1 (the MAC) is passed as the device key, so
                                    // OutPutText sees a MAC here just as in BLE mode.
                                    OutPutText(data, DGV_DeviceList.Rows[Convert.ToInt32(Num)].Cells[1].Value.ToString());
                                }
                            }
                            break;
                        }

                    case ComMsgType.PortConnect:
                        {

                            // data has the form "name|status", for example "COM3|已连接" adds COM3 to
                            // the selector and any other status removes it; data without a '|'
                            // throws and is only logged by the catch below.
                            string[] scanningType = data.Split('|');
                            if (scanningType[1] == "已连接")
                            {
                                comboBox_com.BeginInvoke(new EventHandler(delegate
                                {
                                    SetComBox(comboBox_com, scanningType[0], false);
                                }));
                            }
                            else
                            {
                                comboBox_com.BeginInvoke(new EventHandler(delegate
                                {
                                    SetComBox(comboBox_com, scanningType[0], true);
                                }));
                            }


                            break;
                        }

                    case ComMsgType.ConnectDevice:
                        {
                            // Connect results count only for the port shown in the selector and
                            // only when a slot number is present.
                            if (Num != string.Empty && portname == GetText(comboBox_com))
                            {
                                // "TTM" marks a successful link (status 2, linked); any other data
                                // marks the slot as failed (status 0); both unlock the panel.
                                if (data == "TTM")
                                {
                                    this.BeginInvoke(new EventHandler(delegate
                                    {
                                        //控件操作
                                        SetConnectType(Convert.ToInt32(Num), 2);
                                    }));
                                }
                                else
                                {
                                    this.BeginInvoke(new EventHandler(delegate
                                    {
                                        //控件操作
                                        SetConnectType(Convert.ToInt32(Num), 0);
                                    }));
                                }
                            }
                            break;
                        }

                    default:
                        break;
                }
            }
            catch (Exception ee)
            {
                PublicClass.log.Error(ee.Message);
            }
        }

        private void ReconnectDevice(int comIndex,int deviceIndex)
        {

            // The status update is posted to the UI thread, while the connect instruction is
            // written from this pool thread.
            // deviceIndex is the device's place in Device_MAC_NAME; its row and slot are ConnectNum.
            int connectNum = DALLANIA_Com.PortComs[comIndex].Device_MAC_NAME[deviceIndex].ConnectNum;
            // connectNum is read before queueing so the queued UI update does not read the list
            // later.
            this.BeginInvoke(new EventHandler(delegate
            {
                //控件操作
                SetConnectType(connectNum, 1);
            }));
            DALLANIA_Com.WriteATCom(PortInstructionsType.ConnectByOrder, DALLANIA_Com.PortComs[comIndex].sp, connectNum);
            PublicClass.log.Error("尝试重连设备" + DALLANIA_Com.PortComs[comIndex].sp.PortName + ", Num ="+ DALLANIA_Com.PortComs[comIndex].Device_MAC_NAME[deviceIndex].ConnectNum);
        }
        /// <summary>
        /// Sends an instruction to the port chosen in the selector; when no port matches, the call
        /// does nothing and raises no error.
        /// </summary>
        public void WriteComPort(PortInstructionsType portInstructionsType, int indexConnect)
        {

            int comindex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
            if (comindex >= 0)
            {
                DALLANIA_Com.WriteATCom(portInstructionsType, DALLANIA_Com.PortComs[comindex].sp, indexConnect);
            }
        }



        /// <summary>
        /// 0 marks failure and 2 a link, both re-enabling panel2; 1 marks a link in progress and
        /// disables panel2 so no other action can start meanwhile. Any other code writes an empty
        /// status and leaves the panel as it was.
        /// </summary>
        public void SetConnectType(int index, int ConnectType)
        {
            string status = string.Empty;
            switch (ConnectType)
            {
                case 0:
                    {
                        status = "连接失败";
                        panel2.Enabled = true;
                        break;
                    }
                case 1:
                    {
                        status = "正在链接";
                        panel2.Enabled = false;
                        break;
                    }
                case 2:
                    {
                        status = "设备已链接";
                        panel2.Enabled = true;
                        break;
                    }
            }

            // Writing the cell raises CellValueChanged, which does nothing in serial mode.
            DGV_DeviceList.Rows[index].Cells[3].Value = status;
        }

        public void SetBeep_Com(bool type, int index)
        {

            // comIndex is only checked here to be non-negative; the port actually written is found
            // again by the selector text below.
            if (comIndex >= 0)
            {
                // The command is built as hex text: row 2 turned on gives "A102A101000D0A" and
                // turned off gives "A102A101010D0A"; rows 0 to 6 give a single digit.
                string str = "A10" + index.ToString("0") + "A101";
                if (type)
                {
                    str += "000D0A";
                }
                else
                {
                    str += "010D0A";
                }

                int comindex = DALLANIA_Com.PortComs.FindIndex(x => x.sp.PortName == GetText(comboBox_com));
                if (comindex >= 0)
                {
                    int comdevindex = DALLANIA_Com.PortComs[comindex].Device_MAC_NAME.FindIndex(x => x.ConnectNum == index);
                    
                    if (comdevindex >= 0)
                    {
                        // The beep state is stored on the device before the write, and
                        // timerOut_Tick later re-sends this same stored state.
                        DALLANIA_Com.PortComs[comindex].Device_MAC_NAME[comdevindex].beep = type;
                        //空格发送出现错误，修正空格指令错误
                        byte[] array = DALLANIA_Com_Tool.StrToHexByte(str);
                        // The hex text is converted to bytes and written straight to the port, not
                        // through WriteATCom.
                        DALLANIA_Com.PortComs[comindex].sp.Write(array, 0, array.Length);
                        DGV_DeviceList.Rows[index].Cells[4].Value = type;
                    }
                    else
                    {
                        // No device holds this row's slot any more, so the user is told and the
                        // row is blanked.
                        MessageBox.Show("设备" + DGV_DeviceList.Rows[index].Cells[2].Value.ToString() + "已断开", "温馨提示");
                        AddDGV(index, "-", "-", "-", false, false);
                    }
                }
            }
        }
        public void RemoveNotConnect()
        {
            // Before a scan, every row not showing a linked device is blanked so the scan results
            // can fill them.
            for (int i = 0; i < 7; i++)
            {
                if (DGV_DeviceList.Rows[i].Cells[3].Value.ToString() != "设备已链接")
                {
                    AddDGV(i, "-", "-", "-", false, false);
                }
            }
        }

        private void CloseComDeviceConnect()
        {
            // Only ports that hold devices receive a disconnect-all; each such port's device list
            // is then emptied.
            foreach(var port in DALLANIA_Com.PortComs)
            {
                if (port.Device_MAC_NAME.Count > 0)
                {
                    DALLANIA_Com.WriteATCom(PortInstructionsType.DisconnectAll, port.sp, 0);
                    port.Device_MAC_NAME.Clear();
                }
            }
        }

        private void Reconnection_com(DataGridViewCellMouseEventArgs e)
        {
            // The menu opens only for right-clicks on rows that hold a MAC.
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Right&& DGV_DeviceList.Rows[e.RowIndex].Cells[1].Value.ToString() != "-")
            {
                // A linked row offers only disconnect (item 1); any other row with a MAC offers
                // only connect (item 0).
                if (DGV_DeviceList.Rows[e.RowIndex].Cells[3].Value.ToString() == "设备已链接")
                {
                    contextMenuStrip_com.Items[0].Enabled = false;
                    contextMenuStrip_com.Items[1].Enabled = true;
                }
                else if (DGV_DeviceList.Rows[e.RowIndex].Cells[1].Value.ToString() != "-")
                {
                    contextMenuStrip_com.Items[0].Enabled = true;
                    contextMenuStrip_com.Items[1].Enabled = false;
                }
                contextMenuStrip_com.Show(Control.MousePosition.X, Control.MousePosition.Y);

            }
        }
        #endregion

        #region DGV操作
        /// <summary>
        /// 自定义Datagridview添加进度及统一操作
        /// </summary>
        /// <param name="index"></param>
        /// <param name="cl1"></param>
        /// <param name="cl2"></param>
        /// <param name="cl3"></param>
        /// <param name="cl4"></param>
        private void AddDGV(int index, string cl1, string cl2, string cl3, bool cl4, bool cl5)
        {
            // Logs a link when a MAC arrives with the linked status, or a drop when a row that
            // held a MAC is blanked; other writes are not logged.
            if (cl1 != "-" && cl3 == "设备已链接")
            {
                PublicClass.log.Info("Num =" + index.ToString() + ",MAC =" + cl1 + ",Name =" + cl2 + " 已连接");
            }
            else if (DGV_DeviceList.Rows[index].Cells[1].Value.ToString() != "-" && cl1 == "-")
            {
                PublicClass.log.Info("Num =" + index.ToString() + 
                    ",MAC =" + DGV_DeviceList.Rows[index].Cells[1].Value.ToString() + 
                    ",Name =" + DGV_DeviceList.Rows[index].Cells[2].Value.ToString() +
                    " 断开连接");
            }

            #region 行赋值
            // Each of the six writes raises CellValueChanged, so in BLE mode writing column 5 also
            // copies cl5 into Outputbl through SetOutputBLE.
            DGV_DeviceList.Rows[index].Cells[0].Value = ((index + 1).ToString());
            DGV_DeviceList.Rows[index].Cells[1].Value = cl1;
            DGV_DeviceList.Rows[index].Cells[2].Value = cl2;
            DGV_DeviceList.Rows[index].Cells[3].Value = cl3;
            DGV_DeviceList.Rows[index].Cells[4].Value = cl4;
            DGV_DeviceList.Rows[index].Cells[5].Value = cl5;
            #endregion
        }
        #endregion
        #region 控件跨线程
        /// <summary>
        /// 跨线程委托定义
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private delegate String ControlGetText(Control control);
        /// <summary>
        /// 将生成跨线程函数
        /// </summary>
        /// <param name="control"></param>
        /// <returns>文本框值</returns>
        public static String GetText(Control control)
        {
           
                // When called off the UI thread, the call re-enters itself on the UI thread
                // through Invoke and returns the text read there.
                if (control.InvokeRequired)    //判断当前对象是否是跨线程访问
                {
                    return (string)control.Invoke(new ControlGetText(GetText), new object[] { control });
                }
                return control.Text;
            
        }
        #endregion

        /// <summary>
        /// 链接设备I
        /// </summary>
        public class BLE
        {
            /// <summary>
            /// BLE类
            /// </summary>
            public BLECode.BluetoothLECode bluetoothLE;
            /// <summary>
            /// 蜂鸣器状态
            /// </summary>
            public bool BEEPbl;
            /// <summary>
            /// 输出状态
            /// </summary>
            public bool Outputbl;
            /// <summary>
            /// 用户命名
            /// </summary>
            public string UserDeviceName = string.Empty;
            /// <summary>
            /// 设备连接状态
            /// </summary>
            public string CTS = string.Empty;
        }

        #region 声音及交互
        /// <summary>
        /// 蜂鸣器设置
        /// </summary>
        /// <param name="index"></param>
        private void SetBeep(int index)
        {
            //设备链接模式
            switch (PublicClass.connectType)
            {
                case PublicClass.ConnectType.BLE:
                    {
                        // Serial beep commands are sent by SetBeep_Com straight from
                        // DGV_DeviceList_CellClick, so only BLE is handled here.
                        SetBeepBLE(index);
                        break;
                    }
                case PublicClass.ConnectType.COM:
                    {
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// 语音输出
        /// </summary>
        /// <param name="str"></param>
        private void SpeechText(string str)
        {
            try
            {
                // Any error while speaking is swallowed so a speech failure does not stop data
                // output.
                PublicClass.Voice.Speak(str, PublicClass.SpFlags);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 数据输出（Excel或键盘模拟）
        /// </summary>
        /// <param name="str"></param>
        /// <param name="MAC"></param>
        private void OutPutText(string str,string MAC)
        {
            // When the Excel form's InputBL flag is set, the reading and its device key go only to
            // Excel and no keys are typed.
            if (excelForm.InputBL)
            {
                excelForm.WriteExcel(str, MAC);
            }
            else
            {
                string strSendmsg = string.Empty;

                // Optional prefixes in the patterns yyyy:MM:dd and HH:mm:ss, each followed by a
                // space, typed before the reading.
                if (PublicClass.dateOutput)
                {
                    strSendmsg += DateTime.Now.ToString("yyyy:MM:dd") + " ";
                }

                if (PublicClass.timeOutput)
                {
                    strSendmsg += DateTime.Now.ToString("HH:mm:ss") + " ";
                }

                if (!strSendmsg.Equals(string.Empty))
                {
                    foreach (char c in strSendmsg.ToCharArray())
                    {
                        SendMessage(c);
                    }
                }

                // The key sequence is prefix, then outPutModel[0], then the reading, then
                // outPutModel[2]; for example with "{TAB}" and "{ENTER}" the reading "12.5" types
                // Tab, 1, 2, numpad decimal, 5, Enter. outPutModel[1] is not used here.
                SendMessages(PublicClass.outPutModel[0]);
                foreach (char c in str.ToCharArray())
                {
                    SendMessage(c);
                }
                SendMessages(PublicClass.outPutModel[2]);

            }
        }
        #endregion

        /// <summary>
        /// 初始化DGV列表
        /// </summary>
        private void DGVinit()
        {
            // Builds the fixed seven rows that every loop in this form walks as 0 to 6; "-" in
            // columns 1 to 3 marks an empty slot and is what AddDGV, Reconnection_com and
            // AddDeviceMac test for.
            for (int i = 0; i < 7; i++)
            {
                // Each row is cloned from the grid's row template and given a height of 40 before
                // it is added.
                DataGridViewRow row = (DataGridViewRow)DGV_DeviceList.RowTemplate.Clone();
                row.Height = 40;
                DGV_DeviceList.Rows.Add(row);

                DGV_DeviceList.Rows[i].Cells[0].Value = ((i + 1).ToString());
                DGV_DeviceList.Rows[i].Cells[1].Value = "-";
                DGV_DeviceList.Rows[i].Cells[2].Value = "-";
                DGV_DeviceList.Rows[i].Cells[3].Value = "-";
                DGV_DeviceList.Rows[i].Cells[4].Value = false;
                DGV_DeviceList.Rows[i].Cells[5].Value = false;
            }
        }

        #region 保存加载
        /// <summary>
        /// 自动加载
        /// </summary>
        private void LoadProject()
        {
            try
            {
                // With no saved file there is nothing to load, and the grid is left as it is.
                if (!File.Exists(filePath + "\\init.xml"))
                {
                    return;
                }


                XmlOperation.XmlRW xmlAdd = new XmlRW();

                xmlAdd.loadXml(filePath + "\\init.xml");


                // Only a file saved in BLE mode is loaded; any other mode value loads no devices.
                if (xmlAdd.variableValu("设备链接列表", "链接模式") == "BLE")
                {
                    // Keys are numbered from 1; for example a count of 2 reads 设备1ID, 设备1Name,
                    // 设备2ID and 设备2Name. A non-numeric count throws and is only logged.
                    int deviceCount = Convert.ToInt32(xmlAdd.variableValu("设备链接列表", "设备个数"));

                    for (int i = 0; i < deviceCount; i++)
                    {
                        string DeviceID = xmlAdd.variableValu("设备链接列表", "设备" + (i + 1).ToString() + "ID");
                        string DeviceName = xmlAdd.variableValu("设备链接列表", "设备" + (i + 1).ToString() + "Name");

                        // Each saved device gets a new link object with the form's service and
                        // characteristic IDs and its saved MAC, then goes through the same
                        // BlueToothConnect path as a manual add.
                        BLECode.BluetoothLECode bluetoothLE = new BLECode.BluetoothLECode(_serviceGuid, _writeCharacteristicGuid, _notifyCharacteristicGuid);
                        bluetoothLE.CurrentDeviceMAC = DeviceID;
                        BlueToothConnect(bluetoothLE, DeviceName);
                    }
                }




            }
            catch (Exception e)
            {
                PublicClass.log.Error(e.Message);
            }
        }

        /// <summary>
        /// 项目自动保存
        /// </summary>
        private void SaveProject()
        {
            try
            {
                // The file is rebuilt from scratch on every save, always with mode BLE and with
                // the current bles list in order.
                XmlOperation.XmlRW xmlAdd = new XmlRW();
                xmlAdd.AddNode("设备链接列表");

                xmlAdd.Addvariable("链接模式", "BLE");
                // The count written here is what LoadProject loops over, so the numbered keys
                // below must run from 1 to this count.
                xmlAdd.Addvariable("设备个数", bles.Count.ToString());

                for (int i = 0; i < bles.Count; i++)
                {
                    xmlAdd.Addvariable("设备" + (i + 1).ToString() + "ID", bles[i].bluetoothLE.CurrentDeviceMAC);
                    xmlAdd.Addvariable("设备" + (i + 1).ToString() + "Name", bles[i].UserDeviceName);
                }

                xmlAdd.saveXml(filePath + "\\init.xml");
            }
            catch (Exception ee)
            {
                PublicClass.log.Error(ee.Message);
            }
        }

        private void LoadOutPutModel()
        {
            try
            {
                if (!File.Exists(filePath + "\\OutPutModelInit.xml"))
                {
                    return;
                }

                XmlOperation.XmlRW xmlAdd = new XmlRW();

                xmlAdd.loadXml(filePath + "\\OutPutModelInit.xml");
                // The output model is saved as three comma-separated parts; OutPutText reads parts
                // 0 and 2, so a value with fewer than three parts fails there or on save.
                PublicClass.outPutModel = xmlAdd.variableValu("设备链接列表", "输出模式").Split(',');

                string DateOutput = xmlAdd.variableValu("设备链接列表", "日期输出");
                string TimeOutput = xmlAdd.variableValu("设备链接列表", "时间输出");
                // Only "1" turns a flag on; any other value leaves the flag as PublicClass already
                // had it.
                if (DateOutput == "1")
                {
                    PublicClass.dateOutput = true;

                }

                if (TimeOutput == "1")
                {
                    PublicClass.timeOutput = true;
                }
            }
            catch (Exception e)
            {
                PublicClass.log.Error(e.Message);
            }
        }

        private void SaveOutPutModel()
        {
            try
            {
                XmlOperation.XmlRW xmlAdd = new XmlRW();
                xmlAdd.AddNode("设备链接列表");

                // Written as "part0,part1,part2", the form LoadOutPutModel splits back on commas.
                xmlAdd.Addvariable("输出模式", PublicClass.outPutModel[0] +"," + PublicClass.outPutModel[1] +"," + PublicClass.outPutModel[2]);
                if (PublicClass.dateOutput)
                {
                    xmlAdd.Addvariable("日期输出", "1");
                }
                else
                {
                    xmlAdd.Addvariable("日期输出", "0");
                }
                if (PublicClass.timeOutput)
                {
                    xmlAdd.Addvariable("时间输出", "1");
                }
                else
                {
                    xmlAdd.Addvariable("时间输出", "0");
                }
                xmlAdd.saveXml(filePath + "\\OutPutModelInit.xml");
            }
            catch (Exception ee)
            {
                PublicClass.log.Error(ee.Message);
            }
        }
        #endregion
        #region 键盘模拟输出


        /// <summary>
        /// 键盘事件驱动
        /// </summary>
        /// <param name="key">能按下的键</param>
        /// <param name="up">true 键盘 up false键盘 down</param>
        public static void PressKey(Keys key, bool up)
        {
            
            // Both directions carry the extended-key flag; the up direction adds the key-up flag,
            // so each press is sent as a down call followed by an up call.
            if (up == true)
            {
                keybd_event((byte)key, 0X45, (uint)(KeyAction.KEYEVENTF_EXTENDEDKEY | KeyAction.KEYEVENTF_KEYUP), (UIntPtr)0);
            }
            else
            {
                keybd_event((byte)key, 0X45, (uint)KeyAction.KEYEVENTF_EXTENDEDKEY, (UIntPtr)0);
            }
        }

        private static void SendMessage(char c)
        {
            // Only digits, '.', '-', space and ':' produce keys; every other character of a
            // reading or time stamp is dropped without error.
            switch (c)
            {
                //for numbers
                case '0':
                    PressKey(Keys.D0, false);
                    PressKey(Keys.D0, true);
                    break;
                case '1':
                    PressKey(Keys.D1, false);
                    PressKey(Keys.D1, true);
                    break;
                case '2':
                    PressKey(Keys.D2, false);
                    PressKey(Keys.D2, true);
                    break;
                case '3':
                    PressKey(Keys.D3, false);
                    PressKey(Keys.D3, true);
                    break;
                case '4':
                    PressKey(Keys.D4, false);
                    PressKey(Keys.D4, true);
                    break;
                case '5':
                    PressKey(Keys.D5, false);
                    PressKey(Keys.D5, true);
                    break;
                case '6':
                    PressKey(Keys.D6, false);
                    PressKey(Keys.D6, true);
                    break;
                case '7':
                    PressKey(Keys.D7, false);
                    PressKey(Keys.D7, true);
                    break;
                case '8':
                    PressKey(Keys.D8, false);
                    PressKey(Keys.D8, true);
                    break;
                case '9':
                    PressKey(Keys.D9, false);
                    PressKey(Keys.D9, true);
                    break;
                // '.' is sent as the numeric keypad's decimal key, not the main-row period key.
                case '.':
                    PressKey(Keys.Decimal, false);
                    PressKey(Keys.Decimal, true);
                    break;
                case '-':
                    PressKey(Keys.OemMinus, false);
                    PressKey(Keys.OemMinus, true);
                    break;
                case ' ':
                    PressKey(Keys.Space, false);
                    PressKey(Keys.Space, true);
                    break;
                // ':' is typed as Shift held around the semicolon key, the only shifted character
                // in this map.
                case ':':
                    PressKey(Keys.ShiftKey, false);
                    PressKey(Keys.OemSemicolon, false);
                    PressKey(Keys.OemSemicolon, true);
                    PressKey(Keys.ShiftKey, true);
                    break;
            }

        }

        private static void SendMessages(string c)
        {
            // Maps a named token from the output model to one key press; tokens are case sensitive
            // as written ("{ENTER}" but "{Home}") and an unknown token types nothing.
            switch (c)
            {
                case "{BACK}":
                    PressKey(Keys.Back, false);
                    PressKey(Keys.Back, true);
                    break;
                case "{TAB}":
                    PressKey(Keys.Tab, false);
                    PressKey(Keys.Tab, true);
                    break;
                case "{ENTER}":
                    PressKey(Keys.Enter, false);
                    PressKey(Keys.Enter, true);
                    break;
                case "{PGUP}":
                    PressKey(Keys.PageUp, false);
                    PressKey(Keys.PageUp, true);
                    break;
                case "{PGDN}":
                    PressKey(Keys.PageDown, false);
                    PressKey(Keys.PageDown, true);
                    break;
                case "{End}":
                    PressKey(Keys.End, false);
                    PressKey(Keys.End, true);
                    break;
                case "{Home}":
                    PressKey(Keys.Home, false);
                    PressKey(Keys.Home, true);
                    break;
                case "{LEFT}":
                    PressKey(Keys.Left, false);
                    PressKey(Keys.Left, true);
                    break;
                case "{Up}":
                    PressKey(Keys.Up, false);
                    PressKey(Keys.Up, true);
                    break;
                case "{Right}":
                    PressKey(Keys.Right, false);
                    PressKey(Keys.Right, true);
                    break;
                case "{Down}":
                    PressKey(Keys.Down, false);
                    PressKey(Keys.Down, true);
                    break;
                case "{Delete}":
                    PressKey(Keys.Delete, false);
                    PressKey(Keys.Delete, true);
                    break;
                case "{Space}":
                    PressKey(Keys.Space, false);
                    PressKey(Keys.Space, true);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 打开Excel自定义输出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Excel_Click(object sender, EventArgs e)
        {
            // The same hidden instance is shown each time rather than created anew.
            excelForm.Show();
        }

        /// <summary>
        /// Gives the Excel form the current devices: in BLE mode every grid row with a MAC, in
        /// serial mode every linked device on every port.
        /// </summary>
        public void AddDeviceMac()
        {
            if (checkBox_BLE.Checked)
            {
                
                foreach(DataGridViewRow row in DGV_DeviceList.Rows)
                {
                    string Mac_ID = row.Cells[1].Value.ToString();
                    string Mac_Name = row.Cells[2].Value.ToString();
                    if (Mac_ID != "-")
                    {
                        excelForm.AddDeviceMac(Mac_ID, Mac_Name);
                    }
                    
                }
            }
            else
            {
                
                foreach(var com in DALLANIA_Com.PortComs)
                {
                    foreach(var mac in com.Device_MAC_NAME)
                    {
                        if (mac.Connectbl)
                        {
                            excelForm.AddDeviceMac(mac.DeviceMac, mac.DeviceName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs at the designer interval of 60000 ms; each linked serial device that has not sent
        /// data for 900 seconds is sent its stored beep command again, then its clock restarts.
        /// </summary>
        private void timerOut_Tick(object sender, EventArgs e)
        {
            foreach(var port in DALLANIA_Com.PortComs)
            {
                foreach(var device in port.Device_MAC_NAME)
                {
                    if (device.Connectbl)
                    {
                        TimeSpan ts = DateTime.Now.Subtract(device.time);
                        // device.time is refreshed by UploadData and here, so for example a device
                        // silent since the last send is rewritten on the first tick at least 900
                        // seconds later, which can be up to a minute past that mark.
                        if (ts.TotalSeconds >= 900)
                        {

                            // Built the same way as in SetBeep_Com, using the device's slot and
                            // stored beep state, and written to the device's own port rather than
                            // the selected one.
                            string str = "A10" + device.ConnectNum.ToString("0") + "A101";

                            if (device.beep)
                            {
                                 str += "000D0A";
                            }
                            else
                            {
                                str += "010D0A";
                            }
                            byte[] array = DALLANIA_Com_Tool.StrToHexByte(str);
                            port.sp.Write(array, 0, array.Length);
                            device.time = DateTime.Now;
                        }
                    }
                }
            }
        }
    }
}
