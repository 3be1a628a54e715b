namespace JalvoRia.VBReport
{
    /// <summary>
    /// 作成するレポート帳票の動作モード指定の列挙型です。
    /// </summary>
    public enum ReportFrame
    {
        /// <summary>
        /// すべて
        /// </summary>
        All = 0,
        /// <summary>
        /// プレビュー
        /// </summary>
        Preview,
        /// <summary>
        /// 印刷
        /// </summary>
        Print,
        /// <summary>
        /// 処理なし
        /// </summary>
        None
    }
}
