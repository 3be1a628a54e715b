namespace JalvoRia.VBReport
{
    /// <summary>
    /// ツールバーの大きさを表します。
    /// </summary>
    public enum ToolBarIcon
    {
        /// <summary>
        /// 小さいアイコン
        /// </summary>
        SmallIcon = 0,
        /// <summary>
        /// 中ぐらいの大きさのアイコン
        /// </summary>
        MiddleIcon = 1,
        /// <summary>
        /// 大きいアイコン
        /// </summary>
        LargeIcon = 2
    }
}
