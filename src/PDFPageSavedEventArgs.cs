namespace JalvoRia.VBReport
{
    /// <summary>
    /// PDF の 1 ページを書いたときのデータです。Stop を true にすると保存を中止します。
    /// </summary>
    internal class PDFPageSavedEventArgs : System.EventArgs
    {
        internal int PageNumber { get; private set; }
        internal int TotalPage { get; private set; }
        internal bool Stop { get; set; }

        internal PDFPageSavedEventArgs(int pageNumber, int totalPage)
        {
            PageNumber = pageNumber;
            TotalPage = totalPage;
        }
    }
}
