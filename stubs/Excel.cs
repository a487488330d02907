// Stand-in for the Excel interop (Microsoft.Office.Interop.Excel): Excel is a host program these
// machines lack. Only the members ExcelRW and ExcelForm call. A workbook keeps the cells written
// to each of its sheets; SaveAs writes them to the named file as plain text lines
// "sheet<TAB>row<TAB>column<TAB>value", so a run can read what was written.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    /// <summary>
    /// As in the interop, Application takes its Application property from _Application.
    /// </summary>
    public class _Application
    {
        public Application Application { get { return (Application)this; } }
    }

    public class Application : _Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>
        /// With no window there is no cell to scroll to.
        /// </summary>
        public void Goto(object Reference, object Scroll)
        {
        }

        public void Quit()
        {
            ActiveWorkbook = null;
        }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            if (!File.Exists(Filename))
            {
                throw new FileNotFoundException("无法找到文件", Filename);
            }
            application.ActiveWorkbook = new Workbook(application);
            return application.ActiveWorkbook;
        }
    }

    public class Workbook
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Workbook(Application application)
        {
            Application = application;
            // A workbook opened here has the one sheet Excel gives a new workbook.
            sheets.Add(new Worksheet("Sheet1"));
            Sheets = new Sheets(sheets);
        }

        public Application Application { get; private set; }
        public object ActiveSheet { get { return sheets[0]; } }
        public Sheets Sheets { get; private set; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            File.WriteAllLines((string)Filename, sheets.SelectMany(s => s.Values
                .OrderBy(v => v.Key.Item1).ThenBy(v => v.Key.Item2)
                .Select(v => s.Name + "\t" + v.Key.Item1 + "\t" + v.Key.Item2 + "\t" + v.Value)));
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> sheets)
        {
            this.sheets = sheets;
        }

        /// <summary>
        /// A sheet by name; an unknown name throws, as Excel does.
        /// </summary>
        public object this[object Index]
        {
            get
            {
                Worksheet sheet = sheets.Find(s => s.Name == (string)Index);
                if (sheet == null)
                {
                    throw new ArgumentException("工作表不存在: " + Index);
                }
                return sheet;
            }
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        internal Worksheet(string name)
        {
            Name = name;
            Cells = new Range(this, 0, 0);
        }

        public string Name { get; private set; }
        public Range Cells { get; private set; }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row;
        private readonly int column;

        internal Range(Worksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, (int)RowIndex, (int)ColumnIndex); }
        }

        public object Value2
        {
            get
            {
                object value;
                return sheet.Values.TryGetValue(Tuple.Create(row, column), out value) ? value : null;
            }
            set { sheet.Values[Tuple.Create(row, column)] = value; }
        }
    }
}
