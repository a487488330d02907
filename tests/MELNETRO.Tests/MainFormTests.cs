/*
 * Drives MainForm through MainWindow, which resets the shared PublicClass settings and points the
 * form's save folder at a fresh temporary directory before each test. Private handlers are called
 * by reflection, and message boxes are answered by a timer. Typed keys and speech are read back
 * from the lines the native keyboard and speech calls print, which are captured from standard
 * output. Because PublicClass is static and shared, each test sets the flags it depends on after
 * the window is built.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLECode;
using XmlOperation;
using Xunit;

namespace MELNETRO.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartsTitledWithTheVersionInBleModeWithSevenRowsAndReadsTheOutputModel()
        {
            using (MainWindow main = new MainWindow())
            {
                Assert.Equal("DALLANIA-III " + typeof(MainForm).Assembly.GetName().Version, main.Form.Text);
                // Column 0 numbers the seven rows 1 to 7 as strings.
                Assert.Equal(Enumerable.Range(1, 7).Select(i => i.ToString()), main.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                // An empty slot shows "-" for ID, name and status, and False for beep and output.
                Assert.All(Enumerable.Range(0, 7), i => Assert.Equal("-|-|-|False|False", main.Row(i)));
                Assert.True(main.Control<CheckBox>("checkBox_BLE").Checked);
                Assert.False(main.Control<CheckBox>("checkBox_COM").Checked);
                Assert.True(main.Control<Timer>("timerOut").Enabled);
                Assert.True(main.Form.DALLANIA_Com.PortComs != null);

                // The file is written into the folder the form loads from. The mode string splits
                // at its commas into three parts, with the middle one empty, and the date flag "1"
                // reads as true and the time flag "0" as false.
                XmlRW xml = new XmlRW();
                xml.AddNode("设备链接列表");
                xml.Addvariable("输出模式", "{TAB},,{ENTER}");
                xml.Addvariable("日期输出", "1");
                xml.Addvariable("时间输出", "0");
                xml.saveXml(Path.Combine(main.Dir, "OutPutModelInit.xml"));
                main.Call("LoadOutPutModel");
                Assert.Equal(new[] { "{TAB}", "", "{ENTER}" }, PublicClass.outPutModel);
                Assert.True(PublicClass.dateOutput);
                Assert.False(PublicClass.timeOutput);
            }
        }

        [Fact]
        public void SwitchingModeAsksFirstAndNoRevertsTheBox()
        {
            using (MainWindow main = new MainWindow())
            {
                // Each answered box is recorded as "title|text", so this checks that the
                // confirmation was asked before the switch happened.
                Assert.Contains("温馨提示|更换模式会清空当前链接设备，是否更换？", main.ClickMode("checkBox_COM", DialogResult.Yes));
                Assert.True(main.Control<CheckBox>("checkBox_COM").Checked);
                Assert.False(main.Control<CheckBox>("checkBox_BLE").Checked);
                Assert.Equal(PublicClass.ConnectType.COM, PublicClass.connectType);
                Assert.Equal("扫描设备", main.Control<Button>("button_SetDialog").Text);

                // Answering No makes the handler undo the toggle ClickMode already made, so the
                // box ends up unchecked and the mode stays COM.
                main.ClickMode("checkBox_BLE", DialogResult.No);
                Assert.False(main.Control<CheckBox>("checkBox_BLE").Checked);
                Assert.Equal(PublicClass.ConnectType.COM, PublicClass.connectType);

                main.ClickMode("checkBox_BLE", DialogResult.Yes);
                Assert.Equal(PublicClass.ConnectType.BLE, PublicClass.connectType);
                Assert.Equal("配置设备", main.Control<Button>("button_SetDialog").Text);
            }
        }

        [Fact]
        public void TheSettingsDialogSetsTheOutputsAndTheyOutliveARestart()
        {
            // The folder is kept so a second window can load from it, showing the settings were
            // written to disk and not only held in PublicClass.
            string dir;
            using (MainWindow main = new MainWindow())
            {
                dir = main.Dir;
                Form settings = main.Control<InformationForm>("InformationForm");
                Ui.Get<ComboBox>(settings, "comboBox_Before").SelectedItem = "{TAB}";
                Ui.Get<ComboBox>(settings, "comboBox_After").SelectedItem = "{ENTER}";
                Ui.Get<CheckBox>(settings, "checkBox_Time").Checked = true;
                Ui.Get<CheckBox>(settings, "checkBox_Speech").Checked = true;
                Ui.Get<CheckBox>(settings, "checkBox_Dialog").Checked = true;
                // Size "2" is the choice that makes the digit window 708 by 246, as checked below.
                Ui.Get<ComboBox>(settings, "comboBox_Size").SelectedItem = "2";
                Ui.Call(settings, "Button_OK_Click", null, EventArgs.Empty);
                Assert.Equal("{TAB}", PublicClass.outPutModel[0]);
                Assert.Equal("{ENTER}", PublicClass.outPutModel[2]);
                Assert.True(PublicClass.timeOutput && PublicClass.speechbl && PublicClass.showDialogbl);
                // The date box is never ticked here, and MainWindow cleared the date flag, so OK
                // leaves it false.
                Assert.False(PublicClass.dateOutput);
                Assert.True(PublicClass.dialogForm.Visible);
                Assert.Equal(new System.Drawing.Size(708, 246), PublicClass.dialogForm.Size);
            }
            // The new window clears PublicClass again, so whatever LoadOutPutModel yields must
            // come from the saved file.
            using (MainWindow main = new MainWindow(dir))
            {
                main.Call("LoadOutPutModel");
                Assert.Equal(new[] { "{TAB}", "", "{ENTER}" }, PublicClass.outPutModel);
                Assert.True(PublicClass.timeOutput);
                Assert.False(PublicClass.dateOutput);
            }
        }

        [Fact]
        public void KeyboardOutputTypesDateTimeKeyBeforeReadingAndKeyAfter()
        {
            using (MainWindow main = new MainWindow())
            {
                // Model order is key before the reading, text between (empty here), then key
                // after.
                PublicClass.outPutModel = new[] { "{TAB}", "", "{ENTER}" };
                PublicClass.dateOutput = PublicClass.timeOutput = true;
                string stdout = Ui.Stdout(() => main.Call("OutPutText", "-12.5", "c0:a5:e8:00:00:01"));
                // Only key downs (flags=1) are collected, in the order they were pressed.
                int[] keys = MainWindow.KeysDown(stdout);
                // yyyy:MM:dd and HH:mm:ss, each with a space: fourteen digits, Shift with ';' for
                // each of the four colons.
                Assert.Equal(14 + 4 * 2 + 2 + 7, keys.Length);
                // After the four year digits, the first colon is typed as Shift (0x10) with the
                // ';' key (0xBA).
                Assert.Equal(new[] { 0x10, 0xBA }, keys.Skip(4).Take(2));
                Assert.Equal(4, keys.Count(k => k == 0x10));
                // Trace of "-12.5": space, TAB, minus (0xBD), '1', '2', numpad decimal (0x6E),
                // '5', Enter.
                Assert.Equal(new[] { 0x20, 0x09, 0xBD, 0x31, 0x32, 0x6E, 0x35, 0x0D }, keys.Skip(keys.Length - 8));
                // Each key down is paired with a key-up event (flags=3), so the two counts must
                // match.
                Assert.Equal(keys.Length, Regex(stdout, "flags=3"));
            }
        }

        /// <summary>
        /// The full name is needed because this method's own name hides the Regex class.
        /// </summary>
        private static int Regex(string text, string pattern)
        {
            return System.Text.RegularExpressions.Regex.Matches(text, pattern).Count;
        }

        [Fact]
        public void AReadingOfAnOutputGaugeIsTypedSpokenAndShownAndOthersAreDropped()
        {
            using (MainWindow main = new MainWindow())
            {
                PublicClass.speechbl = true;
                PublicClass.showDialogbl = true;
                PublicClass.dialogForm.Show();
                // Both devices are registered, but only the one whose MAC ends in 1 has output
                // switched on.
                foreach (string mac in new[] { "c0:a5:e8:00:00:01", "c0:a5:e8:00:00:02" })
                {
                    BluetoothLECode ble = new BluetoothLECode("6e400001-b5a3-f393-e0a9-e50e24dcca9e", "6e400002-b5a3-f393-e0a9-e50e24dcca9e", "6e400003-b5a3-f393-e0a9-e50e24dcca9e") { CurrentDeviceMAC = mac };
                    main.Form.bles.Add(new MainForm.BLE { bluetoothLE = ble, Outputbl = mac.EndsWith("1") });
                }
                string stdout = Ui.Stdout(() =>
                {
                    // The reading from the output-off device goes first, so if it leaked through
                    // it would appear ahead of "-0.5". The pump lets posted continuations and
                    // timers run.
                    main.Call("GetData", new[] { "7" }, "c0:a5:e8:00:00:02");
                    main.Call("GetData", new[] { "-0.5" }, "c0:a5:e8:00:00:01");
                    Ui.Pump(300);
                });
                // No date, time or extra keys appear, because MainWindow cleared those flags and
                // left the model blank.
                Assert.Equal(new[] { 0xBD, 0x30, 0x6E, 0x35 }, MainWindow.KeysDown(stdout));
                Assert.Contains("SpVoice.Speak: -0.5", stdout);
                Assert.DoesNotContain("SpVoice.Speak: 7", stdout);
            }
        }

        /// <summary>
        /// Resources whose images carry their names, so a test can see which one a box shows.
        /// </summary>
        private class NamedImages : System.Resources.ResourceManager
        {
            /// <summary>
            /// A 1 by 1 bitmap tagged with the requested name lets a test read which resource a box
            /// was given.
            /// </summary>
            public override object GetObject(string name, System.Globalization.CultureInfo culture)
            {
                return new System.Drawing.Bitmap(1, 1) { Tag = name };
            }
        }

        [Fact]
        public void TheDigitWindowShowsTheLastSixCharactersFromTheRightWithThePointAndNothingWhenOff()
        {
            using (MainWindow main = new MainWindow())
            {
                // The Resources class caches its manager in this static field. Replacing it makes
                // every image lookup return a tagged bitmap, and the finally block puts the real
                // one back for later tests.
                Type resources = typeof(MainForm).Assembly.GetType("MELNETRO.Properties.Resources");
                object real = Ui.Get<object>(resources, "resourceMan");
                Ui.Set(resources, "resourceMan", new NamedImages());
                try
                {
                    DialogNum dialog = PublicClass.dialogForm;
                    var nums = Ui.Get<System.Collections.Generic.List<PictureBox>>(dialog, "pictureBoxNums");
                    var points = Ui.Get<System.Collections.Generic.List<PictureBox>>(dialog, "pictureBoxPoints");
                    PublicClass.showDialogbl = true;
                    dialog.Show();
                    // Digits fill from the right: 5, 2, 1, then "number_see" for the minus sign,
                    // and "number" for unused places. Only the first point image is lit, the rest
                    // stay "number_11".
                    dialog.SetPicture("-12.5");
                    Assert.Equal(new object[] { "number_5", "number_2", "number_1", "number_see", "number", "number" }, nums.Select(p => p.Image.Tag));
                    Assert.Equal(new object[] { "number_10", "number_11", "number_11", "number_11", "number_11" }, points.Select(p => p.Image.Tag));
                    // Seven characters keep only the rightmost six, and with no point every point
                    // image stays unlit.
                    dialog.SetPicture("1234567");
                    Assert.Equal(new object[] { "number_7", "number_6", "number_5", "number_4", "number_3", "number_2" }, nums.Select(p => p.Image.Tag));
                    Assert.All(points, p => Assert.Equal("number_11", p.Image.Tag));

                    PublicClass.showDialogbl = false;
                    // With display off, SetPicture leaves the previous images in place.
                    dialog.SetPicture("9");
                    Assert.Equal("number_7", nums[0].Image.Tag);

                    // A repaint lets go of the bitmap the last paint made.
                    dialog.Refresh();
                    System.Drawing.Bitmap painted = Ui.Get<System.Drawing.Bitmap>(dialog, "btnbmp");
                    dialog.Refresh();
                    // A GDI+ bitmap that has been disposed throws ArgumentException when its size
                    // is read.
                    Assert.Throws<ArgumentException>(() => painted.Width);
                }
                finally
                {
                    Ui.Set(resources, "resourceMan", real);
                }
            }
        }
    }
}
