/*
 * Lets the user pick a scanned Bluetooth LE gauge and hand it to MainForm. BLClientAPPServer fills
 * BleDT, and DGV_BLE shows it. SetBCF_BLE clears the table and starts a scan, and closing the form
 * stops the scan. The connect button builds a BluetoothLECode from MainForm's three GUID strings.
 * It takes the MAC from the selected row's second cell and passes the gauge to BlueToothConnect
 * with the first cell.
 */
using System;
using System.Windows.Forms;
using BLECode;

namespace MELNETRO
{
    /// <summary>
    /// 蓝牙设备扫描及配置
    /// </summary>
    public partial class BLE_COM_Form : Form
    {
        private readonly MainForm main;
        private readonly DataGridView mainDeviceList;
        private readonly BLClientAPPServer bLClientAPPServer;

        public BLE_COM_Form(MainForm mainForm, DataGridView DGV_DeviceList)
        {
            InitializeComponent();
            main = mainForm;
            mainDeviceList = DGV_DeviceList;
            bLClientAPPServer = new BLClientAPPServer(DGV_BLE);
            DGV_BLE.DataSource = bLClientAPPServer.BleDT;
        }

        /// <summary>
        /// 为选中行准备：清空已找到的设备并开始扫描
        /// </summary>
        /// <param name="row">主界面选中行</param>
        public void SetBCF_BLE(int row)
        {
            // Clearing first keeps gauges from an earlier scan out of the list.
            bLClientAPPServer.BleDT.Rows.Clear();
            bLClientAPPServer.StartScanBLEDevices();
        }

        /// <summary>
        /// 停止扫描
        /// </summary>
        public void StopBLE()
        {
            bLClientAPPServer.StopScanBLEDevices();
        }

        /// <summary>
        /// 连接选中的设备
        /// </summary>
        private void Button_Connect_Click(object sender, EventArgs e)
        {
            if (DGV_BLE.SelectedRows.Count == 0)
            {
                MessageBox.Show("未选中所需设备", "温馨提示");
                return;
            }
            DataGridViewRow row = DGV_BLE.SelectedRows[0];
            BluetoothLECode bluetoothLE = new BluetoothLECode(main._serviceGuid, main._writeCharacteristicGuid, main._notifyCharacteristicGuid);
            // The MAC must be set before the gauge is handed on, since every BluetoothLECode event
            // carries it as the ID.
            bluetoothLE.CurrentDeviceMAC = row.Cells[1].Value.ToString();
            main.BlueToothConnect(bluetoothLE, row.Cells[0].Value.ToString());
            // Closing raises FormClosing, which stops the scan.
            Close();
        }

        private void BLE_COM_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopBLE();
        }
    }
}
