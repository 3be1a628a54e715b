/*
 * Lays out a sheet into pages and draws one page to the preview, a printer or a PDF bitmap.
 * MakeItem cuts the print area into column and row bands that fit the paper at the current dpi and
 * scale, storing each page as a cell range in ViewData.pageRects. Calc turns one range into cached
 * fills, border lines and text placed in device dots, rebuilding only when ReCalc is set, dpi or
 * scale changes, or the report or page differs. Draw paints grid, fills, lines and text scaled by
 * zoom. SavePages runs the same path per page and restores the caller's page, zoom and scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using NPOI.SS.UserModel;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// 帳票をページに割り付け、プレビュー、印刷、PDF に描きます。
    /// 位置と大きさはデバイスのドット単位で、プレビューではズーム率を掛けて描きます。
    /// </summary>
    internal class View
    {
        internal delegate void PDFPageSavedEventHandler(object sender, PDFPageSavedEventArgs e);

        internal event PDFPageSavedEventHandler PDFPageSaved;

        // Windows puts the origin of the print graphics at the printable area, Mono at the corner
        // of the paper.
        private static readonly bool originAtPaper = Type.GetType("Mono.Runtime") != null;

        private Document document;
        private ViewGraphics viewGraphics;                      // デバイスのグラフィックス（文字の計測用）
        private Rectangle viewBounds;
        /// <summary>
        /// Unprintable margin of the printer in dots; OnPrint translates by its X and Y.
        /// </summary>
        private Rectangle invalidArea;
        /// <summary>
        /// Scroll offset of the preview; OnPaint subtracts it when working out which part is
        /// visible.
        /// </summary>
        private Point offset;
        /// <summary>
        /// Compared with ReportFrame values as an int; ShowsFrame treats All as every output.
        /// </summary>
        private int showReportFrame = (int)ReportFrame.Preview;
        /// <summary>
        /// When set, MakeItem shrinks a print area wider than the printable width so all its
        /// columns fit across one page.
        /// </summary>
        private bool overFit = false;
        private bool reCalc = true;
        private int viewPage = 1;
        private int dpiX = 96;
        private int dpiY = 96;
        /// <summary>
        /// Only a drawing transform, so changing it never forces Calc to rebuild.
        /// </summary>
        private int zoom = 100;
        /// <summary>
        /// Used by Calc for cell positions and font sizes instead of ViewData.scale; set through
        /// SetZoom.
        /// </summary>
        private int scale = 100;

        // 描画するページの内容。ReCalc、帳票かページが変わったときに作り直します。
        private ViewData itemData;
        /// <summary>
        /// Together with itemData, records which report and page the cached lists were built for.
        /// </summary>
        private int itemPage;
        private float[] columnX = new float[0];                 // ページの列の左端、最後は右端
        private float[] rowY = new float[0];                    // ページの行の上端、最後は下端
        private List<TextItem> texts = new List<TextItem>();
        private List<LineItem> lines = new List<LineItem>();
        private List<FillItem> fills = new List<FillItem>();
        /// <summary>
        /// Keyed by name, size and style; every font is disposed when Calc rebuilds.
        /// </summary>
        private Dictionary<string, Font> fonts = new Dictionary<string, Font>();

        private class TextItem
        {
            internal string text;
            internal Font font;
            internal RectangleF rect;
            internal StringFormat format;
            internal Color color;
        }

        private class FillItem
        {
            internal RectangleF rect;
            internal Color color;
        }

        private class LineItem
        {
            internal PointF from;
            internal PointF to;
            internal float width;
            internal DashStyle dash;
        }

        #region プロパティ

        internal Document Document
        {
            set
            {
                document = value;
            }
        }

        internal ViewGraphics ViewGraphics
        {
            set
            {
                viewGraphics = value;
            }
        }

        internal Rectangle ViewBounds
        {
            set
            {
                viewBounds = value;
            }
        }

        internal Rectangle InvalidArea
        {
            set
            {
                invalidArea = value;
            }
        }

        internal Point Offset
        {
            set
            {
                offset = value;
            }
        }

        internal int ShowReportFrame
        {
            get
            {
                return showReportFrame;
            }
            set
            {
                showReportFrame = value;
            }
        }

        internal bool OverFit
        {
            set
            {
                overFit = value;
            }
        }

        internal bool ReCalc
        {
            set
            {
                reCalc = value;
            }
        }

        internal int ViewPage
        {
            set
            {
                viewPage = value;
            }
        }

        #endregion

        internal void SetDpi(int x, int y)
        {
            // Calc converts points to dots with the dpi, so any dpi change invalidates cached
            // positions.
            reCalc |= (x != dpiX || y != dpiY);
            dpiX = x;
            dpiY = y;
        }

        /// <summary>
        /// ズーム率（画面のピクセル = ドット * zoom / 100）と帳票の拡大縮小率を設定します。
        /// </summary>
        internal void SetZoom(int zoom, int scale)
        {
            // Scale changes cell positions and font sizes, so it forces a rebuild; zoom alone does
            // not.
            reCalc |= (scale != this.scale);
            this.zoom = zoom;
            this.scale = scale;
        }

        internal static Size MeasureText(Graphics g, string text, Font font)
        {
            // The typographic format measures without the default padding, and Ceiling rounds up
            // so the width is never understated.
            return Size.Ceiling(g.MeasureString(text, font, new PointF(0, 0), StringFormat.GenericTypographic));
        }

        #region 割り付け

        /// <summary>
        /// 帳票を現在の解像度と用紙でページに割り付け、帳票の pageInfo が選ぶページを pageArray
        /// に加えます。加えたページ数を返します。ページは下へ、次に右へ数えます。
        /// </summary>
        internal int MakeItem(ViewData vd, int reportIndex, ref List<PageData> pageArray)
        {
            vd.PageRectClear();
            // Orientation 0 is landscape, so the long paper side becomes the width; A4 landscape
            // gives width 2970 and height 2100.
            int width = (vd.orientation == 0) ? vd.paperInfo.Height : vd.paperInfo.Width;
            int height = (vd.orientation == 0) ? vd.paperInfo.Width : vd.paperInfo.Height;
            // Paper sizes are in tenths of a millimetre and an inch is 254 tenths; A4 portrait at
            // 96 dpi gives 2100 * 96 / 254 = 793 dots by integer division.
            vd.paperWidth = width * dpiX / 254;
            vd.paperHeight = height * dpiY / 254;
            // Margins are in inches; Width and Height hold the right and bottom margins, not a
            // size.
            vd.marginArea = new Rectangle((int)(vd.margins[0] * dpiX), (int)(vd.margins[1] * dpiY), (int)(vd.margins[2] * dpiX), (int)(vd.margins[3] * dpiY));
            double roomX = vd.paperWidth - vd.marginArea.X - vd.marginArea.Width;
            double roomY = vd.paperHeight - vd.marginArea.Y - vd.marginArea.Height;
            if (vd.fitToPage)
            {
                // 次のページ数に合わせるときは、印刷範囲が横 fitWidth、縦 fitHeight ページ (0 は制限なし)
                // に収まる最大の率 (100 % まで、Excel と同じく 10 % から) を拡大縮小率にします。
                vd.scale = 100;
                // Steps down one percent at a time until both directions need no more pages than
                // asked, or 10 % is reached. Example: fitWidth 1 with two column bands at 100 %
                // keeps lowering the scale until one band holds all columns.
                while (vd.scale > 10 && (vd.fitWidth != 0 && Bands(vd.columnWidths, vd.printArea.Left, vd.printArea.Right, dpiX / 72.0 * vd.scale / 100.0, roomX, vd.columnBreaks).Count > vd.fitWidth
                    || vd.fitHeight != 0 && Bands(vd.rowHeights, vd.printArea.Top, vd.printArea.Bottom, dpiY / 72.0 * vd.scale / 100.0, roomY, vd.rowBreaks).Count > vd.fitHeight))
                {
                    vd.scale--;
                }
            }
            // Dots per point at the chosen scale; at 96 dpi and 100 % this is 1.333.
            double kx = dpiX / 72.0 * vd.scale / 100.0;
            double ky = dpiY / 72.0 * vd.scale / 100.0;
            double total = 0;
            for (int c = vd.printArea.Left; c < vd.printArea.Right; c++)
            {
                total += vd.columnWidths[c] * kx;
            }
            // Example: columns totalling 1000 dots with 800 dots of room give fitScale 0.8; rows
            // use the same factor so proportions are kept.
            vd.fitScale = (overFit && total > roomX) ? roomX / total : 1.0;
            List<int[]> columns = Bands(vd.columnWidths, vd.printArea.Left, vd.printArea.Right, kx * vd.fitScale, roomX, vd.columnBreaks);
            List<int[]> rows = Bands(vd.rowHeights, vd.printArea.Top, vd.printArea.Bottom, ky * vd.fitScale, roomY, vd.rowBreaks);
            // Column bands are the outer loop, so pages run down first: with 2 column bands and 3
            // row bands, page 4 is column band 2, row band 1.
            foreach (int[] c in columns)
            {
                foreach (int[] r in rows)
                {
                    vd.pageRects.Add(new Rectangle(c[0], r[0], c[1] - c[0], r[1] - r[0]));
                }
            }
            vd.pageRectCount = vd.pageRects.Count;
            // pageRects keeps every page, but only pages the report's pageInfo selects enter
            // pageArray, each with its report index and 1-based page number.
            FromTo selected = new FromTo(document.ReportInfo[reportIndex].pageInfo);
            int count = 0;
            for (int page = 1; page <= vd.pageRectCount; page++)
            {
                if (selected.Check(page))
                {
                    pageArray.Add(new PageData(reportIndex, page));
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 列か行を、room に収まるところと改ページの列か行で区切ります。区切りごとに { 最初, 最後 + 1 }
        /// を返します。
        /// </summary>
        private static List<int[]> Bands(double[] sizes, int first, int end, double k, double room, List<int> breaks)
        {
            List<int[]> bands = new List<int[]>();
            int start = first;
            double used = 0;
            for (int i = first; i < end; i++)
            {
                double size = sizes[i] * k;
                // A hundredth of a dot of slack keeps a fitted width (OverFit) from breaking on rounding.
                if (i > start && used + size > room + 0.01)
                {
                    bands.Add(new int[] { start, i });
                    start = i;
                    used = 0;
                }
                used += size;
                // A manual break ends the band after item i, except after the last item, where it
                // would leave an empty band. Example: five sizes of 100, room 250, no breaks give
                // {0,2}, {2,4}, {4,5}.
                if (breaks.Contains(i) && i + 1 < end)
                {
                    bands.Add(new int[] { start, i + 1 });
                    start = i + 1;
                    used = 0;
                }
            }
            // The last band is always added, so an empty range still yields one band {first,
            // first}.
            bands.Add(new int[] { start, end });
            return bands;
        }

        /// <summary>
        /// 表示するページのセルの位置、文字、罫線を求めます。
        /// </summary>
        private void Calc(ViewData vd)
        {
            // Same report, same page and no invalidation: the cached lists are still valid.
            if (!reCalc && vd == itemData && viewPage == itemPage)
            {
                return;
            }
            reCalc = false;
            itemData = vd;
            itemPage = viewPage;
            texts.Clear();
            lines.Clear();
            fills.Clear();
            foreach (Font f in fonts.Values)
            {
                // Disposed before clearing, since the text items that used them are gone too.
                f.Dispose();
            }
            fonts.Clear();
            if (viewPage < 1 || viewPage > vd.pageRects.Count)
            {
                // An out-of-range page leaves every list and position array empty, so Draw paints
                // nothing.
                columnX = rowY = new float[0];
                return;
            }
            Rectangle page = vd.pageRects[viewPage - 1];
            // Combines the view scale with the OverFit factor from MakeItem so positions match the
            // layout.
            double k = scale / 100.0 * vd.fitScale;
            // Positions start at the left and top margins; each array has one more entry than the
            // page has columns or rows.
            columnX = Positions(vd.columnWidths, page.Left, page.Width, vd.marginArea.X, dpiX / 72.0 * k);
            rowY = Positions(vd.rowHeights, page.Top, page.Height, vd.marginArea.Y, dpiY / 72.0 * k);
            for (int r = page.Top; r < page.Bottom; r++)
            {
                for (int c = page.Left; c < page.Right; c++)
                {
                    CellData cd;
                    // Load stores only cells with text, a border or a fill, so missing keys have
                    // nothing to draw.
                    if (!vd.cells.TryGetValue(ViewData.Key(r, c), out cd))
                    {
                        continue;
                    }
                    RectangleF cell = Cell(page, c, r, 1, 1);
                    // Borders and fills are added for every cell, even inside a merged area; only
                    // text is limited to the top-left cell.
                    AddBorders(cell, cd.borders, dpiX / 72.0 * k);
                    if (!cd.fillColor.IsEmpty)
                    {
                        FillItem fill = new FillItem();
                        fill.rect = cell;
                        fill.color = cd.fillColor;
                        fills.Add(fill);
                    }
                    Rectangle merged = MergedArea(vd, c, r);
                    // Text is skipped for empty cells and for merged cells other than the top-left
                    // one, so merged text is drawn once.
                    if (cd.text.Length == 0 || !merged.IsEmpty && (merged.X != c || merged.Y != r))
                    {
                        continue;
                    }
                    TextItem t = new TextItem();
                    t.text = cd.text;
                    t.color = cd.fontColor;
                    // The key leaves out the scale, which is safe because the dictionary is
                    // emptied on each rebuild.
                    string key = cd.fontName + "/" + cd.fontSize + "/" + cd.fontStyle;
                    if (!fonts.TryGetValue(key, out t.font))
                    {
                        // Points become pixels at dpiY times the scale; the zoom is applied later
                        // by the transform.
                        t.font = new Font(cd.fontName, (float)(cd.fontSize * dpiY / 72.0 * k), cd.fontStyle, GraphicsUnit.Pixel);
                        fonts.Add(key, t.font);
                    }
                    t.format = new StringFormat();
                    t.format.Alignment = cd.horizontal;
                    t.format.LineAlignment = cd.vertical;
                    t.format.FormatFlags = cd.wrap ? 0 : StringFormatFlags.NoWrap;
                    // Merged text gets the merged range clipped to the page; other text may run
                    // into empty neighbours.
                    t.rect = merged.IsEmpty ? Overflow(vd, page, c, r, cell, cd, t.font) : Cell(page, c, r, merged.Width, merged.Height);
                    texts.Add(t);
                }
            }
        }

        /// <summary>
        /// 列 c、行 r を含む結合セルの範囲。結合していなければ Rectangle.Empty を返します。
        /// </summary>
        private static Rectangle MergedArea(ViewData vd, int c, int r)
        {
            foreach (Rectangle m in vd.mergedAreas)
            {
                if (m.Contains(c, r))
                {
                    return m;
                }
            }
            return Rectangle.Empty;
        }

        private static float[] Positions(double[] sizes, int first, int count, int start, double k)
        {
            float[] positions = new float[count + 1];
            double p = start;
            for (int i = 0; i <= count; i++)
            {
                positions[i] = (float)p;
                if (i < count)
                {
                    p += sizes[first + i] * k;
                }
            }
            return positions;
        }

        /// <summary>
        /// 列 c、行 r から columns 列、rows 行の範囲を、ページに収まる部分で返します。
        /// </summary>
        private RectangleF Cell(Rectangle page, int c, int r, int columns, int rows)
        {
            // Clips to the page edge. Example: page columns 5 to 9, c 8 and columns 4 give right =
            // min(12, 10) - 5 = 5, the page's right edge.
            int right = Math.Min(c + columns, page.Right) - page.Left;
            int bottom = Math.Min(r + rows, page.Bottom) - page.Top;
            return RectangleF.FromLTRB(columnX[c - page.Left], rowY[r - page.Top], columnX[right], rowY[bottom]);
        }

        /// <summary>
        /// 折り返さない文字がセルより長いとき、Excel のように空いている隣のセルへはみ出させます。
        /// </summary>
        private RectangleF Overflow(ViewData vd, Rectangle page, int c, int r, RectangleF cell, CellData cd, Font font)
        {
            // Wrapped text stays in its cell, and without device graphics there is nothing to
            // measure with.
            if (cd.wrap || viewGraphics == null)
            {
                return cell;
            }
            int width = MeasureText(viewGraphics.Graphics, cd.text, font).Width;
            int left = c;
            int right = c;
            // Widens one column per side per pass: left-aligned text only grows right,
            // right-aligned only left, centred text both ways; it stops at the page edge or a
            // neighbour with text.
            while (width > columnX[right + 1 - page.Left] - columnX[left - page.Left])
            {
                bool toLeft = cd.horizontal != StringAlignment.Near && left > page.Left && Empty(vd, r, left - 1);
                bool toRight = cd.horizontal != StringAlignment.Far && right + 1 < page.Right && Empty(vd, r, right + 1);
                if (!toLeft && !toRight)
                {
                    break;
                }
                left -= toLeft ? 1 : 0;
                right += toRight ? 1 : 0;
            }
            return Cell(page, left, r, right - left + 1, 1);
        }

        private static bool Empty(ViewData vd, int r, int c)
        {
            CellData cd;
            // A cell with only a border or fill still counts as empty, so text may run over it.
            return !vd.cells.TryGetValue(ViewData.Key(r, c), out cd) || cd.text.Length == 0;
        }

        private void AddBorders(RectangleF cell, BorderStyle[] borders, double k)
        {
            // Corners run bottom-left, top-left, top-right, bottom-right, so edge i from corner i
            // to i + 1 gives border 0 left, 1 top, 2 right and 3 bottom.
            PointF[] corners = { new PointF(cell.Left, cell.Bottom), new PointF(cell.Left, cell.Top), new PointF(cell.Right, cell.Top), new PointF(cell.Right, cell.Bottom) };
            for (int i = 0; i < 4; i++)
            {
                if (borders[i] == BorderStyle.None)
                {
                    continue;
                }
                LineItem l = new LineItem();
                l.from = corners[i];
                l.to = corners[(i + 1) % 4];
                string name = borders[i].ToString();
                // Widths are in points times k, dots per point: Medium styles and Double 1.5,
                // Thick 2.25, others 0.75; at 96 dpi and 100 % a thin line is 1 dot.
                l.width = (float)(k * (name.StartsWith("Medium") || borders[i] == BorderStyle.Double ? 1.5 : (borders[i] == BorderStyle.Thick ? 2.25 : 0.75)));
                // DashDotDot is tested before DashDot and Dash, since the shorter names are
                // contained in the longer ones.
                l.dash = name.Contains("DashDotDot") ? DashStyle.DashDotDot : (name.Contains("DashDot") ? DashStyle.DashDot : (name.Contains("Dash") ? DashStyle.Dash : (borders[i] == BorderStyle.Dotted || borders[i] == BorderStyle.Hair ? DashStyle.Dot : DashStyle.Solid)));
                lines.Add(l);
            }
        }

        #endregion

        #region 描画

        /// <summary>
        /// ページ ViewPage を、平行移動済みのプレビューのグラフィックスにズーム率で描きます。
        /// </summary>
        internal void OnPaint(ViewGraphics vg, ViewData vd, int x, int y, int currentPage, int allPage)
        {
            Calc(vd);
            float f = zoom / 100f;
            // The visible part in unzoomed dots: the translation and scroll offset are undone and
            // the size divided by the zoom factor; only text is culled by it.
            RectangleF visible = new RectangleF((-x - offset.X) / f, (-y - offset.Y) / f, viewBounds.Width / f, viewBounds.Height / f);
            Draw(vg, f, visible, ShowsFrame(ReportFrame.Preview));
        }

        /// <summary>
        /// ページ ViewPage をプリンタのグラフィックスに描きます。印字できない余白の分だけずらします。
        /// </summary>
        internal void OnPrint(ViewGraphics vg, ViewData vd, int printPage, int allPage)
        {
            Calc(vd);
            Graphics g = vg.Graphics;
            GraphicsState state = g.Save();
            // Text lands where the shapes do only with the page unit in points (libgdiplus).
            g.PageUnit = GraphicsUnit.Point;
            // Converts the dot coordinates that Draw uses into the point page unit.
            g.ScaleTransform(72f / dpiX, 72f / dpiY);
            if (!originAtPaper)
            {
                // Shifts by the unprintable margin so dot coordinates stay measured from the paper
                // corner.
                g.TranslateTransform(-invalidArea.X, -invalidArea.Y);
            }
            // The whole paper counts as visible, so no text is culled when printing.
            Draw(vg, zoom / 100f, new RectangleF(0, 0, vd.paperWidth, vd.paperHeight), ShowsFrame(ReportFrame.Print));
            g.Restore(state);
        }

        /// <summary>
        /// 帳票の枠組み（セルの格子）をこの出力に描くかどうか
        /// </summary>
        private bool ShowsFrame(ReportFrame output)
        {
            return showReportFrame == (int)ReportFrame.All || showReportFrame == (int)output;
        }

        private void Draw(ViewGraphics vg, float f, RectangleF visible, bool frame)
        {
            Graphics g = vg.Graphics;
            GraphicsState state = g.Save();
            // Zoom is applied as a transform, so the cached dot positions are reused at any zoom.
            g.ScaleTransform(f, f);
            if (frame && columnX.Length > 1 && rowY.Length > 1)
            {
                // A zero-width pen draws the thinnest line whatever the transform.
                using (Pen grid = new Pen(Color.LightGray, 0))
                {
                    foreach (float x in columnX)
                    {
                        vg.DrawLine(grid, x, rowY[0], x, rowY[rowY.Length - 1]);
                    }
                    foreach (float y in rowY)
                    {
                        vg.DrawLine(grid, columnX[0], y, columnX[columnX.Length - 1], y);
                    }
                }
            }
            // Fills first, then borders, then text, so lines stay above fills and text on top.
            foreach (FillItem fill in fills)
            {
                vg.FillRectangle(fill.color, fill.rect);
            }
            foreach (LineItem l in lines)
            {
                using (Pen pen = new Pen(Color.Black, l.width))
                {
                    pen.DashStyle = l.dash;
                    vg.DrawLine(pen, l.from.X, l.from.Y, l.to.X, l.to.Y);
                }
            }
            foreach (TextItem t in texts)
            {
                if (t.rect.IntersectsWith(visible))
                {
                    vg.DrawText(t.text, t.font, t.color, t.rect, t.format);
                }
            }
            g.Restore(state);
        }

        #endregion

        #region PDF

        /// <summary>
        /// 最初の reportCount 帳票の全ページを PDF にします。
        /// </summary>
        internal ErrorNo SavePdf(Stream stream, int reportCount)
        {
            return SavePages(stream, 0, reportCount);
        }

        /// <summary>
        /// 帳票 reportIndex から reportCount 帳票のページを PDF にします。
        /// </summary>
        internal ErrorNo SavePdf(Stream stream, int reportCount, int reportIndex)
        {
            return SavePages(stream, reportIndex, reportCount);
        }

        private ErrorNo SavePages(Stream stream, int first, int count)
        {
            // Saved here and restored at the end, because each PDF page changes the view page and
            // scale.
            int saveViewPage = viewPage;
            int saveZoom = zoom;
            int saveScale = scale;
            ErrorNo err = ErrorNo.NoError;
            List<PageData> pages = new List<PageData>();
            for (int i = first; i < first + count; i++)
            {
                // Lays out every requested report first, so the page list and its total are known
                // before any page is drawn.
                MakeItem(document.ViewData[i], i, ref pages);
            }
            PdfWriter pdf = new PdfWriter(stream);
            try
            {
                for (int n = 0; n < pages.Count && err == ErrorNo.NoError; n++)
                {
                    ViewData vd = document.ViewData[pages[n].sheetNo];
                    viewPage = pages[n].pageNo;
                    // Zoom 100 and the report's own scale draw the bitmap one-to-one in dots.
                    SetZoom(100, vd.scale);
                    // The bitmap is the whole paper in dots at the current dpi, cleared to white
                    // before drawing.
                    using (Bitmap bitmap = new Bitmap(vd.paperWidth, vd.paperHeight, PixelFormat.Format24bppRgb))
                    {
                        bitmap.SetResolution(dpiX, dpiY);
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.White);
                            g.PageUnit = GraphicsUnit.Pixel;
                            Calc(vd);
                            Draw(new ViewGraphics(g, GraphicsMode.gde), 1f, new RectangleF(0, 0, vd.paperWidth, vd.paperHeight), ShowsFrame(ReportFrame.Print));
                        }
                        pdf.AddPage(bitmap, dpiX, dpiY);
                    }
                    PDFPageSavedEventArgs e = new PDFPageSavedEventArgs(n + 1, pages.Count);
                    if (PDFPageSaved != null)
                    {
                        PDFPageSaved(this, e);
                    }
                    // The Stop flag is checked after each page; the loop ends and the PDF is not
                    // closed.
                    if (e.Stop)
                    {
                        err = ErrorNo.UserCancel;
                    }
                }
                if (err == ErrorNo.NoError)
                {
                    pdf.Close();
                }
            }
            catch (IOException)
            {
                err = ErrorNo.WriteFileError;
            }
            viewPage = saveViewPage;
            SetZoom(saveZoom, saveScale);
            // Forces a rebuild, since the cache still holds the last PDF page.
            reCalc = true;
            return err;
        }

        #endregion
    }
}
