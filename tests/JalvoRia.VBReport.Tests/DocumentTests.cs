/*
 * Builds workbooks in memory with NPOI, saves them through Books.Save, and checks what Document
 * reads back as ViewData for each sheet. The checks cover text, fonts, alignment, borders, merges,
 * sizes, breaks and page setup. The layout theory builds grids through Books.Grid, applies one
 * page-setup rule to the grid's sheet, shows the document in a Host and compares the viewer's page
 * count with the expected number.
 */
using System.Drawing;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Xunit;

namespace JalvoRia.VBReport.Tests
{
    /// <summary>
    /// The document model on workbooks, and the page layout rules the viewer counts pages by.
    /// </summary>
    public class DocumentTests
    {
        [Fact]
        public void Document_ReadsEverySheetAsShownWithItsPageSetup()
        {
            IWorkbook wb = new XSSFWorkbook();
            ISheet s = wb.CreateSheet("明細");
            // Paper code 9 is A4 in the Excel paper list, and the same value must come back
            // unchanged as paperKind.
            s.PrintSetup.PaperSize = 9;
            IFont font = wb.CreateFont();
            font.IsBold = true;
            font.FontHeightInPoints = 14;
            ICellStyle title = wb.CreateCellStyle();
            title.SetFont(font);
            title.Alignment = HorizontalAlignment.Center;
            ICellStyle money = wb.CreateCellStyle();
            money.DataFormat = wb.CreateDataFormat().GetFormat("#,##0.00");
            money.BorderBottom = BorderStyle.Thin;
            s.CreateRow(0).CreateCell(0).SetCellValue("見出し");
            s.GetRow(0).GetCell(0).CellStyle = title;
            // Merges columns 0 to 2 of row 0. The test expects this as Rectangle(0, 0, 3, 1): x is
            // column 0, y is row 0, and the rectangle is 3 columns wide and 1 row high.
            s.AddMergedRegion(new CellRangeAddress(0, 0, 0, 2));
            s.CreateRow(1).CreateCell(1).SetCellValue(1234.5);
            s.GetRow(1).GetCell(1).CellStyle = money;
            // B2 is the cell at row 1, column 1, which holds 1234.5, so the formula gives 2469.
            // This cell has no money style, so its text is expected in general format as "2469"
            // rather than "2,469.00".
            s.CreateRow(2).CreateCell(1).SetCellFormula("B2*2");
            // NPOI measures column widths in 1/256 of a character, so this makes column 1 twenty
            // characters wide. The later check only requires it to be more than twice the default
            // width of column 0.
            s.SetColumnWidth(1, 20 * 256);
            // Rows are 0-based, so this breaks the page after the second row. The break must come
            // back as the single entry 1 in rowBreaks.
            s.SetRowBreak(1);
            ISheet t = wb.CreateSheet("横");
            t.PrintSetup.Landscape = true;
            t.PrintSetup.Scale = 70;
            t.CreateRow(0).CreateCell(0).SetCellValue("x");

            Document document = new Document(Books.Save(wb, ".xlsx"));

            Assert.Equal(ExcelFileType.Excel2007, document.ExcelFileType);
            Assert.Equal(2, document.ReportInfo.Count);
            ViewData vd = document.ViewData[0];
            Assert.Equal("明細", vd.sheetName);
            CellData head = vd.cells[ViewData.Key(0, 0)];
            Assert.Equal("見出し", head.text);
            Assert.Equal(14, head.fontSize);
            Assert.Equal(FontStyle.Bold, head.fontStyle);
            Assert.Equal(StringAlignment.Center, head.horizontal);
            Assert.Equal("1,234.50", vd.cells[ViewData.Key(1, 1)].text);
            Assert.Equal(StringAlignment.Far, vd.cells[ViewData.Key(1, 1)].horizontal);
            // Only a bottom border was set on the money style, and the test expects to find it at
            // index 3 of borders.
            Assert.Equal(BorderStyle.Thin, vd.cells[ViewData.Key(1, 1)].borders[3]);
            Assert.Equal("2469", vd.cells[ViewData.Key(2, 1)].text);
            Assert.Equal(new Rectangle(0, 0, 3, 1), vd.mergedAreas[0]);
            Assert.True(vd.columnWidths[1] > 2 * vd.columnWidths[0]);
            Assert.Equal(new[] { 1 }, vd.rowBreaks.ToArray());
            Assert.Equal(2, vd.orientation);
            Assert.Equal(9, vd.paperKind);
            Assert.Equal(0, document.ViewData[1].orientation);
            Assert.Equal(70, document.ViewData[1].scale);
            // Files saved as .xls must be reported as Excel2003, just as the .xlsx file above is
            // reported as Excel2007.
            Assert.Equal(ExcelFileType.Excel2003, new Document(Books.Sales(2, ".xls")).ExcelFileType);
        }

