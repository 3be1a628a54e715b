/*
 * Event data for one written PDF page. The page number and total are fixed at construction; Stop
 * is the only member that can change afterwards.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// PDF の 1 ページを書いたときのデータです。Stop を true にすると保存を中止します。
    /// </summary>
    internal class PDFPageSavedEventArgs : System.EventArgs
    {
        private int pageNumber;
        private int totalPage;
        private bool stop;

        /// <summary>
        /// Stop is not a constructor parameter, so every new instance starts with Stop false.
        /// </summary>
        internal PDFPageSavedEventArgs(int pageNumber, int totalPage)
        {
            this.pageNumber = pageNumber;
            this.totalPage = totalPage;
        }

        internal int PageNumber
        {
            get
            {
                return pageNumber;
            }
        }

        internal int TotalPage
        {
            get
            {
                return totalPage;
            }
        }

        internal bool Stop
        {
            get
            {
                return stop;
            }
            set
            {
                stop = value;
            }
        }
    }
}
