using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DALLANIA_III_Library;

namespace MELNETRO.Tests
{
    /// <summary>
    /// MainForm started as the program starts it, saving into a folder of its own.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        public readonly MainForm Form;
        public readonly string Dir;

        public MainWindow(string dir = null)
        {
            PublicClass.connectType = PublicClass.ConnectType.BLE;
            PublicClass.outPutModel = new[] { string.Empty, string.Empty, string.Empty };
            PublicClass.dateOutput = PublicClass.timeOutput = PublicClass.speechbl = PublicClass.showDialogbl = false;
            Form = new MainForm();
            Form.Show();
            // What follows an await comes back to this thread, as under Application.Run.
            SynchronizationContext.SetSynchronizationContext(new FormContext(Form));
            Dir = dir ?? Ui.TempDir();
            Ui.Set(Form, "filePath", Dir);
        }

        private sealed class FormContext : SynchronizationContext
        {
            private readonly Control control;

            public FormContext(Control control)
            {
                this.control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                control.BeginInvoke(d, state);
            }
        }

        public DataGridView Grid
        {
            get { return Ui.Get<DataGridView>(Form, "DGV_DeviceList"); }
        }

        public T Control<T>(string name)
        {
            return Ui.Get<T>(Form, name);
        }

        public object Call(string method, params object[] args)
        {
            return Ui.Call(Form, method, args);
        }

        /// <summary>
        /// Columns 1 to 5 of a row: ID|name|status|beep|output.
        /// </summary>
        public string Row(int index)
        {
            return string.Join("|", Enumerable.Range(1, 5).Select(i => Grid.Rows[index].Cells[i].Value));
        }

        public void Select(int index)
        {
            Grid.ClearSelection();
            Grid.Rows[index].Selected = true;
        }

        public void ClickCell(int column, int row)
        {
            Call("DGV_DeviceList_CellClick", Grid, new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>
        /// Clicks a mode box as a user does: it toggles, then its Click handler asks.
        /// </summary>
        public System.Collections.Generic.List<string> ClickMode(string box, DialogResult answer)
        {
            CheckBox check = Control<CheckBox>(box);
            check.Checked = !check.Checked;
            string handler = box == "checkBox_COM" ? "CheckBox_COM_Click" : "CheckBox_BLE_Click";
            return Ui.Answering(answer, () => Call(handler, check, EventArgs.Empty));
        }

        public DeviceMacName Gauge(int slot)
        {
            return Form.DALLANIA_Com.PortComs.SelectMany(x => x.Device_MAC_NAME).FirstOrDefault(x => x.ConnectNum == slot);
        }

        /// <summary>
        /// The virtual-key codes keybd_event was given for key downs, in order.
        /// </summary>
        public static int[] KeysDown(string stdout)
        {
            return Regex.Matches(stdout, @"keybd_event vk=0x(\w\w) scan=0x45 flags=1\b").Cast<Match>()
                .Select(m => Convert.ToInt32(m.Groups[1].Value, 16)).ToArray();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
