namespace JalvoRia.VBReport
{
    /// <summary>
    /// 保存種別を表します。
    /// </summary>
    public enum SaveKind
    {
        /// <summary>
        /// Excel、PDFの両方の保存を行います。
        /// </summary>
        All = 0,
        /// <summary>
        /// Excelのみ保存を行います。
        /// </summary>
        ExcelOnly,
        /// <summary>
        /// PDFのみ保存を行います。
        /// </summary>
        PdfOnly
    }
}
