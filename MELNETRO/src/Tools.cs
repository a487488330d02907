/*
 * Shows a modal "please wait" dialog that another thread can close. ShowWaitForm blocks the UI
 * thread in ShowDialog and publishes the form under the lock once it is shown. CloseWaitForm sets
 * the closing flag and, if a form is published, posts Close to its thread. The flag is not cleared
 * when ShowWaitForm starts, so a close requested with no form up makes the next wait form close as
 * soon as it shows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ToolForm
{
    /// <summary>
    /// 等待窗体
    /// </summary>
    public static class Tools
    {
        private static readonly object locker = new object();
        private static Form waitForm;
        private static bool closing;

        /// <summary>
        /// 显示等待窗体；the UI thread waits here until CloseWaitForm closes it.
        /// </summary>
        public static void ShowWaitForm()
        {
            Form form = new Form
            {
                Text = "温馨提示",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                ControlBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(240, 70)
            };
            form.Controls.Add(new Label { Text = "正在保存，请稍候……", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            form.Shown += delegate
            {
                lock (locker)
                {
                    // The form is published only once Shown fires and its handle exists, so the
                    // BeginInvoke in CloseWaitForm has a window to post to.
                    waitForm = form;
                    // CloseWaitForm may come before the form is up.
                    if (closing)
                    {
                        form.Close();
                    }
                }
            };
            form.ShowDialog();
            lock (locker)
            {
                waitForm = null;
                closing = false;
            }
            form.Dispose();
        }

        /// <summary>
        /// 关闭等待窗体，可在其他线程调用
        /// </summary>
        public static void CloseWaitForm()
        {
            lock (locker)
            {
                closing = true;
                if (waitForm != null)
                {
                    // BeginInvoke only queues Close on the UI thread and returns, so the lock is
                    // not held while the form closes.
                    waitForm.BeginInvoke(new MethodInvoker(waitForm.Close));
                }
            }
        }
    }
}
