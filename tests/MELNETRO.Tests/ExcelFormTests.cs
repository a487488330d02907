/*
 * Exercises the workbook scheme form, which is opened from a main window with two gauges in its
 * grid. Private click handlers are called by name, and message boxes and file dialogs are answered
 * through Ui.Answering, which returns each prompt shown as "title|text". A scheme is a list of
 * cell ranges per gauge, or for All. In column mode a range shows as "column letter,first row,last
 * row", and in row mode as "row,first column letter,last column letter". Saved workbooks are
 * checked as lines of sheet, row, column and value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExcelHelper;
using Xunit;

namespace MELNETRO.Tests
{
    public class ExcelFormTests : IDisposable
    {
        private readonly MainWindow main = new MainWindow();
        private readonly ExcelForm excel;

        /// <summary>
        /// AddDGV fills grid rows as slot, address, name, status, buzzer and output. The excel form
        /// exists only after the Excel button is clicked, so it is fetched from its private field
        /// afterwards. A new scheme set is then started, so every test begins with only the two
        /// gauges and All.
        /// </summary>
        public ExcelFormTests()
        {
            main.Call("AddDGV", 0, "c0:a5:e8:00:00:01", "MIBEVAN-A", "-", false, false);
            main.Call("AddDGV", 1, "c0:a5:e8:00:00:02", "MIBEVAN-B", "-", false, false);
            main.Call("Button_Excel_Click", null, EventArgs.Empty);
            excel = main.Control<ExcelForm>("excelForm");
            Call("Button_NewProject_Click");
        }

        public void Dispose()
        {
            main.Dispose();
        }

        private T Control<T>(string name)
        {
            return Ui.Get<T>(excel, name);
        }

        /// <summary>
        /// The given answer is used for every prompt raised while the handler runs. When file is
        /// set, it is the path the file dialog returns.
        /// </summary>
        private List<string> Call(string handler, DialogResult answer = DialogResult.OK, string file = null)
        {
            return Ui.Answering(answer, () => Ui.Call(excel, handler, null, EventArgs.Empty), file);
        }

        private void Choose(string scheme)
        {
            Control<ComboBox>("comboBox_mac").SelectedItem = scheme;
        }

        private void AddRange(string x, string start, string end)
        {
            Control<TextBox>("textBox_X").Text = x;
            Control<TextBox>("textBox_YStart").Text = start;
            Control<TextBox>("textBox_YEnd").Text = end;
            Call("Button_ADD_Click");
        }

        private string[] Listed()
        {
            return Control<ListView>("listView_sheet").Items.Cast<ListViewItem>()
                .Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        /// <summary>
        /// Toggles the box first, as a user's click would, then calls its handler. Handler names
        /// start with a capital letter, and only these three prefixes are rewritten to match.
        /// </summary>
        private void Click(string box)
        {
            CheckBox check = Control<CheckBox>(box);
            check.Checked = !check.Checked;
            Ui.Call(excel, box.Replace("checkBox_c", "CheckBox_c").Replace("checkBox_r", "CheckBox_r").Replace("checkBox_I", "CheckBox_I") + "_Click", check, EventArgs.Empty);
        }

        [Fact]
        public void ANewSchemeSetListsTheGridSGaugesAndAllAndOnlyAGaugeSSchemeIsDeleted()
        {
            ComboBox schemes = Control<ComboBox>("comboBox_mac");
            Assert.Equal(new[] { "MIBEVAN-A", "MIBEVAN-B", "All" }, schemes.Items.Cast<string>());
            Assert.Equal("All", schemes.Text);
            // With All selected, delete shows no prompt and the list stays as it was; only a named
            // gauge's scheme can be removed.
            Assert.Empty(Call("Btton_deleteMac_Click", DialogResult.Yes));

            Choose("MIBEVAN-B");
            Assert.Equal(new[] { "温馨提示|是否删除方案MIBEVAN-B" }, Call("Btton_deleteMac_Click", DialogResult.Yes));
            Assert.Equal(new[] { "MIBEVAN-A", "All" }, schemes.Items.Cast<string>());
        }

        [Fact]
        public void RangesAreAddedAndDeletedInColumnAndRowModeWithColumnLetters()
        {
            Assert.True(Control<CheckBox>("checkBox_coolumn").Checked);
            AddRange("AZ", "2", "4");
            AddRange("B", "1", "1");
            Assert.Equal(new[] { "AZ,2,4", "B,1,1" }, Listed());

            Control<ListView>("listView_sheet").Items[0].Selected = true;
            Call("Button_delete_Click");
            Assert.Equal(new[] { "B,1,1" }, Listed());

            Click("checkBox_row");
            Assert.False(Control<CheckBox>("checkBox_coolumn").Checked);
            // Switching to row mode converts the stored range: column B becomes row 2, and rows 1
            // to 1 become columns A to A.
            Assert.Equal(new[] { "2,A,A" }, Listed());
            AddRange("3", "Y", "ZZ");
            Assert.Equal(new[] { "2,A,A", "3,Y,ZZ" }, Listed());

            Control<TextBox>("textBox_YEnd").Text = string.Empty;
            // With the end field empty, the add is refused with a warning.
            Assert.Equal(new[] { "温馨提示|有空项请查证后在添加" }, Call("Button_ADD_Click"));

            Control<TextBox>("textBox_sheet").Text = "记录";
            KeyPressEventArgs enter = new KeyPressEventArgs('\r');
            // Enter ('\r') commits the sheet name, and the handler marks the key as handled.
            Assert.Equal(new[] { "温馨提示|表名修改完成" }, Ui.Answering(DialogResult.OK, () => Ui.Call(excel, "TextBox_sheet_KeyPress", null, enter)));
            Assert.True(enter.Handled);
        }

        [Fact]
        public void LoadingAnotherWorkbookKeepsTheLoadedOneWhenItsSaveIsCancelled()
        {
            // The browser in panel_Excel represents the workbook already shown. Answering Yes to
            // saving but giving the Save As dialog no file must leave that browser undisposed.
            WebBrowser browser = new WebBrowser();
            Control<Panel>("panel_Excel").Controls.Add(browser);
            Assert.Equal(new[] { "温馨提示|当前测量数据未保存，是否保存", "Save As" }, Call("Button_loadExcel_Click", DialogResult.Yes));
            Assert.False(browser.IsDisposed);
        }

        [Fact]
        public void SingleAndMultipleSchemeModesStayExclusive()
        {
            CheckBox single = Control<CheckBox>("checkBox_InputSingle");
            CheckBox multiple = Control<CheckBox>("checkBox_InputMultiple");
            Click("checkBox_InputMultiple");
            Assert.True(multiple.Checked && !single.Checked);
            Click("checkBox_InputSingle");
            Assert.True(single.Checked && !multiple.Checked);
            Click("checkBox_InputSingle");
            // Clicking the checked mode again switches to the other one, so at every step here
            // exactly one of the two boxes is checked.
            Assert.True(multiple.Checked && !single.Checked);
        }

        [Fact]
        public void TheSchemeSetIsSavedToXmlAndLoadedBack()
        {
            Choose("MIBEVAN-A");
            AddRange("C", "2", "3");
            Control<TextBox>("textBox_sheet").Text = "记录";
            AddRange("AZ", "1", "1");
            string file = Path.Combine(Ui.TempDir(), "scheme.xml");
            // The sheet name typed between the two adds must come back after reloading. The loaded
            // set's group box is titled with the file name without its extension.
            Assert.Equal(new[] { "Save As", "温馨提示|保存完成" }, Call("Button_saveProject_Click", DialogResult.OK, file));

            Call("Button_NewProject_Click");
            Choose("MIBEVAN-A");
            Assert.Empty(Listed());
            Call("Button_loadProject_Click", DialogResult.OK, file);
            Assert.Equal("scheme", Control<GroupBox>("gb_sheetset").Text);
            // Only MIBEVAN-A had ranges when the set was saved, so MIBEVAN-B is absent after
            // loading.
            Assert.Equal(new[] { "MIBEVAN-A", "All" }, Control<ComboBox>("comboBox_mac").Items.Cast<string>());
            Choose("MIBEVAN-A");
            Assert.Equal(new[] { "C,2,3", "AZ,1,1" }, Listed());
            Assert.Equal("记录", Control<TextBox>("textBox_sheet").Text);
            Assert.True(Control<CheckBox>("checkBox_coolumn").Checked);
        }

        [Fact]
        public void ReadingsAreWrittenAtTheSchemeSCellsInOrderAndSavedAs()
        {
            string dir = Ui.TempDir();
            File.WriteAllText(Path.Combine(dir, "book.xlsx"), string.Empty);
            ExcelRW workbook = new ExcelRW();
            workbook.OpenExcel(Path.Combine(dir, "book.xlsx"));
            // The workbook is put straight into the form's private excelWrite field.
            // InputPointInit resets each scheme's walk to its first cell before any reading
            // arrives.
            Ui.Set(excel, "excelWrite", workbook);
            // This range is added while All is selected, so B1:B2 belongs to All; D5 is added
            // under MIBEVAN-A.
            AddRange("B", "1", "2");
            Choose("MIBEVAN-A");
            AddRange("D", "5", "5");
            var inputPoints = Ui.Get<List<InputPoint>>(excel, "inputPoints");
            inputPoints.ForEach(p => p.InputPointInit());

            Assert.True(Control<CheckBox>("checkBox_InputSingle").Checked);
            // In single mode both gauges' readings go to All's cells in order: B1 gets 1.25 and B2
            // gets -0.30. The third reading finds All used up, so only the completion message
            // appears.
            excel.WriteExcel("1.25", "c0:a5:e8:00:00:02");
            excel.WriteExcel("-0.30", "c0:a5:e8:00:00:01");
            Assert.Equal(new[] { "温馨提示|量具All：All测量已完成" }, Ui.Answering(DialogResult.OK, () => excel.WriteExcel("9", "c0:a5:e8:00:00:01")));
            Click("checkBox_InputMultiple");
            // In multiple mode this reading goes to MIBEVAN-A's own cell D5, which is row 5,
            // column 4. The reading from ...:09, which belongs to no scheme, writes nothing.
            excel.WriteExcel("7", "c0:a5:e8:00:00:01");
            excel.WriteExcel("8", "c0:a5:e8:00:00:09");

            string saved = Path.Combine(dir, "saved.xlsx");
            Ui.Answering(DialogResult.OK, () => Ui.Call(excel, "WebExcelSave"), saved);
            Assert.Equal(new[] { "Sheet1\t1\t2\t1.25", "Sheet1\t2\t2\t-0.30", "Sheet1\t5\t4\t7" }, File.ReadAllLines(saved));
            Assert.False(Control<Button>("button_ExcelSaveAs").Enabled);
        }
    }
}
