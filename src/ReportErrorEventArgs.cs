/*
 * Carries the ErrorNo of an Error event; the value is fixed at construction and read-only, and
 * ReportErrorEventHandler is the matching handler signature.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// Error イベントのデータです。
    /// </summary>
    public class ReportErrorEventArgs : System.EventArgs
    {
        private ErrorNo errorNo;

        public ReportErrorEventArgs(ErrorNo errorNo)
        {
            this.errorNo = errorNo;
        }

        public ErrorNo ErrorNo
        {
            get
            {
                return errorNo;
            }
        }
    }

    public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);
}
