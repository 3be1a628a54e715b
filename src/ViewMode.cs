namespace JalvoRia.VBReport
{
    /// <summary>
    /// ドキュメントの表示モードを表します。
    /// </summary>
    internal enum ViewMode
    {
        /// <summary>
        /// プレビュー
        /// </summary>
        Preview = 0
    }
}
