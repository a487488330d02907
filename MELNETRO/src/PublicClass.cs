using System.Windows.Forms;
using log4net;
using log4net.Config;
using SpeechLib;

namespace MELNETRO
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static class PublicClass
    {
        /// <summary>
        /// 设备链接模式
        /// </summary>
        public enum ConnectType
        {
            BLE,
            COM
        }

        /// <summary>
        /// 当前链接模式，启动时为蓝牙
        /// </summary>
        public static ConnectType connectType = ConnectType.BLE;
        /// <summary>
        /// 数字显示窗口
        /// </summary>
        public static DialogNum dialogForm;
        /// <summary>
        /// 主界面设备列表
        /// </summary>
        public static DataGridView DGV_DeviceList;
        /// <summary>
        /// 日志，输出到控制台
        /// </summary>
        public static readonly ILog log = CreateLog();
        /// <summary>
        /// 语音输出
        /// </summary>
        public static bool speechbl;
        /// <summary>
        /// 日期输出
        /// </summary>
        public static bool dateOutput;
        /// <summary>
        /// 时间输出
        /// </summary>
        public static bool timeOutput;
        /// <summary>
        /// 显示数字窗口
        /// </summary>
        public static bool showDialogbl;
        /// <summary>
        /// 输出模式：[0] 数据前按键，[2] 数据后按键
        /// </summary>
        public static string[] outPutModel = { string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// 语音
        /// </summary>
        public static SpVoice Voice = new SpVoice();
        public static SpeechVoiceSpeakFlags SpFlags = SpeechVoiceSpeakFlags.SVSFlagsAsync;

        private static ILog CreateLog()
        {
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(PublicClass).Assembly));
            return LogManager.GetLogger(typeof(PublicClass));
        }
    }
}
