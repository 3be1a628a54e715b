/*
 * Wraps a GDI+ Graphics together with a GraphicsMode so that views can draw through one object.
 * DrawText and FillRectangle create a solid brush of the given color for each call and dispose of
 * it before returning. DrawLine draws with the caller's Pen, which the caller still owns and must
 * dispose. The mode is only stored and returned here; nothing in this class reads it.
 */
using System.Drawing;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// View が描画に使うグラフィックスです。
    /// </summary>
    internal class ViewGraphics
    {
        private Graphics graphics;
        private GraphicsMode mode;

        internal ViewGraphics(Graphics graphics, GraphicsMode mode)
        {
            this.graphics = graphics;
            this.mode = mode;
        }

        internal Graphics Graphics
        {
            get
            {
                return graphics;
            }
        }

        internal GraphicsMode Mode
        {
            get
            {
                return mode;
            }
        }

        internal void DrawText(string text, Font font, Color color, RectangleF rect, StringFormat format)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                // The text is laid out inside rect, and the StringFormat controls its alignment,
                // wrapping and clipping within that box.
                graphics.DrawString(text, font, brush, rect, format);
            }
        }

        internal void FillRectangle(Color color, RectangleF rect)
        {
            using (SolidBrush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, rect);
            }
        }

        internal void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            graphics.DrawLine(pen, x1, y1, x2, y2);
        }
    }
}
