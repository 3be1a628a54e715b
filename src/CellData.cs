/*
 * Reads one NPOI cell and keeps the text it would display and the formatting needed to draw it
 * with System.Drawing. The constructor formats the value through the shared DataFormatter and
 * formula evaluator. If evaluation throws, it falls back to the result cached with the formula. It
 * then maps font, alignment, wrapping, borders and colours onto GDI+ types. The resolved result
 * type drives the General alignment choice, so a formula cell is aligned by what it returns rather
 * than as a formula.
 */
using System.Drawing;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// 表示するセル 1 つの文字列と書式です。
    /// </summary>
    internal class CellData
    {
        internal string text;                           // Excel の表示どおりの文字列
        internal string fontName;
        internal double fontSize;                       // ポイント
        internal FontStyle fontStyle;
        internal StringAlignment horizontal;
        internal StringAlignment vertical;
        internal bool wrap;
        internal BorderStyle[] borders;                 // 左、上、右、下
        internal Color fillColor;                       // 塗りつぶしの色 (Color.Empty : なし)
        internal Color fontColor;

        internal CellData(ICell cell, DataFormatter formatter, IFormulaEvaluator evaluator)
        {
            ICellStyle style = cell.CellStyle;
            IFont font = style.GetFont(cell.Sheet.Workbook);
            // type starts as the stored cell type; for a formula it is replaced by the evaluated
            // result type, so that a formula returning a number is right-aligned under General
            // alignment.
            CellType type = cell.CellType;
            try
            {
                text = formatter.FormatCellValue(cell, evaluator);
                if (type == CellType.Formula)
                {
                    type = evaluator.Evaluate(cell).CellType;
                }
            }
            catch
            {
                // A formula the evaluator cannot compute shows the value last saved with it.
                type = cell.CachedFormulaResultType;
                // Numeric results are reformatted with the cell's own format string, string
                // results are shown as stored, and booleans, errors and anything else show as an
                // empty string.
                text = (type == CellType.Numeric) ? formatter.FormatRawCellContents(cell.NumericCellValue, style.DataFormat, style.GetDataFormatString()) : (type == CellType.String ? cell.StringCellValue : "");
            }
            fontName = font.FontName;
            fontSize = font.FontHeightInPoints;
            // Regular is zero, so each missing attribute adds nothing to the OR. Any underline
            // kind maps to a single GDI+ underline.
            fontStyle = (font.IsBold ? FontStyle.Bold : FontStyle.Regular) | (font.IsItalic ? FontStyle.Italic : FontStyle.Regular) | (font.Underline != FontUnderlineType.None ? FontStyle.Underline : FontStyle.Regular);
            switch (style.Alignment)
            {
                case HorizontalAlignment.Center:
                // CenterSelection is drawn centred within this cell alone.
                case HorizontalAlignment.CenterSelection:
                    horizontal = StringAlignment.Center;
                    break;
                case HorizontalAlignment.Right:
                    horizontal = StringAlignment.Far;
                    break;
                case HorizontalAlignment.General:
                    // General alignment puts numbers on the right and everything else on the left.
                    horizontal = (type == CellType.Numeric) ? StringAlignment.Far : (type == CellType.Boolean || type == CellType.Error ? StringAlignment.Center : StringAlignment.Near);
                    break;
                // Every other alignment, including Left, is drawn left-aligned.
                default:
                    horizontal = StringAlignment.Near;
                    break;
            }
            // Top maps to Near and Center to Center; every other vertical alignment maps to Far,
            // the bottom edge.
            vertical = (style.VerticalAlignment == VerticalAlignment.Top) ? StringAlignment.Near : (style.VerticalAlignment == VerticalAlignment.Center ? StringAlignment.Center : StringAlignment.Far);
            wrap = style.WrapText;
            borders = new BorderStyle[] { style.BorderLeft, style.BorderTop, style.BorderRight, style.BorderBottom };
            // Only a solid foreground fill is drawn. Patterned fills and a fill with no colour
            // both give Color.Empty.
            fillColor = (style.FillPattern == FillPattern.SolidForeground) ? ToColor(style.FillForegroundColorColor, Color.Empty) : Color.Empty;
            // For .xlsx the colour comes straight from the XSSF font; otherwise it is looked up
            // through the .xls workbook palette. No colour resolves to black.
            fontColor = ToColor((font is XSSFFont) ? (IColor)((XSSFFont)font).GetXSSFColor() : ((HSSFFont)font).GetHSSFColor((HSSFWorkbook)cell.Sheet.Workbook), Color.Black);
        }

        /// <summary>
        /// NPOI の色 (パレットの番号の色か RGB) を返します。色がないときは none を返します。
        /// </summary>
        private static Color ToColor(IColor color, Color none)
        {
            byte[] rgb = (color == null) ? null : color.RGB;
            // Only the first three RGB bytes are used, and Color.FromArgb with three values gives
            // a fully opaque colour.
            return (rgb == null) ? none : Color.FromArgb(rgb[0], rgb[1], rgb[2]);
        }

        /// <summary>
        /// True as soon as any of the four sides has a style other than None.
        /// </summary>
        internal bool HasBorder
        {
            get
            {
                foreach (BorderStyle b in borders)
                {
                    if (b != BorderStyle.None)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
