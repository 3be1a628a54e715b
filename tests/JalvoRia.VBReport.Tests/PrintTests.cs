/*
 * Prints three-page Sales books to the CUPS printer named PDF and checks the results through
 * ErrorNo values and the host's Progress and Errors lists. Jobs compares job ids taken before and
 * after each print, then inspects each new job's PDF page sizes and copy count. The dialog tests
 * act on each modal form through Host.WithDialogs while the print call is still running. The last
 * test compiles and runs a separate program under Mono with CUPS_SERVER pointing at a socket that
 * does not exist.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalvoRia.VBReport.Tests
{
    /// <summary>
    /// Printing to the CUPS PDF printer: PrintOut and its ranges, jobs and copies, the print button,
    /// the print and printer dialogs, the progress dialog and the Progress event.
    /// </summary>
    public class PrintTests
    {
        [Fact]
        public void PrintButton_PrintsEveryPageAndAnOrientationChangeStartsANewJob()
        {
            using (Host host = new Host(Books.Sales()))
            {
                // The job ids are taken before printing so that NewSince returns only the jobs
                // this print created.
                List<int> before = Jobs.All();
                ((ToolStripSplitButton)host.Item("toolStripSplitPrintButton")).PerformButtonClick();
                Assert.True(host.Viewer.IsPrinted);
                List<int> jobs = Jobs.NewSince(before);
                // Pages 1 and 2 are A4 portrait (594x841 pt) and page 3 is landscape. Because the
                // orientation changes, the print is expected to split into two jobs.
                Assert.Equal(2, jobs.Count);
                Assert.Equal(new[] { "594x841", "594x841" }, Jobs.PageSizes(Jobs.Pdf(jobs[0])).ToArray());
                Assert.Equal(new[] { "841x594" }, Jobs.PageSizes(Jobs.Pdf(jobs[1])).ToArray());
                // pdftotext writes the first job's text to standard output ("-"). This shows the
                // PDF carries the cell text as text that can be extracted.
                string text = Env.Run("pdftotext", "-layout " + Jobs.Pdf(jobs[0]) + " -");
                Assert.Contains("売上明細書", text);
                Assert.Contains("商品89", text);
                Assert.Contains("10,500", text);
            }
        }

        /// <summary>
        /// The Sales book has 3 pages. "1,3" selects 2 of them, "2-" selects 2 to 3 and "-2"
        /// selects 1 to 2. With " 1 - 2 , 2 " the spaces are ignored and the repeated page 2 counts
        /// once. An empty range selects all 3 pages. A reversed range ("3-1") or text that cannot
        /// be read as a range ("1-x") selects nothing and returns ReportInfoNotOpen.
        /// </summary>
        [Theory]
        [InlineData("1,3", 2)]
        [InlineData("2-", 2)]
        [InlineData("-2", 2)]
        [InlineData(" 1 - 2 , 2 ", 2)]
        [InlineData("", 3)]
        [InlineData("3-1", 0)]
        [InlineData("1-x", 0)]
        public void PrintOut_PageRangeTextSelectsThePages(string range, int pages)
        {
            using (Host host = new Host(Books.Sales()))
            {
                ErrorNo result = host.Viewer.PrintOut("範囲", range, 1);
                Assert.Equal(pages, host.Progress.Count);
                Assert.Equal(pages == 0 ? ErrorNo.ReportInfoNotOpen : ErrorNo.NoError, result);
                Assert.Equal(pages != 0, host.Viewer.IsPrinted);
                // A bad range shows only as the return value; it raises no Error event.
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void PrintOut_StoppedByTheProgressEventIsCancelled()
        {
            using (Host host = new Host(Books.Sales()))
            {
                // The event that stops the print is still recorded as the second progress entry.
                // The third page never starts, and IsPrinted stays false.
                host.StopWhen = e => e.Count == 2;
                Assert.Equal(ErrorNo.PrintCancel, host.Viewer.PrintOut());
                Assert.Equal(new[] { "Print 1/3", "Print 2/3" }, host.Progress.ToArray());
                Assert.False(host.Viewer.IsPrinted);
            }
        }

        [Fact]
        public void ForceCollateAndJobPages_SplitThePrintIntoJobs()
        {
            using (Host host = new Host(Books.Sales()))
            {
                List<int> before = Jobs.All();
                host.Viewer.Printer.ForceCollate = true;
                // ForceCollate with 2 copies of 2 pages gives two jobs of one copy each. The
                // progress runs 4 steps, 2 pages times 2 copies.
                Assert.Equal(ErrorNo.NoError, host.Viewer.PrintOut("部単位", "1-2", 2));
                List<int> collated = Jobs.NewSince(before);
                Assert.Equal(new[] { 1, 1 }, collated.Select(Jobs.Copies).ToArray());
                Assert.Equal(4, host.Progress.Count);

                host.Viewer.Printer.ForceCollate = false;
                // JobPages set to 1 splits the 2-page print into 2 jobs.
                host.Viewer.Printer.JobPages = 1;
                before = Jobs.All();
                host.Viewer.PrintOut("分割", "1-2", 1);
                Assert.Equal(2, Jobs.NewSince(before).Count);
            }
        }

        [Fact]
        public void Printer_CopiesReachTheNextJob()
        {
            using (Host host = new Host(Books.Sales()))
            {
                host.Viewer.Printer.Copies = 3;
                List<int> before = Jobs.All();
                // PrintOut called without a copies argument uses Printer.Copies, so the single job
                // carries 3 copies.
                host.Viewer.PrintOut("部数", "1");
                Assert.Equal(3, Jobs.Copies(Jobs.NewSince(before).Single()));
            }
        }

        [Fact]
        public void PrintDialog_PrintsTheTypedRangeOrTheCurrentPageWithTheCopies()
        {
            using (Host host = new Host(Books.Sales()))
            {
                host.Viewer.PrintButtonMode = PrintButtonMode.PrintMode;
                // Viewing page 3 first matters for the second dialog, where "current page" must
                // print only page 3.
                host.Viewer.ViewPage = 3;
                List<int> before = Jobs.All();
                DialogResult emptyCopies = DialogResult.OK;
                host.WithDialogs(() => ((ToolStripSplitButton)host.Item("toolStripSplitPrintButton")).PerformButtonClick(), f =>
                {
                    Host.Find<RadioButton>(f, "radioSetPage").Checked = true;
                    Host.Find<TextBox>(f, "textPage").Text = "1-2";
                    // Clicking print with an empty copies box must leave the dialog open. The
                    // second click, with 2 copies, is the one that prints.
                    Host.Find<TextBox>(f, "textCopies").Text = "";
                    Host.Find<Button>(f, "buttonPrint").PerformClick();
                    emptyCopies = f.DialogResult;
                    Host.Find<TextBox>(f, "textCopies").Text = "2";
                    Host.Find<Button>(f, "buttonPrint").PerformClick();
                });
                // An empty copy box keeps the dialog open.
                Assert.Equal(DialogResult.None, emptyCopies);
                Assert.Equal(new[] { "Print 1/2", "Print 2/2" }, host.Progress.ToArray());
                // Without ForceCollate, both copies go into a single job.
                Assert.Equal(new[] { 2 }, Jobs.NewSince(before).Select(Jobs.Copies).ToArray());

                host.Progress.Clear();
                host.WithDialogs(() => ((ToolStripSplitButton)host.Item("toolStripSplitPrintButton")).PerformButtonClick(), f =>
                {
                    // The dialog keeps the previous copy count. The Excel-mode box stays hidden
                    // because ShowUseExcelPrint is not set.
                    Assert.Equal("2", Host.Find<TextBox>(f, "textCopies").Text);
                    Assert.False(Host.Find<CheckBox>(f, "checkExcelMode").Visible);
                    Host.Find<RadioButton>(f, "radioViewPage").Checked = true;
                    Host.Find<Button>(f, "buttonPrint").PerformClick();
                });
                Assert.Equal(new[] { "Print 1/1" }, host.Progress.ToArray());
            }
        }

        [Fact]
        public void SetPrinterMenu_KeepsTheCopiesChosenInThePrinterDialog()
        {
            using (Host host = new Host(Books.Sales()))
            {
                host.WithDialogs(() => host.Item("toolStripSetPrinterMenuItem").PerformClick(), f =>
                {
                    // The printer dialog's first NumericUpDown is the copies field, and the value
                    // chosen there must carry over to Printer.Copies.
                    Host.All(f).OfType<NumericUpDown>().First().Value = 4;
                    Host.Find<Button>(f, "OK").PerformClick();
                });
                Assert.Equal(4, host.Viewer.Printer.Copies);
                Assert.Equal("PDF", host.Viewer.Printer.Name);
                Assert.Equal("A4 : 縦", host.Item("toolStripStatusLabelPaperName").Text);
            }
        }

        [Fact]
        public void ProgressDialog_CancelAnsweredYesStopsThePrint()
        {
            // A 400-row book gives the progress dialog time to be shown before printing finishes.
            // Cancel is clicked on ProgressDialog and Yes on any other form, which is the
            // confirmation. The test expects exactly one PrintCancel error.
            using (Host host = new Host(Books.Sales(400)))
            {
                host.Viewer.ShowProgressDialog = true;
                ErrorNo result = ErrorNo.NoError;
                host.WithDialogs(() => result = host.Viewer.PrintOut(), f =>
                {
                    Host.Find<Button>(f, f.Name == "ProgressDialog" ? "buttonCancel" : "Yes").PerformClick();
                });
                Assert.Equal(ErrorNo.PrintCancel, result);
                Assert.Equal(new[] { ErrorNo.PrintCancel }, host.Errors.ToArray());
            }
        }
        /// <summary>
        /// A host program that finds no printer (CUPS_SERVER points nowhere), run as its own process
        /// because Mono remembers the printers a process has seen.
        /// </summary>
        [Fact]
        public void WithoutAPrinter_ADocumentIsReportedAndPdfQualityStillSavesThePages()
        {
            // The library's folder is used both as the reference for mcs and as MONO_PATH, so the
            // compiled program can load the library.
            string bin = Path.GetDirectoryName(typeof(ViewerControl).Assembly.Location);
            string program = Env.NewFile(".cs");
            string pdf = Env.NewFile(".pdf");
            // Inside the verbatim string, "" "" is an escaped space. The program prints every
            // error number it receives, then the page count and the SavePdf result.
            File.WriteAllText(program, @"using JalvoRia.VBReport;
class NoPrinter {
    static void Main(string[] args) {
        ViewerControl viewer = new ViewerControl();
        viewer.ShowProgressDialog = false;
        viewer.Error += (s, e) => System.Console.WriteLine(e.ErrorNo);
        Document document = new Document(args[0]);
        document.PdfQuality = 150;
        viewer.Document = document;
        System.Console.WriteLine(viewer.PageCount + "" "" + viewer.SavePdf(args[1]));
    }
}");
            Env.Run("mcs", "-r:" + bin + "/JalvoRia.VBReport.dll -r:System.Windows.Forms.dll -r:System.Drawing.dll -out:" + program + ".exe " + program);
            ProcessStartInfo psi = new ProcessStartInfo("mono", program + ".exe " + Books.Sales() + " " + pdf) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["CUPS_SERVER"] = "/nonexistent/cups.sock";
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            string output;
            using (Process p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            // Assigning the document must raise PrinterNotInstall, and PageCount must read 0. Even
            // so, SavePdf must return NoError.
            Assert.Contains("PrinterNotInstall", output);
            Assert.Contains("0 NoError", output);
            string text = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(pdf));
            // The trailing space keeps the "/Type /Pages" tree node from being counted, leaving
            // one match per page: 3.
            Assert.Equal(3, Regex.Matches(text, "/Type /Page ").Count);
            // At a PdfQuality of 150 dpi, A4's 8.27 in × 150 gives 1240 pixels wide and 11.69 in ×
            // 150 gives 1753 pixels high.
            Assert.Contains("/Width 1240 /Height 1753", text);
        }
    }
}
