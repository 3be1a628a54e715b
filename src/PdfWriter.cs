/*
 * Writes a PDF 1.4 file in one pass. Each AddPage call writes an image object, a content stream
 * and a page object at once, and records each object's byte offset. Objects 1 and 2, the catalog
 * and the page tree, are reserved at the start because every page names 2 0 R as its parent. Close
 * writes those two objects, then the cross-reference table built from the recorded offsets. Call
 * AddPage for each page, then Close once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// ページの画像を 1 ページずつ JPEG で埋め込む、最小限の PDF を書きます。
    /// </summary>
    internal class PdfWriter
    {
        private Stream stream;
        /// <summary>
        /// Byte count written so far, tracked here rather than read from the stream. The offsets
        /// are only correct if writing starts at the stream's beginning.
        /// </summary>
        private long position;
        private List<long> offsets = new List<long>();      // オブジェクト番号 - 1 の位置
        /// <summary>
        /// Object numbers of the page objects in the order they were added, used for the Kids
        /// array.
        /// </summary>
        private List<int> pages = new List<int>();

        internal PdfWriter(Stream stream)
        {
            this.stream = stream;
            Write("%PDF-1.4\n");
            offsets.Add(0);                                 // 1: Catalog（最後に書く）
            offsets.Add(0);                                 // 2: Pages（最後に書く）
        }

        private void Write(string s)
        {
            Write(Encoding.ASCII.GetBytes(s));
        }

        private void Write(byte[] b)
        {
            stream.Write(b, 0, b.Length);
            position += b.Length;
        }

        /// <summary>
        /// Begin(0) takes the next free object number, while a non-zero number fills a reserved
        /// slot. Either way it records the offset before the obj header. For example, the first
        /// Begin(0) after the constructor returns 3.
        /// </summary>
        private int Begin(int number)
        {
            if (number == 0)
            {
                offsets.Add(0);
                number = offsets.Count;
            }
            offsets[number - 1] = position;
            Write(number + " 0 obj\n");
            return number;
        }

        /// <summary>
        /// 画像を dpi の大きさで 1 ページにします。
        /// </summary>
        internal void AddPage(Bitmap page, int dpiX, int dpiY)
        {
            byte[] jpeg;
            using (MemoryStream ms = new MemoryStream())
            {
                ImageCodecInfo codec = null;
                // The loop keeps the last image encoder whose format is JPEG.
                foreach (ImageCodecInfo c in ImageCodecInfo.GetImageEncoders())
                {
                    if (c.FormatID == ImageFormat.Jpeg.Guid)
                    {
                        codec = c;
                    }
                }
                EncoderParameters quality = new EncoderParameters(1);
                // Sets JPEG quality to 90 on a 0 to 100 scale.
                quality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L);
                page.Save(ms, codec, quality);
                jpeg = ms.ToArray();
            }
            // Page size in points is pixels × 72 / dpi; for example, 1700 pixels at 200 dpi gives
            // 612 points.
            float width = page.Width * 72f / dpiX;
            float height = page.Height * 72f / dpiY;
            int image = Begin(0);
            // Width and Height are pixel counts and Length is the JPEG byte count; DCTDecode lets
            // a reader decode the embedded JPEG as it is.
            Write(string.Format("<< /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {2} >>\nstream\n", page.Width, page.Height, jpeg.Length));
            Write(jpeg);
            Write("\nendstream\nendobj\n");
            // Scales the one-unit image square to the full page. The invariant culture keeps '.'
            // as decimal separator, and 0.## rounds to at most two decimals.
            string content = string.Format(System.Globalization.CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} 0 0 cm /Im Do Q", width, height);
            int contents = Begin(0);
            // Length is a character count, which equals the byte count because the content is pure
            // ASCII.
            Write(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream\nendobj\n", content.Length, content));
            // Each page uses three consecutive objects, image, content and page; the first page is
            // objects 3, 4 and 5.
            pages.Add(Begin(0));
            Write(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /XObject << /Im {2} 0 R >> >> /Contents {3} 0 R >>\nendobj\n", width, height, image, contents));
        }

        /// <summary>
        /// ページの一覧と相互参照表を書いて PDF を閉じます。ストリームは閉じません。
        /// </summary>
        internal void Close()
        {
            Begin(1);
            Write("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            Begin(2);
            StringBuilder kids = new StringBuilder();
            foreach (int page in pages)
            {
                kids.Append(page + " 0 R ");
            }
            Write("<< /Type /Pages /Kids [" + kids.ToString().TrimEnd() + "] /Count " + pages.Count + " >>\nendobj\n");
            long xref = position;
            // The table starts at object 0, the head of the free list, so it has offsets.Count + 1
            // entries. Each entry line is exactly 20 bytes, with a ten-digit offset.
            StringBuilder sb = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                sb.Append(offset.ToString("0000000000") + " 00000 n \n");
            }
            // startxref gives the byte offset of the xref keyword, captured before the table was
            // written.
            sb.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            Write(sb.ToString());
            // Flush pushes any buffered bytes to the underlying stream.
            stream.Flush();
        }
    }
}
