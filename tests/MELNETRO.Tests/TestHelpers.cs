using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms, the serial ports and the stand-ins' output are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELNETRO.Tests
{
    /// <summary>
    /// Drives forms as the program joins them: private handlers through reflection, the message
    /// loop pumped while waiting, message boxes and file dialogs answered as a user would.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                return type.GetMethod(method, All).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Field(target, field).GetValue(target is Type ? null : target);
        }

        public static void Set(object target, string field, object value)
        {
            Field(target, field).SetValue(target is Type ? null : target, value);
        }

        private static FieldInfo Field(object target, string field)
        {
            Type type = target as Type ?? target.GetType();
            while (type.GetField(field, All) == null)
            {
                type = type.BaseType;
            }
            return type.GetField(field, All);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds; false when it never does.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            WaitFor(() => false, milliseconds);
        }

        /// <summary>
        /// Runs the action while answering the next message box with the result, or the next file
        /// dialog with the file name (cancelled when there is none); returns the texts of the boxes
        /// answered.
        /// </summary>
        public static List<string> Answering(DialogResult result, Action action, string fileName = null)
        {
            List<string> answered = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        answered.Add(form.Text + "|" + Get<string>(form, "msgbox_text"));
                        form.DialogResult = result;
                    }
                    else if (form.GetType().Name == "DialogForm")
                    {
                        answered.Add(form.Text);
                        object dialog = Get<object>(form, "owner");
                        Get<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
                        Get<Button>(dialog, fileName == null ? "cancelButton" : "openSaveButton").PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return answered;
        }

        [DllImport("libc")]
        private static extern int dup(int fd);
        [DllImport("libc")]
        private static extern int dup2(int oldfd, int newfd);
        [DllImport("libc")]
        private static extern int open(string path, int flags);
        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// What the action writes on standard output, the native stand-ins' lines included.
        /// </summary>
        public static string Stdout(Action action)
        {
            string file = Path.GetTempFileName();
            Console.Out.Flush();
            int saved = dup(1);
            int fd = open(file, 1 | 0x400); // O_WRONLY | O_APPEND
            dup2(fd, 1);
            close(fd);
            try
            {
                action();
            }
            finally
            {
                Console.Out.Flush();
                dup2(saved, 1);
                close(saved);
            }
            return File.ReadAllText(file);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "melnetro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// The dongle stand-in on a pseudo-terminal linked under a /dev/ttyUSB name, as socat puts it.
    /// </summary>
    internal sealed class Dongle : IDisposable
    {
        public readonly string Port;
        private readonly Process socat;
        private readonly List<string> output = new List<string>();

        [DllImport("libc")]
        private static extern int kill(int pid, int signal);

        public Dongle(string port, string devices)
        {
            Port = port;
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dongle.exe");
            ProcessStartInfo info = new ProcessStartInfo("socat", "PTY,link=" + port + ",raw,echo=0 \"EXEC:mono " + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["STUB_BLE_DEVICES"] = devices;
            socat = Process.Start(info);
            socat.ErrorDataReceived += (s, e) => { lock (output) output.Add(e.Data); };
            socat.BeginErrorReadLine();
            Assert.True(Ui.WaitFor(() => File.Exists(port), 10000), "socat made no " + port);
        }

        /// <summary>
        /// What the dongle printed (the buzzer frames it received).
        /// </summary>
        public string Output
        {
            get { lock (output) return string.Join("\n", output); }
        }

        public void Dispose()
        {
            kill(socat.Id, 15);
            socat.WaitForExit(5000);
        }
    }
}
