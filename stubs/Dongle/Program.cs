// Stand-in for the USB serial BLE dongle, a device these machines lack. It speaks the dongle's
// protocol (written down at the top of DALLANIA_Com_Tool.cs) on its standard input and output;
// socat puts it on a pseudo-terminal under a /dev/ttyUSB name, where SerialPort.GetPortNames
// lists it:
//   socat PTY,link=/dev/ttyUSB9,raw,echo=0 EXEC:"mono Dongle.exe"
// Its gauges are those of STUB_BLE_DEVICES, reported by a scan in slots 0, 1, ... A linked gauge
// sends its readings one by one, about a second apart; a reading written "drop" drops the link
// once. Each buzzer frame it receives is printed on standard error with its slot and on/off.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Stubs;

namespace Dongle
{
    internal class Program
    {
        private class Slot
        {
            public StubGauge Gauge;
            public bool Linked;
            public int NextReading;
        }

        private static readonly List<StubGauge> gauges = StubGauge.FromEnvironment();
        private static readonly Dictionary<int, Slot> slots = new Dictionary<int, Slot>();
        private static readonly Stream output = Console.OpenStandardOutput();
        private static Timer readingTimer;

        private static void Main()
        {
            readingTimer = new Timer(o => SendReadings(), null, 1000, 1000);
            Stream input = Console.OpenStandardInput();
            List<byte> line = new List<byte>();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b != '\n')
                {
                    line.Add((byte)b);
                    continue;
                }
                if (line.Count > 0 && line[line.Count - 1] == '\r')
                {
                    line.RemoveAt(line.Count - 1);
                }
                lock (slots)
                {
                    Handle(line.ToArray());
                }
                line.Clear();
            }
        }

        private static void Send(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text + "\r\n");
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }

        private static void Handle(byte[] line)
        {
            if (line.Length == 5 && line[0] == 0xA1 && line[2] == 0xA1 && line[3] == 0x01)
            {
                Console.Error.WriteLine("buzzer slot " + line[1] + (line[4] == 0x00 ? " on" : " off"));
                return;
            }
            string command = Encoding.ASCII.GetString(line);
            int slot = -1;
            if (command.Contains('='))
            {
                int.TryParse(command.Substring(command.IndexOf('=') + 1), out slot);
            }
            if (command == "AT+ID")
            {
                Send("+ID:DALLANIA-III");
            }
            else if (command == "AT+SCAN")
            {
                Send("+SCAN:START");
                Thread.Sleep(500);
                for (int i = 0; i < gauges.Count && i < 7; i++)
                {
                    if (!slots.ContainsKey(i))
                    {
                        slots[i] = new Slot { Gauge = gauges[i] };
                    }
                    Send("+DEV:" + i + "," + gauges[i].Address + "," + gauges[i].Name);
                }
                Send("+SCAN:END");
            }
            else if (command.StartsWith("AT+CONN="))
            {
                if (slots.ContainsKey(slot))
                {
                    slots[slot].Linked = true;
                    Send("+CONN:" + slot + ",TTM");
                }
                else
                {
                    Send("+CONN:" + slot + ",FAIL");
                }
            }
            else if (command.StartsWith("AT+DEL="))
            {
                slots.Remove(slot);
                Send("+DEL:" + slot);
            }
            else if (command == "AT+CLEAR")
            {
                slots.Clear();
                Send("+CLEAR:OK");
            }
            else if (command == "AT+DISALL")
            {
                foreach (Slot s in slots.Values)
                {
                    s.Linked = false;
                }
                Send("+DISALL:OK");
            }
            else
            {
                Send("+ERR:" + command);
            }
        }

        private static void SendReadings()
        {
            lock (slots)
            {
                foreach (KeyValuePair<int, Slot> slot in slots.Where(x => x.Value.Linked && x.Value.NextReading < x.Value.Gauge.Readings.Count))
                {
                    string reading = slot.Value.Gauge.Readings[slot.Value.NextReading++];
                    if (reading == "drop")
                    {
                        slot.Value.Linked = false;
                        Send("+LOST:" + slot.Key);
                    }
                    else
                    {
                        Send("+DATA:" + slot.Key + "," + reading);
                    }
                }
            }
        }
    }
}
