/*
 * Error codes numbered from 0 upward in declaration order; Document.GetErrorMessage turns each one
 * into a message.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// エラー番号を表します。
    /// </summary>
    public enum ErrorNo
    {
        NoError = 0,
        DocumentIsNull,
        ProcessingNow,
        ExcelNotInstall,
        ExcelVersionNotEqual,
        WriteFileError,
        UserCancel,
        ReportInfoNotOpen,
        OutputProcessingNow,
        NotSavedReportInfo,
        PrintCancel,
        PrintError,
        PrinterNotInstall
    }
}
