/*
 * These tests show workbooks in a hosted viewer and check what the toolbar, status bar and painted
 * preview report. They cover the page count and paper names across sheets, page navigation and
 * zoom held within range, refitting on resize, margin and non-printable aids, cell colours,
 * toolbar options, Clear, and refusal of a null document or one already in use. Host pumps window
 * messages so that layout and painting finish before each check, and Count tallies the snapshot
 * pixels of a given colour.
 */
using System.Drawing;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using Xunit;

namespace JalvoRia.VBReport.Tests
{
    /// <summary>
    /// Preview, page navigation, zoom, the look of the control, Clear and the document checks.
    /// </summary>
    public class ViewerTests
    {
        /// <summary>
        /// Waits for the page as the example program does: the document is handed over and events
        /// are pumped until the timer shows page 1, without reading PageCount first.
        /// </summary>
        [Fact]
        public void Preview_ShowsFirstPageTotalSheetAndPaper()
        {
            // Ninety-four rows of 20 pt need 1880 pt against a printable height of 734 pt, so the
            // first sheet takes 3 pages.
            string book = Books.Grid(94, 2, (wb, s) =>
            {
                ISheet wide = wb.CreateSheet("横");
                wide.PrintSetup.PaperSize = 9;
                wide.PrintSetup.Landscape = true;
                for (int r = 0; r < 20; r++)
                {
                    wide.CreateRow(r).CreateCell(0).SetCellValue(r);
                }
                // The break after row index 9 splits the 20 rows of the landscape sheet into 2
                // pages. With the one-page B5 sheet this makes 3 + 2 + 1 = 6.
                wide.SetRowBreak(9);
                wb.CreateSheet("B5").CreateRow(0).CreateCell(0).SetCellValue("B5");
                wb.GetSheet("B5").PrintSetup.PaperSize = 13;
            });
            using (Host host = new Host())
            {
                host.Viewer.Document = new Document(book);
                // Both labels are waited for, because the page box and the total can be filled at
                // different times.
                host.Pump(() => host.Item("toolStripPageTextBox").Text == "1" && host.Item("toolStripTotalPageLabel").Text == " / 6");
                Assert.Equal("1", host.Item("toolStripPageTextBox").Text);
                Assert.Equal(" / 6", host.Item("toolStripTotalPageLabel").Text);
                Assert.Equal("表", host.Item("toolStripStatusLabelStatus").Text);
                Assert.Equal("A4 : 縦", host.Item("toolStripStatusLabelPaperName").Text);
                Assert.Equal(6, host.Viewer.PageCount);
                host.Viewer.ViewPage = 6;
                // Page 6 belongs to the last sheet, whose paper size code 13 is B5, so the paper
                // label follows the page shown.
                Assert.Equal("B5 (JIS) : 縦", host.Item("toolStripStatusLabelPaperName").Text);
                Assert.Equal("PDF", host.Viewer.PrinterName);
                Assert.Empty(host.Errors);
            }
        }

        [Fact]
        public void Navigation_ButtonsPageBoxKeysAndViewPageStayInRange()
        {
            using (Host host = new Host(Books.Sales()))
            {
                ((ToolStripButton)host.Item("toolStripNextButton")).PerformClick();
                Assert.Equal(2, host.Viewer.ViewPage);
                ((ToolStripButton)host.Item("toolStripLastButton")).PerformClick();
                Assert.Equal(3, host.Viewer.ViewPage);
                Assert.Equal("集計", host.Item("toolStripStatusLabelStatus").Text);
                Assert.Equal("A4 : 横", host.Item("toolStripStatusLabelPaperName").Text);
                // Next is disabled on the last page, just as Previous is on the first.
                Assert.False(host.Item("toolStripNextButton").Enabled);
                ((ToolStripButton)host.Item("toolStripPrevButton")).PerformClick();
                Assert.Equal(2, host.Viewer.ViewPage);
                ((ToolStripButton)host.Item("toolStripFirstButton")).PerformClick();
                Assert.Equal(1, host.Viewer.ViewPage);
                Assert.False(host.Item("toolStripPrevButton").Enabled);

                host.Item("toolStripPageTextBox").Text = "3";
                Assert.Equal(3, host.Viewer.ViewPage);
                // A typed page beyond the three pages is ignored and the current page stays.
                host.Item("toolStripPageTextBox").Text = "9";
                Assert.Equal(3, host.Viewer.ViewPage);

                // Shift with F, N, L and P moves to the first, next, last and previous page.
                host.Press(Keys.Shift | Keys.F);
                Assert.Equal(1, host.Viewer.ViewPage);
                host.Press(Keys.Shift | Keys.N);
                Assert.Equal(2, host.Viewer.ViewPage);
                host.Press(Keys.Shift | Keys.L);
                Assert.Equal(3, host.Viewer.ViewPage);
                host.Press(Keys.Shift | Keys.P);
                Assert.Equal(2, host.Viewer.ViewPage);

                // ViewPage clamps to the range 1 to PageCount instead of failing.
                host.Viewer.ViewPage = 99;
                Assert.Equal(3, host.Viewer.ViewPage);
                host.Viewer.ViewPage = 0;
                Assert.Equal(1, host.Viewer.ViewPage);
            }
        }

