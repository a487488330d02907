/*
 * Drives the Bluetooth LE link class and the serial dongle tool against simulated gauges that are
 * set up by device-list strings. Every event they raise is recorded as a "kind:text:id" string,
 * and the tests assert the exact sequence. xUnit builds a fresh class instance for each test, so
 * each event list starts empty. Handlers may add to the list from other threads, so every read and
 * write of it takes a lock. Waits poll with Ui.WaitFor instead of fixed sleeps, and Ui.Pump lets
 * queued work finish before output is checked.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using BLECode;
using DALLANIA_III_Library;
using Xunit;

namespace MELNETRO.Tests
{
    public class BluetoothLECodeTests
    {
        private const string Service = "6e400001-b5a3-f393-e0a9-e50e24dcca9e";
        private readonly List<string> events = new List<string>();

        /// <summary>
        /// The device list must be in STUB_BLE_DEVICES before the link is built and ConnectBLE
        /// starts. It names one gauge at ...:01 with two readings and a drop between them. Handlers
        /// are attached before ConnectBLE so the first events are not missed.
        /// </summary>
        private BluetoothLECode Connect(string mac, string service = Service)
        {
            Environment.SetEnvironmentVariable("STUB_BLE_DEVICES", "MIBEVAN-A@c0:a5:e8:00:00:01=1.25,drop,-0.30");
            BluetoothLECode ble = new BluetoothLECode(service, "6e400002-b5a3-f393-e0a9-e50e24dcca9e", "6e400003-b5a3-f393-e0a9-e50e24dcca9e") { CurrentDeviceMAC = mac };
            ble.ValueChanged += (type, str, id) => { lock (events) events.Add(type + ":" + str + ":" + id); };
            // Only the first element of the data payload is recorded.
            ble.DataChanged += (str, id) => { lock (events) events.Add("data:" + str[0] + ":" + id); };
            ble.ConnectBLE(mac);
            return ble;
        }

        /// <summary>
        /// Returns a copy so assertions can enumerate it while handlers keep adding.
        /// </summary>
        private string[] Events()
        {
            lock (events) return events.ToArray();
        }

        [Fact]
        public void ALinkedGaugeReportsSuccessDropsAndComesBackAndItsReadingsArriveInOrder()
        {
            BluetoothLECode ble = Connect("c0:a5:e8:00:00:01");
            // Waiting on the last reading means the whole sequence has arrived before the
            // exact-order check. The drop must produce the auto-reconnect message and a second
            // Success before -0.30 shows.
            Assert.True(Ui.WaitFor(() => Events().Contains("data:-0.30:c0:a5:e8:00:00:01")));
            Assert.Equal(new[]
            {
                "BlueToothTypeName:MIBEVAN-A:c0:a5:e8:00:00:01",
                "WriteCharacteristic:6e400002-b5a3-f393-e0a9-e50e24dcca9e:c0:a5:e8:00:00:01",
                "Notify:Success:c0:a5:e8:00:00:01",
                "CTS:设备连接状态Success:c0:a5:e8:00:00:01",
                "data:1.25:c0:a5:e8:00:00:01",
                "CTS:设备已断开,自动重连:c0:a5:e8:00:00:01",
                "CTS:设备连接状态Success:c0:a5:e8:00:00:01",
                "data:-0.30:c0:a5:e8:00:00:01"
            }, Events());
            ble.Dispose();
        }

        [Fact]
        public void WriteReachesTheGauge()
        {
            BluetoothLECode ble = Connect("c0:a5:e8:00:00:01");
            // Writing is tried only once the link reports Success. GetCurrentWriteCharacteristic
            // is called before Write, and the pump gives the write time to print before stdout
            // capture ends.
            Assert.True(Ui.WaitFor(() => Events().Any(x => x.StartsWith("CTS:设备连接状态Success"))));
            string output = Ui.Stdout(() =>
            {
                ble.GetCurrentWriteCharacteristic();
                ble.Write(new byte[] { 0xA1, 0x01, 0x00 });
                Ui.Pump(500);
            });
            Assert.Contains("BLE write c0:a5:e8:00:00:01: A1 01 00", output);
            ble.Dispose();
        }

        [Fact]
        public void AnUnlistedGaugeOrAMissingServiceNeverReportsSuccess()
        {
            // Both connects run at once, and together they are expected to raise three events. The
            // extra 1500 ms pump lets any late Success appear before the assertion that none did.
            Connect("c0:a5:e8:00:00:09");
            // The gauge is listed, but this service UUID differs from the one the other tests use,
            // so the failure comes at service lookup.
            Connect("c0:a5:e8:00:00:01", "0000180f-0000-1000-8000-00805f9b34fb");
            Assert.True(Ui.WaitFor(() => Events().Length == 3));
            Ui.Pump(1500);
            Assert.Contains("CTS:未找到设备:c0:a5:e8:00:00:09", Events());
            Assert.Contains("CTS:未找到服务:c0:a5:e8:00:00:01", Events());
            Assert.DoesNotContain(Events(), x => x.Contains("Success"));
        }
    }

    /// <summary>
    /// Each test starts with the tool auto-linked to the dongle's port. If the constructor's wait
    /// fails, its message carries the events seen so far.
    /// </summary>
    public class DallaniaComToolTests : IDisposable
    {
        private readonly List<string> events = new List<string>();
        private readonly DALLANIA_Com_Tool tool = new DALLANIA_Com_Tool();
        private readonly Dongle dongle = new Dongle("/dev/ttyUSB71", "MIBEVAN-A@c0:a5:e8:00:00:01=1.25,-12.5,drop,3;MIBEVAN-B@c0:a5:e8:00:00:02");

        public DallaniaComToolTests()
        {
            tool.ValueChanged += (msg, num, mac, name, data, port) => { lock (events) events.Add(msg + ":" + num + ":" + data); };
            tool.AutoLink();
            Assert.True(Ui.WaitFor(() => Events().Contains("PortConnect::/dev/ttyUSB71|已连接")), string.Join(",", Events()));
        }

        private string[] Events()
        {
            lock (events) return events.ToArray();
        }

        private SerialPort Port
        {
            // Single throws unless exactly one open port matches the dongle's name, so a duplicate
            // or a missing entry fails the test here.
            get { return tool.PortComs.Single(x => x.sp.PortName == dongle.Port).sp; }
        }

        public void Dispose()
        {
            tool.ClosePortThread();
            dongle.Dispose();
        }

        [Fact]
        public void ThePortIsFoundAndLostWhenTheDongleGoes()
        {
            Assert.Single(tool.PortComs, x => x.sp.PortName == dongle.Port);
            dongle.Dispose();
            Assert.True(Ui.WaitFor(() => Events().Contains("PortConnect::/dev/ttyUSB71|已断开")));
            Assert.DoesNotContain(tool.PortComs, x => x.sp.PortName == dongle.Port);
        }

        [Fact]
        public void AScanListsTheGaugesAndALinkedOneUploadsItsReadingsAndDrops()
        {
            // Skip(1) drops the PortConnect event from the constructor. The scan then reports its
            // start, its finish and a SpaceBeep. Slots are numbered in scan order: 0 for ...:01
            // and 1 for ...:02.
            tool.WriteATCom(PortInstructionsType.SeachBluetooth, Port, 0);
            Assert.True(Ui.WaitFor(() => Events().Contains("SpaceBeep::")));
            Assert.Equal(new[] { "ScanningStatus::正在扫描", "ScanningStatus::扫描完成", "SpaceBeep::" }, Events().Skip(1));
            Assert.Equal(new[] { "0|c0:a5:e8:00:00:01|MIBEVAN-A", "1|c0:a5:e8:00:00:02|MIBEVAN-B" },
                tool.PortComs[0].Device_MAC_NAME.Select(x => x.ConnectNum + "|" + x.DeviceMac + "|" + x.DeviceName));

            tool.WriteATCom(PortInstructionsType.ConnectByOrder, Port, 0);
            Assert.True(Ui.WaitFor(() => Events().Contains("RestartConnect:0:")));
            // Skip(4) passes over those four events. Slot 0 reports TTM on connect, then uploads
            // 1.25 and -12.5. The drop in its list ends the run with RestartConnect, so the
            // reading after the drop never appears and the slot is left unlinked.
            Assert.Equal(new[] { "ConnectDevice:0:TTM", "UploadData:0:1.25", "UploadData:0:-12.5", "RestartConnect:0:" }, Events().Skip(4));
            Assert.False(tool.PortComs[0].Device_MAC_NAME[0].Connectbl);
        }

        [Fact]
        public void AConnectToAnEmptySlotIsRefused()
        {
            // Only slots 0 and 1 are configured, so slot 5 has nothing to connect.
            tool.WriteATCom(PortInstructionsType.ConnectByOrder, Port, 5);
            Assert.True(Ui.WaitFor(() => Events().Contains("ConnectDevice:5:FAIL")));
        }

        [Fact]
        public void HexTextBecomesBytes()
        {
            // Each pair of hex digits becomes one byte. The second case shows that spaces between
            // pairs are skipped.
            Assert.Equal(new byte[] { 0xA1, 0x03, 0xA1, 0x01, 0x00, 0x0D, 0x0A }, DALLANIA_Com_Tool.StrToHexByte("A103A101000D0A"));
            Assert.Equal(new byte[] { 0xA1, 0x01 }, DALLANIA_Com_Tool.StrToHexByte("A1 01"));
        }
    }
}
