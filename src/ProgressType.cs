namespace JalvoRia.VBReport
{
    /// <summary>
    /// 進行中の処理の種類を表します。
    /// </summary>
    public enum ProgressType
    {
        /// <summary>
        /// 印刷
        /// </summary>
        Print = 0,
        /// <summary>
        /// 保存
        /// </summary>
        Save
    }
}