        [Fact]
        public void Document_MissingOrUnreadableWorkbookNamesTheFile()
        {
            // NewFile gives a path with nothing written to it yet. Both the missing file and the
            // file holding plain text must fail with an IOException whose message contains that
            // path.
            string missing = Env.NewFile(".xlsx");
            Assert.Contains(missing, Assert.Throws<IOException>(() => new Document(missing)).Message);
            string broken = Env.NewFile(".xls");
            File.WriteAllText(broken, "not a workbook");
            Assert.Contains(broken, Assert.Throws<IOException>(() => new Document(broken)).Message);
        }

        /// <summary>
        /// 20 pt rows and 100 pt columns on A4 with 0.75 inch margins: 36 rows and 4 columns a page.
        /// Fit to one page wide, 10 columns take 48 %, and 100 rows two pages down.
        /// </summary>
        [Theory]
        [InlineData("rows", 3)]
        [InlineData("scale", 2)]
        [InlineData("landscape", 5)]
        [InlineData("break", 4)]
        [InlineData("columns", 3)]
        [InlineData("overfit", 1)]
        [InlineData("printarea", 1)]
        [InlineData("pageinfo", 2)]
        [InlineData("fitwidth", 2)]
        [InlineData("fitheight", 1)]
        [InlineData("columnbreak", 6)]
        public void Layout_BreaksPagesByPaperScaleBreaksAndSelection(string rule, int pages)
        {
            // The "columns" and "overfit" cases use a 10 by 10 grid. All other cases use 100 rows,
            // with 10 columns for "fitwidth" and 2 columns otherwise. Unchanged, 100 rows at 36
            // rows a page split as 36 + 36 + 28, which gives the 3 pages of "rows".
            string book = (rule == "columns" || rule == "overfit") ? Books.Grid(10, 10) : Books.Grid(100, rule == "fitwidth" ? 10 : 2, (wb, s) =>
            {
                switch (rule)
                {
                    case "scale":
                        // At 50 % scale, 72 rows fit on a page, so 100 rows take 2 pages.
                        s.PrintSetup.Scale = 50;
                        break;
                    case "landscape":
                        // Landscape A4 is 595 pt high, and 595 − 108 pt of margins = 487 pt, which
                        // holds 24 rows of 20 pt. 100 rows at 24 a page take 5 pages.
                        s.PrintSetup.Landscape = true;
                        break;
                    case "break":
                        // The break after row 9 puts 10 rows on the first page. The remaining 90
                        // rows split as 36 + 36 + 18, for 4 pages in all.
                        s.SetRowBreak(9);
                        break;
                    case "printarea":
                        // The print area A1:B10 is 10 rows by 2 columns, so it fits on 1 page.
                        wb.SetPrintArea(0, "$A$1:$B$10");
                        break;
                    case "fitwidth":
                    case "fitheight":
                        // Fitting to one page wide scales the sheet to 48 %, so about 75 rows fit
                        // a page and 100 rows take 2 pages. FitHeight 1 with FitWidth 0 puts all
                        // 100 rows on a single page.
                        s.FitToPage = true;
                        s.PrintSetup.FitWidth = (short)(rule == "fitwidth" ? 1 : 0);
                        s.PrintSetup.FitHeight = (short)(rule == "fitwidth" ? 0 : 1);
                        break;
                    case "columnbreak":
                        // The break after column A splits columns A and B onto separate pages
                        // across. That gives 2 pages across times 3 pages down, 6 in all.
                        s.SetColumnBreak(0);
                        break;
                }
            });
            using (Host host = new Host())
            {
                // In the 10 by 10 grid the 10 columns need 3 pages across, since 4 fit a page.
                // OverFit must bring that down to a single page.
                host.Viewer.OverFit = rule == "overfit";
                Document document = new Document(book);
                if (rule == "pageinfo")
                {
                    // Restricting the 3-page report to pages "2-3" leaves 2 pages to count.
                    document.ReportInfo[0].pageInfo = "2-3";
                }
                host.Show(document);
                Assert.Equal(pages, host.Viewer.PageCount);
            }
        }
    }
}
