namespace JalvoRia.VBReport
{
    /// <summary>
    /// 用紙の情報です。寸法は 0.1 mm 単位です。
    /// </summary>
    internal class PaperInfo
    {
        internal short Kind { get; set; }
        internal string PaperName { get; set; }
        internal int Width { get; set; }
        internal int Height { get; set; }
    }
}
