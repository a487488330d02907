using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

/*
 * 串口蓝牙适配器通信协议 (the USB serial dongle that links up to seven BLE gauges, slots 0-6)
 *
 * Plain text lines ending in CR LF, host to dongle:
 *   AT+ID             which device is this port?             -> +ID:DALLANIA-III
 *   AT+SCAN           scan for gauges                        -> +SCAN:START, +DEV:<slot>,<mac>,<name> for
 *                                                                each gauge found, +SCAN:END
 *   AT+CONN=<slot>    link the gauge in that slot            -> +CONN:<slot>,TTM when linked,
 *                                                                +CONN:<slot>,FAIL when not
 *   AT+DEL=<slot>     unlink the gauge and free its slot      -> +DEL:<slot>
 *   AT+CLEAR          unlink every gauge and free every slot  -> +CLEAR:OK
 *   AT+DISALL         unlink every gauge, slots kept          -> +DISALL:OK
 * The buzzer frame is a line of bytes: A1 <slot> A1 01 <00 on | 01 off> 0D 0A.
 *
 * Dongle to host, unasked:
 *   +DATA:<slot>,<reading>   a reading of a linked gauge, e.g. +DATA:2,-12.5
 *   +LOST:<slot>             the link to that gauge dropped
 *   +ERR:<text>              the dongle could not do what it was asked
 */
namespace DALLANIA_III_Library
{
    /// <summary>
    /// 串口指令
    /// </summary>
    public enum PortInstructionsType
    {
        SeachBluetooth,
        ClearConnectNum,
        DeleteDevice,
        ConnectByOrder,
        DisconnectAll
    }

    /// <summary>
    /// 串口消息类型
    /// </summary>
    public enum ComMsgType
    {
        ScanningStatus,
        SpaceBeep,
        RestartConnect,
        ErrorMessage,
        UploadData,
        PortConnect,
        ConnectDevice
    }

    /// <summary>
    /// keybd_event 标志
    /// </summary>
    public enum KeyAction : uint
    {
        KEYEVENTF_EXTENDEDKEY = 1,
        KEYEVENTF_KEYUP = 2
    }

    /// <summary>
    /// 适配器上的一个设备
    /// </summary>
    public class DeviceMacName
    {
        /// <summary>
        /// 适配器槽位 0-6，即表格行号
        /// </summary>
        public int ConnectNum;
        public string DeviceMac = string.Empty;
        public string DeviceName = string.Empty;
        /// <summary>
        /// 已链接
        /// </summary>
        public bool Connectbl;
        /// <summary>
        /// 蜂鸣器状态
        /// </summary>
        public bool beep;
        /// <summary>
        /// 输出状态
        /// </summary>
        public bool output;
        /// <summary>
        /// 链接或最后一次输出数据的时间
        /// </summary>
        public DateTime time = DateTime.Now;
    }

    /// <summary>
    /// 一个适配器串口
    /// </summary>
    public class PortCom
    {
        public SerialPort sp;
        public List<DeviceMacName> Device_MAC_NAME = new List<DeviceMacName>();
        internal string received = string.Empty;
    }

    /// <summary>
    /// Finds the dongles on the serial ports and turns what they say into ValueChanged events,
    /// all on one port thread, since Mono never raises SerialPort.DataReceived.
    /// </summary>
    public class DALLANIA_Com_Tool
    {
        public delegate void ValueChangedEventHandler(ComMsgType msg, string Num, string MAC, string Name, string data, string portname);
        public event ValueChangedEventHandler ValueChanged;

        public List<PortCom> PortComs = new List<PortCom>();

        private const string Answer = "+ID:DALLANIA-III";
        /// <summary>
        /// Ports that did not answer; asked again only after they have gone and come back.
        /// </summary>
        private readonly List<string> silentPorts = new List<string>();
        /// <summary>
        /// Ports asked for the dongle's answer, with what they have said so far.
        /// </summary>
        private readonly Dictionary<SerialPort, string> asked = new Dictionary<SerialPort, string>();
        private DateTime askedUntil;
        private Thread portThread;
        private volatile bool running;

