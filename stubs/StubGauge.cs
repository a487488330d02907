// The stand-in gauges that the tester lists in STUB_BLE_DEVICES, read by the Bluetooth LE API
// stand-in and the dongle stand-in: "NAME@ADDRESS=reading,reading;NAME@ADDRESS=...".
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public class StubGauge
    {
        public string Name;
        public string Address;
        public List<string> Readings = new List<string>();

        public static List<StubGauge> FromEnvironment()
        {
            List<StubGauge> gauges = new List<StubGauge>();
            string list = Environment.GetEnvironmentVariable("STUB_BLE_DEVICES") ?? string.Empty;
            foreach (string entry in list.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Split(new[] { '=' }, 2);
                int at = parts[0].LastIndexOf('@');
                if (at < 0)
                {
                    continue;
                }
                StubGauge gauge = new StubGauge { Name = parts[0].Substring(0, at), Address = parts[0].Substring(at + 1).Trim() };
                if (parts.Length > 1)
                {
                    gauge.Readings = parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();
                }
                gauges.Add(gauge);
            }
            return gauges;
        }
    }
}
