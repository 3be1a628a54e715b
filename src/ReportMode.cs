namespace JalvoRia.VBReport
{
    /// <summary>
    /// ドキュメントの保存モードを表します。
    /// </summary>
    public enum ReportMode
    {
        /// <summary>
        /// ドキュメントをまとめて保存します。
        /// </summary>
        Batch = 0,
        /// <summary>
        /// 帳票ごとに Excel を通して保存します。
        /// </summary>
        Realtime
    }
}
