namespace JalvoRia.VBReport.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalvoRia.VBReport.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup 操作の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「全て」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「全ページ分」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AllPage {
            get {
                return ResourceManager.GetString("AllPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Aside」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Aside {
            get {
                return ResourceManager.GetString("Aside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Busy」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Busy {
            get {
                return ResourceManager.GetString("Busy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「キャンセル」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷をキャンセルしますか?」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CancelMessage {
            get {
                return ResourceManager.GetString("CancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「コメント」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「部数」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Copies {
            get {
                return ResourceManager.GetString("Copies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷部数」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CopiesTitle {
            get {
                return ResourceManager.GetString("CopiesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「扉が開いています。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string DoorOpen {
            get {
                return ResourceManager.GetString("DoorOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エラー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「例」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Excel帳票印刷」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExcelAutomation {
            get {
                return ResourceManager.GetString("ExcelAutomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Excel」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExcelMode {
            get {
                return ResourceManager.GetString("ExcelMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Excel/PDFファイルに帳票ビューアで表示しているドキュメントを保存します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExcelPDFToolTip {
            get {
                return ResourceManager.GetString("ExcelPDFToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Excelファイルに帳票ビューアで表示しているドキュメントを保存します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ExcelToolTip {
            get {
                return ResourceManager.GetString("ExcelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「最初の頁を表示」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FirstToolTip {
            get {
                return ResourceManager.GetString("FirstToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「初期化中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Initializing {
            get {
                return ResourceManager.GetString("Initializing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷中のみエラーなど」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string IOActive {
            get {
                return ResourceManager.GetString("IOActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「種類」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Kind {
            get {
                return ResourceManager.GetString("Kind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「最後の頁を表示」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LastToolTip {
            get {
                return ResourceManager.GetString("LastToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「縦」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Lengthwise {
            get {
                return ResourceManager.GetString("Lengthwise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「手差し給紙要求」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ManualFeed {
            get {
                return ResourceManager.GetString("ManualFeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「表示メッセージ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageTitle {
            get {
                return ResourceManager.GetString("MessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「確認メッセージ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageTitle1 {
            get {
                return ResourceManager.GetString("MessageTitle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「次のページへ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「次の頁を表示」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NextToolTip {
            get {
                return ResourceManager.GetString("NextToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「なし」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「N/A」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「トナー切れ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoToner {
            get {
                return ResourceManager.GetString("NoToner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「オフライン。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Offline {
            get {
                return ResourceManager.GetString("Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「再試行中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Offline2 {
            get {
                return ResourceManager.GetString("Offline2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「OK」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「メモリー不足」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutOfMemory {
            get {
                return ResourceManager.GetString("OutOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「排紙ビンが満杯です。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string OutputBinFull {
            get {
                return ResourceManager.GetString("OutputBinFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「頁置き」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PagePunt {
            get {
                return ResourceManager.GetString("PagePunt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ページ設定」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PageSettingTitle {
            get {
                return ResourceManager.GetString("PageSettingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ページ設定ダイアログを表示」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PageToolTip {
            get {
                return ResourceManager.GetString("PageToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「用紙」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PaperInfo {
            get {
                return ResourceManager.GetString("PaperInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「横」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PaperInfoH {
            get {
                return ResourceManager.GetString("PaperInfoH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「縦」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PaperInfoV {
            get {
                return ResourceManager.GetString("PaperInfoV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「用紙銃詰まり」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PaperJam {
            get {
                return ResourceManager.GetString("PaperJam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「用紙切れ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PaperOut {
            get {
                return ResourceManager.GetString("PaperOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「用紙が正しく収められていません。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PaperProblem {
            get {
                return ResourceManager.GetString("PaperProblem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「一時中断中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Paused {
            get {
                return ResourceManager.GetString("Paused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「pdfファイル(*.pdf)|*.pdf」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PDFFilter {
            get {
                return ResourceManager.GetString("PDFFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「PDFファイルに帳票ビューアで表示しているドキュメントを保存します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PDFToolTip {
            get {
                return ResourceManager.GetString("PDFToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「削除待機中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PendingDeletion {
            get {
                return ResourceManager.GetString("PendingDeletion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「配置」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Place {
            get {
                return ResourceManager.GetString("Place", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「省電力モード」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PowerSave {
            get {
                return ResourceManager.GetString("PowerSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「前のページへ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Prev {
            get {
                return ResourceManager.GetString("Prev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「前の頁を表示」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrevToolTip {
            get {
                return ResourceManager.GetString("PrevToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷部数」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintCopies {
            get {
                return ResourceManager.GetString("PrintCopies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷部数」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintCopiesTitle {
            get {
                return ResourceManager.GetString("PrintCopiesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷設定」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintDialogTitle {
            get {
                return ResourceManager.GetString("PrintDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「プリンタ」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrinterName {
            get {
                return ResourceManager.GetString("PrinterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「プリンタ設定」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrinterSettingTitle {
            get {
                return ResourceManager.GetString("PrinterSettingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「帳票印刷」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrinterTitle {
            get {
                return ResourceManager.GetString("PrinterTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Printing {
            get {
                return ResourceManager.GetString("Printing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「現在印刷中です。
        ///中止しますか？」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintingMessage {
            get {
                return ResourceManager.GetString("PrintingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷設定」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintSettingTitle {
            get {
                return ResourceManager.GetString("PrintSettingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「帳票ビューアで表示しているドキュメントを印刷します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string PrintToolTip {
            get {
                return ResourceManager.GetString("PrintToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「処理中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「帳票印刷プレビュー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressTitle {
            get {
                return ResourceManager.GetString("ProgressTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「帳票印刷プレビュー」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ProgressTitle1 {
            get {
                return ResourceManager.GetString("ProgressTitle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「属性」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Property {
            get {
                return ResourceManager.GetString("Property", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Ready」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「拡大縮小率を縮小方向に変更して再表示します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ReduceToolTip {
            get {
                return ResourceManager.GetString("ReduceToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「保存」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ドキュメントを保存」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SaveToolTip {
            get {
                return ResourceManager.GetString("SaveToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「保存中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SavingMessage {
            get {
                return ResourceManager.GetString("SavingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ページを選択」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SelectPage {
            get {
                return ResourceManager.GetString("SelectPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「印刷環境不明」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ServerUnknown {
            get {
                return ResourceManager.GetString("ServerUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「設定」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「拡大縮小率を拡大方向に変更して再表示します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SpreadToolTip {
            get {
                return ResourceManager.GetString("SpreadToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「状態」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「トナー残少」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string TonerLow {
            get {
                return ResourceManager.GetString("TonerLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ユーザ要因
        ///（用紙トレイエラー、カバー未設定等）」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string UserIntervention {
            get {
                return ResourceManager.GetString("UserIntervention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「全ページ表示状態を変更します。」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ViewModeToolTip {
            get {
                return ResourceManager.GetString("ViewModeToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ビューアで表示」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ViewPage {
            get {
                return ResourceManager.GetString("ViewPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ウエイト」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Wait {
            get {
                return ResourceManager.GetString("Wait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「待機中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Waiting {
            get {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「ウォームアップ中」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarmingUp {
            get {
                return ResourceManager.GetString("WarmingUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Excel ブック (*.xls)|*.xls|Excel 97-2003 ブック (*.xls)|*.xls」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string XlsFilter {
            get {
                return ResourceManager.GetString("XlsFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Excel ブック (*.xlsx)|*.xlsx」 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string XlsxFilter {
            get {
                return ResourceManager.GetString("XlsxFilter", resourceCulture);
            }
        }
    }
}
