/*
 * Mutable holder for one paper size: a kind code, a display name, a width and a height. Every
 * property is a plain get and set with no checks, so zero or negative sizes pass through
 * unchanged.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// 用紙の情報です。寸法は 0.1 mm 単位です。
    /// </summary>
    internal class PaperInfo
    {
        private short kind;
        private string paperName;
        /// <summary>
        /// Example: a width of 2100 in 0.1 mm units is 210 mm.
        /// </summary>
        private int width;
        private int height;

        internal short Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }

        internal string PaperName
        {
            get
            {
                return paperName;
            }
            set
            {
                paperName = value;
            }
        }

        internal int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        internal int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
    }
}
