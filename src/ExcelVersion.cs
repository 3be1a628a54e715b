namespace JalvoRia.VBReport
{
    /// <summary>
    /// 保存する Excel ファイルの形式を表します。
    /// </summary>
    public enum ExcelVersion
    {
        /// <summary>
        /// Excel 97-2003 ブック (.xls)
        /// </summary>
        Excel2003 = 0,
        /// <summary>
        /// Excel ブック (.xlsx)
        /// </summary>
        Excel2007
    }
}
