/*
 * Plain pair linking one preview page to its report and its page within that report; the
 * constructor sets the fields and callers read them directly.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// プレビューの通しページから帳票とそのページへの参照です。
    /// </summary>
    internal class PageData
    {
        internal int sheetNo;                   // 帳票番号（0 から）
        internal int pageNo;                    // 帳票内のページ番号（1 から）

        internal PageData(int sheetNo, int pageNo)
        {
            this.sheetNo = sheetNo;
            this.pageNo = pageNo;
        }
    }
}
