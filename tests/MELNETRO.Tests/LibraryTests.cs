/*
 * Unit-tests the helper classes directly: the XML reader and writer, the range walker that yields
 * workbook cells, the workbook writer, and the scan server's table of accepted gauges. Files go to
 * Ui.TempDir directories, and dialogs are answered through Ui.Answering with the file path to
 * return.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLECode;
using ExcelHelper;
using XmlOperation;
using Xunit;

namespace MELNETRO.Tests
{
    public class XmlRWTests
    {
        [Fact]
        public void WritesNodesAndVariablesSavesLoadsAndReadsOneAndTwoLevels()
        {
            XmlRW write = new XmlRW();
            // AddNode opens a top-level node and Addvariable sets a value under it. AddNodeTwo and
            // AddvariableTwo do the same one level lower, under the last top-level node.
            write.AddNode("输出方案");
            write.Addvariable("方案个数", "2");
            write.AddNodeTwo("MAC1");
            write.AddvariableTwo("SheetName", "Sheet2");
            string file = Path.Combine(Ui.TempDir(), "scheme.xml");
            write.saveXml(file);

            XmlRW read = new XmlRW();
            Assert.True(read.loadXml(file));
            Assert.Equal("2", read.variableValu("输出方案", "方案个数"));
            Assert.Equal("Sheet2", read.variableValuTwo("输出方案", "MAC1", "SheetName"));
            // Reading a variable that was never written throws instead of returning a default.
            Assert.ThrowsAny<Exception>(() => read.variableValu("输出方案", "链接模式"));
        }

        [Fact]
        public void SavesAndLoadsThroughTheFileDialogsOnAPathWithoutBackslashes()
        {
            XmlRW write = new XmlRW();
            write.AddNode("设备链接列表");
            write.Addvariable("设备个数", "1");
            string file = Path.Combine(Ui.TempDir(), "方案.v1.xml");
            bool saved = false;
            // Without a path, saveXml and loadXml go through the file dialogs and return whether
            // they completed.
            Ui.Answering(DialogResult.OK, () => saved = write.saveXml(), file);
            Assert.True(saved);

            XmlRW read = new XmlRW();
            string name = null;
            bool loaded = false;
            Ui.Answering(DialogResult.OK, () => loaded = read.loadXml(out name), file);
            Assert.True(loaded);
            // The returned name stops at the first dot, so "方案.v1.xml" gives "方案".
            Assert.Equal("方案", name);
            Assert.Equal("1", read.variableValu("设备链接列表", "设备个数"));
        }
    }

    public class InputPointTests
    {
        [Fact]
        public void WalksRangesPointByPointAndSwapsForRowMode()
        {
            // Each range is a fixed index, a first value and a last value. Until InputPointInit
            // the walk yields only -1,-1. After it, the walk steps 5 to 7 for index 3, then 1 for
            // index 4, and returns -1,-1 once every range is used.
            InputPoint input = new InputPoint("C0A5E8000001", "A");
            input.AddPointRC(3, 5, 7);
            input.AddPointRC(4, 1, 1);
            Assert.Equal(new[] { -1, -1 }, input.GetPoint());
            input.InputPointInit();
            int[][] walk = Enumerable.Range(0, 5).Select(i => input.GetPoint()).ToArray();
            Assert.Equal(new[] { new[] { 3, 5 }, new[] { 3, 6 }, new[] { 3, 7 }, new[] { 4, 1 }, new[] { -1, -1 } }, walk);

            input.C_R_bl = false;
            input.InputPointInit();
            // With C_R_bl false the pair comes out swapped, so the first point (3,5) is given as
            // (5,3).
            Assert.Equal(new[] { 5, 3 }, input.GetPoint());
        }

        [Fact]
        public void StepsBackToThePreviousPointWhichComesAgain()
        {
            InputPoint input = new InputPoint();
            input.AddPointRC(3, 5, 7);
            input.AddPointRC(4, 2, 3);
            input.InputPointInit();
            int[] point;
            // At the first point there is nothing to step back to.
            Assert.False(input.BackOffPoint(out point));
            input.GetPoint();
            input.GetPoint();
            Assert.True(input.BackOffPoint(out point));
            Assert.Equal(new[] { 3, 6 }, point);
            Assert.Equal(new[] { 3, 6 }, input.GetPoint());
            Assert.Equal(new[] { 3, 7 }, input.GetPoint());
            Assert.Equal(new[] { 4, 2 }, input.GetPoint());

            // In row mode the step back gives the point swapped, as GetPoint gave it.
            input.C_R_bl = false;
            // The next point, (4,3), comes out as (3,4), and stepping back gives that same swapped
            // pair.
            Assert.Equal(new[] { 3, 4 }, input.GetPoint());
            Assert.True(input.BackOffPoint(out point));
            Assert.Equal(new[] { 3, 4 }, point);
        }

        [Fact]
        public void AddsChangesAndDeletesRangesAndRefusesReversedOnes()
        {
            InputPoint input = new InputPoint();
            Assert.True(input.AddPointRC(1, 2, 2));
            // A range whose first value is above its last is refused, both when adding and when
            // changing; equal values are accepted.
            Assert.False(input.AddPointRC(1, 5, 4));
            Assert.True(input.AddPointRC(2, 1, 3));
            Assert.True(input.ChangePointRC(0, 9, 1, 4));
            Assert.False(input.ChangePointRC(1, 9, 4, 1));
            Assert.Equal(new[] { new[] { 9, 1, 4 }, new[] { 2, 1, 3 } }, input.PointRC);
            input.DeletePointRC(0);
            Assert.Equal(new[] { new[] { 2, 1, 3 } }, input.PointRC);
        }

        [Fact]
        public void TurnsColumnNumbersIntoLettersAndBack()
        {
            InputPoint input = new InputPoint();
            foreach (int column in new[] { 1, 26, 28, 52, 702, 731 })
            {
                // Letters count in base 26, with A to Z standing for 1 to 26. 52 is 1×26+26,
                // giving AZ; 702 is 26×26+26, giving ZZ; 731 is 1×676+2×26+3, giving ABC. Four
                // letters give 0.
                Assert.Equal(column, input.GetColumnNum(input.GetColumnEN(column)));
            }
            Assert.Equal("AZ", input.GetColumnEN(52));
            Assert.Equal("ZZ", input.GetColumnEN(702));
            Assert.Equal(0, input.GetColumnNum("ABCD"));
        }
    }

    public class ExcelRWTests
    {
        [Fact]
        public void OpensWritesActiveAndNamedSheetsAndSavesAs()
        {
            string dir = Ui.TempDir();
            string book = Path.Combine(dir, "book.xlsx");
            File.WriteAllText(book, string.Empty);
            ExcelRW excel = new ExcelRW();
            excel.OpenExcel(book);
            // WriteExcel takes the value, the column and then the row. Without a sheet name it
            // writes to the active sheet, Sheet1. The saved lines read sheet, row, column, value.
            excel.WriteExcel("1.25", 2, 3);
            excel.WriteExcel("-0.30", 1, 4, "Sheet1");
            Assert.True(excel.SaveExcel(Path.Combine(dir, "out.xlsx")));
            Assert.Equal(new[] { "Sheet1\t3\t2\t1.25", "Sheet1\t4\t1\t-0.30" }, File.ReadAllLines(Path.Combine(dir, "out.xlsx")));
            // After SaveExcel, the workbook no longer counts as open.
            Assert.False(excel.ExistenceExcel());
        }

        [Fact]
        public void AnUnknownSheetOnlyShowsAMessageAndWritesNothing()
        {
            string dir = Ui.TempDir();
            string book = Path.Combine(dir, "book.xlsx");
            File.WriteAllText(book, string.Empty);
            ExcelRW excel = new ExcelRW();
            excel.OpenExcel(book);
            // An unknown sheet name raises a single message and the write is dropped, so the saved
            // file is empty.
            var boxes = Ui.Answering(DialogResult.OK, () => excel.WriteExcel("1", 1, 1, "记录"));
            Assert.StartsWith("温馨提示:读写|", boxes.Single());
            excel.SaveExcel(Path.Combine(dir, "out.xlsx"));
            Assert.Empty(File.ReadAllLines(Path.Combine(dir, "out.xlsx")));
        }
    }

    public class BLClientAPPServerTests
    {
        [Fact]
        public void AScanTablesOnlyTheAcceptedGaugesByTheAddressAfterTheDash()
        {
            Environment.SetEnvironmentVariable("STUB_BLE_DEVICES", "MIBEVAN-A@c0:a5:e8:00:00:01=1;OTHER-X@c0:a5:e8:00:00:03=2;MIBEVAN-B@c0:a5:e8:00:00:02");
            // Start and stop run back to back. The table is expected to hold only the MIBEVAN
            // gauges, as name and address, with OTHER-X left out.
            BLClientAPPServer server = new BLClientAPPServer(new DataGridView());
            server.StartScanBLEDevices();
            server.StopScanBLEDevices();
            Assert.Equal(new[] { "MIBEVAN-A|c0:a5:e8:00:00:01", "MIBEVAN-B|c0:a5:e8:00:00:02" },
                server.BleDT.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "|" + r[1]));
        }
    }
}
