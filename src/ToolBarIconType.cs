namespace JalvoRia.VBReport
{
    /// <summary>
    /// ツールバーのアイコンのタイプを表します。
    /// </summary>
    public enum ToolBarIconType
    {
        /// <summary>
        /// アイコンタイプ１
        /// </summary>
        Type1 = 0,
        /// <summary>
        /// アイコンタイプ２
        /// </summary>
        Type2 = 1
    }
}
