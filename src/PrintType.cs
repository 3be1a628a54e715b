namespace JalvoRia.VBReport
{
    /// <summary>
    /// 印刷ダイアログの印刷範囲を表します。
    /// </summary>
    public enum PrintType
    {
        /// <summary>
        /// 全ページ
        /// </summary>
        All = 0,
        /// <summary>
        /// 表示中のページ
        /// </summary>
        View,
        /// <summary>
        /// ページ指定
        /// </summary>
        Page,
        /// <summary>
        /// 範囲を選択しない
        /// </summary>
        Copy
    }
}
