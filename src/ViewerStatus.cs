namespace JalvoRia.VBReport
{
    /// <summary>
    /// ビューアの状態を表します。
    /// </summary>
    public enum ViewerStatus
    {
        /// <summary>
        /// 動作中以外
        /// </summary>
        Idling,
        /// <summary>
        /// 動作中
        /// </summary>
        Running,
        /// <summary>
        /// 印刷中
        /// </summary>
        Printing,
        /// <summary>
        /// 保存中
        /// </summary>
        Saving
    }
}
