using System.Drawing.Printing;

namespace JalvoRia.VBReport
{
    public partial class ViewerControl
    {
        /// <summary>
        /// 現在のプリンタ名の設定を読み込みます。初回は印刷ドキュメントのプリンタ設定を使います。
        /// </summary>
        internal void ReadPrinterSetting()
        {
            if (this.printerSettings == null)
            {
                this.printerSettings = this.printDocument.PrinterSettings;
            }
            this.pageSettings = this.printerSettings.DefaultPageSettings;
            this.printerResolution = this.pageSettings.PrinterResolution;
            this.paperSource = this.pageSettings.PaperSource;
        }

        /// <summary>
        /// 部数、部単位、両面、用紙の向きと大きさ、カラー、給紙、解像度を印刷ドキュメントに渡します。
        /// DEVMODE を使わずに設定するので Mono でも動きます。
        /// </summary>
        internal void SetDevMode()
        {
            PrinterSettings ps = this.printDocument.PrinterSettings;
            ps.Copies = this.copies;
            ps.Collate = this.collate;
            if (ps.CanDuplex)
            {
                ps.Duplex = this.printerSettings.Duplex;
            }
            // The page settings are built anew on the document's printer settings, so the print
            // graphics get this resolution (Mono falls back to 200 dpi otherwise).
            PageSettings page = new PageSettings(ps);
            page.Landscape = this.pageSettings.Landscape;
            page.PaperSize = this.pageSettings.PaperSize;
            page.Color = this.colorMode;
            page.PaperSource = this.paperSource;
            page.PrinterResolution = this.printerResolution;
            this.printDocument.DefaultPageSettings = page;
        }
    }
}
