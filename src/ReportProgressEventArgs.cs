/*
 * Carries the progress of a print or save run to Progress handlers: the kind of work, the steps
 * done and the total. Every value except Stop is fixed at construction; Stop is the only one a
 * handler can change, and the raiser reads it back afterwards to decide whether to cancel.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// Progress イベントのデータです。Stop を true にすると処理を中止します。
    /// </summary>
    public class ReportProgressEventArgs : System.EventArgs
    {
        private ProgressType type;
        private int count;
        private int total;
        private bool stop;

        public ReportProgressEventArgs(ProgressType type, int count, int total, bool stop)
        {
            this.type = type;
            this.count = count;
            this.total = total;
            this.stop = stop;
        }

        public ProgressType Type
        {
            get
            {
                return type;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
        }

        public int Total
        {
            get
            {
                return total;
            }
        }

        /// <summary>
        /// Writable so a handler can request cancellation through the same instance it was given.
        /// </summary>
        public bool Stop
        {
            get
            {
                return stop;
            }
            set
            {
                stop = value;
            }
        }
    }

    public delegate void ReportProgressEventHandler(object sender, ReportProgressEventArgs e);
}
