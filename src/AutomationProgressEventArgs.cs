/*
 * Holds progress data for ExcelAutomation.AutomationProgress handlers: the kind of step, how many
 * are done and how many there are in all. All three values are fixed at construction and exposed
 * read-only.
 */
namespace JalvoRia.VBReport
{
    /// <summary>
    /// Excel オートメーションの進行状況です。
    /// </summary>
    internal class AutomationProgressEventArgs : System.EventArgs
    {
        private ProgressType type;
        private int count;
        private int total;

        /// <summary>
        /// count and total are stored as given; nothing here checks that count is within total or
        /// that total is non-zero.
        /// </summary>
        internal AutomationProgressEventArgs(ProgressType type, int count, int total)
        {
            this.type = type;
            this.count = count;
            this.total = total;
        }

        internal ProgressType Type
        {
            get
            {
                return type;
            }
        }

        internal int Count
        {
            get
            {
                return count;
            }
        }

        internal int Total
        {
            get
            {
                return total;
            }
        }
    }
}
