/*
 * Drives the spreadsheet application through Document.ExcelMode and ReportMode.Realtime, then
 * reads the application's call log to see which calls reached it. Each test records the log's
 * length before it acts and reads only the lines after that, so lines from earlier tests never
 * count. The last test repeats the same kinds of calls inside Env.WithoutExcel and expects
 * ExcelNotInstall, plus a save filter that offers only PDF.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace JalvoRia.VBReport.Tests
{
    /// <summary>
    /// Excel mode and Realtime saving through the spreadsheet application (its stand-in in stubs/,
    /// registered by the registry copy that Env points Mono at), and the same calls without it.
    /// </summary>
    public class ExcelModeTests
    {
        /// <summary>
        /// Skips the first start lines of the whole log and keeps the lines that begin with the
        /// verb plus a space. The trailing space keeps "save" from also matching "saveas" lines.
        /// </summary>
        private static string[] LogSince(int start, string verb)
        {
            return Env.ExcelLogLines().Skip(start).Where(l => l.StartsWith(verb + " ")).ToArray();
        }

        [Fact]
        public void ExcelMode_ShowsEachSheetOnceItHasBeenRecalculatedThroughTheApplication()
        {
            using (Host host = new Host())
            {
                int start = Env.ExcelLogLines().Length;
                Document document = new Document(Books.Sales());
                document.ExcelMode = true;
                host.Show(document);
                // The application logs the full path of each file it opens. For the asserted open
                // line to match, the report's working fileName must already be that full path.
                string work = document.ReportInfo[0].fileName;
                Assert.Equal(new[] { "open " + work }, LogSince(start, "open"));
                Assert.Equal(new[] { "calculate " + work }, LogSince(start, "calculate"));
                Assert.Equal(new[] { "save " + work }, LogSince(start, "save"));
                Assert.True(document.ReportInfo[0].isReload);
                // ViewData has to be read from the file after it was recalculated and saved, for
                // this cell to hold the value 10,500.
                Assert.Equal("10,500", document.ViewData[0].cells[ViewData.Key(8, 3)].text);

                // Page 3 belongs to the second report, so going there saves that report's file
                // once. Coming back to page 1 must add no second save of the first report.
                host.Viewer.ViewPage = 3;
                host.Viewer.ViewPage = 1;
                Assert.Equal(new[] { "save " + work, "save " + document.ReportInfo[1].fileName }, LogSince(start, "save"));
                Assert.Equal("売上", host.Item("toolStripStatusLabelStatus").Text);
            }
        }

        [Fact]
        public void ExcelMode_PrintsTheSelectedPagesOfEachReportWithTheCopies()
        {
            using (Host host = new Host())
            {
                Document document = new Document(Books.Sales());
                document.ExcelMode = true;
                host.Show(document);
                // ShowUseExcelPrint makes the Excel-mode check box visible in the print dialog.
                // The print-dialog test in PrintTests does not set it and expects the box hidden.
                host.Viewer.ShowUseExcelPrint = true;
                host.Viewer.PrintButtonMode = PrintButtonMode.PrintMode;
                int start = Env.ExcelLogLines().Length;
                host.WithDialogs(() => ((ToolStripSplitButton)host.Item("toolStripSplitPrintButton")).PerformButtonClick(), f =>
                {
                    Assert.True(Host.Find<CheckBox>(f, "checkExcelMode").Visible);
                    Assert.True(Host.Find<CheckBox>(f, "checkExcelMode").Checked);
                    Host.Find<RadioButton>(f, "radioSetPage").Checked = true;
                    // Document pages 2 to 3 are page 2 of the first report and page 1 of the
                    // second. So each report receives its own PrintOut with a local From-To range
                    // and 2 copies, on the printer named PDF.
                    Host.Find<TextBox>(f, "textPage").Text = "2-3";
                    Host.Find<TextBox>(f, "textCopies").Text = "2";
                    Host.Find<Button>(f, "buttonPrint").PerformClick();
                });
                Assert.True(host.Viewer.IsPrinted);
                Assert.Equal(new[]
                {
                    "print " + document.ReportInfo[0].fileName + " pages 2-2 copies 2 printer PDF",
                    "print " + document.ReportInfo[1].fileName + " pages 1-1 copies 2 printer PDF"
                }, LogSince(start, "print"));
                Assert.Equal(new[] { "Print 1/2", "Print 2/2" }, host.Progress.ToArray());

                start = Env.ExcelLogLines().Length;
                // Stopping at the first Progress event must still return PrintCancel. Exactly one
                // print call reaches the log before the stop takes effect.
                host.StopWhen = e => true;
                Assert.Equal(ErrorNo.PrintCancel, host.Viewer.PrintOut("中止", "1-3", 1));
                Assert.Single(LogSince(start, "print"));
            }
        }

        [Fact]
        public void ExcelMode_AFormulaOnAnotherSheetKeepsItsValueInTheReportsOwnFiles()
        {
            IWorkbook wb = new XSSFWorkbook();
            ISheet detail = wb.CreateSheet("明細");
            for (int r = 0; r < 5; r++)
            {
                detail.CreateRow(r).CreateCell(1).SetCellValue((r + 1) * 100);
            }
            // The formula sums 明細 B1:B5, which is 100 + 200 + 300 + 400 + 500 = 1500.
            wb.CreateSheet("集計").CreateRow(0).CreateCell(0).SetCellFormula("SUM(明細!B1:B5)");
            wb.GetSheet("集計").GetRow(0).CreateCell(1).SetCellFormula("A1*2");
            using (Host host = new Host())
            {
                Document document = new Document(Books.Save(wb, ".xlsx"));
                document.ExcelMode = true;
                // With savePlural, each report is saved to its own file named through "{0}-{1}".
                // The second report's file is expected at the base name followed by "-2".
                document.savePlural = true;
                document.formatFileName = new FormatFileName("{0}-{1}");
                host.Show(document);
                // Viewing page 2 loads the 集計 report, which must raise no error and show the
                // cross-sheet sum.
                host.Viewer.ViewPage = 2;
                Assert.Empty(host.Errors);
                Assert.Equal("1500", document.ViewData[1].cells[ViewData.Key(0, 0)].text);
                string name = Env.NewFile("");
                Assert.Equal(ErrorNo.NoError, host.Viewer.SaveAs(name + ".xlsx", ExcelVersion.Excel2007));
                // The saved file holds the 集計 sheet without 明細. The cross-sheet formula must
                // arrive as its value 1500, while A1*2, which refers only within its own sheet,
                // must stay a formula.
                IRow saved = Books.Open(name + "-2.xlsx").GetSheetAt(0).GetRow(0);
                Assert.Equal(1500, saved.GetCell(0).NumericCellValue);
                Assert.Equal("A1*2", saved.GetCell(1).CellFormula);
            }
        }

        [Fact]
        public void Realtime_SaveAsExcel2003AsksTheApplicationForTheXlsFormat()
        {
            using (Host host = new Host())
            {
                Document document = new Document(Books.Sales());
                document.ReportMode = ReportMode.Realtime;
                host.Show(document);
                string file = Env.NewFile(".xls");
                int start = Env.ExcelLogLines().Length;
                Assert.Equal(ErrorNo.NoError, host.Viewer.SaveAs(file, ExcelVersion.Excel2003));
                Assert.True(host.Viewer.IsSaved);
                // ExcelVersion.Excel2003 must reach the application's SaveAs as file format 56.
                Assert.Equal(new[] { "saveas " + file + " 56" }, LogSince(start, "saveas"));
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void WithoutTheApplication_ExcelCallsFailAndTheSaveFilterOffersPdfOnly()
        {
            Env.WithoutExcel(() =>
            {
                using (Host host = new Host())
                {
                    Document document = new Document(Books.Sales());
                    document.ExcelMode = true;
                    // The document is assigned directly rather than shown through Host.Show, and
                    // the missing application must then appear in ErrorNo. Even SavePdf fails in
                    // Excel mode.
                    host.Viewer.Document = document;
                    Assert.Equal(ErrorNo.ExcelNotInstall, host.Viewer.ErrorNo);
                    Assert.Equal(ErrorNo.ExcelNotInstall, host.Viewer.SavePdf(Env.NewFile(".pdf")));
                    host.Viewer.Clear();

                    Document realtime = new Document(Books.Sales());
                    realtime.ReportMode = ReportMode.Realtime;
                    host.Show(realtime);
                    Assert.Equal(ErrorNo.ExcelNotInstall, host.Viewer.SaveAs(Env.NewFile(".xlsx")));
                    // The dialog field is non-public, so the test reads it by reflection to check
                    // that only the PDF filter is offered.
                    SaveFileDialog dialog = (SaveFileDialog)typeof(ViewerControl).GetField("saveFileDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(host.Viewer);
                    Assert.Equal("pdfファイル(*.pdf)|*.pdf", dialog.Filter);
                }
            });
        }
    }
}