        [Fact]
        public void Zoom_ButtonsComboTypedPercentAndKeysAreClamped()
        {
            using (Host host = new Host(Books.Sales()))
            {
                ToolStripComboBox combo = (ToolStripComboBox)host.Item("toolStripZoomComboBox");
                Assert.Equal(8, combo.Items.Count);
                host.Viewer.ViewZoom = 150;
                Assert.Equal("150 %", combo.Text);
                ((ToolStripButton)host.Item("toolStripZoomInButton")).PerformClick();
                // One zoom-in step from 150 reaches 160, and Shift+M steps back down by the same
                // amount.
                Assert.Equal(160, host.Viewer.ViewZoom);
                host.Press(Keys.Shift | Keys.M);
                Assert.Equal(150, host.Viewer.ViewZoom);
                // In, out, in, out: the second zoom-out writes the entry the box already holds.
                host.Viewer.ViewZoom = 100;
                ((ToolStripButton)host.Item("toolStripZoomInButton")).PerformClick();
                ((ToolStripButton)host.Item("toolStripZoomOutButton")).PerformClick();
                ((ToolStripButton)host.Item("toolStripZoomInButton")).PerformClick();
                ((ToolStripButton)host.Item("toolStripZoomOutButton")).PerformClick();
                Assert.Equal("100 %", combo.Text);
                Assert.Equal(100, host.Viewer.InternalViewZoom);

                // Selecting the last entry first means the next clamped values must change the box
                // away from a selected item.
                combo.SelectedIndex = 7;
                host.Viewer.ViewZoom = 5;
                // Zoom is held to 20–600. At each limit the button that would go further is
                // disabled.
                Assert.Equal(20, host.Viewer.ViewZoom);
                Assert.False(host.Item("toolStripZoomOutButton").Enabled);
                host.Viewer.ViewZoom = 9000;
                Assert.Equal(600, host.Viewer.ViewZoom);
                Assert.False(host.Item("toolStripZoomInButton").Enabled);

                combo.SelectedIndex = 3;
                Assert.Equal(50, host.Viewer.ViewZoom);
                combo.Text = "250 %";
                Assert.Equal(250, host.Viewer.ViewZoom);
                combo.Text = "700 %";
                // A typed percentage above 600 is ignored and the previous zoom of 250 stays.
                Assert.Equal(250, host.Viewer.ViewZoom);

                host.Press(Keys.Shift | Keys.A);
                // Shift+A selects the whole-page mode, reported as -1 while InternalViewZoom holds
                // the computed percentage.
                Assert.Equal(-1, host.Viewer.ViewZoom);
                Assert.Equal("全体を表示", combo.Text);
                // A whole page of A4 portrait in the 800 x 600 form is much smaller than 100 %.
                Assert.InRange(host.Viewer.InternalViewZoom, 20, 90);
            }
        }

        [Fact]
        public void FitModes_RefitWhenTheWindowIsResized()
        {
            using (Host host = new Host(Books.Sales()))
            {
                host.Viewer.ViewZoom = -2;
                int narrow = host.Viewer.InternalViewZoom;
                host.Form.Width = 1000;
                // The refit happens after the resize is laid out, so messages are pumped for up to
                // 2 s until the internal zoom changes.
                host.Pump(() => host.Viewer.InternalViewZoom != narrow, 2000);
                Assert.True(host.Viewer.InternalViewZoom > narrow);
                // The fit mode itself is kept and only the computed percentage follows the window.
                Assert.Equal(-2, host.Viewer.ViewZoom);
            }
        }

