// Stand-in for the Windows Bluetooth LE API (Windows.Devices.Bluetooth and its
// GenericAttributeProfile, with the few Windows.Foundation, Windows.Storage.Streams and
// Windows.Security.Cryptography types used), a host these machines lack. Only the members
// BluetoothLECode calls; the "...Async" members return Task<T> and complete on another thread.
// Its devices are the gauges of STUB_BLE_DEVICES, each with one service, the serial-over-BLE
// service its gauges offer (a write and a notify characteristic). Once notifications are on, a
// device notifies its readings as ASCII text one by one, about a second apart; a reading written
// "drop" makes the link drop and come back once. Each write is printed with the address and the
// bytes in hex.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Stubs;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }
}

namespace Windows.Security.Cryptography
{
    public static class CryptographicBuffer
    {
        private class Buffer : IBuffer
        {
            public byte[] Bytes;
            public uint Length { get { return (uint)Bytes.Length; } }
        }

        public static IBuffer CreateFromByteArray(byte[] value)
        {
            return new Buffer { Bytes = (byte[])value.Clone() };
        }

        /// <summary>
        /// A buffer not made by CreateFromByteArray here throws InvalidCastException in this stub,
        /// unlike Windows, which copies any IBuffer.
        /// </summary>
        public static void CopyToByteArray(IBuffer buffer, out byte[] value)
        {
            value = (byte[])((Buffer)buffer).Bytes.Clone();
        }
    }
}

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothConnectionStatus
    {
        Disconnected = 0,
        Connected = 1
    }

    public class BluetoothLEDevice : IDisposable
    {
        // The service of the gauges and its two characteristics.
        internal static readonly Guid ServiceUuid = new Guid("6e400001-b5a3-f393-e0a9-e50e24dcca9e");
        internal static readonly Guid WriteUuid = new Guid("6e400002-b5a3-f393-e0a9-e50e24dcca9e");
        internal static readonly Guid NotifyUuid = new Guid("6e400003-b5a3-f393-e0a9-e50e24dcca9e");

        private readonly StubGauge gauge;
        private readonly GattDeviceService service;
        private Timer notifyTimer;
        private int nextReading;
        private bool disposed;

        private BluetoothLEDevice(StubGauge gauge)
        {
            this.gauge = gauge;
            Name = gauge.Name;
            ConnectionStatus = BluetoothConnectionStatus.Connected;
            service = new GattDeviceService(this);
        }

        public string Name { get; private set; }
        public BluetoothConnectionStatus ConnectionStatus { get; private set; }
        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        /// <summary>
        /// The listed gauge at that address, or null when none is in range.
        /// </summary>
        public static Task<BluetoothLEDevice> FromBluetoothAddressAsync(ulong bluetoothAddress)
        {
            return Task.Run(() =>
            {
                StubGauge gauge = StubGauge.FromEnvironment().Find(g => Convert.ToUInt64(g.Address.Replace(":", ""), 16) == bluetoothAddress);
                return gauge == null ? null : new BluetoothLEDevice(gauge);
            });
        }

        public Task<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid serviceUuid)
        {
            return Task.Run(() => new GattDeviceServicesResult
            {
                Status = ConnectionStatus == BluetoothConnectionStatus.Connected ? GattCommunicationStatus.Success : GattCommunicationStatus.Unreachable,
                Services = serviceUuid == ServiceUuid ? new[] { service } : new GattDeviceService[0]
            });
        }

        internal void StartNotifications(GattCharacteristic characteristic)
        {
            lock (this)
            {
                if (notifyTimer == null && !disposed)
                {
                    notifyTimer = new Timer(o => Notify(characteristic), null, 1000, 1000);
                }
            }
        }

        private void Notify(GattCharacteristic characteristic)
        {
            string reading;
            lock (this)
            {
                if (disposed || nextReading >= gauge.Readings.Count)
                {
                    return;
                }
                if (ConnectionStatus == BluetoothConnectionStatus.Disconnected)
                {
                    // The link comes back by itself one tick after the drop.
                    ConnectionStatus = BluetoothConnectionStatus.Connected;
                    reading = null;
                }
                else
                {
                    reading = gauge.Readings[nextReading++];
                    if (reading == "drop")
                    {
                        ConnectionStatus = BluetoothConnectionStatus.Disconnected;
                    }
                }
            }
            if (reading == null || reading == "drop")
            {
                ConnectionStatusChanged?.Invoke(this, null);
            }
            else
            {
                characteristic.RaiseValueChanged(Encoding.ASCII.GetBytes(reading));
            }
        }

        internal GattCommunicationStatus Write(byte[] bytes)
        {
            if (ConnectionStatus != BluetoothConnectionStatus.Connected)
            {
                return GattCommunicationStatus.Unreachable;
            }
            Console.WriteLine("BLE write " + gauge.Address + ": " + string.Join(" ", bytes.Select(b => b.ToString("X2"))));
            return GattCommunicationStatus.Success;
        }

        /// <summary>
        /// After Dispose, Write still succeeds and ConnectionStatus keeps its value in this stub,
        /// unlike Windows, where a closed device object throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                disposed = true;
                notifyTimer?.Dispose();
                notifyTimer = null;
            }
        }
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus
    {
        Success = 0,
        Unreachable = 1
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        None = 0,
        Notify = 1
    }

    public enum GattWriteOption
    {
        WriteWithResponse = 0
    }

    public class GattDeviceServicesResult
    {
        public GattCommunicationStatus Status { get; internal set; }
        public IReadOnlyList<GattDeviceService> Services { get; internal set; }
    }

    public class GattCharacteristicsResult
    {
        public GattCommunicationStatus Status { get; internal set; }
        public IReadOnlyList<GattCharacteristic> Characteristics { get; internal set; }
    }

    public class GattDeviceService
    {
        private readonly GattCharacteristic[] characteristics;

        internal GattDeviceService(Bluetooth.BluetoothLEDevice device)
        {
            characteristics = new[]
            {
                new GattCharacteristic(device, Bluetooth.BluetoothLEDevice.WriteUuid),
                new GattCharacteristic(device, Bluetooth.BluetoothLEDevice.NotifyUuid)
            };
        }

        public Task<GattCharacteristicsResult> GetCharacteristicsAsync()
        {
            return Task.Run(() => new GattCharacteristicsResult { Status = GattCommunicationStatus.Success, Characteristics = characteristics });
        }
    }

    public class GattValueChangedEventArgs
    {
        public IBuffer CharacteristicValue { get; internal set; }
    }

    public class GattCharacteristic
    {
        private readonly Bluetooth.BluetoothLEDevice device;

        internal GattCharacteristic(Bluetooth.BluetoothLEDevice device, Guid uuid)
        {
            this.device = device;
            Uuid = uuid;
        }

        public Guid Uuid { get; private set; }
        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        internal void RaiseValueChanged(byte[] value)
        {
            ValueChanged?.Invoke(this, new GattValueChangedEventArgs { CharacteristicValue = Security.Cryptography.CryptographicBuffer.CreateFromByteArray(value) });
        }

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            return Task.Run(() =>
            {
                // Writing None never stops notifications in this stub, and the write
                // characteristic also gets Success. Windows instead turns notifications off on
                // None and does not report Success for a characteristic that cannot notify.
                if (Uuid == Bluetooth.BluetoothLEDevice.NotifyUuid && clientCharacteristicConfigurationDescriptorValue == GattClientCharacteristicConfigurationDescriptorValue.Notify)
                {
                    device.StartNotifications(this);
                }
                return GattCommunicationStatus.Success;
            });
        }

        /// <summary>
        /// writeOption is ignored, and either characteristic accepts the write in this stub, unlike
        /// Windows, which does not report Success for a characteristic without the write property.
        /// </summary>
        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value, GattWriteOption writeOption)
        {
            byte[] bytes;
            Security.Cryptography.CryptographicBuffer.CopyToByteArray(value, out bytes);
            // Sent in the order written; the call completes afterwards.
            GattCommunicationStatus status = device.Write(bytes);
            return Task.Run(() => status);
        }
    }
}
