namespace JalvoRia.VBReport
{
    /// <summary>
    /// 帳票ごとの作業ファイルとページの情報です。
    /// </summary>
    internal class ReportInfo
    {
        internal string fileName = "";          // 帳票だけを保存した作業ファイル
        internal bool isSaved;                  // 作業ファイルを保存済み
        internal bool isReload;                 // 作業ファイルを Excel で再計算して読み直し済み
        internal int realPageCount;             // 帳票のページ数
        internal string pageInfo = "1-";        // 表示・出力するページの範囲
    }
}
