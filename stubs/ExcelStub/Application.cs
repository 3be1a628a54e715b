/*
 * Stand-in for the spreadsheet application, found by Interaction.CreateObject("Excel.Application")
 * under Mono. It has only the members JalvoRia.VBReport's ExcelAutomation calls, and does their
 * work with NPOI: open a workbook, recalculate its formulas, save it, save it as .xls (56) or
 * .xlsx (51). The application's renderer is not rebuilt: PrintOut writes what it was asked to
 * print to the log file $EXCEL_STUB_LOG (default /tmp/excel-stub.log), one line a call, as do
 * the other calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace ExcelStub
{
    [ComVisible(true)]
    [ProgId("Excel.Application")]
    public class Application
    {
        private List<Workbook> open = new List<Workbook>();
        private bool displayAlerts;

        public string Version
        {
            // This stub always reports 16.0, whereas Excel reports the version that is actually
            // installed.
            get { return "16.0"; }
        }

        public bool DisplayAlerts
        {
            get { return displayAlerts; }
            // This stub stores the value and never reads it. In Excel, setting it to false
            // suppresses prompts such as the overwrite confirmation in SaveAs.
            set { displayAlerts = value; }
        }

        public Workbooks Workbooks
        {
            get { return new Workbooks(this); }
        }

        internal List<Workbook> Open
        {
            get { return open; }
        }

        public void CalculateFull()
        {
            foreach (Workbook workbook in open)
            {
                workbook.Book.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll();
                Log("calculate " + workbook.FullName);
            }
        }

        public void Quit()
        {
            open.Clear();
            Log("quit");
        }

        internal static void Log(string line)
        {
            string log = Environment.GetEnvironmentVariable("EXCEL_STUB_LOG");
            File.AppendAllText(string.IsNullOrEmpty(log) ? "/tmp/excel-stub.log" : log, line + "\n");
        }
    }

    public class Workbooks
    {
        private Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Open(string Filename)
        {
            Workbook workbook = new Workbook(application, Path.GetFullPath(Filename));
            application.Open.Add(workbook);
            Application.Log("open " + workbook.FullName);
            return workbook;
        }
    }

    public class Workbook
    {
        private Application application;
        private IWorkbook workbook;
        private string fullName;

        internal Workbook(Application application, string fileName)
        {
            this.application = application;
            fullName = fileName;
            using (FileStream fs = File.OpenRead(fileName))
            {
                workbook = WorkbookFactory.Create(fs);
            }
        }

        internal IWorkbook Book
        {
            get { return workbook; }
        }

        public string FullName
        {
            get { return fullName; }
        }

        public void Save()
        {
            Write(Book, FullName);
            Application.Log("save " + FullName);
        }

        /// <summary>
        /// FileFormat 56 is .xls, 51 is .xlsx; a workbook of the other kind is copied cell by cell
        /// (values and formulas, column widths and row heights).
        /// </summary>
        public void SaveAs(string Filename, int FileFormat)
        {
            bool xlsx = FileFormat == 51;
            IWorkbook book = Book;
            if (xlsx != (Book is XSSFWorkbook))
            {
                // When converting between formats, this stub drops cell styles, merged regions and
                // print setup. Excel's own SaveAs keeps them.
                book = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
                for (int i = 0; i < Book.NumberOfSheets; i++)
                {
                    Copy(Book.GetSheetAt(i), book.CreateSheet(Book.GetSheetName(i)));
                }
            }
            Write(book, Filename);
            Application.Log("saveas " + Filename + " " + FileFormat);
        }

        private static void Copy(ISheet from, ISheet to)
        {
            for (int r = 0; r <= from.LastRowNum; r++)
            {
                IRow row = from.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                IRow newRow = to.CreateRow(r);
                newRow.Height = row.Height;
                foreach (ICell cell in row.Cells)
                {
                    ICell newCell = newRow.CreateCell(cell.ColumnIndex);
                    to.SetColumnWidth(cell.ColumnIndex, from.GetColumnWidth(cell.ColumnIndex));
                    // Blank and error cells get no value in the copy, whereas Excel keeps error
                    // values when it converts a workbook.
                    switch (cell.CellType)
                    {
                        case CellType.Numeric:
                            newCell.SetCellValue(cell.NumericCellValue);
                            break;
                        case CellType.Boolean:
                            newCell.SetCellValue(cell.BooleanCellValue);
                            break;
                        case CellType.Formula:
                            newCell.SetCellFormula(cell.CellFormula);
                            break;
                        case CellType.String:
                            newCell.SetCellValue(cell.StringCellValue);
                            break;
                    }
                }
            }
        }

        private static void Write(IWorkbook book, string fileName)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                book.Write(ms, true);
                File.WriteAllBytes(fileName, ms.ToArray());
            }
        }

        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter)
        {
            Application.Log(string.Format("print {0} pages {1}-{2} copies {3} printer {4}", FullName, From, To, Copies, ActivePrinter));
        }

        public void Close(bool SaveChanges)
        {
            if (SaveChanges)
            {
                Save();
            }
            application.Open.Remove(this);
            Application.Log("close " + FullName);
        }
    }
}
