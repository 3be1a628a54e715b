namespace JalvoRia.VBReport
{
    /// <summary>
    /// Excel オートメーションの進行状況です。
    /// </summary>
    internal class AutomationProgressEventArgs : System.EventArgs
    {
        internal ProgressType Type { get; private set; }
        internal int Count { get; private set; }
        internal int Total { get; private set; }

        internal AutomationProgressEventArgs(ProgressType type, int count, int total)
        {
            Type = type;
            Count = count;
            Total = total;
        }
    }
}
