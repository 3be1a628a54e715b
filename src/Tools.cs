namespace JalvoRia.VBReport
{
    internal static class Tools
    {
        /// <summary>
        /// プリンタドライバ定義の用紙コードの始まり (DMPAPER_USER)
        /// </summary>
        internal const int MaxPaper = 256;

        /// <summary>
        /// a / b を四捨五入します。
        /// </summary>
        internal static int Round5(double a, double b)
        {
            return (int)System.Math.Floor(a / b + 0.5);
        }
    }
}
