namespace JalvoRia.VBReport
{
    /// <summary>
    /// 印刷ボタンの動作を表します。
    /// </summary>
    public enum PrintButtonMode
    {
        /// <summary>
        /// すぐに印刷します。
        /// </summary>
        DirectPrint = 0,
        /// <summary>
        /// メニューを表示します。
        /// </summary>
        MenuMode,
        /// <summary>
        /// 印刷ダイアログを表示します。
        /// </summary>
        PrintMode
    }
}
