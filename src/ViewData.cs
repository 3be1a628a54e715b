/*
 * Holds one sheet's data for layout: paper and print settings from NPOI's print setup, and the
 * cell text and format, column widths, row heights, merges, print area and breaks read by Load.
 * The constructor picks the paper from a small built-in table and then calls Load; Load can run
 * again on a recalculated copy to refresh the content while keeping the paper settings.
 * View.MakeItem later fills the layout fields, and View.Calc finds cells through Key.
 */
using System.Collections.Generic;
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// 帳票（シート）1 つ分の表示データです。用紙と余白、セルの内容と書式、列幅と行高、
    /// 結合セル、印刷範囲、改ページを持ち、View がページに割り付けて描きます。
    /// </summary>
    internal class ViewData
    {
        // 用紙
        internal string sheetName;
        internal int paperKind;                             // 用紙コード (DMPAPER)
        internal string paperName = "";
        internal int paperWidthOrg;                         // 用紙の幅 (0.1 mm)
        internal int paperHeightOrg;                        // 用紙の高さ (0.1 mm)
        internal bool userPaper;                            // ドライバ定義の用紙
        internal int orientation;                           // 0 : 横  2 : 縦
        /// <summary>
        /// Filled in the constructor; MakeItem overwrites it while searching for a fitting scale.
        /// </summary>
        internal int scale;                                 // 拡大縮小率 (%)
        internal bool fitToPage;                            // 次のページ数に合わせて印刷する
        internal int fitWidth;                              // 横のページ数 (0 : 指定なし)
        internal int fitHeight;                             // 縦のページ数 (0 : 指定なし)
        internal int resolution;
        internal PaperInfo paperInfo;                       // 出力する用紙
        internal double[] margins;                          // 余白 (インチ) 左、上、右、下

        // 割り付け（View.MakeItem が設定）
        internal int paperWidth;                            // 用紙の幅 (ドット)
        internal int paperHeight;                           // 用紙の高さ (ドット)
        internal Rectangle marginArea;                      // 余白 (ドット) X 左、Y 上、Width 右、Height 下
        /// <summary>
        /// 1.0 unless OverFit shrinks a print area that is too wide.
        /// </summary>
        internal double fitScale;                           // OverFit を含めた倍率
        internal List<Rectangle> pageRects = new List<Rectangle>();    // ページごとの列 (X, Width) と行 (Y, Height)
        /// <summary>
        /// Copy of pageRects.Count after layout.
        /// </summary>
        internal int pageRectCount;
        internal bool isComplete;

        // シートの内容
        internal double[] columnWidths;                     // 列幅 (ポイント)
        internal double[] rowHeights;                       // 行高 (ポイント)
        /// <summary>
        /// Keyed by Key(row, column); holds only cells with text, a border or a fill.
        /// </summary>
        internal Dictionary<long, CellData> cells = new Dictionary<long, CellData>();
        internal List<Rectangle> mergedAreas = new List<Rectangle>();  // 列 (X, Width) と行 (Y, Height)
        /// <summary>
        /// X is the first column and Width the count, so Right is one past the last column.
        /// </summary>
        internal Rectangle printArea;                       // 列 (X, Width) と行 (Y, Height)
        internal List<int> rowBreaks = new List<int>();     // この行の後で改ページ
        internal List<int> columnBreaks = new List<int>();  // この列の後で改ページ

        // プリンタがないときに使う用紙
        private static readonly PaperInfo[] papers =
        {
            new PaperInfo { Kind = 9, PaperName = "A4", Width = 2100, Height = 2970 },
            new PaperInfo { Kind = 8, PaperName = "A3", Width = 2970, Height = 4200 },
            new PaperInfo { Kind = 11, PaperName = "A5", Width = 1480, Height = 2100 },
            new PaperInfo { Kind = 12, PaperName = "B4", Width = 2570, Height = 3640 },
            new PaperInfo { Kind = 13, PaperName = "B5", Width = 1820, Height = 2570 },
            new PaperInfo { Kind = 1, PaperName = "Letter", Width = 2159, Height = 2794 },
            new PaperInfo { Kind = 5, PaperName = "Legal", Width = 2159, Height = 3556 }
        };

        internal ViewData(ISheet sheet, IFormulaEvaluator evaluator)
        {
            IPrintSetup ps = sheet.PrintSetup;
            paperKind = ps.PaperSize;
            // Kinds in the table are unique, so at most one entry matches.
            foreach (PaperInfo p in papers)
            {
                if (p.Kind == paperKind)
                {
                    paperInfo = p;
                }
            }
            if (paperInfo != null)
            {
                paperName = paperInfo.PaperName;
                paperWidthOrg = paperInfo.Width;
                paperHeightOrg = paperInfo.Height;
            }
            else
            {
                // An unknown kind lays out on the first entry, while paperName stays empty and the
                // original sizes stay 0.
                paperInfo = papers[0];
            }
            // Codes above MaxPaper are driver-defined papers.
            userPaper = paperKind > Tools.MaxPaper;
            orientation = ps.Landscape ? 0 : 2;
            // A scale of 0 or less becomes 100 %.
            scale = (ps.Scale > 0) ? ps.Scale : 100;
            // .xls: NPOI reads the sheet's fit-to-page flag through Autobreaks, and FitToPage through
            // the flag that shows automatic page breaks (on by default).
            fitToPage = (sheet is HSSFSheet) ? sheet.Autobreaks : sheet.FitToPage;
            fitWidth = ps.FitWidth;
            fitHeight = ps.FitHeight;
            resolution = ps.HResolution;
            // Runs last, after the print settings are read.
            Load(sheet, evaluator);
        }

        internal static long Key(int row, int column)
        {
            // Row in the high bits, column in the low 16, so keys are unique while columns stay
            // below 65536. Example: row 3, column 5 gives 196608 | 5 = 196613.
            return ((long)row << 16) | (long)column;
        }

        /// <summary>
        /// シートの内容を読み込みます。Excel で再計算したファイルを読み直すときにも使います。
        /// </summary>
        internal void Load(ISheet sheet, IFormulaEvaluator evaluator)
        {
            sheetName = sheet.SheetName;
            margins = new double[]
            {
                sheet.GetMargin(MarginType.LeftMargin), sheet.GetMargin(MarginType.TopMargin),
                sheet.GetMargin(MarginType.RightMargin), sheet.GetMargin(MarginType.BottomMargin)
            };
            DataFormatter formatter = new DataFormatter();
            // Cleared so a reload drops cells that no longer have content.
            cells.Clear();
            int lastColumn = 0;
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                foreach (ICell cell in row.Cells)
                {
                    CellData cd = new CellData(cell, formatter, evaluator);
                    // Cells with nothing to draw are neither stored nor counted toward the last
                    // used column.
                    if (cd.text.Length != 0 || cd.HasBorder || !cd.fillColor.IsEmpty)
                    {
                        cells[Key(r, cell.ColumnIndex)] = cd;
                        lastColumn = System.Math.Max(lastColumn, cell.ColumnIndex);
                    }
                }
            }
            mergedAreas.Clear();
            for (int i = 0; i < sheet.NumMergedRegions; i++)
            {
                CellRangeAddress a = sheet.GetMergedRegion(i);
                mergedAreas.Add(new Rectangle(a.FirstColumn, a.FirstRow, a.LastColumn - a.FirstColumn + 1, a.LastRow - a.FirstRow + 1));
                // Merged ranges widen the used columns even when their cells hold nothing.
                lastColumn = System.Math.Max(lastColumn, a.LastColumn);
            }
            // Default print area: column 0 to the last used column, row 0 to LastRowNum.
            printArea = new Rectangle(0, 0, lastColumn + 1, sheet.LastRowNum + 1);
            string area = sheet.Workbook.GetPrintArea(sheet.Workbook.GetSheetIndex(sheet));
            if (!string.IsNullOrEmpty(area))
            {
                // Keeps the text after the last '!' and only the first comma-separated range.
                // Example: "Sheet1!$A$1:$D$20" gives columns 0 to 3 and rows 0 to 19, so
                // Rectangle(0, 0, 4, 20).
                CellRangeAddress a = CellRangeAddress.ValueOf(area.Substring(area.LastIndexOf('!') + 1).Split(',')[0]);
                printArea = new Rectangle(a.FirstColumn, a.FirstRow, a.LastColumn - a.FirstColumn + 1, a.LastRow - a.FirstRow + 1);
            }
            // Sized to the print area's right edge, so the columns before the area also have
            // entries and indexes match sheet columns.
            columnWidths = new double[printArea.Right];
            for (int c = 0; c < columnWidths.Length; c++)
            {
                // Hidden columns get 0 so they take no space; pixels times 0.75 gives points at 96
                // pixels per inch.
                columnWidths[c] = sheet.IsColumnHidden(c) ? 0 : sheet.GetColumnWidthInPixels(c) * 0.75;
            }
            rowHeights = new double[printArea.Bottom];
            for (int r = 0; r < rowHeights.Length; r++)
            {
                IRow row = sheet.GetRow(r);
                // Missing rows take the sheet default height; rows with zero height become 0.
                rowHeights[r] = (row == null) ? sheet.DefaultRowHeightInPoints : (row.ZeroHeight ? 0 : row.HeightInPoints);
            }
            // Copied into new lists so layout works on this snapshot of the breaks.
            rowBreaks = new List<int>(sheet.RowBreaks);
            columnBreaks = new List<int>(sheet.ColumnBreaks);
        }

        /// <summary>
        /// ページの割り付けをクリアします。
        /// </summary>
        internal void PageRectClear()
        {
            // Called at the start of MakeItem, so each layout starts from no pages.
            pageRects.Clear();
            pageRectCount = 0;
        }
    }
}
