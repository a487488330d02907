/*
 * Drives an Excel instance through COM interop. It either starts its own instance or attaches to
 * the application that owns a given workbook, then writes string values into cells of the active
 * sheet or a named sheet and saves the active workbook under a new name. Each call re-reads the
 * active workbook and sheet into the shared wb, ws and range fields. A typical order is OpenExcel,
 * then WriteExcel, then SaveExcel, with CloseExport afterwards. CloseExport and ExistenceExcel
 * work on Excel and WPS processes whose start time lies strictly between beforeTime and afterTime.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace ExcelHelper
{
    public class ExcelRW
    {
        /// <summary>
        /// Start of the time window that identifies the processes this object launched.
        /// </summary>
        private DateTime beforeTime;
        private DateTime afterTime;
        /// <summary>
        /// Set true only when the workbook constructor finds an active workbook.
        /// </summary>
        private bool webbl;

        private Excel.Workbook wbb;
        private Excel.Application excelApp;
        private Excel.Workbook wb;
        private Excel.Worksheet ws;
        private Excel.Range range;
        /// <summary>
        /// Fills the optional COM parameters of Workbooks.Open.
        /// </summary>
        private readonly object missing = Missing.Value;

        /// <summary>
        /// Creating the Application starts an Excel process between the two timestamps, so that
        /// process falls inside the window that CloseExport and ExistenceExcel test.
        /// </summary>
        public ExcelRW()
        {
            this.beforeTime = DateTime.Now;
            this.excelApp = new Excel.Application();
            this.afterTime = DateTime.Now;
            this.webbl = false;
        }

        /// <summary>
        /// Uses the caller's time window. If the application has no active workbook, it returns
        /// early and leaves ws and range null and webbl false.
        /// </summary>
        public ExcelRW(DateTime beforeTime, DateTime afterTime,Excel.Workbook wbb)
        {
            this.beforeTime = beforeTime;
            this.afterTime = afterTime;
            this.wbb = wbb;
            this.excelApp = wbb.Application;
            this.wb = excelApp.ActiveWorkbook;
            if (this.wb == null)
            {
                return;
            }
            this.ws = wb.ActiveSheet as Excel.Worksheet;
            this.range = this.ws.Cells;
            this.webbl = true;
        }

        /// <summary>
        /// Passes the file name plus fourteen Missing values. With alerts off, Excel stops
        /// prompting, including when a later SaveAs overwrites a file.
        /// </summary>
        public void OpenExcel(string filename)
        {
            this.wb = excelApp.Workbooks.Open(filename, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            this.excelApp.Visible = true;
            this.excelApp.DisplayAlerts = false;
        }

        /// <summary>
        /// Arguments go column then row, but the indexer takes row first, so WriteExcel("x", 2, 3)
        /// writes cell B3 (both are 1-based). Goto moves the view to the cell before writing.
        /// Errors are shown in a message box and not rethrown.
        /// </summary>
        public void WriteExcel(string value, int column, int row)
        {
            try
            {
                this.wb = excelApp.ActiveWorkbook;
                this.ws = wb.ActiveSheet as Excel.Worksheet;
                this.range = this.ws.Cells;
                Excel.Range objCell = range[row, column] as Excel.Range;
                excelApp.Application.Goto(objCell, false);
                objCell.Value2 = value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"温馨提示:读写");
            }
        }

        public void WriteExcel(string value, int column, int row,string SheetName)
        {
            try
            {
                this.wb = excelApp.ActiveWorkbook;
                // A sheet name that doesn't exist in the active workbook raises an error here,
                // which ends in the message box.
                this.ws = wb.Sheets[SheetName] as Excel.Worksheet;
                this.range = this.ws.Cells;
                Excel.Range objCell = range[row, column] as Excel.Range;
                excelApp.Application.Goto(objCell, false);
                objCell.Value2 = value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "温馨提示:读写");
            }
        }

        /// <summary>
        /// Returns false on any error. In that case Quit is never reached and the Excel instance
        /// stays open.
        /// </summary>
        public bool SaveExcel(string fileName)
        {
            try
            {
                this.wb = excelApp.ActiveWorkbook;
                this.ws = wb.ActiveSheet as Excel.Worksheet;
                
                this.wb.SaveAs(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Quits the whole application, so the object can't be used for further writes
                // after a successful save.
                this.excelApp.Quit();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "温馨提示:保存");
                return false;
            }
        }

        /// <summary>
        /// Kills every Excel process started strictly inside the window, then does the same for
        /// WPS.
        /// </summary>
        public void CloseExport()
        {
            Process[] excelPro = Process.GetProcessesByName("Excel");
            foreach (Process pro in excelPro)
            {
                DateTime start = pro.StartTime;
                if (start > beforeTime && start < afterTime)
                {
                    pro.Kill();
                }
            }
            CloseWPSExport();
        }
        
        private void CloseWPSExport()
        {
            Process[] WPSPro = Process.GetProcessesByName("WPS");
            foreach (Process pro in WPSPro)
            {
                DateTime start = pro.StartTime;
                if (start > beforeTime && start < afterTime)
                {
                    pro.Kill();
                }
            }
        }

        /// <summary>
        /// Returns true if at least one WPS or Excel process started strictly inside the window.
        /// Every process is checked; there is no early exit.
        /// </summary>
        public bool ExistenceExcel()
        {
            Process[] WPSPro = Process.GetProcessesByName("WPS");
            bool backbl = false;
            foreach (Process pro in WPSPro)
            {
                DateTime start = pro.StartTime;
                if (start > beforeTime && start < afterTime)
                {
                    backbl = true;
                }
            }
            Process[] excelPro = Process.GetProcessesByName("Excel");
            foreach (Process pro in excelPro)
            {
                DateTime start = pro.StartTime;
                if (start > beforeTime && start < afterTime)
                {
                    backbl = true;
                }
            }
            return backbl;
        }
    }
}
