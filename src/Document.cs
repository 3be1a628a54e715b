/*
 * Opens a workbook with NPOI and creates a ReportInfo and a ViewData for each worksheet at the
 * same index, so sheet i is report i everywhere. The mode flags, IsViewing and IsProcessing are
 * plain state that other classes set and read. Save(int) writes one report into a single-sheet
 * workbook and stores its path in ReportInfo, creating a temporary path when none is set. ReadData
 * reloads the file named there into the matching ViewData. Save(string) writes the whole workbook
 * as it is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// 帳票ドキュメントです。Excel ブック (.xls/.xlsx) を開き、ワークシート 1 枚を 1 帳票として
    /// ViewerControl.Document に渡します。
    /// </summary>
    public class Document
    {
        private IWorkbook workbook;
        private List<ReportInfo> reportInfo = new List<ReportInfo>();
        private List<ViewData> viewData = new List<ViewData>();
        private ReportAutomation automation = new ReportAutomation();
        /// <summary>
        /// Set true at the start of the constructor and cleared at its end; isValid becomes true
        /// only after every sheet has been read.
        /// </summary>
        private bool isOpen;
        private bool isValid;
        private bool excelMode;
        private ReportMode reportMode;
        private int pdfQuality;
        private ExcelFileType excelFileType;
        private ViewMode viewMode = ViewMode.Preview;
        private bool isViewing;
        private bool isProcessing;

        /// <summary>
        /// true のとき、保存は帳票ごとに formatFileName の名前のファイルに分けます。
        /// </summary>
        public bool savePlural = false;
        /// <summary>
        /// 帳票ごとに保存するファイルの名前の書式
        /// </summary>
        public FormatFileName formatFileName = null;
        /// <summary>
        /// 帳票ごとの保存先が既にあるとき  0 : 上書きする  1 : 上書きしない  2 : 確認する
        /// </summary>
        public int overWrite = 0;

        /// <summary>
        /// Excel ブックを開きます。開けないときはファイル名を含む IOException になります。
        /// </summary>
        public Document(string fileName)
        {
            isOpen = true;
            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    // WorkbookFactory picks the .xls or .xlsx reader from the stream contents, not
                    // from the file extension.
                    workbook = WorkbookFactory.Create(fs);
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or an unreadable format, becomes an
                // IOException whose message holds the file name and whose InnerException is the
                // original error.
                throw new IOException(string.Format("ブック {0} を開けません。{1}", fileName, e.Message), e);
            }
            // An XSSF workbook is recorded as .xlsx; any other workbook type is treated as .xls.
            excelFileType = (workbook is XSSFWorkbook) ? ExcelFileType.Excel2007 : ExcelFileType.Excel2003;
            // One evaluator serves every sheet, so formulas that refer to other sheets are
            // computed against the same open workbook.
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
            // reportInfo and viewData grow together, one entry per sheet in sheet order. An empty
            // workbook would leave both lists empty.
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                reportInfo.Add(new ReportInfo());
                viewData.Add(new ViewData(workbook.GetSheetAt(i), evaluator));
            }
            isOpen = false;
            isValid = true;
        }

        /// <summary>
        /// 表示・印刷・保存に Excel を使うかどうか
        /// </summary>
        public bool ExcelMode
        {
            get
            {
                return excelMode;
            }
            set
            {
                excelMode = value;
            }
        }

        public ReportMode ReportMode
        {
            get
            {
                return reportMode;
            }
            set
            {
                reportMode = value;
            }
        }

        /// <summary>
        /// プリンタがないときの PDF の解像度 (dpi)。0 は指定なし
        /// </summary>
        public int PdfQuality
        {
            get
            {
                return pdfQuality;
            }
            set
            {
                pdfQuality = value;
            }
        }

        public ExcelFileType ExcelFileType
        {
            get
            {
                return excelFileType;
            }
        }

        internal ViewMode ViewMode
        {
            get
            {
                return viewMode;
            }
        }

        internal bool IsViewing
        {
            get
            {
                return isViewing;
            }
            set
            {
                isViewing = value;
            }
        }

        internal bool IsProcessing
        {
            get
            {
                return isProcessing;
            }
            set
            {
                isProcessing = value;
            }
        }

        internal bool IsOpen
        {
            get
            {
                return isOpen;
            }
        }

        internal bool IsValid
        {
            get
            {
                return isValid;
            }
        }

        internal ReportAutomation Automation
        {
            get
            {
                return automation;
            }
        }

        internal List<ReportInfo> ReportInfo
        {
            get
            {
                return reportInfo;
            }
        }

        internal List<ViewData> ViewData
        {
            get
            {
                return viewData;
            }
        }

        /// <summary>
        /// ドキュメント全体を 1 つのブックに保存します。
        /// </summary>
        internal void Save(string fileName)
        {
            using (FileStream fs = File.Create(fileName))
            {
                workbook.Write(fs, true);
            }
        }

        /// <summary>
        /// 帳票 index だけのブックを作業ファイルに保存します。
        /// </summary>
        internal void Save(int index)
        {
            ReportInfo ri = reportInfo[index];
            // The temporary name is chosen only when none is set, so later saves of the same
            // report overwrite the same file. The extension follows the document's format.
            if (ri.fileName.Length == 0)
            {
                ri.fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (ExcelFileType == ExcelFileType.Excel2007 ? ".xlsx" : ".xls"));
            }
            IWorkbook copy;
            // Writing and re-reading the whole workbook through memory gives an independent copy,
            // so the sheet removals below never touch the open document.
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true because the memory stream is rewound and read back on the next
                // lines.
                workbook.Write(ms, true);
                ms.Position = 0;
                copy = WorkbookFactory.Create(ms);
            }
            // 他のシートを参照する数式は、そのシートを削除する前に計算した値にします。
            IFormulaEvaluator evaluator = copy.GetCreationHelper().CreateFormulaEvaluator();
            ISheet sheet = copy.GetSheetAt(index);
            // LastRowNum is inclusive and rows never written come back null, hence the <= bound
            // and the null check.
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                foreach (ICell cell in row.Cells)
                {
                    // The test is textual: any '!' anywhere in the formula text triggers
                    // conversion to a value. Formulas without one stay formulas.
                    if (cell.CellType == CellType.Formula && cell.CellFormula.Contains("!"))
                    {
                        evaluator.EvaluateInCell(cell);
                    }
                }
            }
            // Sheets are removed from the highest index down, so indexes not yet visited do not
            // shift. Afterwards the kept report is sheet 0 of the copy, which ReadData relies on.
            for (int i = copy.NumberOfSheets - 1; i >= 0; i--)
            {
                if (i != index)
                {
                    copy.RemoveSheetAt(i);
                }
            }
            using (FileStream fs = File.Create(ri.fileName))
            {
                copy.Write(fs, false);
            }
            // isSaved marks the work file as written; isReload stays false until ReadData has
            // loaded this file into the view.
            ri.isSaved = true;
            ri.isReload = false;
        }

        /// <summary>
        /// 帳票 index の作業ファイルを読み直して表示データにします。
        /// </summary>
        internal void ReadData(int index)
        {
            ReportInfo ri = reportInfo[index];
            IWorkbook book;
            using (FileStream fs = File.OpenRead(ri.fileName))
            {
                book = WorkbookFactory.Create(fs);
            }
            // The work file holds only the report's sheet, so sheet 0 is read. A fresh evaluator
            // is created for that one-sheet book, where formulas that named other sheets are
            // already plain values.
            viewData[index].Load(book.GetSheetAt(0), book.GetCreationHelper().CreateFormulaEvaluator());
            ri.isReload = true;
        }

        /// <summary>
        /// Maps each ErrorNo to a Japanese message. NoError gives an empty string, and a value not
        /// listed falls back to its enum name, or to its number if it is undefined.
        /// </summary>
        public static string GetErrorMessage(ErrorNo errorNo)
        {
            switch (errorNo)
            {
                case ErrorNo.NoError:
                    return "";
                case ErrorNo.DocumentIsNull:
                    return "ドキュメントが指定されていません。";
                case ErrorNo.ProcessingNow:
                    return "ドキュメントは処理中です。";
                case ErrorNo.ExcelNotInstall:
                    return "Excel がインストールされていません。";
                case ErrorNo.ExcelVersionNotEqual:
                    return "Excel のバージョンがドキュメントのファイル形式に対応していません。";
                case ErrorNo.WriteFileError:
                    return "ファイルに書き込めません。";
                case ErrorNo.UserCancel:
                    return "処理が中止されました。";
                case ErrorNo.ReportInfoNotOpen:
                    return "出力する帳票がありません。";
                case ErrorNo.OutputProcessingNow:
                    return "出力中です。";
                case ErrorNo.NotSavedReportInfo:
                    return "保存する帳票がありません。";
                case ErrorNo.PrintCancel:
                    return "印刷が中止されました。";
                case ErrorNo.PrintError:
                    return "印刷中にエラーが発生しました。";
                case ErrorNo.PrinterNotInstall:
                    return "プリンタがインストールされていません。";
                default:
                    return errorNo.ToString();
            }
        }
    }
}
