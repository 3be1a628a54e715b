namespace JalvoRia.VBReport
{
    /// <summary>
    /// 描画に使う API を表します。
    /// </summary>
    internal enum GraphicsMode
    {
        /// <summary>
        /// GDI+
        /// </summary>
        gde = 0
    }
}