        /// <summary>
        /// 启动串口线程
        /// </summary>
        public void AutoLink()
        {
            running = true;
            portThread = new Thread(PortThread) { IsBackground = true, Name = "DALLANIA_Com" };
            portThread.Start();
        }

        /// <summary>
        /// 停止串口线程并关闭串口
        /// </summary>
        public void ClosePortThread()
        {
            running = false;
            if (portThread != null)
            {
                portThread.Join(2000);
            }
            lock (PortComs)
            {
                foreach (PortCom port in PortComs)
                {
                    ClosePort(port.sp);
                }
                PortComs.Clear();
            }
        }

        /// <summary>
        /// 发送指令，slot 为适配器槽位
        /// </summary>
        public void WriteATCom(PortInstructionsType portInstructionsType, SerialPort sp, int slot)
        {
            string command = string.Empty;
            switch (portInstructionsType)
            {
                case PortInstructionsType.SeachBluetooth:
                    command = "AT+SCAN";
                    break;
                case PortInstructionsType.ClearConnectNum:
                    command = "AT+CLEAR";
                    break;
                case PortInstructionsType.DeleteDevice:
                    command = "AT+DEL=" + slot;
                    break;
                case PortInstructionsType.ConnectByOrder:
                    command = "AT+CONN=" + slot;
                    break;
                case PortInstructionsType.DisconnectAll:
                    command = "AT+DISALL";
                    break;
            }
            sp.Write(command + "\r\n");
        }

        /// <summary>
        /// 16进制字符串转字节，"A103A101000D0A" 为 7 个字节；空格不计
        /// </summary>
        public static byte[] StrToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return returnBytes;
        }

