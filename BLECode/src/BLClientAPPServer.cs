/*
 * Wraps a native BLE library through P/Invoke, declaring its callbacks as cdecl delegates.
 * Device-watcher events keep an in-memory table of device names and addresses up to date, and the
 * supplied grid is refreshed after each change to that table. StartScanBLEDevices and
 * StopScanBLEDevices both pass the same stored delegate, and Dispose stops scanning. The static
 * SetText and SetEnable, like the private grid refresh, move control updates onto the UI thread
 * when they are called from another thread. Error handling shows a message box, and read handling
 * types the received text into the focused window through SendKeys.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BLECode
{
    public class BLClientAPPServer : IDisposable
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void Notify_AppService(int uAction_Service, string tmpStr, int iExtraInfo);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void Notify_DeviceWatcher(string deviceName, string deviceID);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void Notify_ErrorStatus(string errorString);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void Notify_ReadBytes(string readBytes, int iLength);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEConnectToService")]
        static extern void WCHBLEConnectToService(Notify_AppService fun, Notify_ErrorStatus errorFun, Notify_ReadBytes readFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEStartScanBLEDevices")]
        static extern void WCHBLEStartScanBLEDevices(Notify_DeviceWatcher fun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEStopScanBLEDevices")]
        static extern void WCHBLEStopScanBLEDevices(Notify_DeviceWatcher fun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLESendBLEDeviceID")]
        static extern void WCHBLESendBLEDeviceID(string deviceID, Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLECreateConnection")]
        static extern void WCHBLECreateConnection(Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEGetServicesEnum")]
        static extern void WCHBLEGetServicesEnum(Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEGetCharacteristicEnum")]
        static extern void WCHBLEGetCharacteristicEnum(int nService, Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEGetCharacteristicAction")]
        static extern void WCHBLEGetCharacteristicAction(int nCharacteristic, Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEGetReadBuffer")]
        static extern void WCHBLEGetReadBuffer(Notify_ReadBytes fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEWriteBuffer")]
        static extern void WCHBLEWriteBuffer(string bufferStr, Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEStartMonitoring")]
        static extern void WCHBLEStartMonitoring(Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEStopMonitoring")]
        static extern void WCHBLEStopMonitoring(Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLEReleaseResource")]
        static extern void WCHBLEReleaseResource(Notify_AppService fun, Notify_ErrorStatus errorFun);

        [DllImport("WCH_BLE_DLL.dll", EntryPoint = "WCHBLECloseConnection")]
        static extern void WCHBLECloseConnection();

        private DataGridView gridView;
        private DataTable bleDT;
        /// <summary>
        /// Held in a field so the delegate handed to the native scanner stays reachable and is not
        /// collected while the library may still call it; start and stop both pass this one
        /// instance.
        /// </summary>
        private Notify_DeviceWatcher notify_DeviceWatcher;

        public DataGridView GridView { get => gridView; set => gridView = value; }
        public DataTable BleDT { get => bleDT; set => bleDT = value; }

        /// <summary>
        /// Builds the two-column table, with column 0 for the device name and column 1 for the
        /// address part of the ID, and creates the watcher delegate once, before any scan can
        /// start.
        /// </summary>
        public BLClientAPPServer(DataGridView gridView)
        {
            BleDT = new DataTable();
            BleDT.Columns.Add("蓝牙名");
            BleDT.Columns.Add("MAC地址");
            GridView = gridView;
            notify_DeviceWatcher = new Notify_DeviceWatcher(NOTIFYDEVICEWATCHER);
        }

        public void StartScanBLEDevices() { WCHBLEStartScanBLEDevices(notify_DeviceWatcher); }
        public void StopScanBLEDevices() { WCHBLEStopScanBLEDevices(notify_DeviceWatcher); }

        delegate void SetDataGridViewDelegate(DataGridView Ctrl);
        void SetDataGridView(DataGridView Ctrl)
        {
            // On a non-UI thread the method calls itself again through Invoke, which blocks until
            // the UI thread has run it; on that thread InvokeRequired is false, so Refresh runs.
            if (Ctrl.InvokeRequired)
            {
                Ctrl.Invoke(new SetDataGridViewDelegate(SetDataGridView), new object[] { Ctrl });
                return;
            }
            Ctrl.Refresh();
        }

        delegate void SetTextDelegate(Control Ctrl, string Text);
        /// <summary>
        /// Uses the same re-entry pattern as the grid refresh, so any thread can call it for any
        /// control.
        /// </summary>
        public static void SetText(Control Ctrl, string Text)
        {
            if (Ctrl.InvokeRequired)
            {
                Ctrl.Invoke(new SetTextDelegate(SetText), new object[] { Ctrl, Text });
                return;
            }
            Ctrl.Text = Text;
        }

        delegate void SetEnableDelegate(Control Ctrl, bool bl);
        public static void SetEnable(Control Ctrl, bool bl)
        {
            if (Ctrl.InvokeRequired)
            {
                Ctrl.Invoke(new SetEnableDelegate(SetEnable), new object[] { Ctrl, bl });
                return;
            }
            Ctrl.Enabled = bl;
        }

        /// <summary>
        /// Switches on the action code, and only code 4 also looks at iExtraInfo, for values 0 to
        /// 7; every branch ends in break and leaves all state unchanged.
        /// </summary>
        private void NOTIFYAPPSERVICE(int uAction_Service, string pData, int iExtraInfo)
        {
            switch (uAction_Service)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    break;
                case 4:
                    switch (iExtraInfo)
                    {
                        case 0: break;
                        case 1: break;
                        case 2: break;
                        case 3: break;
                        case 4: break;
                        case 5: break;
                        case 6: break;
                        case 7: break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs for each watcher event, and the lock keeps two events from changing the table at
        /// the same time. The address key is the text between the first and second '-' of the ID,
        /// so an ID of "A-11:22-B" gives "11:22".
        /// </summary>
        private void NOTIFYDEVICEWATCHER(string pName, string pID)
        {
            lock (this)
            {
                // A removal event deletes only the first row whose address matches and then leaves
                // the loop, so the index shift caused by RemoveAt never affects later iterations.
                // Adding does not look for an existing row, so the same address added twice gives
                // two rows.
                if (pName == "removed_Device")
                {
                    int rowcount = BleDT.Rows.Count;
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (BleDT.Rows[i][1].ToString() == pID.Split('-')[1])
                        {
                            BleDT.Rows.RemoveAt(i);
                            break;
                        }
                    }
                }
                else if (pName.Split('-')[0] == "MIBEVAN")
                {
                    // Rows are added only for names whose text before the first '-' is "MIBEVAN".
                    // Other names return before the refresh, so the grid is redrawn only after a
                    // real change.
                    DataRow dr = BleDT.NewRow();
                    dr[0] = pName;
                    dr[1] = pID.Split('-')[1];
                    BleDT.Rows.Add(dr);
                }
                else
                    return;
                // Reached only after a removal event or an accepted add; a removal that matched no
                // row still triggers a refresh.
                SetDataGridView(gridView);
            }

        }

        /// <summary>
        /// Joins the first iLength strings in order and sends them as keystrokes to the window that
        /// has focus; with iLength 0 an empty string is sent.
        /// </summary>
        private void NOTIFYREADBYTES(string[] readBytes, int iLength)
        {
            string readBytesString = string.Empty;
            for (int i = 0; i < iLength; i++)
            {
                readBytesString += readBytes[i];
            }
            SendKeys.Send(readBytesString);
            return;
        }

        private void NOTIFYERRORSTATUS(string pError)
        {
            // MessageBox.Show is modal, so the calling thread waits here until the user closes the
            // box.
            MessageBox.Show(pError);
        }

        public void Dispose()
        {
            // A scan still running is stopped, so the native library no longer calls back into
            // this instance.
            StopScanBLEDevices();
            GC.SuppressFinalize(this);
        }
    }
}