        private static int Count(Bitmap bitmap, System.Func<Color, bool> match)
        {
            int n = 0;
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // GetPixel is called for every pixel, so each snapshot is scanned once per
                    // colour test.
                    n += match(bitmap.GetPixel(x, y)) ? 1 : 0;
                }
            }
            return n;
        }

        [Fact]
        public void PreviewAids_HatchTheNonPrintableEdgesAndDrawTheMargins()
        {
            using (Host host = new Host(Books.Sales()))
            {
                host.Viewer.ViewZoom = -1;
                System.Func<Color, bool> red = c => c.R > 200 && c.G < 60 && c.B < 60;
                System.Func<Color, bool> hatch = c => c.R == 128 && c.G == 128 && c.B == 128;
                int plainRed;
                int plainHatch;
                // The counts before the aids are switched on are a baseline. Red or gray already
                // on the page then does not count toward the aids.
                using (Bitmap plain = host.Snapshot())
                {
                    plainRed = Count(plain, red);
                    plainHatch = Count(plain, hatch);
                }
                host.Viewer.ShowMarginArea = true;
                host.Viewer.ShowInvalidArea = true;
                using (Bitmap aids = host.Snapshot())
                {
                    // The margin lines add more than 500 strong red pixels, and the hatching more
                    // than 100 pixels of exact mid-gray (128, 128, 128).
                    Assert.True(Count(aids, red) > plainRed + 500);
                    Assert.True(Count(aids, hatch) > plainHatch + 100);
                }
            }
        }

        [Fact]
        public void CellColours_FillAndFontColourAreDrawnOnThePage()
        {
            // Both workbook formats are checked because their colours are stored in different
            // ways.
            foreach (IWorkbook wb in new IWorkbook[] { new NPOI.XSSF.UserModel.XSSFWorkbook(), new NPOI.HSSF.UserModel.HSSFWorkbook() })
            {
                ISheet s = wb.CreateSheet("色");
                IFont font = wb.CreateFont();
                font.IsBold = true;
                font.FontHeightInPoints = 20;
                font.Color = IndexedColors.Red.Index;
                ICellStyle style = wb.CreateCellStyle();
                style.SetFont(font);
                style.FillPattern = FillPattern.SolidForeground;
                style.FillForegroundColor = IndexedColors.Yellow.Index;
                // Width is in 1/256 of a character, so 30 * 256 gives a column 30 characters wide,
                // room for the 20 pt glyphs.
                s.SetColumnWidth(0, 30 * 256);
                s.CreateRow(0).HeightInPoints = 30;
                s.GetRow(0).CreateCell(0).SetCellValue("■■■■");
                s.GetRow(0).GetCell(0).CellStyle = style;
                s.CreateRow(1).CreateCell(0).SetCellValue("■■■■");
                using (Host host = new Host(Books.Save(wb, wb is NPOI.HSSF.UserModel.HSSFWorkbook ? ".xls" : ".xlsx")))
                using (Bitmap page = host.Snapshot())
                {
                    // Yellow comes from the fill, red from the styled font in row 0, and
                    // near-black from the unstyled text in row 1.
                    Assert.True(Count(page, c => c.R > 200 && c.G > 200 && c.B < 80) > 2000);
                    Assert.True(Count(page, c => c.R > 200 && c.G < 60 && c.B < 60) > 500);
                    Assert.True(Count(page, c => c.R < 60 && c.G < 60 && c.B < 60) > 500);
                }
            }
        }

        [Fact]
        public void Look_PrintButtonFollowsThePrintMenuAndIconSizeSetsTheToolbarHeight()
        {
            using (Host host = new Host(Books.Sales()))
            {
                // While ShowPrintMenu is true the split button with its menu is shown and the
                // plain print button is hidden. Turning it off swaps them.
                Assert.True(host.Item("toolStripSplitPrintButton").Visible);
                Assert.False(host.Item("toolStripPrintButton").Visible);
                host.Viewer.ShowPrintMenu = false;
                Assert.False(host.Item("toolStripSplitPrintButton").Visible);
                Assert.True(host.Item("toolStripPrintButton").Visible);
                host.Viewer.ToolBarIcon = ToolBarIcon.LargeIcon;
                // LargeIcon makes the toolbar 50 px high.
                Assert.Equal(50, host.Viewer.Controls.Find("toolStrip", true)[0].Height);
                host.Viewer.ShowToolBar = false;
                Assert.False(host.Viewer.Controls.Find("toolStrip", true)[0].Visible);
            }
        }

        [Fact]
        public void Clear_EmptiesTheViewerAndTheDocumentCanBeShownAgain()
        {
            using (Host host = new Host())
            {
                Document document = host.Show(new Document(Books.Sales()));
                host.Viewer.Clear();
                Assert.Equal(" / 0", host.Item("toolStripTotalPageLabel").Text);
                Assert.Equal("", host.Item("toolStripStatusLabelStatus").Text);
                // After Clear the same Document object can be handed over again and lays out its 3
                // pages without error.
                host.Show(document);
                Assert.Equal(3, host.Viewer.PageCount);
                Assert.Equal(ErrorNo.NoError, host.Viewer.ErrorNo);
            }
        }

        [Fact]
        public void Document_NullOrShownByAnotherViewerIsRefusedWithAnError()
        {
            using (Host host = new Host())
            using (Host other = new Host())
            {
                host.Viewer.Document = null;
                Assert.Equal(ErrorNo.DocumentIsNull, host.Viewer.ErrorNo);
                Assert.Equal("ドキュメントが指定されていません。", host.Viewer.ErrorMessage);
                Document document = host.Show(new Document(Books.Sales()));
                // Host still shows this document, so the second viewer refuses it with
                // ProcessingNow. Only the second viewer raises that error, and the first keeps
                // just its earlier DocumentIsNull.
                other.Viewer.Document = document;
                Assert.Equal(new[] { ErrorNo.DocumentIsNull }, host.Errors.ToArray());
                Assert.Equal(new[] { ErrorNo.ProcessingNow }, other.Errors.ToArray());
            }
        }
    }
}