        private void PortThread()
        {
            DateTime nextLook = DateTime.MinValue;
            while (running)
            {
                try
                {
                    if (DateTime.Now >= nextLook)
                    {
                        LookForPorts();
                        nextLook = DateTime.Now.AddSeconds(1);
                    }
                    ReadAnswers();
                    foreach (PortCom port in PortComs.ToArray())
                    {
                        ReadPort(port);
                    }
                }
                catch (Exception ex)
                {
                    ValueChanged?.Invoke(ComMsgType.ErrorMessage, string.Empty, string.Empty, string.Empty, ex.Message, string.Empty);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Drops the ports that have gone and asks every new port for the dongle's answer.
        /// </summary>
        private void LookForPorts()
        {
            string[] names = SerialPort.GetPortNames();
            foreach (PortCom port in PortComs.ToArray())
            {
                if (!names.Contains(port.sp.PortName))
                {
                    RemovePort(port);
                }
            }
            silentPorts.RemoveAll(x => !names.Contains(x));

            foreach (string name in names)
            {
                if (!PortComs.Exists(x => x.sp.PortName == name) && !silentPorts.Contains(name) && !asked.Keys.Any(x => x.PortName == name))
                {
                    SerialPort sp = new SerialPort(name, 115200) { WriteTimeout = 500 };
                    try
                    {
                        sp.Open();
                        sp.DiscardInBuffer();
                        sp.Write("AT+ID\r\n");
                        asked.Add(sp, string.Empty);
                        askedUntil = DateTime.Now.AddMilliseconds(1500);
                    }
                    catch (Exception)
                    {
                        ClosePort(sp);
                        silentPorts.Add(name);
                    }
                }
            }
        }

        /// <summary>
        /// A port that gives the dongle's answer joins PortComs; one that gives none in time is
        /// closed and skipped.
        /// </summary>
        private void ReadAnswers()
        {
            foreach (SerialPort sp in asked.Keys.ToArray())
            {
                try
                {
                    // Mono's ReadExisting waits for data when there is none.
                    if (sp.BytesToRead > 0)
                    {
                        asked[sp] += sp.ReadExisting();
                    }
                }
                catch (Exception)
                {
                }
                if (asked[sp].Contains(Answer + "\r\n"))
                {
                    asked.Remove(sp);
                    lock (PortComs)
                    {
                        PortComs.Add(new PortCom { sp = sp });
                    }
                    ValueChanged?.Invoke(ComMsgType.PortConnect, string.Empty, string.Empty, string.Empty, sp.PortName + "|已连接", sp.PortName);
                }
                else if (DateTime.Now > askedUntil)
                {
                    asked.Remove(sp);
                    ClosePort(sp);
                    silentPorts.Add(sp.PortName);
                }
            }
        }

        private void RemovePort(PortCom port)
        {
            lock (PortComs)
            {
                PortComs.Remove(port);
            }
            ClosePort(port.sp);
            ValueChanged?.Invoke(ComMsgType.PortConnect, string.Empty, string.Empty, string.Empty, port.sp.PortName + "|已断开", port.sp.PortName);
        }

        private static void ClosePort(SerialPort sp)
        {
            try
            {
                sp.Close();
            }
            catch (Exception)
            {
            }
        }

        private void ReadPort(PortCom port)
        {
            try
            {
                if (port.sp.BytesToRead > 0)
                {
                    port.received += port.sp.ReadExisting();
                }
            }
            catch (Exception)
            {
                // A port whose device has gone can no longer be read.
                RemovePort(port);
                return;
            }
            int end;
            while ((end = port.received.IndexOf('\n')) >= 0)
            {
                string line = port.received.Substring(0, end).Trim();
                port.received = port.received.Substring(end + 1);
                if (line != string.Empty)
                {
                    HandleLine(port, line);
                }
            }
        }

        private void HandleLine(PortCom port, string line)
        {
            string portname = port.sp.PortName;
            int colon = line.IndexOf(':');
            string head = colon >= 0 ? line.Substring(0, colon) : line;
            string[] fields = colon >= 0 ? line.Substring(colon + 1).Split(new[] { ',' }, 3) : new string[0];
            DeviceMacName device = null;
            int slot;
            if (fields.Length > 0 && int.TryParse(fields[0], out slot))
            {
                device = port.Device_MAC_NAME.Find(x => x.ConnectNum == slot);
            }

            switch (head)
            {
                case "+SCAN":
                    if (fields[0] == "START")
                    {
                        // Gauges not linked are forgotten; the scan reports them again.
                        port.Device_MAC_NAME.RemoveAll(x => !x.Connectbl);
                        ValueChanged?.Invoke(ComMsgType.ScanningStatus, string.Empty, string.Empty, string.Empty, "正在扫描", portname);
                    }
                    else
                    {
                        ValueChanged?.Invoke(ComMsgType.ScanningStatus, string.Empty, string.Empty, string.Empty, "扫描完成", portname);
                        ValueChanged?.Invoke(ComMsgType.SpaceBeep, string.Empty, string.Empty, string.Empty, string.Empty, portname);
                    }
                    break;
                case "+DEV":
                    if (device == null)
                    {
                        device = new DeviceMacName { ConnectNum = Convert.ToInt32(fields[0]) };
                        port.Device_MAC_NAME.Add(device);
                    }
                    device.DeviceMac = fields[1];
                    device.DeviceName = fields[2];
                    break;
                case "+CONN":
                    if (device != null)
                    {
                        device.Connectbl = fields[1] == "TTM";
                        device.time = DateTime.Now;
                    }
                    ValueChanged?.Invoke(ComMsgType.ConnectDevice, fields[0], device?.DeviceMac, device?.DeviceName, fields[1], portname);
                    break;
                case "+LOST":
                    if (device != null)
                    {
                        device.Connectbl = false;
                    }
                    ValueChanged?.Invoke(ComMsgType.RestartConnect, fields[0], device?.DeviceMac, device?.DeviceName, string.Empty, portname);
                    break;
                case "+DATA":
                    ValueChanged?.Invoke(ComMsgType.UploadData, fields[0], device?.DeviceMac, device?.DeviceName, fields[1], portname);
                    break;
                case "+DEL":
                    port.Device_MAC_NAME.RemoveAll(x => x.ConnectNum.ToString() == fields[0]);
                    break;
                case "+CLEAR":
                    port.Device_MAC_NAME.Clear();
                    break;
                case "+DISALL":
                    port.Device_MAC_NAME.ForEach(x => x.Connectbl = false);
                    break;
                default:
                    ValueChanged?.Invoke(ComMsgType.ErrorMessage, string.Empty, string.Empty, string.Empty, line, portname);
                    break;
            }
        }
    }
}
