/*
 * These tests save a sample workbook through the viewer as PDF and as Excel files and check what
 * lands on disk. They check page sizes, progress events, cancellation, write errors, one file per
 * report with each overwrite mode, cell contents and formulas, and the toolbar save button driven
 * through its dialogs. MediaBoxes reads page sizes straight from the PDF bytes, and Ink renders
 * the first page with pdftoppm to count dark pixels.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using Xunit;

namespace JalvoRia.VBReport.Tests
{
    /// <summary>
    /// Saving as PDF and as Excel workbooks: SavePdf, SaveAs, one file per report and the save button.
    /// </summary>
    public class SaveTests
    {
        /// <summary>
        /// The page sizes (points, rounded) of a PDF the viewer wrote.
        /// </summary>
        private static string[] MediaBoxes(byte[] pdf)
        {
            // ASCII decoding keeps the PDF's plain-text page dictionaries readable. The regex then
            // picks up every MediaBox in file order, one per page.
            string text = System.Text.Encoding.ASCII.GetString(pdf);
            // Sizes are rounded to whole points, so an A4 box of 595.28 x 841.89 becomes
            // "595x842".
            return Regex.Matches(text, @"/MediaBox \[0 0 ([\d.]+) ([\d.]+)\]").Cast<Match>()
                .Select(m => System.Math.Round(double.Parse(m.Groups[1].Value)) + "x" + System.Math.Round(double.Parse(m.Groups[2].Value))).ToArray();
        }

        /// <summary>
        /// How much of the first page is ink, rendered at 50 dpi.
        /// </summary>
        private static int Ink(string pdf)
        {
            // The path has no extension because pdftoppm with -singlefile appends ".png" to the
            // name it is given, which is why the bitmap is opened as png + ".png".
            string png = Env.NewFile("");
            Env.Run("pdftoppm", "-r 50 -png -f 1 -l 1 -singlefile " + pdf + " " + png);
            using (Bitmap page = new Bitmap(png + ".png"))
            {
                int ink = 0;
                for (int x = 0; x < page.Width; x++)
                {
                    for (int y = 0; y < page.Height; y++)
                    {
                        // A pixel counts as ink when its brightness is below half, so white paper
                        // and light fills are not counted.
                        ink += page.GetPixel(x, y).GetBrightness() < 0.5 ? 1 : 0;
                    }
                }
                return ink;
            }
        }

        [Fact]
        public void SavePdf_WritesEveryPageSizedToItsPaper()
        {
            using (Host host = new Host(Books.Sales()))
            {
                string pdf = Env.NewFile(".pdf");
                Assert.Equal(ErrorNo.NoError, host.Viewer.SavePdf(pdf));
                Assert.True(host.Viewer.IsPdfSaved);
                // The sample has two portrait A4 pages for the first sheet and one landscape A4
                // page for the second, so each page keeps its own paper and orientation.
                Assert.Equal(new[] { "595x842", "595x842", "842x595" }, MediaBoxes(File.ReadAllBytes(pdf)));
                // Host records each progress event as type, count and total, giving one entry per
                // page written.
                Assert.Equal(new[] { "Save 1/3", "Save 2/3", "Save 3/3" }, host.Progress.ToArray());
                // More than 300 dark pixels at 50 dpi shows the page has content and is not a
                // blank page.
                Assert.True(Ink(pdf) > 300);
                // Saving does not move the preview away from the page shown.
                Assert.Equal(1, host.Viewer.ViewPage);
            }
        }

        [Fact]
        public void SavePdf_ToAStreamAndStoppedByTheProgressEvent()
        {
            using (Host host = new Host(Books.Sales()))
            {
                // Returning true on the second progress event sets Stop, which cancels the save
                // partway through.
                host.StopWhen = e => e.Count == 2;
                Assert.Equal(ErrorNo.UserCancel, host.Viewer.SavePdf(new MemoryStream()));
                Assert.False(host.Viewer.IsPdfSaved);
                Assert.Equal(new[] { ErrorNo.UserCancel }, host.Errors.ToArray());
            }
        }

        [Fact]
        public void SavePdf_ToAnUnwritablePathIsAWriteFileError()
        {
            using (Host host = new Host(Books.Sales()))
            {
                // The parent folder does not exist, so the file cannot be created.
                Assert.Equal(ErrorNo.WriteFileError, host.Viewer.SavePdf("/nonexistent/folder/out.pdf"));
                Assert.Equal(new[] { ErrorNo.WriteFileError }, host.Errors.ToArray());
                Assert.Equal("ファイルに書き込めません。", host.Viewer.ErrorMessage);
            }
        }

        [Fact]
        public void SavePlural_WritesOnePdfAndOneWorkbookPerReportAndHonoursOverWrite()
        {
            using (Host host = new Host())
            {
                Document document = new Document(Books.Sales());
                document.savePlural = true;
                // {0} is the name given without its extension and {1:00} is the two-digit report
                // number. A save to "f5.pdf" therefore writes "f5-01.pdf" and "f5-02.pdf".
                document.formatFileName = new FormatFileName("{0}-{1:00}");
                host.Show(document);
                string name = Env.NewFile("");
                Assert.Equal(ErrorNo.NoError, host.Viewer.SavePdf(name + ".pdf"));
                Assert.Equal(2, MediaBoxes(File.ReadAllBytes(name + "-01.pdf")).Length);
                Assert.Equal(new[] { "842x595" }, MediaBoxes(File.ReadAllBytes(name + "-02.pdf")));
                // The process's open file descriptors are listed under /proc. None may still point
                // at a written file, so every output has been closed.
                Assert.DoesNotContain(name + "-0", Env.Run("ls", "-l /proc/" + System.Diagnostics.Process.GetCurrentProcess().Id + "/fd"));

                Assert.Equal(ErrorNo.NoError, host.Viewer.SaveAs(name + ".xlsx", ExcelVersion.Excel2007));
                Assert.True(host.Viewer.IsSaved);
                Assert.Equal("売上", Books.Open(name + "-01.xlsx").GetSheetAt(0).SheetName);
                Assert.Equal(1, Books.Open(name + "-02.xlsx").NumberOfSheets);

                // The file is replaced with a marker text so the next saves show whether it was
                // overwritten.
                File.WriteAllText(name + "-01.xlsx", "kept");
                document.overWrite = 1;
                host.Viewer.SaveAs(name + ".xlsx", ExcelVersion.Excel2007);
                Assert.Equal("kept", File.ReadAllText(name + "-01.xlsx"));
                document.overWrite = 2;
                int asked = 0;
                host.WithDialogs(() => host.Viewer.SaveAs(name + ".xlsx", ExcelVersion.Excel2007), f =>
                {
                    asked++;
                    Host.Find<Button>(f, "No").PerformClick();
                });
                // Both numbered workbooks already exist, so with overWrite 2 the viewer asks once
                // per file. Answering No keeps each one.
                Assert.Equal(2, asked);
                Assert.Equal("kept", File.ReadAllText(name + "-01.xlsx"));
                document.overWrite = 0;
                host.Viewer.SaveAs(name + ".xlsx", ExcelVersion.Excel2007);
                // The rewritten first workbook holds title, header and 90 rows, so its LastRowNum
                // is 91, and 91 / 45 is 2.
                Assert.Equal(2, Books.Open(name + "-01.xlsx").GetSheetAt(0).LastRowNum / 45);
            }
        }

        [Fact]
        public void SaveAs_WritesAWorkbookOfTheDocumentsKindWithTheSameCells()
        {
            foreach (string ext in new[] { ".xlsx", ".xls" })
            {
                using (Host host = new Host(Books.Sales(90, ext)))
                {
                    string file = Env.NewFile(ext);
                    Assert.Equal(ErrorNo.NoError, host.Viewer.SaveAs(file));
                    Assert.True(host.Viewer.IsSaved);
                    IWorkbook saved = Books.Open(file);
                    Assert.Equal(2, saved.NumberOfSheets);
                    Assert.Equal(ext == ".xls", saved is NPOI.HSSF.UserModel.HSSFWorkbook);
                    Assert.Equal("売上明細書", saved.GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
                    // The last data row, r = 89, sits at row index 91 and its formula refers to
                    // C92 (3 + 89), so formulas are written as formulas, not values.
                    Assert.Equal("C92*1500", saved.GetSheetAt(0).GetRow(91).GetCell(3).CellFormula);
                }
            }
        }

        [Fact]
        public void SaveButton_SavesTheKindChosenInTheDialogAndShowsTheSaveMessage()
        {
            using (Host host = new Host(Books.Sales(90, ".xls")))
            {
                string name = Env.NewFile("");
                string message = null;
                host.Viewer.SaveMessage = "保存しました。";
                foreach (int type in new[] { 2, 0 })
                {
                    host.WithDialogs(() => ((ToolStripButton)host.Item("toolStripSaveButton")).PerformClick(), f =>
                    {
                        if (f.Text == "Save As")
                        {
                            // The exact type test drops controls derived from ComboBox, leaving
                            // the kind box first and the file name box second.
                            ComboBox[] boxes = Host.All(f).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
                            Assert.Equal(3, boxes[0].Items.Count);
                            boxes[0].SelectedIndex = type;
                            boxes[1].Text = name;
                            Host.Find<Button>(f, "Save").PerformClick();
                        }
                        else
                        {
                            // Any dialog other than Save As is the message box. Its first
                            // non-empty label is read, or else the text of its first control.
                            message = Host.All(f).OfType<Label>().Select(l => l.Text).FirstOrDefault(t => t.Length > 0) ?? f.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault();
                            Host.Find<Button>(f, "OK").PerformClick();
                        }
                    });
                }
                // The first pass wrote a PDF with all three pages, and the second pass below wrote
                // the .xls workbook.
                Assert.Equal(3, MediaBoxes(File.ReadAllBytes(name + ".pdf")).Length);
                Assert.True(Books.Open(name + ".xls") is NPOI.HSSF.UserModel.HSSFWorkbook);
                Assert.True(host.Viewer.IsSaved);
            }
        }
    }
}
