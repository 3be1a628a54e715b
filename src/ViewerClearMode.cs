namespace JalvoRia.VBReport
{
    /// <summary>
    /// 再表示時のクリアモードを表します。
    /// </summary>
    public enum ViewerClearMode
    {
        /// <summary>
        /// 全てクリアします。
        /// </summary>
        All = 0,

        /// <summary>
        /// 表示中ドキュメントのみをクリアします。
        /// </summary>
        Document = 1
    }
}
