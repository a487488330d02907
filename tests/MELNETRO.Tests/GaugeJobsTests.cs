/*
 * Runs whole user jobs through the main window, in COM mode against simulated serial dongles and
 * in BLE mode against simulated Bluetooth LE gauges, both set up by device-list strings. main.Row
 * reads a grid row as "address|name|status|buzzer|output". Handlers are called by name, and
 * background results are awaited with Ui.WaitFor. Buzzer and output toggles are checked by what
 * reaches the dongle's Output or stdout, and typed readings by the key codes that
 * MainWindow.KeysDown pulls from stdout.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MELNETRO.Tests
{
    /// <summary>
    /// COM mode on the dongle stand-in.
    /// </summary>
    public class ComJobsTests : IDisposable
    {
        /// <summary>
        /// Gauge A sends 1.25 and then thirty readings of -12.5, enough to keep typing through a
        /// 2.5 s pump. Gauge B drops after its first reading and then sends more.
        /// </summary>
        private readonly Dongle dongle = new Dongle("/dev/ttyUSB72",
            "MIBEVAN-A@c0:a5:e8:00:00:01=1.25" + string.Concat(Enumerable.Repeat(",-12.5", 30)) + ";MIBEVAN-B@c0:a5:e8:00:00:02=2,drop,3,4,5,6,7,8,9");
        private readonly MainWindow main = new MainWindow();
        private int offThreadWrites;

        /// <summary>
        /// The COM checkbox is clicked only once the dongle's port is listed, and the port combo
        /// must then show that port. The handler counts grid cell changes raised off the UI thread.
        /// </summary>
        public ComJobsTests()
        {
            ComboBox ports = main.Control<ComboBox>("comboBox_com");
            Assert.True(Ui.WaitFor(() => ports.Items.Contains(dongle.Port)));
            main.ClickMode("checkBox_COM", DialogResult.Yes);
            Assert.Equal(dongle.Port, ports.Text);
            main.Grid.CellValueChanged += (s, e) => { if (main.Grid.InvokeRequired) offThreadWrites++; };
        }

        public void Dispose()
        {
            main.Dispose();
            dongle.Dispose();
        }

        /// <summary>
        /// The scan button's text goes to "正在扫描" and back, and rows 0 and 1 fill in scan order. No
        /// grid cell may have been written from a worker thread.
        /// </summary>
        private void Scan()
        {
            Button scan = main.Control<Button>("button_SetDialog");
            main.Call("Button_SetDialog_Click", scan, EventArgs.Empty);
            Assert.True(Ui.WaitFor(() => scan.Text == "正在扫描"));
            Assert.True(Ui.WaitFor(() => scan.Text == "扫描设备"));
            Assert.True(Ui.WaitFor(() => main.Row(1) == "c0:a5:e8:00:00:02|MIBEVAN-B|-|False|False"));
            Assert.Equal("c0:a5:e8:00:00:01|MIBEVAN-A|-|False|False", main.Row(0));
            Assert.Equal(0, offThreadWrites);
        }

        /// <summary>
        /// The status cell and the disabled panel2 are checked right after the click, so both are
        /// set before the link work runs. Once the status leaves "正在链接", the panel must be enabled
        /// again.
        /// </summary>
        private void Connect(int row)
        {
            main.Select(row);
            main.Call("连接设备ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("正在链接", main.Grid.Rows[row].Cells[3].Value);
            Assert.False(main.Control<Panel>("panel2").Enabled);
            Assert.True(Ui.WaitFor(() => main.Grid.Rows[row].Cells[3].Value.ToString() != "正在链接"));
            Assert.True(main.Control<Panel>("panel2").Enabled);
        }

        [Fact]
        public void TheDongleSPortComesAndGoesInThePortList()
        {
            dongle.Dispose();
            Assert.True(Ui.WaitFor(() => !main.Control<ComboBox>("comboBox_com").Items.Contains(dongle.Port)));
        }

        [Fact]
        public void ScanConnectBuzzerAndOutputOfAGauge()
        {
            Scan();
            Connect(0);
            Assert.Equal("设备已链接", main.Grid.Rows[0].Cells[3].Value);
            // Row 5 holds no scanned gauge, so connecting it fails.
            Connect(5);
            Assert.Equal("连接失败", main.Grid.Rows[5].Cells[3].Value);

            // Column 4 is the buzzer cell and column 5 is the output cell.
            main.ClickCell(4, 0);
            Assert.True(Ui.WaitFor(() => dongle.Output.Contains("buzzer slot 0 on")));
            Assert.Equal(true, main.Grid.Rows[0].Cells[4].Value);

            main.ClickCell(5, 0);
            Assert.True(main.Gauge(0).output);
            string stdout = Ui.Stdout(() => Ui.Pump(2500));
            // The joined key codes are wrapped in dashes on both sides, so the expected run
            // matches only whole codes in a row.
            Assert.Contains("-189-49-50-110-53-", "-" + string.Join("-", MainWindow.KeysDown(stdout)) + "-");

            // Fifteen minutes without a reading: the buzzer state is sent again.
            main.ClickCell(5, 0);
            // Setting the last-reading time 16 minutes back makes the gauge look silent long
            // enough for the tick to act.
            main.Gauge(0).time = DateTime.Now.AddMinutes(-16);
            main.Call("timerOut_Tick", null, EventArgs.Empty);
            // A second "on" frame proves the tick resent the stored buzzer state without a new
            // click.
            Assert.True(Ui.WaitFor(() => Regex.Matches(dongle.Output, "buzzer slot 0 on").Count == 2));
        }

        [Fact]
        public void DisconnectOneDeleteOneAndDisconnectAllBlankTheRows()
        {
            Scan();
            Connect(0);
            Connect(1);
            main.Select(1);
            // Disconnecting one row and deleting another both blank their rows at once. The gauge
            // objects are removed in the background, hence the wait.
            main.Call("断开设备ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("-|-|-|False|False", main.Row(1));
            main.Select(0);
            main.Call("Button_DeleteInformation_Click", null, EventArgs.Empty);
            Assert.Equal("-|-|-|False|False", main.Row(0));
            Assert.True(Ui.WaitFor(() => main.Gauge(0) == null && main.Gauge(1) == null));

            Scan();
            Connect(0);
            main.Call("全部断链ToolStripMenuItem_Click", null, EventArgs.Empty);
            // Disconnect-all blanks all seven rows, while the gauge in slot 0 stays in place and
            // only its link flag goes false.
            Assert.All(Enumerable.Range(0, 7), i => Assert.Equal("-|-|-|False|False", main.Row(i)));
            Assert.True(Ui.WaitFor(() => !main.Gauge(0).Connectbl));
        }

        [Fact]
        public void WithTwoDonglesTheBuzzerFramesGoToTheGaugeSOwnPort()
        {
            ComboBox ports = main.Control<ComboBox>("comboBox_com");
            using (Dongle other = new Dongle("/dev/ttyUSB73", "MIBEVAN-A@c0:a5:e8:00:00:01;MIBEVAN-B@c0:a5:e8:00:00:02"))
            {
                Assert.True(Ui.WaitFor(() => ports.Items.Contains(other.Port)));
                Scan();
                Connect(0);
                // The other dongle is chosen; the first one's gauge stays linked, and its resend
                // goes to its own port.
                ports.SelectedItem = other.Port;
                // Nothing turned the buzzer on in this test, so the resent state is off.
                main.Gauge(0).time = DateTime.Now.AddMinutes(-16);
                main.Call("timerOut_Tick", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => dongle.Output.Contains("buzzer slot 0 off")));
                Assert.DoesNotContain("buzzer", other.Output);

                // Through BLE mode and back, with the first dongle gone: the buzzer cell writes to
                // the port shown.
                main.ClickMode("checkBox_BLE", DialogResult.Yes);
                dongle.Dispose();
                Assert.True(Ui.WaitFor(() => !ports.Items.Contains(dongle.Port)));
                main.ClickMode("checkBox_BLE", DialogResult.Yes);
                Assert.Equal(other.Port, ports.Text);
                Scan();
                Connect(0);
                main.ClickCell(4, 0);
                Assert.True(Ui.WaitFor(() => other.Output.Contains("buzzer slot 0 on")));
            }
        }

        [Fact]
        public void ADroppedGaugeIsReconnectedInItsOwnRow()
        {
            Scan();
            Connect(0);
            main.Select(0);
            main.Call("断开设备ToolStripMenuItem_Click", null, EventArgs.Empty);
            Connect(1);
            // Gauge B drops after its first reading. The wait sees its row go back to "正在链接" and
            // then link again, and row 0, freed by the disconnect, must stay blank.
            Assert.True(Ui.WaitFor(() => main.Grid.Rows[1].Cells[3].Value.ToString() == "正在链接"));
            Assert.True(Ui.WaitFor(() => main.Grid.Rows[1].Cells[3].Value.ToString() == "设备已链接" && main.Gauge(1).Connectbl));
            Assert.Equal("-|-|-|False|False", main.Row(0));
        }
    }

    /// <summary>
    /// BLE mode on the Bluetooth LE stand-ins.
    /// </summary>
    public class BleJobsTests
    {
        public BleJobsTests()
        {
            // OTHER-X is not a MIBEVAN gauge and must be left out of the scan dialog. MIBEVAN-A
            // drops after two readings, while MIBEVAN-B sends only 2.
            Environment.SetEnvironmentVariable("STUB_BLE_DEVICES",
                "MIBEVAN-A@c0:a5:e8:00:00:01=1.25,-12.5,drop,3,4,5,6,7,8,9;OTHER-X@c0:a5:e8:00:00:03=1;MIBEVAN-B@c0:a5:e8:00:00:02=2,2,2,2,2,2,2,2,2");
        }

        private const string Success = "设备连接状态Success";

        /// <summary>
        /// 配置设备 as on Windows 10: the scan dialog lists the accepted gauges, the chosen one is
        /// connected.
        /// </summary>
        private static void ConfigureThroughTheScanDialog(MainWindow main, int row)
        {
            string[] listed = null;
            // windowsOS is a private static field on MainForm. Setting it to 10 lets the BLE
            // dialog open, and it is put back to 6, which produces the refusal the first BLE test
            // expects.
            Ui.Set(typeof(MainForm), "windowsOS", 10);
            // The click below returns only after the dialog is dealt with. A timer tick therefore
            // finds the open BLE_COM_Form, records its list, selects the row and presses Connect.
            // The timer is stopped first so a later tick cannot act a second time.
            Timer choose = new Timer { Interval = 100 };
            choose.Tick += delegate
            {
                foreach (BLE_COM_Form dialog in Application.OpenForms.OfType<BLE_COM_Form>().ToArray())
                {
                    choose.Stop();
                    DataGridView found = Ui.Get<DataGridView>(dialog, "DGV_BLE");
                    listed = found.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value).ToArray();
                    found.Rows[row].Selected = true;
                    Ui.Call(dialog, "Button_Connect_Click", null, EventArgs.Empty);
                }
            };
            choose.Start();
            // Row 0 of the main grid receives the chosen gauge.
            main.Select(0);
            main.Call("Button_SetDialog_Click", null, EventArgs.Empty);
            choose.Dispose();
            Ui.Set(typeof(MainForm), "windowsOS", 6);
            Assert.Equal(new[] { "MIBEVAN-A|c0:a5:e8:00:00:01", "MIBEVAN-B|c0:a5:e8:00:00:02" }, listed);
        }

        [Fact]
        public void TheScanDialogConnectsTheChosenGaugeWhichSwitchesItsBuzzerOff()
        {
            using (MainWindow main = new MainWindow())
            {
                // While windowsOS is not 10, the dialog button only shows a refusal with an empty
                // title.
                var boxes = Ui.Answering(DialogResult.OK, () => main.Call("Button_SetDialog_Click", null, EventArgs.Empty));
                Assert.Equal(new[] { "|非windows10系统，无法启动蓝牙链接功能" }, boxes);

                string stdout = Ui.Stdout(() =>
                {
                    ConfigureThroughTheScanDialog(main, 1);
                    // Dialog row 1 is MIBEVAN-B, which must land in main grid row 0.
                    Assert.True(Ui.WaitFor(() => main.Row(0) == "c0:a5:e8:00:00:02|MIBEVAN-B|" + Success + "|False|False"));
                    Ui.Pump(300);
                });
                Assert.Single(main.Form.bles);
                Assert.Contains("BLE write c0:a5:e8:00:00:02: A1 01 01", stdout);
            }
        }

        [Fact]
        public void TheGaugesSavedOnCloseAreLinkedAgainByAutoLoad()
        {
            string dir;
            using (MainWindow main = new MainWindow())
            {
                // The directory is kept so the second window can read the files the first window
                // wrote when it was disposed.
                dir = main.Dir;
                ConfigureThroughTheScanDialog(main, 0);
                ConfigureThroughTheScanDialog(main, 1);
                Assert.Equal(2, main.Form.bles.Count);
            }
            Assert.True(File.Exists(Path.Combine(dir, "init.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "OutPutModelInit.xml")));
            using (MainWindow main = new MainWindow(dir))
            {
                main.Call("Button_AutoLoad_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => main.Row(0).StartsWith("c0:a5:e8:00:00:01|MIBEVAN-A|" + Success) && main.Row(1).StartsWith("c0:a5:e8:00:00:02|MIBEVAN-B|" + Success)));
                // A second auto-load must not link the same gauges again, so the list stays at
                // two.
                main.Call("Button_AutoLoad_Click", null, EventArgs.Empty);
                Assert.Equal(2, main.Form.bles.Count);
            }
        }

        [Fact]
        public void BuzzerAndOutputCellsToggleAndTheOutputGaugeSReadingsAreTyped()
        {
            using (MainWindow main = new MainWindow())
            {
                ConfigureThroughTheScanDialog(main, 0);
                Assert.True(Ui.WaitFor(() => main.Row(0).Contains(Success)));
                string stdout = Ui.Stdout(() =>
                {
                    main.ClickCell(4, 0);
                    Assert.Equal(true, main.Grid.Rows[0].Cells[4].Value);
                    main.ClickCell(4, 0);
                    Assert.Equal(false, main.Grid.Rows[0].Cells[4].Value);
                    main.ClickCell(5, 0);
                    Assert.True(main.Form.bles[0].Outputbl);
                    // After gauge A's two readings are typed, it drops, which ends the captured
                    // run.
                    Assert.True(Ui.WaitFor(() => main.Row(0).Contains("设备已断开,自动重连")));
                });
                // Turning the buzzer on and then off writes two frames back to back, the first
                // ending 00 and the second ending 01.
                Assert.Contains("A1 01 00\nBLE write c0:a5:e8:00:00:01: A1 01 01", stdout);
                Assert.Contains("-189-49-50-110-53-", "-" + string.Join("-", MainWindow.KeysDown(stdout)) + "-");
            }
        }

        [Fact]
        public void ADroppedGaugeComesBackCanBeReconnectedAndDeleted()
        {
            using (MainWindow main = new MainWindow())
            {
                ConfigureThroughTheScanDialog(main, 0);
                // The gauge's drop is seen first, then its automatic return to Success.
                Assert.True(Ui.WaitFor(() => main.Row(0).Contains("设备已断开,自动重连")));
                Assert.True(Ui.WaitFor(() => main.Row(0).Contains(Success)));
                main.Select(0);
                // Linked again, the gauge notifies its readings from the first one.
                string stdout = Ui.Stdout(() =>
                {
                    main.Call("重新连接ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Ui.Pump(2500);
                });
                // After the menu reconnect, the first reading seen is 1.25 again.
                Assert.Contains("c0:a5:e8:00:00:01,str=1.25", stdout);
                Assert.Equal(Success, main.Form.bles[0].CTS);

                main.Call("Button_DeleteInformation_Click", null, EventArgs.Empty);
                Assert.Empty(main.Form.bles);
                Assert.Equal("-|-|-|False|False", main.Row(0));
            }
        }
    }
}
