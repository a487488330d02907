using System;
using System.Text;
using System.Threading;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Security.Cryptography;

namespace BLECode
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MsgType
    {
        /// <summary>
        /// 找到写特征
        /// </summary>
        WriteCharacteristic,
        /// <summary>
        /// 通知已开启
        /// </summary>
        Notify,
        /// <summary>
        /// 连接状态
        /// </summary>
        CTS,
        /// <summary>
        /// 设备名
        /// </summary>
        BlueToothTypeName
    }

    /// <summary>
    /// One gauge linked directly over Bluetooth LE, through the Windows Bluetooth LE API. Every
    /// event carries CurrentDeviceMAC as its ID.
    /// </summary>
    public class BluetoothLECode : IDisposable
    {
        public delegate void ValueChangedEventHandler(MsgType type, string str, string ID);
        public delegate void DataChangedEventHandler(string[] str, string ID);

        /// <summary>
        /// 连接状态信息
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;
        /// <summary>
        /// 测量数据
        /// </summary>
        public event DataChangedEventHandler DataChanged;

        private readonly Guid serviceGuid;
        private readonly Guid writeCharacteristicGuid;
        private readonly Guid notifyCharacteristicGuid;

        private BluetoothLEDevice currentDevice;
        private GattDeviceService currentService;
        private GattCharacteristic currentWriteCharacteristic;
        private GattCharacteristic currentNotifyCharacteristic;
        private SynchronizationContext context;

        /// <summary>
        /// 设备MAC地址，如 c0:a5:e8:00:00:01
        /// </summary>
        public string CurrentDeviceMAC { get; set; }

        public BluetoothLECode(string serviceGuid, string writeCharacteristicGuid, string notifyCharacteristicGuid)
        {
            this.serviceGuid = new Guid(serviceGuid);
            this.writeCharacteristicGuid = new Guid(writeCharacteristicGuid);
            this.notifyCharacteristicGuid = new Guid(notifyCharacteristicGuid);
        }

        /// <summary>
        /// 按MAC地址连接设备。Returns at the first await; the link is made in the background and
        /// reported through ValueChanged, "设备连接状态Success" once notifications are on.
        /// </summary>
        public async void ConnectBLE(string mac)
        {
            try
            {
                // A repeated call lets go of the earlier link first.
                Dispose();
                context = SynchronizationContext.Current;
                // Nothing is reported before the caller has the call back: MainForm lists the
                // gauge only after ConnectBLE returns.
                await System.Threading.Tasks.Task.Yield();
                BluetoothLEDevice device = await BluetoothLEDevice.FromBluetoothAddressAsync(Convert.ToUInt64(mac.Replace(":", ""), 16));
                if (device == null)
                {
                    ValueChanged?.Invoke(MsgType.CTS, "未找到设备", CurrentDeviceMAC);
                    return;
                }
                currentDevice = device;
                currentDevice.ConnectionStatusChanged += CurrentDevice_ConnectionStatusChanged;
                ValueChanged?.Invoke(MsgType.BlueToothTypeName, device.Name, CurrentDeviceMAC);

                GattDeviceServicesResult services = await device.GetGattServicesForUuidAsync(serviceGuid);
                if (services.Status != GattCommunicationStatus.Success || services.Services.Count == 0)
                {
                    ValueChanged?.Invoke(MsgType.CTS, "未找到服务", CurrentDeviceMAC);
                    return;
                }
                currentService = services.Services[0];
                await FindCharacteristics();
                if (currentWriteCharacteristic == null || currentNotifyCharacteristic == null)
                {
                    ValueChanged?.Invoke(MsgType.CTS, "未找到特征", CurrentDeviceMAC);
                    return;
                }
                ValueChanged?.Invoke(MsgType.WriteCharacteristic, currentWriteCharacteristic.Uuid.ToString(), CurrentDeviceMAC);

                currentNotifyCharacteristic.ValueChanged += Characteristic_ValueChanged;
                GattCommunicationStatus status = await currentNotifyCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);
                ValueChanged?.Invoke(MsgType.Notify, status.ToString(), CurrentDeviceMAC);
                ValueChanged?.Invoke(MsgType.CTS, "设备连接状态" + status.ToString(), CurrentDeviceMAC);
            }
            catch (Exception ex)
            {
                ValueChanged?.Invoke(MsgType.CTS, "设备连接失败:" + ex.Message, CurrentDeviceMAC);
            }
        }

        private async System.Threading.Tasks.Task FindCharacteristics()
        {
            // Not resumed on the caller's context, so GetCurrentWriteCharacteristic can wait for it
            // on the UI thread.
            GattCharacteristicsResult result = await currentService.GetCharacteristicsAsync().ConfigureAwait(false);
            foreach (GattCharacteristic characteristic in result.Characteristics)
            {
                if (characteristic.Uuid == writeCharacteristicGuid)
                {
                    currentWriteCharacteristic = characteristic;
                }
                if (characteristic.Uuid == notifyCharacteristicGuid)
                {
                    currentNotifyCharacteristic = characteristic;
                }
            }
        }

        /// <summary>
        /// The API reports on a thread of its own; the status is handed to the thread that called
        /// ConnectBLE, where the other statuses arrive after their awaits.
        /// </summary>
        private void CurrentDevice_ConnectionStatusChanged(BluetoothLEDevice sender, object args)
        {
            string status = sender.ConnectionStatus == BluetoothConnectionStatus.Disconnected
                ? "设备已断开,自动重连"
                : "设备连接状态" + GattCommunicationStatus.Success.ToString();
            if (context != null)
            {
                context.Post(o => ValueChanged?.Invoke(MsgType.CTS, status, CurrentDeviceMAC), null);
            }
            else
            {
                ValueChanged?.Invoke(MsgType.CTS, status, CurrentDeviceMAC);
            }
        }

        /// <summary>
        /// A notification carries the reading as ASCII text.
        /// </summary>
        private void Characteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            byte[] data;
            CryptographicBuffer.CopyToByteArray(args.CharacteristicValue, out data);
            DataChanged?.Invoke(new string[] { Encoding.ASCII.GetString(data) }, CurrentDeviceMAC);
        }

        /// <summary>
        /// 获取写特征
        /// </summary>
        public void GetCurrentWriteCharacteristic()
        {
            if (currentWriteCharacteristic == null && currentService != null)
            {
                FindCharacteristics().Wait();
            }
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        public async void Write(byte[] data)
        {
            if (currentWriteCharacteristic != null)
            {
                await currentWriteCharacteristic.WriteValueAsync(CryptographicBuffer.CreateFromByteArray(data), GattWriteOption.WriteWithResponse);
            }
        }

        public void Dispose()
        {
            if (currentNotifyCharacteristic != null)
            {
                currentNotifyCharacteristic.ValueChanged -= Characteristic_ValueChanged;
            }
            if (currentDevice != null)
            {
                currentDevice.ConnectionStatusChanged -= CurrentDevice_ConnectionStatusChanged;
                currentDevice.Dispose();
            }
            currentDevice = null;
            currentService = null;
            currentWriteCharacteristic = null;
            currentNotifyCharacteristic = null;
        }
    }
}
