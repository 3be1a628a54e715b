/*
 * Windows Forms control that previews a report Document and prints it or saves it as PDF or Excel.
 * Assigning Document starts Run on a worker thread, which lays sheets out into pageArray and
 * allPage under syncLock, while timer_Tick polls that progress and refreshes page, zoom and
 * buttons. SetPage and SetZoom clamp requests and pass them to SetInternalPage, SetInternalZoom
 * and ReCalcZoom, which pick the sheet and compute the View's zoom and centring offset. Output
 * methods wait in SyncOutputBefore, report progress through SetProgress and errors through
 * SetError, and printing may split into several jobs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using JalvoRia.VBReport.Properties;

namespace JalvoRia.VBReport
{
    public partial class ViewerControl : System.Windows.Forms.UserControl
    {
        #region ==========  Api  ==========

        #region   印刷
        /// <summary>
        /// Managed layout of the Win32 DEVMODE structure. It is declared sequential with an
        /// automatic character set, so each ByValTStr field holds 32 characters in the platform's
        /// character width. Field order and sizes must stay exactly as they are, because
        /// marshalling maps the members by position onto the native block.
        /// </summary>
        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal struct DEVMODE
        {
            /// <summary>
            /// Fixed 32-character device name; the marshaller cuts a longer name to this size.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
            internal string dmDeviceName;
            internal short dmSpecVersion;
            internal short dmDriverVersion;
            /// <summary>
            /// Size in bytes of the public part of the structure; native code uses it together with
            /// dmDriverExtra to find the private driver data that follows.
            /// </summary>
            internal short dmSize;
            internal short dmDriverExtra;
            /// <summary>
            /// Bit mask telling the driver which of the members below hold valid values.
            /// </summary>
            internal int dmFields;
            /// <summary>
            /// From here to dmPrintQuality are the printer members of the native union:
            /// orientation, paper code, paper length and width, scale, copies, paper source and
            /// print quality.
            /// </summary>
            internal short dmOrientation;
            /// <summary>
            /// Paper code of the standard paper; nonzero dmPaperLength and dmPaperWidth override
            /// the size it implies.
            /// </summary>
            internal short dmPaperSize;
            /// <summary>
            /// Paper length and width are in tenths of a millimetre, the same unit the printer's
            /// paper list uses.
            /// </summary>
            internal short dmPaperLength;
            internal short dmPaperWidth;
            internal short dmScale;
            internal short dmCopies;
            internal short dmDefaultSource;
            /// <summary>
            /// Horizontal resolution in dots per inch when positive; negative values are quality
            /// levels instead of a dpi.
            /// </summary>
            internal short dmPrintQuality;
            internal short dmColor;
            /// <summary>
            /// Duplex, vertical resolution, TrueType option and collation follow the quality member
            /// in the native order.
            /// </summary>
            internal short dmDuplex;
            internal short dmYResolution;
            internal short dmTTOption;
            internal short dmCollate;
            /// <summary>
            /// Fixed 32-character form name; like dmDeviceName it is cut to this size when
            /// marshalled.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
            internal string dmFormName;
            /// <summary>
            /// From here on the members mostly describe displays; a printer driver reads the colour
            /// management, media and dither members.
            /// </summary>
            internal short dmLogPixels;
            internal short dmBitsPerPel;
            internal int dmPelsWidth;
            internal int dmPelsHeight;
            internal int dmDisplayFlags;
            internal int dmDisplayFrequency;
            internal int dmICMMethod;
            internal int dmICMIntent;
            internal int dmMediaType;
            internal int dmDitherType;
            /// <summary>
            /// Reserved members, kept so the structure size matches the native definition.
            /// </summary>
            internal int dmReserved1;
            internal int dmReserved2;
            internal int dmPanningWidth;
            internal int dmPanningHeight;
        }

        /// <summary>
        /// Locks a movable global memory block, such as one holding a DEVMODE, and returns a
        /// pointer to its bytes; each lock must be paired with GlobalUnlock.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        /// <summary>
        /// Unlocks a block locked with GlobalLock; the pointer from GlobalLock must not be used
        /// afterwards.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        /// <summary>
        /// Reads one capability of a device context by index; the index constants below select dpi,
        /// printable size and physical offsets.
        /// </summary>
        [DllImport("gdi32.dll")]
        internal static extern int GetDeviceCaps(IntPtr hDC, int index);

        /// <summary>
        /// Frees a global memory block once it is no longer locked.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalFree(IntPtr hMem);

        /// <summary>
        /// Queries a printer driver by printer name; with a null output buffer it returns how many
        /// entries a capability has, which GetPaperInfo uses to size its buffers.
        /// </summary>
        [DllImport("winspool.drv")]
        private static extern int DeviceCapabilities(
            string device, string port, int capability, IntPtr outputBuffer, IntPtr deviceMode);


        #endregion    印刷

        #endregion ========== Api ==========

        #region ==========  定数定義  ==========
        //  DeviceCapabilities() で 排出可能ビン数のパラメータ、 MAX = 256
        private const int DC_PAPERS = 2;
        /// <summary>
        /// Capability that fills one 8-byte point per paper, width then height in tenths of a
        /// millimetre, read in that order by GetPaperInfo.
        /// </summary>
        private const int DC_PAPERSIZE = 3;
        /// <summary>
        /// Capability that fills one 64-character slot per paper name; GetPaperInfo allocates 64
        /// bytes per entry and reads each slot as an ANSI string.
        /// </summary>
        private const int DC_PAPERNAMES = 16;

        //	GetDeviceCaps
        private const int HORZRES = 8;       //水平方向の描画可能な幅
        private const int VERTRES = 10;      //垂直方向の描画可能な高さ
        private const int LOGPIXELSX = 88;   //画面等の1インチ当たりのドット数 （水平方向）
        private const int LOGPIXELSY = 90;   //画面等の1インチ当たりのドット数 （垂直方向）
        /// <summary>
        /// ChangeDevice combines the physical size and offset values with HORZRES and VERTRES to
        /// derive the four non-printable margins.
        /// </summary>
        private const int PHYSICALWIDTH = 110; //用紙全体の幅(物理的な位置)
        private const int PHYSICALHEIGHT = 111;//用紙全体の高さ（物理的な位置)
        private const int PHYSICALOFFSETX = 112;//水平方向の印字可能領域の印刷開始位置（物理的な位置）
        private const int PHYSICALOFFSETY = 113;//垂直方向の印字可能領域の印刷開始位置（物理的な位置）

        /// <summary>
        /// Besides shifting the page by this many pixels for its shadow frame, the value is the
        /// period used to align the hatch brush origin in previewControl_Paint.
        /// </summary>
        private const int offsetX = 8;                                  //仮想表示グレーバーの左端の開始位置
        private const int offsetY = 8;                                  //仮想表示グレーバーの上端の開始位置
        #endregion ========== 定数定義 =========

        #region ==========  Designerが作成したメンバ  ==========
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripSaveButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Scrolling drawing surface; its Paint event draws the page, and its ScrollPosition,
        /// ViewBounds and GetScrollBarSize feed the zoom and offset calculations.
        /// </summary>
        private PreviewControl previewControl;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripPrevButton;
        private System.Windows.Forms.ToolStripButton toolStripNextButton;
        /// <summary>
        /// Page number box; code that writes its Text detaches toolStripPageTextBox_TextChanged
        /// first so the write does not jump to that page.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox toolStripPageTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripZoomInButton;
        private System.Windows.Forms.ToolStripButton toolStripZoomOutButton;
        /// <summary>
        /// The first three items are the fit modes that the SelectedIndexChanged handler maps to
        /// -1, -2 and -3; the other items are fixed percentages.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolStripZoomComboBox;
        /// <summary>
        /// Its Filter string, built by SetFilter, also decides which save kinds
        /// toolStripSaveButton_Click offers.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        /// <summary>
        /// Shown instead of toolStripPrintButton when the print menu is wanted; SetPrintButton
        /// chooses between the two.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitPrintButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripPrintMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripSetPrinterMenuItem;
        /// <summary>
        /// UI-thread timer, set to 10 ms in InitializeComponent, that polls the layout thread's
        /// progress through timer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelPaperName;
        /// <summary>
        /// Plain print button; its Click is wired to the same handler as the split button's main
        /// part.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripPrintButton;
        private System.Windows.Forms.ToolStripButton toolStripFirstButton;
        private System.Windows.Forms.ToolStripButton toolStripLastButton;
        private System.Windows.Forms.ToolStripLabel toolStripTotalPageLabel;
        private System.Windows.Forms.ToolStripButton toolStripAllButton;
        private System.Windows.Forms.ToolStripButton toolStripAsideButton;
        private System.Windows.Forms.ToolStripButton toolStripLengthButton;
        #endregion ========== Designerが作成したメンバ =========

        #region ==========  メンバ  ==========

        // プレビュー
        View view;                                           // 帳票表示クラス
        /// <summary>
        /// Graphics on the printer device context, or on the Hdc for an empty name without a
        /// printer; ChangeDevice and SetPrinter recreate it whenever hdc changes, and the View
        /// measures with it.
        /// </summary>
        Graphics graphics;                                   // 現状のプリンタあるいは画面描画オブジェクト
        /// <summary>
        /// Report being shown; set through the Document property, which marks it IsViewing so it is
        /// not taken again until Clear releases it.
        /// </summary>
        Document document;                                   // 帳票データクラス
        /// <summary>
        /// Sheet of the page being shown; null until SetInternalPage has a laid-out page, and most
        /// toolbar handlers do nothing while it is null.
        /// </summary>
        ViewData viewData;                                   // 表示帳票データ
        /// <summary>
        /// Automation instance kept between Excel operations; each operation lends it to
        /// document.Automation, takes it back, and disposes it once the automation has released its
        /// own reference.
        /// </summary>
        ExcelAutomation excelAutomation = null;              // Excelオートメーションクラス

        /// <summary>
        /// 印刷
        /// </summary>
        Printer printer = null;                                                 // 印刷情報設定クラス
        /// <summary>
        /// Name of the printer used for layout and printing; an empty name makes ChangeDevice and
        /// SetPrinter read the default printer first.
        /// </summary>
        string printerName = "";                                                // プリンタ設定名
        /// <summary>
        /// Replaced by SetPrinter when the printer changes; each new instance gets a
        /// StandardPrintController and the pd_PrintPage handler.
        /// </summary>
        PrintDocument printDocument = null;                                     // プリントドキュメントクラス
        /// <summary>
        /// Settings of the chosen printer; Clear and SetPrinter set PrinterName on it and then call
        /// ReadPrinterSetting to reread its defaults.
        /// </summary>
        PrinterSettings printerSettings;                                        // プリンタ設定クラス
        /// <summary>
        /// Page settings pushed into printDocument before each print job; SetPrinterInfo rebuilds
        /// them from the printer defaults and then reapplies orientation, colour, source,
        /// resolution and paper.
        /// </summary>
        PageSettings pageSettings;                                              // プリンタページ設定クラス
        PrinterResolution printerResolution;                                    // 印刷物理解像度
        PaperSource paperSource;                                                // 用紙ソース
        /// <summary>
        /// Only Default, Simplex, Horizontal and Vertical are passed to the printer; any other
        /// value is sent as Default.
        /// </summary>
        Duplex duplex = Duplex.Default;                                         // 両面設定
        /// <summary>
        /// Working horizontal resolution of layout and printing in dots per inch; zoom conversions
        /// divide by it, so it has to be positive before any zoom is computed.
        /// </summary>
        int dpiX = 0;
        /// <summary>
        /// Vertical working resolution; ChangeDevice makes it equal to dpiX except while printing,
        /// so the preview uses square pixels.
        /// </summary>
        int dpiY = 0;
        short copies;                                                           // 部数
        bool colorMode;                                                         // true : カラー   false : 白黒
        bool collate;                                                           // true : 部単位   false : ページ単位
        /// <summary>
        /// Native device context wrapper for printerName; released with Release before each
        /// replacement and in Dispose.
        /// </summary>
        Hdc hdc;                                                                // 現状のプリンタハンドル

        /// <summary>
        /// プレビュー・印刷
        /// </summary>
        private FromTo fromTo;                                                  // ページ範囲クラス
        /// <summary>
        /// 1-based global page shown in the toolbar; SetPage updates it only after clamping and
        /// after SetInternalPage has moved to that page.
        /// </summary>
        int viewPage = 1;                                                       // スタイルシート上の現在表示ページ番号
        /// <summary>
        /// Zoom applied to the sheet's paper size in device pixels, so the page is paperWidth *
        /// zoom / 100 screen pixels wide. A 100 % request at 600 dpi gives 16, since
        /// SetInternalZoom converts with 96 * 100 / 600.
        /// </summary>
        int zoom = 100;                                                         // 内部使用のズーム値
        /// <summary>
        /// Last zoom requested, kept with its sign so that a fit mode (-1, -2 or -3) survives and
        /// is applied again after a page change or a PDF save.
        /// </summary>
        int zoom2 = 100;                                                        // 保存用ズーム値
        /// <summary>
        /// Zoom as a user-facing percentage capped at 600; in a fit mode it is the fitted device
        /// zoom converted back with dpiX / 96.
        /// </summary>
        int zoom3 = 100;                                                        // 内部使用のズーム値（負のズームを考慮せず）
        /// <summary>
        /// Negative while a fit mode is active, otherwise the device zoom; GetInternalZoom2 uses
        /// its sign to decide whether a resize refits the page.
        /// </summary>
        int zoom4 = 100;                                                        // 内部使用のズーム値（保存時）
        /// <summary>
        /// Preview zoom stashed during printing, while zoom is forced to 100 for the printer pages.
        /// </summary>
        int saveZoom = 100;                                                     // 内部使用のズーム値（保存時）

        /// <summary>
        /// Page number inside its sheet (PageData.pageNo) of the current global page; this is the
        /// value passed to view.ViewPage.
        /// </summary>
        int nowPage;                                                            // 既存のPDF及び、印刷で使われる現在表示ページ番号 
        /// <summary>
        /// 1-based index into pageArray of the page being shown; SetInternalPage resolves it to a
        /// sheet and an in-sheet page.
        /// </summary>
        int currentPage;                                                        // 現在表示しているページ番号
        /// <summary>
        /// One entry per laid-out page in global order, appended by view.MakeItem; entry n-1 gives
        /// page n's sheet number and its page number in that sheet. The layout thread and
        /// SetInternalPage use it under syncLock, and printing reads it after SyncOutputBefore has
        /// waited for layout to end.
        /// </summary>
        List<PageData> pageArray = new List<PageData>();                        // 現在表示しているページへの逆引きオブジェクトへの参照配列
        /// <summary>
        /// Running total of laid-out pages, raised by the layout thread as each sheet finishes; 0
        /// means nothing can be printed or paged yet.
        /// </summary>
        int allPage;                                                            // 総ページ数
        /// <summary>
        /// 1-based global page that pd_PrintPage prints next; only ChangeNextPaperSize moves it
        /// forward, from the 0 that PrintOutExecute sets.
        /// </summary>
        int printPage;                                                          // 印刷ページ番号
        /// <summary>
        /// Number of laid-out pages inside the print range, used as the progress total and as the
        /// limit of the job loop.
        /// </summary>
        int printMax;                                                           // 全部数
        /// <summary>
        /// Raw paper code of the next page to print; -1 until ChangeNextPaperSize has looked at the
        /// first page.
        /// </summary>
        int printPaperSize = -1;                                                // 印刷時用紙サイズ
        bool printLandscape = false;                                            // 印刷 vs 用紙 : true … 横  false … 縦
        /// <summary>
        /// Print range string of the current print; GetPrintPage parses it again for each page it
        /// checks.
        /// </summary>
        string printPageInfo = "";                                              // 現在印刷ページ
        /// <summary>
        /// Pages printed so far across all jobs of one print call.
        /// </summary>
        int printPageCounter;
        /// <summary>
        /// Pages printed in the current job; reset before each Print() and compared with
        /// internalJobPages to split jobs.
        /// </summary>
        int printJobPageCounter;
        int jobPages = 0;                                                       // ジョブ単位のページ数
        /// <summary>
        /// Limit actually used to split jobs, derived from jobPages and duplex by
        /// SetInternalJobPages; the default is high enough that no split happens.
        /// </summary>
        int internalJobPages = 9999999;                                         // 分割印刷の基準ページ数実数値
        bool ignoreInvalidArea;                                                 // 印字可能領域を無視するかどうか true … 無視する  false … 無視しない
        bool showProgressDialog = true;                                         // プログレスダイアログ表示  true … 表示する  false … 表示しない
        /// <summary>
        /// Created anew by InitialProgressDialog for each save or print when showProgressDialog is
        /// true; SetProgress reads its State as the stop flag.
        /// </summary>
        ProgressDialog progressDialog;
        bool showUseExcelPrint = false;                                         // 印刷ダイアログの「Excel を使用して印刷する」チェックボックスの表示 true … 表示する  false … 表示しない

        /// <summary>
        /// Stash of the preview's in-sheet page number while printing; SetInternalPage and the zoom
        /// methods swap it with nowPage.
        /// </summary>
        int savePage;
        /// <summary>
        /// Stash of the preview's current page during printing, swapped with currentPage in the
        /// same way as savePage.
        /// </summary>
        int saveCurrentPage;
        /// <summary>
        /// Non-printable margins in device pixels rather than a true rectangle: X and Y hold the
        /// left and top margins, Width and Height the right and bottom margins.
        /// </summary>
        Rectangle invalidArea;
        /// <summary>
        /// Stash of the preview's sheet while printing, swapped with viewData.
        /// </summary>
        ViewData saveViewData;

        /// <summary>
        /// Guards pageArray and allPage between the layout thread and the UI thread, and is held
        /// while previewControl_Paint draws the page.
        /// </summary>
        object syncLock = new object();
        static object printerListLock = new object();                           // InstalledPrinters() の読み出しを重ねない

        /// <summary>
        /// Paper list read from the printer driver by GetPaperInfo(); while it is null GetPaperName
        /// returns an empty string.
        /// </summary>
        PaperInfo[] paperInfos = null;                                          // コントロール対応の用紙情報配列
        /// <summary>
        /// Idling, Running while the layout thread works, or Saving and Printing during output;
        /// several members spin while it is Running, and SavePdfExecute refuses to start unless it
        /// is Idling.
        /// </summary>
        ViewerStatus viewerStatus;                                              // ビュアー状態

        string[] progressDescription = null;                                    // プログレス設定詳細文字列

        /// <summary>
        /// Set for the whole of timer_Tick and cleared on each way out, so a tick that arrives
        /// while another is still running returns at once.
        /// </summary>
        bool timerLock = false;                                                 // timer 再入制御
        /// <summary>
        /// Last error of any operation, read through ErrorNo and ErrorMessage; SetError overwrites
        /// it every time, including with NoError.
        /// </summary>
        private ErrorNo errorNo;                                                // エラー番号
        /// <summary>
        /// Error raised inside pd_PrintPage, such as a cancel; PrintOutExecute checks it after
        /// Print() returns because the page handler cannot return a value.
        /// </summary>
        private ErrorNo printErrorNo;                                           // PrintPageのエラー番号
        /// <summary>
        /// True once SetFilter has built the filter from a document; ViewerControl_Load installs
        /// the PDF-only filter only while it is false.
        /// </summary>
        bool setFilter = false;                                                 // フィルター変更済み
        /// <summary>
        /// Asks timer_Tick for one repaint and, in preview mode, one SetFilter call as soon as the
        /// shown sheet completes after a new document or printer.
        /// </summary>
        bool rePaint = false;                                                   // １ページ目を再表示する
        bool isPrinted = false;                                                 // 印刷完了かどうか
        bool isSaved = false;                                                   // Excel保存完了かどうか
        bool isPdfSaved = false;                                                // PDF保存完了かどうか
        /// <summary>
        /// Set while view.OnPaint draws; the layout thread lays out no sheet while it is true.
        /// </summary>
        bool isDrawing = false;                                                 // 描画中のクリアリング回避
        /// <summary>
        /// While true, SetPage, SetZoom, SetInternalPage, SetInternalZoom and ReCalcZoom return at
        /// once, so the View state used by the PDF writer does not change.
        /// </summary>
        bool isPdfSaving;                                                       // PDF保存中のコントロール制御回避
        /// <summary>
        /// Set around every public save and print call and around the Excel pass in
        /// SetInternalPage; SyncOutputBefore waits on it, and SetInternalPage skips its own Excel
        /// pass while it is set.
        /// </summary>
        bool excelApplicationRun;                                               // Excel オートメーションの起動中
        /// <summary>
        /// Reset before each Print() and set by pd_PrintPage; if it is still false afterwards no
        /// page was requested, which PrintOutExecute treats as a cancel.
        /// </summary>
        bool printPageRun;                                                      // PrintPageイベント実行中
        bool overFit = false;                                                   // オーバーフィットするかどうか トゥルー … オーバーフィットする
        /// <summary>
        /// Blocks a second save dialog from a repeated click or Shift+S while one is open.
        /// </summary>
        bool isSaveFileDialogOpened = false;                                    // 保存ダイアログ表示中
        SaveKind saveKind = SaveKind.All;                                       // 保存タイプ
        PrintType printType = PrintType.Copy;                                   // 印刷タイプ

        /// <summary>
        /// Brushes and pen are created once and reused by every paint of the preview.
        /// </summary>
        SolidBrush grayBrush = new SolidBrush(Color.DarkGray);
        SolidBrush whiteBrush = new SolidBrush(Color.White);
        Pen redPen = new Pen(Color.Red, 1f);
        /// <summary>
        /// Hatch used to cover the non-printable margins when ShowInvalidArea is set.
        /// </summary>
        HatchBrush invalidBrush = new HatchBrush(HatchStyle.DiagonalCross, Color.Gray, Color.White);
        /// <summary>
        /// Position of the page's top-left corner inside previewControl before scrolling: half the
        /// free space, at least 0, plus offsetX and offsetY; set by SetInternalZoom and ReCalcZoom.
        /// </summary>
        Point offset = new Point(0, 0);

        #endregion ========== メンバ  =========

        /// <summary>
        /// Creates the print document with a StandardPrintController, which prints without a status
        /// window, hooks pd_PrintPage, reads the default printer and routes the View's PDF page
        /// callback to progress reporting. The control stays disabled until a Document is assigned.
        /// </summary>
        public ViewerControl()
        {
            InitializeComponent();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            if (this.printDocument != null)
            {
                printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
                printDocument.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                // Sets printerName, copies, duplex, colour and dpi from the default printer, or
                // raises PrinterNotInstall through SetError when no printer is installed.
                GetDefaultPrinterInfo();
            }
            this.view = new View();
            // Every PDF page the View writes raises this event, and view_PDFPageSaved turns it
            // into a progress step that can stop the save.
            this.view.PDFPageSaved += new View.PDFPageSavedEventHandler(this.view_PDFPageSaved);
            this.printer = new Printer(this);
            // Disabled until a document starts laying out.
            this.Enabled = false;
            // Assigning the current value runs the setter, which sizes the buttons and loads their
            // images.
            this.ToolBarIcon = toolbarIcon;
        }

        #region ==========  プロパティ  ==========

        #region   ツールバー
        [Category("ツールバー")]
        [Description("ツールバーを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowToolBar
        {
            get
            {
                return toolStrip.Visible;
            }
            set
            {
                toolStrip.Visible = value;
                // Showing or hiding a bar changes previewControl's bounds, so the View's bounds
                // are refreshed; ShowStatusBar and the icon properties do the same.
                if (this.view != null && this.previewControl != null)
                {
                    view.ViewBounds = this.previewControl.Bounds;
                }
            }
        }

        private ToolBarIconType toolbarIconType = ToolBarIconType.Type1; // ツールバーのアイコンの種類

        [Category("ツールバー")]
        [Description("ツールバーのアイコンのタイプを設定します")]
        [DefaultValue(ToolBarIconType.Type1)]
        public ToolBarIconType ToolBarIconType
        {
            get
            {
                return toolbarIconType;
            }
            set
            {
                toolbarIconType = value;
                // The image set depends on both the icon type and the icon size.
                setToolBarIconImage();
                if (this.view != null && this.previewControl != null)
                {
                    view.ViewBounds = this.previewControl.Bounds;
                }
            }
        }

        private ToolBarIcon toolbarIcon = ToolBarIcon.MiddleIcon;                       // ツールバーのアイコンのサイズ

        [Category("ツールバー")]
        [Description("ツールバーのアイコンのサイズを設定します")]
        [DefaultValue(ToolBarIcon.MiddleIcon)]
        public ToolBarIcon ToolBarIcon
        {
            get
            {
                return toolbarIcon;
            }
            set
            {
                toolbarIcon = value;

                // Bar height starts at 32 pixels and grows by 8 per step of the enum's numeric
                // value; LargeIcon adds 2 more below.
                this.toolStrip.Height = 32 + (int)toolbarIcon * 8;

                // While the bar is hidden, sizes, fonts and images stay as they are until the
                // property is set again with the bar visible; ViewerControl_FontChanged is one
                // such set.
                if (!toolStrip.Visible)
                {
                    return;
                }
                // Each item keeps its top and bottom margins; only the horizontal margins change
                // with the size.
                int top = 0;
                int bottom = 0;
                switch (toolbarIcon)
                {
                    // Small size: 24-pixel buttons, 9-point text and no horizontal margins.
                    case ToolBarIcon.SmallIcon:
                        this.toolStripSaveButton.Width = 24;
                        this.toolStripSaveButton.Height = 24;
                        top = this.toolStripSaveButton.Margin.Top;
                        bottom = this.toolStripSaveButton.Margin.Bottom;
                        this.toolStripSaveButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        top = this.toolStripSeparator1.Margin.Top;
                        bottom = this.toolStripSeparator1.Margin.Bottom;
                        this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        // Text-bearing items get a 9-point font in the small and middle sizes and
                        // an 11-point font in the large size.
                        this.toolStripPrintButton.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripPrintButton.Width = 24;
                        this.toolStripPrintButton.Height = 24;
                        top = this.toolStripPrintButton.Margin.Top;
                        bottom = this.toolStripPrintButton.Margin.Bottom;
                        this.toolStripPrintButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripSplitPrintButton.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        // 35 is the 24-pixel button plus the 11-pixel drop-down arrow.
                        this.toolStripSplitPrintButton.Width = 35;
                        this.toolStripSplitPrintButton.Height = 24;
                        this.toolStripSplitPrintButton.DropDownButtonWidth = 11;
                        top = this.toolStripSplitPrintButton.Margin.Top;
                        bottom = this.toolStripSplitPrintButton.Margin.Bottom;
                        this.toolStripSplitPrintButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        top = this.toolStripSeparator2.Margin.Top;
                        bottom = this.toolStripSeparator2.Margin.Bottom;
                        this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripFirstButton.Width = 24;
                        this.toolStripFirstButton.Height = 24;
                        top = this.toolStripFirstButton.Margin.Top;
                        bottom = this.toolStripFirstButton.Margin.Bottom;
                        this.toolStripFirstButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripPrevButton.Width = 24;
                        this.toolStripPrevButton.Height = 24;
                        top = this.toolStripPrevButton.Margin.Top;
                        bottom = this.toolStripPrevButton.Margin.Bottom;
                        this.toolStripPrevButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripPageTextBox.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        // The page box and the total label keep the same widths in the small and
                        // middle sizes.
                        this.toolStripPageTextBox.Width = 60;
                        top = this.toolStripPageTextBox.Margin.Top;
                        bottom = this.toolStripPageTextBox.Margin.Bottom;
                        this.toolStripPageTextBox.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripTotalPageLabel.Height = 24;
                        this.toolStripTotalPageLabel.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripTotalPageLabel.Width = 65;
                        top = this.toolStripTotalPageLabel.Margin.Top;
                        bottom = this.toolStripTotalPageLabel.Margin.Bottom;
                        this.toolStripTotalPageLabel.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripNextButton.Width = 24;
                        this.toolStripNextButton.Height = 24;
                        top = this.toolStripNextButton.Margin.Top;
                        bottom = this.toolStripNextButton.Margin.Bottom;
                        this.toolStripNextButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripLastButton.Width = 24;
                        this.toolStripLastButton.Height = 24;
                        top = this.toolStripLastButton.Margin.Top;
                        bottom = this.toolStripLastButton.Margin.Bottom;
                        this.toolStripLastButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        top = this.toolStripSeparator3.Margin.Top;
                        bottom = this.toolStripSeparator3.Margin.Bottom;
                        this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripZoomOutButton.Width = 24;
                        this.toolStripZoomOutButton.Height = 24;
                        top = this.toolStripZoomOutButton.Margin.Top;
                        bottom = this.toolStripZoomOutButton.Margin.Bottom;
                        this.toolStripZoomOutButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripZoomInButton.Width = 24;
                        this.toolStripZoomInButton.Height = 24;
                        top = this.toolStripZoomInButton.Margin.Top;
                        bottom = this.toolStripZoomInButton.Margin.Bottom;
                        this.toolStripZoomInButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripZoomComboBox.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripZoomComboBox.Width = 115;
                        top = this.toolStripZoomComboBox.Margin.Top;
                        bottom = this.toolStripZoomComboBox.Margin.Bottom;
                        this.toolStripZoomComboBox.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripAllButton.Width = 24;
                        this.toolStripAllButton.Height = 24;
                        top = this.toolStripAllButton.Margin.Top;
                        bottom = this.toolStripAllButton.Margin.Bottom;
                        this.toolStripAllButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripAsideButton.Width = 24;
                        this.toolStripAsideButton.Height = 24;
                        top = this.toolStripAsideButton.Margin.Top;
                        bottom = this.toolStripAsideButton.Margin.Bottom;
                        this.toolStripAsideButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripLengthButton.Width = 24;
                        this.toolStripLengthButton.Height = 24;
                        top = this.toolStripLengthButton.Margin.Top;
                        bottom = this.toolStripLengthButton.Margin.Bottom;
                        this.toolStripLengthButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        break;
                    // Middle size: 32-pixel buttons with the same fonts, text widths and margins
                    // as the small size.
                    case ToolBarIcon.MiddleIcon:
                        this.toolStripSaveButton.Width = 32;
                        this.toolStripSaveButton.Height = 32;
                        top = this.toolStripSaveButton.Margin.Top;
                        bottom = this.toolStripSaveButton.Margin.Bottom;
                        this.toolStripSaveButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        top = this.toolStripSeparator1.Margin.Top;
                        bottom = this.toolStripSeparator1.Margin.Bottom;
                        this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripPrintButton.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripPrintButton.Width = 32;
                        this.toolStripPrintButton.Height = 32;
                        top = this.toolStripPrintButton.Margin.Top;
                        bottom = this.toolStripPrintButton.Margin.Bottom;
                        this.toolStripPrintButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripSplitPrintButton.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        // 43 is the 32-pixel button plus the 11-pixel drop-down arrow.
                        this.toolStripSplitPrintButton.Width = 43;
                        this.toolStripSplitPrintButton.Height = 32;
                        this.toolStripSplitPrintButton.DropDownButtonWidth = 11;
                        top = this.toolStripSplitPrintButton.Margin.Top;
                        bottom = this.toolStripSplitPrintButton.Margin.Bottom;
                        this.toolStripSplitPrintButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        top = this.toolStripSeparator2.Margin.Top;
                        bottom = this.toolStripSeparator2.Margin.Bottom;
                        this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripFirstButton.Width = 32;
                        this.toolStripFirstButton.Height = 32;
                        top = this.toolStripFirstButton.Margin.Top;
                        bottom = this.toolStripFirstButton.Margin.Bottom;
                        this.toolStripFirstButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripPrevButton.Width = 32;
                        this.toolStripPrevButton.Height = 32;
                        top = this.toolStripPrevButton.Margin.Top;
                        bottom = this.toolStripPrevButton.Margin.Bottom;
                        this.toolStripPrevButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripPageTextBox.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripPageTextBox.Width = 60;
                        top = this.toolStripPageTextBox.Margin.Top;
                        bottom = this.toolStripPageTextBox.Margin.Bottom;
                        this.toolStripPageTextBox.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripTotalPageLabel.Height = 24;
                        this.toolStripTotalPageLabel.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripTotalPageLabel.Width = 65;
                        top = this.toolStripTotalPageLabel.Margin.Top;
                        bottom = this.toolStripTotalPageLabel.Margin.Bottom;
                        this.toolStripTotalPageLabel.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripNextButton.Width = 32;
                        this.toolStripNextButton.Height = 32;
                        top = this.toolStripNextButton.Margin.Top;
                        bottom = this.toolStripNextButton.Margin.Bottom;
                        this.toolStripNextButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripLastButton.Width = 32;
                        this.toolStripLastButton.Height = 32;
                        top = this.toolStripLastButton.Margin.Top;
                        bottom = this.toolStripLastButton.Margin.Bottom;
                        this.toolStripLastButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        top = this.toolStripSeparator3.Margin.Top;
                        bottom = this.toolStripSeparator3.Margin.Bottom;
                        this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripZoomOutButton.Width = 32;
                        this.toolStripZoomOutButton.Height = 32;
                        top = this.toolStripZoomOutButton.Margin.Top;
                        bottom = this.toolStripZoomOutButton.Margin.Bottom;
                        this.toolStripZoomOutButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripZoomInButton.Width = 32;
                        this.toolStripZoomInButton.Height = 32;
                        top = this.toolStripZoomInButton.Margin.Top;
                        bottom = this.toolStripZoomInButton.Margin.Bottom;
                        this.toolStripZoomInButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripZoomComboBox.Font = new Font("Meiryo", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripZoomComboBox.Width = 115;
                        top = this.toolStripZoomComboBox.Margin.Top;
                        bottom = this.toolStripZoomComboBox.Margin.Bottom;
                        this.toolStripZoomComboBox.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripAllButton.Width = 32;
                        this.toolStripAllButton.Height = 32;
                        top = this.toolStripAllButton.Margin.Top;
                        bottom = this.toolStripAllButton.Margin.Bottom;
                        this.toolStripAllButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripAsideButton.Width = 32;
                        this.toolStripAsideButton.Height = 32;
                        top = this.toolStripAsideButton.Margin.Top;
                        bottom = this.toolStripAsideButton.Margin.Bottom;
                        this.toolStripAsideButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);

                        this.toolStripLengthButton.Width = 32;
                        this.toolStripLengthButton.Height = 32;
                        top = this.toolStripLengthButton.Margin.Top;
                        bottom = this.toolStripLengthButton.Margin.Bottom;
                        this.toolStripLengthButton.Margin = new System.Windows.Forms.Padding(0, top, 0, bottom);
                        break;
                    // Large size: 40-pixel buttons, 11-point text, 2-pixel horizontal margins and
                    // wider text items.
                    case ToolBarIcon.LargeIcon:
                        // Two pixels on top of the height set by the formula above.
                        this.toolStrip.Height = this.toolStrip.Height + 2;
                        this.toolStripSaveButton.Width = 40;
                        this.toolStripSaveButton.Height = 40;
                        top = this.toolStripSaveButton.Margin.Top;
                        bottom = this.toolStripSaveButton.Margin.Bottom;
                        this.toolStripSaveButton.Margin = new System.Windows.Forms.Padding(2, top, 2, bottom);

                        top = this.toolStripSeparator1.Margin.Top;
                        bottom = this.toolStripSeparator1.Margin.Bottom;
                        this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, top, 2, bottom);

                        this.toolStripPrintButton.Font = new Font("Meiryo", 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripPrintButton.Width = 40;
                        this.toolStripPrintButton.Height = 40;
                        top = this.toolStripPrintButton.Margin.Top;
                        bottom = this.toolStripPrintButton.Margin.Bottom;
                        this.toolStripPrintButton.Margin = new System.Windows.Forms.Padding(2, top, 2, bottom);

                        this.toolStripSplitPrintButton.Font = new Font("Meiryo", 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        // 62 is the 40-pixel button plus a 22-pixel drop-down arrow.
                        this.toolStripSplitPrintButton.Width = 62;
                        this.toolStripSplitPrintButton.Height = 40;
                        this.toolStripSplitPrintButton.DropDownButtonWidth = 22;
                        top = this.toolStripSplitPrintButton.Margin.Top;
                        bottom = this.toolStripSplitPrintButton.Margin.Bottom;
                        this.toolStripSplitPrintButton.Margin = new System.Windows.Forms.Padding(2, top, 2, bottom);

                        top = this.toolStripSeparator2.Margin.Top;
                        bottom = this.toolStripSeparator2.Margin.Bottom;
                        this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(2, top, 2, bottom);

                        this.toolStripFirstButton.Width = 40;
                        this.toolStripFirstButton.Height = 40;
                        top = this.toolStripFirstButton.Margin.Top;
                        bottom = this.toolStripFirstButton.Margin.Bottom;
                        // Navigation and zoom buttons get a 2-pixel left margin and no right
                        // margin.
                        this.toolStripFirstButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripPrevButton.Width = 40;
                        this.toolStripPrevButton.Height = 40;
                        top = this.toolStripPrevButton.Margin.Top;
                        bottom = this.toolStripPrevButton.Margin.Bottom;
                        this.toolStripPrevButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripPageTextBox.Font = new Font("Meiryo", 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        // Page box widened to 82 pixels with a 4-pixel left margin, and the total
                        // label to 100 pixels, for the larger font.
                        this.toolStripPageTextBox.Width = 82;
                        top = this.toolStripPageTextBox.Margin.Top;
                        bottom = this.toolStripPageTextBox.Margin.Bottom;
                        this.toolStripPageTextBox.Margin = new System.Windows.Forms.Padding(4, top, 0, bottom);

                        this.toolStripTotalPageLabel.Height = 40;
                        this.toolStripTotalPageLabel.Font = new Font("Meiryo", 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        this.toolStripTotalPageLabel.Width = 100;
                        top = this.toolStripTotalPageLabel.Margin.Top;
                        bottom = this.toolStripTotalPageLabel.Margin.Bottom;
                        this.toolStripTotalPageLabel.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripNextButton.Width = 40;
                        this.toolStripNextButton.Height = 40;
                        top = this.toolStripNextButton.Margin.Top;
                        bottom = this.toolStripNextButton.Margin.Bottom;
                        this.toolStripNextButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripLastButton.Width = 40;
                        this.toolStripLastButton.Height = 40;
                        top = this.toolStripLastButton.Margin.Top;
                        bottom = this.toolStripLastButton.Margin.Bottom;
                        this.toolStripLastButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        top = this.toolStripSeparator3.Margin.Top;
                        bottom = this.toolStripSeparator3.Margin.Bottom;
                        this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(2, top, 2, bottom);

                        this.toolStripZoomOutButton.Width = 40;
                        this.toolStripZoomOutButton.Height = 40;
                        top = this.toolStripZoomOutButton.Margin.Top;
                        bottom = this.toolStripZoomOutButton.Margin.Bottom;
                        this.toolStripZoomOutButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripZoomInButton.Width = 40;
                        this.toolStripZoomInButton.Height = 40;
                        top = this.toolStripZoomInButton.Margin.Top;
                        bottom = this.toolStripZoomInButton.Margin.Bottom;
                        this.toolStripZoomInButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripZoomComboBox.Font = new Font("Meiryo", 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        // Zoom box widened to 155 pixels with margins of 4 on the left and 2 on
                        // the right.
                        this.toolStripZoomComboBox.Width = 155;
                        top = this.toolStripZoomComboBox.Margin.Top;
                        bottom = this.toolStripZoomComboBox.Margin.Bottom;
                        this.toolStripZoomComboBox.Margin = new System.Windows.Forms.Padding(4, top, 2, bottom);

                        this.toolStripAllButton.Width = 40;
                        this.toolStripAllButton.Height = 40;
                        top = this.toolStripAllButton.Margin.Top;
                        bottom = this.toolStripAllButton.Margin.Bottom;
                        this.toolStripAllButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripAsideButton.Width = 40;
                        this.toolStripAsideButton.Height = 40;
                        top = this.toolStripAsideButton.Margin.Top;
                        bottom = this.toolStripAsideButton.Margin.Bottom;
                        this.toolStripAsideButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);

                        this.toolStripLengthButton.Width = 40;
                        this.toolStripLengthButton.Height = 40;
                        top = this.toolStripLengthButton.Margin.Top;
                        bottom = this.toolStripLengthButton.Margin.Bottom;
                        this.toolStripLengthButton.Margin = new System.Windows.Forms.Padding(2, top, 0, bottom);
                        break;
                }
                // Loads the image set that matches the new size and the current icon type.
                setToolBarIconImage();
                if (this.view != null && this.previewControl != null)
                {
                    view.ViewBounds = this.previewControl.Bounds;
                }
            }
        }

        /// <summary>
        /// Assigns every toolbar image from ImageResource by size (the 16, 24 and 32 image sets for
        /// small, middle and large) and by icon type (the _2 variants for Type2). The plain print
        /// button and the split print button share one image. A size or type not listed leaves the
        /// images as they are.
        /// </summary>
        private void setToolBarIconImage()
        {
            switch (toolbarIcon)
            {
                case ToolBarIcon.SmallIcon:
                    switch (this.toolbarIconType)
                    {
                        case ToolBarIconType.Type1:
                            this.toolStripSaveButton.Image = ImageResource.toolStripSaveButton_Image16;
                            this.toolStripPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image16;
                            this.toolStripSplitPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image16;
                            this.toolStripFirstButton.Image = ImageResource.toolStripFirstButton_Image16;
                            this.toolStripPrevButton.Image = ImageResource.toolStripPrevButton_Image16;
                            this.toolStripNextButton.Image = ImageResource.toolStripNextButton_Image16;
                            this.toolStripLastButton.Image = ImageResource.toolStripLastButton_Image16;
                            this.toolStripZoomOutButton.Image = ImageResource.toolStripZoomOutButton_Image16;
                            this.toolStripZoomInButton.Image = ImageResource.toolStripZoomInButton_Image16;
                            this.toolStripAllButton.Image = ImageResource.toolStripAllButton_Image16;
                            this.toolStripAsideButton.Image = ImageResource.toolStripAsideButton_Image16;
                            this.toolStripLengthButton.Image = ImageResource.toolStripLengthButton_Image16;
                            break;
                        case ToolBarIconType.Type2:
                            this.toolStripSaveButton.Image = ImageResource.toolStripSaveButton_Image16_2;
                            this.toolStripPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image16_2;
                            this.toolStripSplitPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image16_2;
                            this.toolStripFirstButton.Image = ImageResource.toolStripFirstButton_Image16_2;
                            this.toolStripPrevButton.Image = ImageResource.toolStripPrevButton_Image16_2;
                            this.toolStripNextButton.Image = ImageResource.toolStripNextButton_Image16_2;
                            this.toolStripLastButton.Image = ImageResource.toolStripLastButton_Image16_2;
                            this.toolStripZoomOutButton.Image = ImageResource.toolStripZoomOutButton_Image16_2;
                            this.toolStripZoomInButton.Image = ImageResource.toolStripZoomInButton_Image16_2;
                            this.toolStripAllButton.Image = ImageResource.toolStripAllButton_Image16_2;
                            this.toolStripAsideButton.Image = ImageResource.toolStripAsideButton_Image16_2;
                            this.toolStripLengthButton.Image = ImageResource.toolStripLengthButton_Image16_2;
                            break;
                    }
                    break;
                case ToolBarIcon.MiddleIcon:
                    switch (this.toolbarIconType)
                    {
                        case ToolBarIconType.Type1:
                            this.toolStripSaveButton.Image = ImageResource.toolStripSaveButton_Image24;
                            this.toolStripPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image24;
                            this.toolStripSplitPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image24;
                            this.toolStripFirstButton.Image = ImageResource.toolStripFirstButton_Image24;
                            this.toolStripPrevButton.Image = ImageResource.toolStripPrevButton_Image24;
                            this.toolStripNextButton.Image = ImageResource.toolStripNextButton_Image24;
                            this.toolStripLastButton.Image = ImageResource.toolStripLastButton_Image24;
                            this.toolStripZoomOutButton.Image = ImageResource.toolStripZoomOutButton_Image24;
                            this.toolStripZoomInButton.Image = ImageResource.toolStripZoomInButton_Image24;
                            this.toolStripAllButton.Image = ImageResource.toolStripAllButton_Image24;
                            this.toolStripAsideButton.Image = ImageResource.toolStripAsideButton_Image24;
                            this.toolStripLengthButton.Image = ImageResource.toolStripLengthButton_Image24;
                            break;
                        case ToolBarIconType.Type2:
                            this.toolStripSaveButton.Image = ImageResource.toolStripSaveButton_Image24_2;
                            this.toolStripPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image24_2;
                            this.toolStripSplitPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image24_2;
                            this.toolStripFirstButton.Image = ImageResource.toolStripFirstButton_Image24_2;
                            this.toolStripPrevButton.Image = ImageResource.toolStripPrevButton_Image24_2;
                            this.toolStripNextButton.Image = ImageResource.toolStripNextButton_Image24_2;
                            this.toolStripLastButton.Image = ImageResource.toolStripLastButton_Image24_2;
                            this.toolStripZoomOutButton.Image = ImageResource.toolStripZoomOutButton_Image24_2;
                            this.toolStripZoomInButton.Image = ImageResource.toolStripZoomInButton_Image24_2;
                            this.toolStripAllButton.Image = ImageResource.toolStripAllButton_Image24_2;
                            this.toolStripAsideButton.Image = ImageResource.toolStripAsideButton_Image24_2;
                            this.toolStripLengthButton.Image = ImageResource.toolStripLengthButton_Image24_2;
                            break;
                    }
                    break;
                case ToolBarIcon.LargeIcon:
                    switch (this.toolbarIconType)
                    {
                        case ToolBarIconType.Type1:
                            this.toolStripSaveButton.Image = ImageResource.toolStripSaveButton_Image32;
                            this.toolStripPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image32;
                            this.toolStripSplitPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image32;
                            this.toolStripFirstButton.Image = ImageResource.toolStripFirstButton_Image32;
                            this.toolStripPrevButton.Image = ImageResource.toolStripPrevButton_Image32;
                            this.toolStripNextButton.Image = ImageResource.toolStripNextButton_Image32;
                            this.toolStripLastButton.Image = ImageResource.toolStripLastButton_Image32;
                            this.toolStripZoomOutButton.Image = ImageResource.toolStripZoomOutButton_Image32;
                            this.toolStripZoomInButton.Image = ImageResource.toolStripZoomInButton_Image32;
                            this.toolStripAllButton.Image = ImageResource.toolStripAllButton_Image32;
                            this.toolStripAsideButton.Image = ImageResource.toolStripAsideButton_Image32;
                            this.toolStripLengthButton.Image = ImageResource.toolStripLengthButton_Image32;
                            break;
                        case ToolBarIconType.Type2:
                            this.toolStripSaveButton.Image = ImageResource.toolStripSaveButton_Image32_2;
                            this.toolStripPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image32_2;
                            this.toolStripSplitPrintButton.Image = ImageResource.toolStripSplitPrintButton_Image32_2;
                            this.toolStripFirstButton.Image = ImageResource.toolStripFirstButton_Image32_2;
                            this.toolStripPrevButton.Image = ImageResource.toolStripPrevButton_Image32_2;
                            this.toolStripNextButton.Image = ImageResource.toolStripNextButton_Image32_2;
                            this.toolStripLastButton.Image = ImageResource.toolStripLastButton_Image32_2;
                            this.toolStripZoomOutButton.Image = ImageResource.toolStripZoomOutButton_Image32_2;
                            this.toolStripZoomInButton.Image = ImageResource.toolStripZoomInButton_Image32_2;
                            this.toolStripAllButton.Image = ImageResource.toolStripAllButton_Image32_2;
                            this.toolStripAsideButton.Image = ImageResource.toolStripAsideButton_Image32_2;
                            this.toolStripLengthButton.Image = ImageResource.toolStripLengthButton_Image32_2;
                            break;
                    }
                    break;
            }
        }


        [Category("ツールバー")]
        [Description("ツールバーの保存ボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowSaveButton
        {
            get
            {
                return toolStripSaveButton.Visible;
            }
            set
            {
                // The separator after the save button is shown and hidden with it.
                this.toolStripSaveButton.Visible = toolStripSeparator1.Visible = value;
            }
        }

        /// <summary>
        /// Kept apart from the button's Enabled state, which timer_Tick turns off during layout, so
        /// that the host's choice is restored afterwards.
        /// </summary>
        private bool enableSaveButton = true;   // 保存ボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの保存ボタンを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableSaveButton
        {
            get
            {
                return toolStripSaveButton.Enabled;
            }
            set
            {
                this.toolStripSaveButton.Enabled = enableSaveButton = value;
            }
        }

        /// <summary>
        /// Together with showPrintMenu, decides which of the two print buttons SetPrintButton
        /// shows.
        /// </summary>
        private bool showPrintButton = true;    // 印刷ボタン表示フラグ

        [Category("ツールバー")]
        [Description("ツールバーの印刷ボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowPrintButton
        {
            get
            {
                // Either print button being visible counts as shown.
                return toolStripSplitPrintButton.Visible || toolStripPrintButton.Visible;
            }
            set
            {
                this.showPrintButton = value;
                // SetPrintButton picks the split or the plain button from both flags.
                this.SetPrintButton();
            }
        }

        /// <summary>
        /// Returned by the getter instead of the buttons' Enabled state, since timer_Tick disables
        /// the buttons during layout.
        /// </summary>
        private bool enablePrintButton = true;  // 印刷ボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの印刷ボタンを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnablePrintButton
        {
            get
            {
                return enablePrintButton;
            }
            set
            {
                // Both print buttons and the stored flag take the same value.
                this.toolStripSplitPrintButton.Enabled = this.toolStripPrintButton.Enabled = enablePrintButton = value;
            }
        }

        /// <summary>
        /// When true the split button with its drop-down menu is shown, when false the plain
        /// button; the menu click handlers also check it.
        /// </summary>
        private bool showPrintMenu = true;                  // 印刷ボタンのメニュー表示フラグ

        [Category("ツールバー")]
        [Description("ツールバーの印刷メニューを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowPrintMenu
        {
            get
            {
                return this.showPrintMenu;
            }
            set
            {
                this.showPrintMenu = value;
                // Reapplies which print button is visible.
                this.SetPrintButton();
            }
        }
        private bool showSetPrinterMenuItem = true;         // 「プリンタの設定」メニュー表示フラグ

        [Category("ツールバー")]
        [Description("ツールバーの印刷ボタンのメニュー「プリンタの設定」を表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowSetPrinterMenuItem
        {
            get
            {
                return showSetPrinterMenuItem;
            }
            set
            {
                this.showSetPrinterMenuItem = value;
                // Available rather than Visible, so the hidden item takes no room in the menu; its
                // click handler also ignores it while it is not available.
                this.toolStripSetPrinterMenuItem.Available = value;
            }
        }
        private bool showPrintMenuItem = true;              // 印刷メニュー表示フラグ

        [Category("ツールバー")]
        [Description("ツールバーの印刷ボタンのメニュー「印刷(P)」を表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowPrintMenuItem
        {
            get
            {
                return showPrintMenuItem;
            }
            set
            {
                this.showPrintMenuItem = value;
                // Same as the printer-settings item: the item is removed from the menu layout and
                // its handler ignores clicks while it is not available.
                this.toolStripPrintMenuItem.Available = value;
            }
        }
        [Category("ツールバー")]
        [Description("ツールバーの最初のページを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowFirstButton
        {
            get
            {
                return toolStripFirstButton.Visible;
            }
            set
            {
                this.toolStripFirstButton.Visible = value;
            }
        }

        /// <summary>
        /// Consulted by SetPage before it re-enables the button, so paging never turns on a button
        /// the host disabled.
        /// </summary>
        private bool enableFirstButton = true;          // 最初のページボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの最初のページを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableFirstButton
        {
            get
            {
                return toolStripFirstButton.Enabled;
            }
            set
            {
                this.toolStripFirstButton.Enabled = enableFirstButton = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの前ページを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowPrevButton
        {
            get
            {
                return toolStripPrevButton.Visible;
            }
            set
            {
                this.toolStripPrevButton.Visible = value;
            }
        }

        /// <summary>
        /// Consulted by SetPage before it re-enables the previous-page button.
        /// </summary>
        private bool enablePrevButton = true;     // 前ページボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの前ページを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnablePrevButton
        {
            get
            {
                return toolStripPrevButton.Enabled;
            }
            set
            {
                this.toolStripPrevButton.Enabled = enablePrevButton = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの最後のページを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowLastButton
        {
            get
            {
                return toolStripLastButton.Visible;
            }
            set
            {
                this.toolStripLastButton.Visible = value;
            }
        }

        /// <summary>
        /// Consulted by SetPage before it re-enables the last-page button.
        /// </summary>
        private bool enableLastButton = true;   // 最後のページボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの最後のページを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableLastButton
        {
            get
            {
                return toolStripLastButton.Enabled;
            }
            set
            {
                this.toolStripLastButton.Enabled = enableLastButton = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの次ページを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowNextButton
        {
            get
            {
                return toolStripNextButton.Visible;
            }
            set
            {
                this.toolStripNextButton.Visible = value;
            }
        }

        /// <summary>
        /// Consulted by SetPage before it re-enables the next-page button.
        /// </summary>
        private bool enableNextButton = true;     // 次ページボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの次ページを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableNextButton
        {
            get
            {
                return toolStripNextButton.Enabled;
            }
            set
            {
                this.toolStripNextButton.Enabled = enableNextButton = value;
            }
        }

        /// <summary>
        /// DirectPrint prints at once, MenuMode opens the drop-down menu, and PrintMode opens the
        /// print settings dialog; see toolStripSplitPrintButton_ButtonClick.
        /// </summary>
        private PrintButtonMode printButtonMode = PrintButtonMode.DirectPrint;          // 印刷ボタンの動作

        [Category("ツールバー")]
        [Description("印刷ボタンの動作を指定します。")]
        [DefaultValue(PrintButtonMode.DirectPrint)]
        public PrintButtonMode PrintButtonMode
        {
            get
            {
                return printButtonMode;
            }
            set
            {
                printButtonMode = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの倍率ボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowZoomButton
        {
            get
            {
                return toolStripZoomInButton.Visible;
            }
            set
            {
                // Both zoom buttons share one visibility; the getter reads the zoom-in button.
                this.toolStripZoomInButton.Visible = this.toolStripZoomOutButton.Visible = value;
            }
        }

        /// <summary>
        /// Checked by SetZoom before it re-enables a zoom button that was disabled at 20 % or 600
        /// %.
        /// </summary>
        bool enableZoomButton = true;       // ズームボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの倍率ボタンを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableZoomButton
        {
            get
            {
                return toolStripZoomInButton.Enabled;
            }
            set
            {
                this.toolStripZoomOutButton.Enabled = this.toolStripZoomInButton.Enabled = enableZoomButton = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの全体を表示ボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowAllButton
        {
            get
            {
                return this.toolStripAllButton.Visible;
            }
            set
            {
                this.toolStripAllButton.Visible = value;
            }
        }

        private bool enableAllButton = true;    // 全体を表示ボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの全体を表示ボタンを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableAllButton
        {
            get
            {
                return this.toolStripAllButton.Enabled;
            }
            set
            {
                this.toolStripAllButton.Enabled = enableAllButton = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの横に合わせるボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowAsideButton
        {
            get
            {
                return this.toolStripAsideButton.Visible;
            }
            set
            {
                this.toolStripAsideButton.Visible = value;
            }
        }

        private bool enableAsideButton = true;   // 横に合わせるボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの横に合わせるボタンを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableAsideButton
        {
            get
            {
                return this.toolStripAsideButton.Enabled;
            }
            set
            {
                this.toolStripAsideButton.Enabled = enableAsideButton = value;
            }
        }

        [Category("ツールバー")]
        [Description("ツールバーの縦に合わせるボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowLengthwiseButton
        {
            get
            {
                return this.toolStripLengthButton.Visible;
            }
            set
            {
                this.toolStripLengthButton.Visible = value;
            }
        }

        private bool enableLengthButton = true;   // 縦に合わせるボタン使用可能フラグ

        [Category("ツールバー")]
        [Description("ツールバーの縦に合わせるボタンを有効にするかどうかを設定します。")]
        [DefaultValue(true)]
        public bool EnableLengthwiseButton
        {
            get
            {
                return this.toolStripLengthButton.Enabled;
            }
            set
            {
                this.toolStripLengthButton.Enabled = enableLengthButton = value;

            }
        }


        #endregion   ツールバー

        #region   ステータスバー
        [Category("ステータスバー")]
        [Description("ステータスバーを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowStatusBar
        {
            get
            {
                return statusStrip.Visible;
            }
            set
            {
                statusStrip.Visible = value;
                // The status bar changes previewControl's bounds, so the View's bounds are
                // refreshed.
                if (this.view != null && this.previewControl != null)
                {
                    view.ViewBounds = this.previewControl.Bounds;
                }
            }
        }

        [Category("ステータスバー")]
        [Description("ステータスバーのシート名を表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowSheetName
        {
            get
            {
                return toolStripStatusLabelStatus.Visible;
            }
            set
            {
                toolStripStatusLabelStatus.Visible = value;
            }
        }

        [Category("ステータスバー")]
        [Description("ステータスバーにサイズ変更ハンドルを付けるかどうかを設定します。")]
        [DefaultValue(true)]
        public bool SizingGrip
        {
            get
            {
                return statusStrip.SizingGrip;
            }
            set
            {
                statusStrip.SizingGrip = value;
            }
        }
        #endregion   ステータスバー

        #region   プレビュー

        /// <summary>
        /// Read by previewControl_Paint, which hatches the non-printable margins from invalidArea
        /// while it is set.
        /// </summary>
        private bool showInvalidArea = false;       // 印字可能領域表示フラグ

        [Category("プレビュー")]
        [Description("印字可能領域を表示するかどうかを設定します。")]
        [DefaultValue(false)]
        public bool ShowInvalidArea
        {
            get
            {
                return showInvalidArea;
            }
            set
            {
                showInvalidArea = value;
                // Repaints at once so the change shows.
                this.previewControl.Invalidate();
            }
        }

        /// <summary>
        /// Read by previewControl_Paint, which outlines the sheet's margins in red while it is set.
        /// </summary>
        private bool showMarginArea = false;                // 余白領域表示フラグ

        [Category("プレビュー")]
        [Description("余白領域を表示するかどうかを設定します。")]
        [DefaultValue(false)]
        public bool ShowMarginArea
        {
            get
            {
                return showMarginArea;
            }
            set
            {
                showMarginArea = value;
                this.previewControl.Invalidate();
            }
        }

        [Browsable(false)]
        [DefaultValue(1)]
        public int ViewPage
        {
            get
            {
                return viewPage;
            }
            set
            {
                // SetPage clamps the value to the laid-out pages and updates the buttons and
                // labels.
                this.SetPage(value, false);
                this.previewControl.Invalidate();
            }
        }

        /// <summary>
        /// Zoom as last passed to SetZoom: a percentage from 20 to 600, or a fit mode -1 (whole
        /// page), -2 (width) or -3 (height).
        /// </summary>
        private int viewZoom = 100;

        [Browsable(false)]
        [DefaultValue(100)]
        public int ViewZoom
        {
            get
            {
                return viewZoom;
            }
            set
            {
                // Blocks the calling thread, polling every millisecond, until the layout thread is
                // no longer Running.
                while (viewerStatus == ViewerStatus.Running)
                {
                    System.Threading.Thread.Sleep(1);
                }
                int newZoom = value;
                // Values below -3 and from 0 to 19 become 20: 0 and -5 both give 20, -2 stays a
                // fit mode, and 700 is later capped to 600 by SetZoom.
                if (newZoom < -3 || newZoom >= 0 && newZoom < 20)
                {
                    newZoom = 20;
                }
                SetZoom(newZoom);
                this.previewControl.Invalidate();
            }
        }

        [Browsable(false)]
        public int InternalViewZoom
        {
            get
            {
                // User-facing percentage even in a fit mode, for example 75 when a page is fitted
                // at device zoom 12 at 600 dpi.
                return zoom3;
            }
        }

        [Category("プレビュー")]
        [Description("プログレスダイアログを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ShowProgressDialog
        {
            get
            {
                return showProgressDialog;
            }
            set
            {
                showProgressDialog = value;
            }
        }

        [Category("プレビュー")]
        [Description("印刷ダイアログの「Excel を使用して印刷する」チェックボックスを表示する、しないを設定します。")]
        [DefaultValue(false)]
        public bool ShowUseExcelPrint
        {
            get
            {
                return showUseExcelPrint;
            }
            set
            {
                showUseExcelPrint = value;
            }
        }

        [Category("プレビュー")]
        [Description("帳票の枠組みを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        public ReportFrame ShowReportFrame
        {
            get
            {
                // The View stores the frame setting as an int; the enum is a cast over it.
                return (ReportFrame)view.ShowReportFrame;
            }
            set
            {
                view.ShowReportFrame = (int)value;
                // Repaints so the new frame setting shows.
                this.previewControl.Invalidate();
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool OverFit
        {
            get
            {
                return overFit;
            }
            set
            {
                this.overFit = value;
                if (view != null)
                {
                    // The View gets the same flag for its own layout.
                    view.OverFit = value;
                }
            }
        }

        [Browsable(false)]
        [DefaultValue("")]
        public string SaveFileName
        {
            get
            {
                return saveFileName;
            }
            set
            {
                this.saveFileName = value;
            }
        }

        [Browsable(false)]
        [DefaultValue(SaveKind.All)]
        public SaveKind SaveKind
        {
            get
            {
                return saveKind;
            }
            set
            {
                this.saveKind = value;
                // Both the save button's tooltip and the dialog filter follow the save kind.
                this.SetToolStripMessage();
                this.SetFilter();
            }
        }

        [Browsable(false)]
        [DefaultValue(PrintType.Copy)]
        public PrintType PrintType
        {
            get
            {
                return printType;
            }
            set
            {
                printType = value;
            }
        }

        private string saveFileName = "";               // 保存ファイル名

        private string saveMessage = "";                // 保存メッセージ

        /// <summary>
        /// Default job name for printed documents; the PrintOut overloads without a name and the
        /// toolbar print paths use it.
        /// </summary>
        private string printDocumentName = "VB-Report 11.0 for .NET";               // 印刷ドキュメント名

        [Browsable(false)]
        public string SaveMessage
        {
            set
            {
                saveMessage = value;
            }
        }


        [Browsable(false)]
        public string PrintDocumentName
        {
            set
            {
                printDocumentName = value;
            }
        }

        [Browsable(false)]
        public Document Document
        {
            set
            {
                // A null document is reported through SetError and leaves the viewer unchanged.
                if (value == null)
                {
                    SetError(ErrorNo.DocumentIsNull);
                    return;
                }
                // Refused while layout or output is in progress.
                if (viewerStatus != ViewerStatus.Idling)
                {
                    SetError(ErrorNo.ProcessingNow);
                    return;
                }
                // A document already shown by a viewer is refused; Clear resets IsViewing so it
                // can be given again.
                if (value.IsViewing)
                {
                    SetError(ErrorNo.ProcessingNow);
                    return;
                }
                // The stored error is cleared only once the document has been accepted.
                errorNo = ErrorNo.NoError;
                this.document = view.Document = value;
                // Forces the View to recompute its layout for the new document.
                this.view.ReCalc = true;
                value.IsViewing = true;
                isPrinted = isSaved = isPdfSaved = false;
                // Asks timer_Tick to repaint once the first sheet has been laid out.
                this.rePaint = true;
                this.SetFilter();
                // Rebuilds the device context, dpi and non-printable margins before layout, since
                // layout measures on the printer.
                this.ChangeDevice(true, true);
                // In Excel mode layout starts only when Excel is installed and, for a 2007-format
                // file, at major version 12 or later; otherwise the setter returns before layout
                // starts.
                if (this.document.ExcelMode)
                {
                    if (!ExcelAutomation.IsInstalled)
                    {
                        this.SetError(ErrorNo.ExcelNotInstall);
                        return;
                    }
                    if (GetExcelAppVersion() < 12 && this.document.ExcelFileType == ExcelFileType.Excel2007)
                    {
                        this.SetError(ErrorNo.ExcelVersionNotEqual);
                        return;
                    }
                    // A batch-mode document starts with its automation state cleared, through the
                    // cached automation when there is one.
                    if (this.document.ReportMode == ReportMode.Batch)
                    {
                        if (this.excelAutomation != null)
                        {
                            this.excelAutomation.Clear();
                        }
                        else
                        {
                            document.Automation.Clear();
                        }
                    }
                }
                // Status becomes Running before the thread starts, so SyncOutputBefore, PageCount
                // and ViewZoom wait from this moment on.
                this.viewerStatus = ViewerStatus.Running;
                this.Enabled = true;
                // Run lays sheets out on this worker thread, while the timer below polls its
                // progress on the UI thread.
                Thread th = new Thread(new ThreadStart(this.Run));
                th.Start();
                this.timer.Start();
            }
        }

        [Browsable(false)]
        public Printer Printer
        {
            get
            {
                return printer;
            }
        }

        [Browsable(false)]
        public bool IsPrinted
        {
            get
            {
                return isPrinted;
            }
        }

        [Browsable(false)]
        public bool IsSaved
        {
            get
            {
                return isSaved;
            }
        }

        [Browsable(false)]
        public bool IsPdfSaved
        {
            get
            {
                return isPdfSaved;
            }
        }

        [Browsable(false)]
        public ErrorNo ErrorNo
        {
            get
            {
                return errorNo;
            }
        }

        [Browsable(false)]
        public string ErrorMessage
        {
            get
            {
                return Document.GetErrorMessage(errorNo);
            }
        }

        [Browsable(false)]
        public string PrinterName
        {
            get
            {
                return printerName;
            }
        }

        [Browsable(false)]
        public ViewerStatus ViewerStatus
        {
            get
            {
                return viewerStatus;
            }
        }

        public string[] ProgressDescription
        {
            set
            {
                progressDescription = value;
            }
        }

        #endregion   プレビュー

        #region  PDF

        public int PageCount
        {
            get
            {
                // Waits for layout only when a document is attached and no longer open; otherwise
                // it returns the pages laid out so far, which may be 0.
                ErrorNo err = DocumentStatus();
                if (err == ErrorNo.NoError)
                {
                    while (viewerStatus == ViewerStatus.Running)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
                return allPage;
            }
        }

        public ErrorNo SaveAs(string fileName)
        {
            ErrorNo err = DocumentStatus();
            if (err != ErrorNo.NoError)
            {
                SetError(err);
                return err;
            }
            // A realtime document is saved through Excel in the format that matches its file type.
            if (this.document.ReportMode == ReportMode.Realtime)
            {
                ExcelVersion version = this.document.ExcelFileType == ExcelFileType.Excel2007 ? ExcelVersion.Excel2007 : ExcelVersion.Excel2003;
                return SaveAs(fileName, version);

            }
            // Waits until layout and any Excel pass have ended, then blocks the Excel pass in
            // SetInternalPage and disables the control for the save.
            SyncOutputBefore();
            excelApplicationRun = true;
            this.Enabled = false;
            err = SaveExecute(fileName);
            excelApplicationRun = false;
            // After a good save in Excel mode the polling timer is started again, so timer_Tick
            // runs its refresh once more.
            if (err == ErrorNo.NoError && this.document.ExcelMode)
            {
                this.timer.Start();
            }
            this.Enabled = true;
            return err;
        }

        /// <summary>
        /// Hidden from the editor's member lists; same sequence as SaveAs(string), but always goes
        /// through SaveAsExecute with the given Excel format.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ErrorNo SaveAs(string fileName, ExcelVersion version)
        {
            ErrorNo err = DocumentStatus();
            if (err != ErrorNo.NoError)
            {
                SetError(err);
                return err;
            }
            SyncOutputBefore();
            excelApplicationRun = true;
            this.Enabled = false;
            err = SaveAsExecute(fileName, version);
            excelApplicationRun = false;
            if (err == ErrorNo.NoError && this.document.ExcelMode)
            {
                this.timer.Start();
            }
            this.Enabled = true;
            return err;
        }

        /// <summary>
        /// Writes an Excel file through the automation layer. Multi-file documents go to
        /// SaveAsPerReport and batch documents to SaveExecute; otherwise the cached automation is
        /// lent to document.Automation, the save runs with progress forwarded to SetProgress, and
        /// the automation is closed. isSaved follows the result, and the save message is shown only
        /// on success.
        /// </summary>
        private ErrorNo SaveAsExecute(string fileName, ExcelVersion version)
        {
            isSaved = false;
            if (document.savePlural && document.formatFileName != null)
            {
                return SaveAsPerReport(fileName, version);
            }
            if (this.document.ReportMode == ReportMode.Batch)
            {
                return SaveExecute(fileName);
            }
            // Lets pending window messages run before the status changes.
            System.Windows.Forms.Application.DoEvents();
            // Saving status and IsProcessing stay set until the end of the method.
            this.viewerStatus = ViewerStatus.Saving;
            this.document.IsProcessing = true;
            ErrorNo er = ErrorNo.NoError;
            InitialProgressDialog(global::JalvoRia.VBReport.Properties.Resources.SavingMessage);
            if (this.document.ReportMode == ReportMode.Batch)
            {
                this.document.Automation.Clear();
            }
            // Lends the cached automation instance to the document so that InitExcelAutomation can
            // reuse it; the line after the call takes it back.
            if (this.excelAutomation != null && this.document.Automation.ExcelAutomation == null)
            {
                this.document.Automation.ExcelAutomation = this.excelAutomation;
            }
            this.document.Automation.Document = this.document;
            this.document.Automation.InitExcelAutomation();
            this.excelAutomation = this.document.Automation.ExcelAutomation;
            // Automation progress reaches SetProgress, which can stop the save; the handler is
            // detached right after so later operations do not receive it.
            this.document.Automation.ExcelAutomation.AutomationProgress += new ExcelAutomation.AutomationProgressEventHandler(AutomationProgress);
            er = this.document.Automation.SaveAsExecute(fileName, version);
            this.document.Automation.ExcelAutomation.AutomationProgress -= new ExcelAutomation.AutomationProgressEventHandler(AutomationProgress);
            this.document.Automation.CloseExcelAutomation();
            // If closing released the automation's reference, the cached instance is disposed and
            // forgotten; otherwise it is kept for the next operation.
            if (this.document.Automation.ExcelAutomation == null)
            {
                this.excelAutomation.Dispose();
                this.excelAutomation = null;
            }
            if (this.document.ReportMode == ReportMode.Batch)
            {
                this.document.Automation.Clear();
            }
            // State is set to true at the end of the operation, the same flag SetProgress reads as
            // a stop request.
            if (this.showProgressDialog)
            {
                progressDialog.State = true;
            }
            this.viewerStatus = ViewerStatus.Idling;
            this.document.IsProcessing = false;
            // isSaved is true only for a NoError result.
            this.isSaved = (er == ErrorNo.NoError);
            SetError(er);
            // The host's save message is shown only after a successful save.
            if (er == ErrorNo.NoError && this.saveMessage.Length != 0)
            {
                MessageBox.Show(this.saveMessage);
            }
            this.previewControl.Invalidate();
            return er;
        }

        /// <summary>
        /// Batch documents are first written by document.Save into fileName, and a failure there
        /// returns WriteFileError before any status changes. In Excel mode the same file is then
        /// passed through the automation's Save, with the cached automation lent and taken back as
        /// in SaveAsExecute.
        /// </summary>
        private ErrorNo SaveExecute(string fileName)
        {
            System.Windows.Forms.Application.DoEvents();
            ErrorNo er = ErrorNo.NoError;
            if (this.document.ReportMode == ReportMode.Batch)
            {
                this.document.Automation.Clear();
                try
                {
                    this.document.Save(fileName);
                }
                catch
                {
                    er = ErrorNo.WriteFileError;
                    SetError(er);
                    return er;
                }
            }

            this.viewerStatus = ViewerStatus.Saving;
            this.document.IsProcessing = true;
            // The progress dialog, if enabled, is shown before the Excel pass.
            InitialProgressDialog(Resources.SavingMessage);
            if (this.document.ExcelMode)
            {
                if (this.excelAutomation != null && this.document.Automation.ExcelAutomation == null)
                {
                    this.document.Automation.ExcelAutomation = this.excelAutomation;
                }
                this.document.Automation.Document = this.document;
                this.document.Automation.InitExcelAutomation();
                this.excelAutomation = this.document.Automation.ExcelAutomation;
                document.Automation.ExcelAutomation.AutomationProgress += new ExcelAutomation.AutomationProgressEventHandler(AutomationProgress);
                this.document.Automation.Save(fileName);
                document.Automation.ExcelAutomation.AutomationProgress -= new ExcelAutomation.AutomationProgressEventHandler(AutomationProgress);

                this.document.Automation.CloseExcelAutomation();
                if (this.document.Automation.ExcelAutomation == null)
                {
                    this.excelAutomation.Dispose();
                    this.excelAutomation = null;
                }
                if (this.document.ReportMode == ReportMode.Batch)
                {
                    this.document.Automation.Clear();
                }
            }
            if (this.showProgressDialog)
            {
                progressDialog.State = true;
            }
            this.viewerStatus = ViewerStatus.Idling;
            this.document.IsProcessing = false;
            this.isSaved = true;
            SetError(er);
            if (er == ErrorNo.NoError && this.saveMessage.Length != 0)
            {
                System.Windows.Forms.MessageBox.Show(this.saveMessage);
            }
            this.previewControl.Invalidate();
            return er;
        }

        /// <summary>
        /// Writes one Excel file per report. Each report is saved by document.Save(i) and its file
        /// is copied to a name built by formatFileName from fileName and the 1-based report number.
        /// A stop from the progress dialog or event ends the loop before the next report and
        /// returns UserCancel.
        /// </summary>
        private ErrorNo SaveAsPerReport(string fileName, ExcelVersion version)
        {
            this.viewerStatus = ViewerStatus.Saving;
            this.document.IsProcessing = true;
            ErrorNo er = ErrorNo.NoError;
            InitialProgressDialog(Resources.SavingMessage);
            int totalPage = this.document.ReportInfo.Count;
            for (int i = 0; i < totalPage; i++)
            {
                // Progress counts reports, not pages; a true result means the user asked to stop.
                if (SetProgress(ProgressType.Save, i + 1, totalPage))
                {
                    er = ErrorNo.UserCancel;
                    break;
                }
                this.document.Save(i);
                ReportInfo ri = this.document.ReportInfo[i];
                string newName = document.formatFileName.GetFileName(fileName, fileName, i + 1, "xls");
                // Missing folders in the target path are created first.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(newName)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(newName));
                }
                // Copies when the target does not exist; when it does, overWrite 1 keeps the old
                // file, 2 asks and copies unless the answer is No, and any other value replaces
                // it.
                if (!System.IO.File.Exists(newName) || document.overWrite != 1 && (document.overWrite != 2 || System.Windows.Forms.MessageBox.Show("ファイルが既に存在します。上書きしますか？", "上書き確認", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.No))
                {
                    // The copy replaces an existing target.
                    System.IO.File.Copy(ri.fileName, newName, true);
                }
            }
            if (showProgressDialog)
            {
                progressDialog.State = true;
            }
            this.viewerStatus = ViewerStatus.Idling;
            this.document.IsProcessing = false;
            // isSaved is true only when every report was copied without a stop.
            this.isSaved = (er == ErrorNo.NoError);
            SetError(er);
            if (er == ErrorNo.NoError && this.saveMessage.Length != 0)
            {
                MessageBox.Show(this.saveMessage);
            }
            this.previewControl.Invalidate();
            return er;
        }

        /// <summary>
        /// Multi-file documents go to SavePdfPerReport; otherwise the file is created, replacing an
        /// existing one, and written through SavePdf(Stream).
        /// </summary>
        public ErrorNo SavePdf(string fileName)
        {
            ErrorNo err = DocumentStatus();
            if (err != ErrorNo.NoError)
            {
                this.SetError(err);
                return err;
            }
            if (this.document.savePlural && this.document.formatFileName != null)
            {
                return SavePdfPerReport(fileName);
            }

            FileStream pdfFS;
            try
            {
                // A file that cannot be created is reported as WriteFileError.
                pdfFS = new FileStream(fileName, FileMode.Create);
            }
            catch
            {
                err = ErrorNo.WriteFileError;
                SetError(err);
                return err;
            }
            err = this.SavePdf(pdfFS);
            pdfFS.Close();
            return err;
        }

        /// <summary>
        /// Once writing has been attempted, SavePdfExecute closes the stream on every path, so
        /// callers cannot keep using it afterwards.
        /// </summary>
        public ErrorNo SavePdf(Stream fileStream)
        {
            ErrorNo err = DocumentStatus();
            if (err != ErrorNo.NoError)
            {
                this.SetError(err);
                return err;
            }
            // Waits for layout and any Excel pass, then blocks new Excel passes and disables the
            // control during the write.
            SyncOutputBefore();
            excelApplicationRun = true;
            this.Enabled = false;
            err = SavePdfExecute(fileStream);
            excelApplicationRun = false;
            if (err == ErrorNo.NoError && this.document.ExcelMode)
            {
                this.timer.Start();
            }
            this.Enabled = true;
            return err;
        }

        /// <summary>
        /// Checks that output can start, then in Excel mode brings every report through Excel,
        /// saving unsaved realtime reports first and rereading those not yet reloaded, before
        /// view.SavePdf writes all reports to the stream. isPdfSaving freezes paging and zoom
        /// during the write; afterwards the requested zoom and the shown page are applied to the
        /// preview again.
        /// </summary>
        private ErrorNo SavePdfExecute(Stream fileStream)
        {
            ErrorNo err = ErrorNo.NoError;
            isPdfSaved = false;
            // The checks below return without touching the stream or the status.
            if (document == null)
            {
                err = ErrorNo.ReportInfoNotOpen;
                SetError(err);
                return err;
            }
            if (this.document.ExcelMode && !ExcelAutomation.IsInstalled)
            {
                err = ErrorNo.ExcelNotInstall;
                SetError(ErrorNo.ExcelNotInstall);
                return err;
            }
            if (fileStream == null)
            {
                err = ErrorNo.WriteFileError;
                SetError(err);
                return err;
            }
            if (this.viewerStatus != ViewerStatus.Idling)
            {
                err = ErrorNo.OutputProcessingNow;
                SetError(err);
                return err;
            }
            // With no report information there is nothing to write.
            if (this.document.ReportInfo.Count == 0)
            {
                err = ErrorNo.NotSavedReportInfo;
                SetError(err);
                return err;
            }

            // A 2007-format file cannot go through an Excel installation older than major version
            // 12.
            if (this.document.ExcelMode && ReportAutomation.GetExcelAppVersion() < 12 && this.document.ExcelFileType == ExcelFileType.Excel2007)
            {
                err = ErrorNo.ExcelVersionNotEqual;
                SetError(err);
                return err;
            }

            this.viewerStatus = ViewerStatus.Saving;
            this.document.IsProcessing = true;
            // From here on paging and zoom calls return at once until the write ends.
            isPdfSaving = true;
            InitialProgressDialog(Resources.SavingMessage);

            if (this.document.ExcelMode && ExcelAutomation.IsInstalled)
            {
                if (this.excelAutomation != null && this.document.Automation.ExcelAutomation == null)
                {
                    document.Automation.ExcelAutomation = this.excelAutomation;
                }
                this.document.Automation.Document = this.document;
                this.document.Automation.InitExcelAutomation();
                this.excelAutomation = document.Automation.ExcelAutomation;
                // Checked again against the version of the automation actually started.
                if (this.document.Automation.ExcelAutomation.Version() < 12d && this.document.ExcelFileType == ExcelFileType.Excel2007)
                {
                    err = ErrorNo.ExcelVersionNotEqual;
                    SetError(err);
                }
                else
                {
                    if (showProgressDialog)
                    {
                        this.progressDialog.Text = global::JalvoRia.VBReport.Properties.Resources.SavingMessage;
                    }
                    for (int i = 0; i < document.ReportInfo.Count; i++)
                    {
                        ReportInfo ri = document.ReportInfo[i];
                        // Realtime reports that have not been saved are written to their files
                        // first.
                        if (!ri.isSaved && this.document.ReportMode == ReportMode.Realtime)
                        {
                            this.document.Save(i);
                        }
                        // Reports not yet reloaded are saved through the automation with the
                        // sheet's data and read back into the document by ReadData.
                        if (!ri.isReload)
                        {
                            ri = this.document.ReportInfo[i];
                            this.document.Automation.Save(ri.fileName, document.ViewData[i]);
                            this.document.ReadData(i);
                        }
                        // Sleeps a millisecond and lets window messages run between reports.
                        System.Threading.Thread.Sleep(1);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // The automation is closed and the cached instance disposed once released, as in
                // the other Excel paths.
                this.document.Automation.CloseExcelAutomation();
                if (this.document.Automation.ExcelAutomation == null)
                {
                    this.excelAutomation.Dispose();
                    this.excelAutomation = null;
                }
            }
            else
            {
                if (showProgressDialog)
                {
                    this.progressDialog.Text = global::JalvoRia.VBReport.Properties.Resources.SavingMessage;
                }
            }

            // Makes the View recompute its layout before writing.
            view.ReCalc = true;
            if (showProgressDialog)
            {
                this.progressDialog.Text = global::JalvoRia.VBReport.Properties.Resources.SavingMessage;
            }
            if (err == ErrorNo.NoError)
            {
                // Writes all reports into the stream; the View raises PDFPageSaved per page, and a
                // stop there ends the write.
                err = view.SavePdf(fileStream, this.document.ReportInfo.Count);
            }
            // Paging and zoom work again from here, before the stream is closed.
            isPdfSaving = false;
            if (showProgressDialog)
            {
                progressDialog.State = true;
            }
            try
            {
                // On an error the stream is closed, the status reset and the error returned; the
                // preview zoom is not reapplied on this path.
                if (err != ErrorNo.NoError)
                {
                    fileStream.Close();
                    this.viewerStatus = ViewerStatus.Idling;
                    this.document.IsProcessing = false;
                    SetError(err);
                    return err;
                }
                fileStream.Close();
            }
            catch
            {
                this.viewerStatus = ViewerStatus.Idling;
                this.document.IsProcessing = false;
                err = ErrorNo.WriteFileError;
                SetError(err);
                return err;
            }
            // An exception while closing is reported as WriteFileError by the catch above.
            this.viewerStatus = ViewerStatus.Idling;
            this.document.IsProcessing = false;
            isPdfSaved = (err == ErrorNo.NoError);
            if (err == ErrorNo.NoError && this.saveMessage.Length != 0)
            {
                System.Windows.Forms.MessageBox.Show(this.saveMessage);
            }
            // Applies the requested zoom (zoom2) and the shown page again now that isPdfSaving is
            // off.
            SetInternalZoom(zoom2);
            this.SetPage(viewPage, false);
            this.previewControl.Invalidate();
            return err;
        }

        /// <summary>
        /// Writes each report to its own PDF file named by formatFileName with the 1-based report
        /// number, using the same overwrite rule as SaveAsPerReport. A file that cannot be created
        /// ends the whole save with WriteFileError; an error from the writer stops the loop and is
        /// returned.
        /// </summary>
        private ErrorNo SavePdfPerReport(string fileName)
        {
            this.viewerStatus = ViewerStatus.Saving;
            this.document.IsProcessing = true;
            ErrorNo err = ErrorNo.NoError;
            view.ReCalc = true;
            InitialProgressDialog(Resources.SavingMessage);
            int totalPage = this.document.ReportInfo.Count;
            for (int i = 0; i < totalPage; i++)
            {
                // A stop from the progress dialog or event ends the loop with UserCancel.
                if (SetProgress(ProgressType.Save, i + 1, totalPage))
                {
                    err = ErrorNo.UserCancel;
                    break;
                }
                string newName = document.formatFileName.GetFileName(fileName, fileName, i + 1, "pdf");
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(newName)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(newName));
                }
                if (!System.IO.File.Exists(newName) || document.overWrite != 1 && (document.overWrite != 2 || System.Windows.Forms.MessageBox.Show("ファイルが既に存在します。上書きしますか？", "上書き確認", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.No))
                {
                    FileStream pdfFS;
                    try
                    {
                        // FileMode.Create replaces an existing file, which the overwrite rule
                        // above has allowed.
                        pdfFS = new FileStream(newName, FileMode.Create);
                    }
                    catch
                    {
                        if (showProgressDialog)
                        {
                            progressDialog.State = true;
                        }
                        this.viewerStatus = ViewerStatus.Idling;
                        this.document.IsProcessing = false;
                        err = ErrorNo.WriteFileError;
                        SetError(err);
                        return err;
                    }
                    // Writes one report: a report count of 1 starting at index i.
                    err = view.SavePdf(pdfFS, 1, i);
                    pdfFS.Close();
                    if (err != ErrorNo.NoError)
                    {
                        break;
                    }
                }
            }
            if (showProgressDialog)
            {
                progressDialog.State = true;
            }
            this.viewerStatus = ViewerStatus.Idling;
            this.document.IsProcessing = false;
            isPdfSaved = (err == ErrorNo.NoError);
            SetError(err);
            if (err == ErrorNo.NoError && this.saveMessage.Length != 0)
            {
                MessageBox.Show(this.saveMessage);
            }
            this.previewControl.Invalidate();
            return err;
        }
        #endregion   PDF

        #region   印刷

        /// <summary>
        /// Prints every page with the stored copy count under the default document name.
        /// </summary>
        public ErrorNo PrintOut()
        {
            // The range runs from page 1 to a page number far above any report, so it selects
            // every page.
            return PrintOut(printDocumentName, "1-99999999", copies);
        }

        public ErrorNo PrintOut(string documentName)
        {
            // Same full range and stored copy count, under the given document name.
            return PrintOut(documentName, "1-99999999", copies);
        }

        public ErrorNo PrintOut(string documentName, string pageInfo)
        {
            // Given range with the stored copy count.
            return PrintOut(documentName, pageInfo, copies);
        }

        public ErrorNo PrintOut(string documentName, string pageInfo, short printCopies)
        {
            ErrorNo err = DocumentStatus();
            if (err != ErrorNo.NoError)
            {
                SetError(err);
                return err;
            }

            SyncOutputBefore();
            excelApplicationRun = true;
            this.Enabled = false;
            // With forceCollate the whole range is printed once per copy with one copy each, so
            // copies come out as complete sets whatever the driver does; PrintOutExecute stores 1
            // in copies on each pass, so the requested count is stored again afterwards.
            if (this.forceCollate)
            {
                for (int i = 0; i < printCopies; i++)
                {
                    err = PrintOutExecute(documentName, pageInfo, 1);
                    // The first failing pass ends the remaining copies.
                    if (err != ErrorNo.NoError)
                    {
                        break;
                    }
                }
                copies = printCopies;
            }
            else
            {
                // Otherwise the printer receives the copy count and its own collation setting.
                err = PrintOutExecute(documentName, pageInfo, printCopies);
            }
            excelApplicationRun = false;
            this.Enabled = true;
            return err;
        }

        /// <summary>
        /// Prints the pages selected by pageInfo. In Excel mode the automation prints them and the
        /// method returns. Otherwise the preview state is stashed, zoom is forced to 100, and the
        /// pages go through printDocument in as many jobs as job size, paper and orientation
        /// require, after which device, zoom and page are restored.
        /// </summary>
        private ErrorNo PrintOutExecute(string documentName, string pageInfo, short printCopies)
        {
            // Lets pending messages run first when an automation instance exists.
            if (this.document != null && this.document.ExcelMode)
            {
                if (this.excelAutomation != null || this.document.Automation.ExcelAutomation != null)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            // Both the result and the error recorded by the page handler start clear.
            ErrorNo er = printErrorNo = ErrorNo.NoError;
            this.isPrinted = false;
            // Nothing is printed until at least one page has been laid out.
            if (this.document == null || this.allPage == 0)
            {
                er = ErrorNo.ReportInfoNotOpen;
                this.SetError(er);
                return er;
            }
            if (this.document.ExcelMode && !ExcelAutomation.IsInstalled)
            {
                er = ErrorNo.ExcelNotInstall;
                this.SetError(ErrorNo.ExcelNotInstall);
                return er;
            }
            // A print started while printing is refused.
            if (this.viewerStatus == ViewerStatus.Printing)
            {
                er = ErrorNo.OutputProcessingNow;
                this.SetError(er);
                return er;
            }
            if (this.document.ExcelMode && ReportAutomation.GetExcelAppVersion() < 12 && this.document.ExcelFileType == ExcelFileType.Excel2007)
            {
                er = ErrorNo.ExcelVersionNotEqual;
                this.SetError(er);
                return er;
            }
            // An empty range means every page.
            if (pageInfo == null || pageInfo.Length == 0)
            {
                pageInfo = "1-99999999";
            }
            this.fromTo = new FromTo(pageInfo);
            // Counts the laid-out pages inside the range: with 10 pages and a range selecting
            // pages 2 to 4, printMax is 3.
            this.printMax = 0;
            for (int i = 0; i < this.allPage; i++)
            {
                if (this.fromTo.Check(i + 1))
                {
                    this.printMax++;
                }
            }
            // A range that selects none of the laid-out pages returns ReportInfoNotOpen without
            // raising Error.
            if (this.printMax == 0)
            {
                return ErrorNo.ReportInfoNotOpen;
            }
            // Printing status is set before ChangeDevice so that it keeps separate horizontal and
            // vertical printer dpi.
            this.viewerStatus = ViewerStatus.Printing;
            this.ChangeDevice(true, true);
            this.document.IsProcessing = true;
            this.printPageInfo = pageInfo;
            // Excel mode prints through the automation with the page count and printer name,
            // lending and taking back the cached automation as the save paths do.
            if (this.document.ExcelMode && ExcelAutomation.IsInstalled)
            {
                this.InitialProgressDialog(Resources.PrintingMessage);
                this.document.Automation.AllPage = this.allPage;
                this.document.Automation.PrinterName = this.printerName;
                if (this.document.ReportMode == ReportMode.Batch)
                {
                    this.document.Automation.Clear();
                }
                if (this.excelAutomation != null && this.document.Automation.ExcelAutomation == null)
                {
                    this.document.Automation.ExcelAutomation = this.excelAutomation;
                }
                this.document.Automation.Document = this.document;
                this.document.Automation.InitExcelAutomation();
                this.excelAutomation = this.document.Automation.ExcelAutomation;
                this.document.Automation.ExcelAutomation.AutomationProgress += new ExcelAutomation.AutomationProgressEventHandler(AutomationProgress);
                er = this.document.Automation.PrintOutExecute(pageInfo, printCopies);
                this.document.Automation.ExcelAutomation.AutomationProgress -= new ExcelAutomation.AutomationProgressEventHandler(AutomationProgress);
                this.document.Automation.CloseExcelAutomation();
                if (this.document.Automation.ExcelAutomation == null)
                {
                    this.excelAutomation.Dispose();
                    this.excelAutomation = null;
                }
                if (this.document.ReportMode == ReportMode.Batch)
                {
                    this.document.Automation.Clear();
                }
                if (showProgressDialog)
                {
                    this.progressDialog.State = true;
                }
                this.viewerStatus = ViewerStatus.Idling;
                this.document.IsProcessing = false;
                isPrinted = (er == ErrorNo.NoError);
                SetError(er);
                return er;
            }

            // Pages are printed at zoom 100, that is at device size; the preview zoom waits in
            // saveZoom until the end.
            this.saveZoom = this.zoom;
            this.zoom = 100;
            // The preview page goes into the field that SetInternalPage and the zoom methods swap
            // with during printing.
            this.saveCurrentPage = this.currentPage;
            int saveViewPage = this.nowPage;
            printPaperSize = -1;
            printLandscape = false;
            this.printPage = this.printPageCounter = 0;
            // Copies for this print, also pushed to the printer settings below.
            this.copies = printCopies;
            if (pageInfo == null || pageInfo.Length == 0)
            {
                pageInfo = "1-999999";
            }
            this.printDocument.DocumentName = documentName;
            // The stored collate, copies, duplex, colour and paper source are pushed into the
            // settings for this print.
            this.printerSettings.Collate = this.collate;
            this.printerSettings.Copies = this.copies;
            // Duplex values other than the four listed are sent as Default.
            switch (this.duplex)
            {
                case Duplex.Default:
                case Duplex.Simplex:
                case Duplex.Horizontal:
                case Duplex.Vertical:
                    this.printerSettings.Duplex = this.duplex;
                    break;
                default:
                    this.printerSettings.Duplex = Duplex.Default;
                    break;
            }
            this.pageSettings.Color = this.colorMode;
            this.pageSettings.PaperSource = this.paperSource;

            // The progress dialog is shown before the first job starts.
            this.InitialProgressDialog(Resources.PrintingMessage);
            // Rewinds the range object, then ChangeNextPaperSize moves printPage to the first
            // selected page and loads its paper and orientation.
            this.fromTo.First();
            ChangeNextPaperSize();
            this.printDocument.DefaultPageSettings = this.pageSettings;

            try
            {
                // Each pass is one job. pd_PrintPage ends a job early when the job page limit is
                // reached or the next page needs other paper or orientation, and the next pass
                // starts a new job with that page's paper. With internalJobPages 2 and five pages
                // on one paper, the jobs hold pages 1-2, 3-4 and 5.
                while (this.printPageCounter < this.printMax && printErrorNo != ErrorNo.PrintCancel)
                {
                    printPageRun = false;
                    this.printJobPageCounter = 0;
                    // The paper and orientation of the page about to print become the job's
                    // defaults before SetDevMode and Print() run.
                    pageSettings.Landscape = this.printLandscape;
                    pageSettings.PaperSize = GetPaperSize(printPaperSize);
                    this.SetDevMode();
                    this.printDocument.Print();
                    // If Print() returned without ever calling pd_PrintPage, no page was printed
                    // and the print counts as cancelled.
                    if (printPageRun == false)
                    {
                        er = ErrorNo.PrintCancel;
                        break;
                    }
                }
            }
            catch
            {
                // Any exception from printing is reported as PrintError.
                er = ErrorNo.PrintError;
            }
            // A cancel recorded inside pd_PrintPage becomes the result when nothing else failed.
            if (this.printErrorNo != ErrorNo.NoError && er == ErrorNo.NoError)
            {
                er = this.printErrorNo;
            }
            if (this.showProgressDialog)
            {
                this.progressDialog.State = true;
            }
            this.viewerStatus = ViewerStatus.Idling;
            // The device is rebuilt for the preview, which makes dpiY equal to dpiX again.
            this.ChangeDevice(true, true);
            // The preview zoom, page and in-sheet page stashed at the start are restored.
            this.zoom = this.saveZoom;
            this.currentPage = this.saveCurrentPage;
            this.nowPage = saveViewPage;
            this.view.ViewPage = this.nowPage;
            // With a page shown, the View gets that sheet's zoom and scale again, and the page is
            // redrawn.
            if (currentPage > 0)
            {
                this.view.SetZoom(this.zoom, this.document.ViewData[this.pageArray[this.currentPage - 1].sheetNo].scale);
                this.SetPage(this.currentPage, false);
                this.previewControl.Invalidate();
            }
            this.document.IsProcessing = false;
            // isPrinted is true only for a NoError result.
            this.isPrinted = (er == ErrorNo.NoError);
            SetError(er);
            return er;
        }

        /// <summary>
        /// Advances printPage to the next page inside the requested range and loads its paper and
        /// orientation. Returns true when the paper or its orientation differs from the current
        /// job's, or when no pages remain.
        /// </summary>
        private bool ChangeNextPaperSize()
        {
            // Already at or past the last page: report a change so the current job ends.
            if (this.printPage >= this.allPage)
            {
                return true;
            }
            // Skips pages outside the range: if the range selects pages 3 and 5 of 6 and printPage
            // is 3, it moves to 4, finds 4 unselected and stops at 5.
            this.printPage = this.printPage + 1;
            while (this.printPage <= this.allPage)
            {
                if (this.fromTo.Check(this.printPage))
                {
                    break;
                }
                this.printPage = this.printPage + 1;
            }
            // pageArray maps the global page to its sheet, whose paper kind and orientation decide
            // the next page's paper.
            ViewData vd = document.ViewData[pageArray[printPage - 1].sheetNo];

            // The sheet's paper is looked up in the printer's list; a code missing there gets a
            // built paper that keeps the code.
            this.printPaperSize = GetPaperSize(vd.paperInfo.Kind).RawKind;
            // Orientation 0 means landscape, the same encoding SetPrinter writes.
            this.printLandscape = vd.orientation == 0;
            // Compared with the defaults of the running job, which were set from the paper of the
            // job's first page.
            return !(this.printDocument.DefaultPageSettings.PaperSize.RawKind == this.printPaperSize && this.printDocument.DefaultPageSettings.Landscape == this.printLandscape);
        }

        /// <summary>
        /// Switches to setPrinterName, or keeps the current printer when that name is invalid,
        /// optionally shows the print dialog, copies the chosen settings into the control and the
        /// shown sheet, and starts layout again when pages exist. Returns false when no printer is
        /// installed, no valid name is found, the name is not installed, or the dialog is
        /// cancelled.
        /// </summary>
        public bool SetPrinter(bool dialogMode, string setPrinterName)
        {
            if (!this.IsPrinterInstalled)
            {
                return false;
            }
            PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            pd.PrinterSettings.PrinterName = setPrinterName;

            // An invalid name falls back to the current printer, reading the default printer first
            // when none is known yet.
            if (!pd.PrinterSettings.IsValid)
            {
                if (printerName.Length == 0)
                {
                    GetDefaultPrinterInfo();
                }
                setPrinterName = printerName;
                pd.PrinterSettings.PrinterName = setPrinterName;
                if (!pd.PrinterSettings.IsValid)
                {
                    return false;
                }
            }
            else
            {
                // The name compare ignores case; an equal name keeps the current document and
                // device.
                if (String.Compare(setPrinterName, printerName, true) != 0)
                {
                    int count = 0;
                    PrinterSettings.StringCollection installedPrinters = InstalledPrinters();
                    // count ends at the index of the match, or at Count when the name is not among
                    // the installed printers.
                    foreach (string pn in installedPrinters)
                    {
                        if (String.Compare(pn, setPrinterName, true) == 0)
                        {
                            break;
                        }
                        count += 1;
                    }
                    if (count >= installedPrinters.Count)
                    {
                        return false;
                    }
                    // A new PrintDocument is built for the new printer and wired like the one from
                    // the constructor.
                    this.printDocument = new System.Drawing.Printing.PrintDocument();
                    printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
                    printDocument.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                    this.printDocument.PrinterSettings.PrinterName = setPrinterName;

                    this.printerSettings = this.printDocument.PrinterSettings;
                    if (!this.printerSettings.IsValid)
                    {
                        return false;
                    }
                    this.pageSettings = this.printerSettings.DefaultPageSettings;
                    this.printerResolution = this.pageSettings.PrinterResolution;
                    this.paperSource = this.pageSettings.PaperSource;
                    this.printerName = setPrinterName;
                    // The device context and its graphics follow the printer; the old ones are
                    // released first and a garbage collection is forced.
                    if (this.graphics != null)
                    {
                        this.graphics.Dispose();
                    }
                    if (this.hdc != null)
                    {
                        this.hdc.Release();
                    }
                    System.GC.Collect();
                    this.hdc = new Hdc(this.printerName);
                    this.graphics = System.Drawing.Graphics.FromHdc(this.hdc.HDC);
                }
            }
            // The shown sheet's paper and orientation are pushed into the settings only once pages
            // exist.
            if (this.allPage != 0)
            {
                this.SetPrinterInfo();
            }
            PrintDialog printDialog = new PrintDialog();
            // In a 64-bit process (8-byte pointers) the extended print dialog is used.
            if (IntPtr.Size >= 8)
            {
                printDialog.UseEXDialog = true;
            }
            // The dialog offers no print-to-file, selection or page range; it only chooses printer
            // and settings.
            printDialog.AllowPrintToFile = false;
            printDialog.AllowSelection = false;
            printDialog.AllowSomePages = false;
            this.printDocument.DefaultPageSettings = this.pageSettings;
            // Reloads the settings when the name set above did not reach printerSettings.
            if (printerSettings.PrinterName != setPrinterName)
            {
                printerSettings.PrinterName = setPrinterName;
                ReadPrinterSetting();
            }
            this.printerSettings.Copies = this.copies;
            this.printDocument.PrinterSettings.Collate = this.collate;
            printDialog.Document = this.printDocument;
            // With dialogMode false no dialog is shown and the current settings are applied as if
            // OK had been pressed.
            if (dialogMode && printDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }
            this.printDocument = printDialog.Document;
            // A printer picked in the dialog gets its own device context, graphics and paper list.
            if (String.Compare(this.printerName, printDialog.PrinterSettings.PrinterName, true) != 0)
            {
                this.printerName = printDialog.PrinterSettings.PrinterName;
                if (this.graphics != null)
                {
                    graphics.Dispose();
                }
                if (this.hdc != null)
                {
                    this.hdc.Release();
                }
                System.GC.Collect();
                this.hdc = new Hdc(this.printerName);
                this.graphics = System.Drawing.Graphics.FromHdc(this.hdc.HDC);
                this.GetPaperInfo();
            }
            if (this.viewData != null)
            {
                // Only the dialog path changes paper. RawKind 0 is a custom PaperSize; then the
                // sheet keeps its own paper kind, looked up in the new printer's list.
                if (dialogMode)
                {
                    if (this.pageSettings.PaperSize.RawKind == 0)
                    {
                        viewData.paperInfo = GetPaperInfo(viewData.paperInfo.Kind);
                        this.viewData.paperKind = viewData.paperInfo.Kind;
                        this.viewData.paperName = viewData.paperInfo.PaperName;
                    }
                    else
                    {
                        // Otherwise the sheet takes the dialog's paper code and name.
                        viewData.paperInfo = GetPaperInfo(pageSettings.PaperSize.RawKind);
                        this.viewData.paperKind = pageSettings.PaperSize.RawKind;
                        this.viewData.paperName = pageSettings.PaperSize.PaperName;
                    }
                    this.viewData.paperWidthOrg = viewData.paperInfo.Width;
                    this.viewData.paperHeightOrg = viewData.paperInfo.Height;
                    // userPaper marks codes above Tools.MaxPaper; SetPaperSize matches such papers
                    // by name and size instead of by code alone.
                    this.viewData.userPaper = viewData.paperKind > Tools.MaxPaper;
                }
                // Orientation is stored as 0 for landscape and 2 for portrait; resolution takes
                // the X dpi.
                this.viewData.orientation = this.pageSettings.Landscape ? 0 : 2;
                this.viewData.resolution = this.pageSettings.PrinterResolution.X;
            }
            // The dialog's choices become the control's print settings for later prints.
            this.collate = this.printerSettings.Collate;
            this.colorMode = this.pageSettings.Color;
            this.copies = this.printerSettings.Copies;
            this.duplex = this.printerSettings.Duplex;
            this.printerResolution = this.pageSettings.PrinterResolution;
            this.paperSource = this.pageSettings.PaperSource;
            // With pages laid out and a valid document, layout runs again on a new thread with the
            // new device, and timer_Tick picks up the result.
            if (this.allPage != 0)
            {
                if (this.document != null)
                {
                    if (this.document.IsValid)
                    {
                        this.rePaint = true;
                        this.ChangeDevice(true, true);
                        this.viewerStatus = ViewerStatus.Running;
                        Thread th = new Thread(new ThreadStart(this.Run));
                        th.Start();
                        this.timer.Start();
                    }
                }
            }
            return true;
        }
        #endregion   印刷
        #endregion ==========  プロパティ  =========

        #region ==========  イベントおよびデリゲートハンドラ  ==========

        /// <summary>
        /// Raised by SetError for every error other than NoError.
        /// </summary>
        public event ReportErrorEventHandler Error;

        protected virtual void OnError(ReportErrorEventArgs e)
        {
            // Raised only when a handler is attached.
            if (Error != null)
            {
                Error(this, e);
            }
        }


        /// <summary>
        /// Raised instead of updating the dialog when showProgressDialog is false; a handler sets
        /// Stop to end the running save or print.
        /// </summary>
        public event ReportProgressEventHandler Progress;

        protected virtual void OnProgress(ReportProgressEventArgs e)
        {
            if (Progress != null)
            {
                Progress(this, e);
            }
        }
        #endregion ========== イベントおよびデリゲートハンドラ =========

        #region ==========  メソッド & アクセサ  ==========

        #region   public

        /// <summary>
        /// ビュアーをクリアする。
        /// </summary>
        public void Clear()
        {
            this.Clear(ViewerClearMode.All);
        }

        /// <summary>
        /// ビュアーをクリアします。
        /// プロパティの指定で、帳票情報のクリアの扱いを変更できる。
        /// </summary>
        /// <param name="mode">削除モード</param>
        public void Clear(ViewerClearMode mode)
        {
            // Releases the document so it can be assigned again; the Document setter refuses
            // documents still marked IsViewing.
            if (this.document != null)
            {
                document.IsViewing = false;
            }
            if (this.viewData != null)
            {
                // Marking the sheet incomplete makes paint show only the grey background.
                this.viewData.isComplete = false;
            }
            isPrinted = isSaved = isPdfSaved = false;
            // Stops polling, and clears timerLock so the next tick is not skipped.
            this.timer.Stop();
            this.timerLock = false;
            this.viewPage = 1;
            this.toolStripStatusLabelStatus.Text = "";
            this.toolStripStatusLabelPaperName.Text = "";
            // ViewerClearMode.Document keeps copies, job split and printer settings; every other
            // mode resets them.
            if (mode != ViewerClearMode.Document)
            {
                this.copies = 1;
            }

            progressDescription = null;
            this.viewData = null;
            this.Enabled = false;

            if (mode != ViewerClearMode.Document)
            {
                // The job split size is recomputed from the current jobPages and duplex.
                SetInternalJobPages();
            }
            // Every mode other than Document rereads the current printer's defaults and rebuilds
            // the device.
            if (printerName.Length != 0 && mode != ViewerClearMode.Document)
            {
                this.printerSettings.PrinterName = printerName;
                ReadPrinterSetting();
                ChangeDevice(true, true);
            }
            // The TextChanged handler is detached around the write so that setting "0" does not
            // try to jump to a page.
            this.toolStripPageTextBox.TextChanged -= new System.EventHandler(this.toolStripPageTextBox_TextChanged);
            this.toolStripPageTextBox.Text = "0";
            this.toolStripPageTextBox.TextChanged += new System.EventHandler(this.toolStripPageTextBox_TextChanged);
            this.toolStripTotalPageLabel.Text = " / 0";
            this.previewControl.Invalidate();
        }

        /// <summary>
        /// 印刷の両面モードを取得、設定します。
        /// </summary>
        internal Duplex Duplex
        {
            get
            {
                return this.duplex;
            }
            set
            {
                // Duplex affects job splitting when JobPages is 1, so the split size is
                // recomputed.
                this.duplex = value;
                SetInternalJobPages();
            }
        }

        /// <summary>
        /// プリンタの印刷部数を取得、設定します。
        /// システムメニューからは0も指定できるので０指定は有効・無効・サポート外とさせていただく。
        /// </summary>
        internal short Copies
        {
            get
            {
                return this.copies;
            }
            set
            {
                // Zero or negative becomes 1: both 0 and -3 store 1.
                this.copies = (value > 0) ? value : (short)1;
            }
        }

        /// <summary>
        /// 印刷モードを取得、設定します。
        /// true はカラー、false は白黒モード。
        /// </summary>
        internal bool ColorMode
        {
            get
            {
                return colorMode;
            }
            set
            {
                colorMode = value;
            }
        }
        /// <summary>
        /// 物理解像度を取得、設定します。
        /// </summary>
        internal PrinterResolution PrinterResolution
        {
            get
            {
                return printerResolution;
            }
            set
            {
                printerResolution = value;
            }
        }
        /// <summary>
        /// 用紙ソースを取得、設定します。
        /// </summary>
        internal PaperSource PaperSource
        {
            get
            {
                return paperSource;
            }
            set
            {
                paperSource = value;
            }
        }
        /// <summary>
        /// 一つのジョブあたりのページ数を取得、設定します。
        /// 印刷ドキュメントの巨大化を回避するために利用します。
        /// ドキュメントが大きくなると、印刷中にコンピュータのエラーが発生するなどの
        /// 不具合が発生します。
        /// JobPages が 0 の場合この機能が指定されていないことを意味します。また、
        /// JobPages の値によりさらに２倍することもあります。
        /// １の時は、両面印刷の場合、２倍の意味で２ページ（両面１枚）
        /// ２の時は２ページ（問題なし）
        /// ３以上は、２の倍数で指定してください。
        /// Duplex プロパティが指定されていない場合、基本ページ数は Duplex が指定されている
        /// かどうかで変わります。Duplex が指定されていない場合は、ページ数そのままとなり、
        /// Duplex が Simplex 以外に指定されていれば２倍となります。
        /// </summary>
        internal int JobPages
        {
            get
            {
                return jobPages;
            }
            set
            {
                // Negative values become 0, which turns job splitting off.
                if (value < 0)
                {
                    jobPages = 0;
                }
                else
                {
                    jobPages = value;
                }
                // internalJobPages follows every change.
                SetInternalJobPages();
            }
        }

        private bool forceCollate = false;                   // プリンタドライバに関係なく部単位印刷する場合に指定する。

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool ForceCollate
        {
            set
            {
                this.forceCollate = value;
            }
        }

        /// <summary>
        /// インストールされているプリンタの一覧。Mono は読むたびに共有の表を作り直すので、
        /// レイアウトのスレッドと timer の読み出しを重ねません。
        /// </summary>
        private static PrinterSettings.StringCollection InstalledPrinters()
        {
            // Only the reading of the list is locked; the returned collection is used after the
            // lock is released.
            lock (printerListLock)
            {
                return PrinterSettings.InstalledPrinters;
            }
        }

        /// <summary>
        /// プリンタがインストールされているかどうかを取得します。
        /// true はインストールされている。
        /// </summary>
        internal bool IsPrinterInstalled
        {
            get
            {
                int count;
                try
                {
                    // A failure while reading the list counts as no printer installed.
                    count = InstalledPrinters().Count;
                }
                catch
                {
                    return false;
                }
                return count != 0;
            }
        }

        /// <summary>
        /// 現在のプリンタ環境設定が有効かどうかを取得します。
        /// </summary>
        internal bool IsValidPrinter
        {
            get
            {
                // Without settings there is no valid printer.
                if (printerSettings == null)
                {
                    return false;
                }
                return printerSettings.IsValid;
            }
        }

        /// <summary>
        /// 印刷領域を無視するかしないかを取得、設定します。
        /// true は切り取られないので、プリンタ設定の印刷可能領域
        /// が虚偽の場合印刷が見切れる可能性があります。
        /// 余白領域を含む用紙サイズを指定版組を実施するよう、印刷領域に依存しない
        /// 版組になりますが印刷の出力手段であるプリンタの虚偽の印刷可能領域情報
        /// による印刷の不都合を避ける事ができます。
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IgnoreInvalidArea
        {
            get
            {
                return ignoreInvalidArea;
            }
            set
            {
                ignoreInvalidArea = value;
            }
        }

        /// <summary>
        /// 全ページ数を取得します。
        /// </summary>
        internal int AllPage
        {
            get
            {
                return allPage;
            }
        }
        #endregion   public

        #region   private

        /// <summary>
        /// プレビュー及び印刷に使用するデバイスを設定します。
        /// </summary>
        /// <param name="setPage"></param>
        /// <param name="printer"></param>
        internal void ChangeDevice(bool setPage, bool printer)
        {
            // Without a known printer the default printer is read first.
            if (printerName.Length == 0)
            {
                GetDefaultPrinterInfo();
            }
            // A valid printer gives the working dpi from its resolution, with Y falling back to X
            // when it is not positive.
            if (IsPrinterInstalled && printerSettings.IsValid)
            {
                // With a printer name the control's settings and the shown sheet's paper are
                // pushed to the printer first.
                if (printerName.Length != 0)
                {
                    SetPrinterInfo();
                }
                this.dpiX = pageSettings.PrinterResolution.X;
                this.dpiY = pageSettings.PrinterResolution.Y;
                if (this.dpiY <= 0)
                {
                    this.dpiY = this.dpiX;
                }
                // The device context is rebuilt when none exists or the settings name another
                // printer; the old graphics and context are released first.
                if (this.graphics == null || printerName.CompareTo(printerSettings.PrinterName) != 0)
                {
                    if (this.graphics != null)
                    {
                        this.graphics.Dispose();
                        System.GC.Collect();
                    }
                    if (this.hdc != null)
                    {
                        this.hdc.Release();
                    }
                    this.hdc = new Hdc(this.printerName);
                    this.graphics = System.Drawing.Graphics.FromHdc(this.hdc.HDC);
                }
            }
            else
            {
                // Without a usable printer an Hdc for the empty name is used, so layout still has
                // a device to measure on.
                if (this.graphics != null)
                {
                    this.graphics.Dispose();
                    System.GC.Collect();
                }
                if (this.hdc != null)
                {
                    this.hdc.Release();
                }
                this.hdc = new Hdc("");
                this.graphics = System.Drawing.Graphics.FromHdc(this.hdc.HDC);
            }
            // When the printer reported no positive resolution, the device context's logical dpi
            // is used instead.
            if (dpiX <= 0)
            {
                dpiX = GetDeviceCaps(hdc.HDC, LOGPIXELSX);
                dpiY = GetDeviceCaps(hdc.HDC, LOGPIXELSY);
            }
            // The device's own logical dpi is the base for scaling the margins below.
            int deviceDpiX = GetDeviceCaps(hdc.HDC, LOGPIXELSX);
            int deviceDpiY = GetDeviceCaps(hdc.HDC, LOGPIXELSY);
            // Outside printing both axes use the horizontal dpi.
            if (this.viewerStatus != ViewerStatus.Printing)
            {
                this.dpiY = this.dpiX;
                deviceDpiY = deviceDpiX;
            }
            ViewGraphics vg;
            // With no printer, a nonzero PdfQuality of the document sets all four dpi values.
            if (!IsPrinterInstalled && document.PdfQuality != 0)
            {
                this.dpiX = this.dpiY = deviceDpiX = deviceDpiY = document.PdfQuality;
            }
            // The non-printable margins come from GetDeviceCaps. They are left and top offsets,
            // and the right and bottom remainders are physical size minus printable size minus
            // offset. Each is scaled by dpiX/deviceDpiX from the device's logical dpi to the
            // working dpi.
            invalidArea = new Rectangle(GetDeviceCaps(hdc.HDC, PHYSICALOFFSETX) * dpiX / deviceDpiX, GetDeviceCaps(hdc.HDC, PHYSICALOFFSETY) * dpiY / deviceDpiY, (GetDeviceCaps(hdc.HDC, PHYSICALWIDTH) - GetDeviceCaps(hdc.HDC, HORZRES) - GetDeviceCaps(hdc.HDC, PHYSICALOFFSETX)) * dpiX / deviceDpiX, (GetDeviceCaps(hdc.HDC, PHYSICALHEIGHT) - GetDeviceCaps(hdc.HDC, VERTRES) - GetDeviceCaps(hdc.HDC, PHYSICALOFFSETY)) * dpiY / deviceDpiY);
            // The margins are in working dpi: with a 100-pixel offset, 5100 physical and 4800
            // printable pixels at equal dpi the right margin is 200. ignoreInvalidArea sets all
            // four to 0, so layout uses the whole sheet.
            if (ignoreInvalidArea)
            {
                invalidArea = new Rectangle(0, 0, 0, 0);
            }
            // Any error while reading the measurement graphics is ignored and keeps the values
            // computed above.
            try
            {
                // When the printer's measurement graphics report another dpi, the margins are
                // rescaled to it and it becomes the working dpi: a 100-pixel left margin at 600
                // dpi becomes 50 at 300 dpi.
                if (IsPrinterInstalled && printerSettings.IsValid)
                {
                    System.Drawing.Graphics g = printDocument.PrinterSettings.CreateMeasurementGraphics();
                    int measureDpiX = (int)g.DpiX;
                    int measureDpiY = (int)g.DpiY;
                    // Outside printing the measured vertical dpi is taken as equal to the
                    // horizontal one, matching the rule above.
                    if (this.viewerStatus != ViewerStatus.Printing)
                    {
                        measureDpiY = measureDpiX;
                    }
                    if (measureDpiX != this.dpiX || measureDpiY != this.dpiY)
                    {
                        invalidArea.X = invalidArea.X * measureDpiX / this.dpiX;
                        invalidArea.Y = invalidArea.Y * measureDpiY / this.dpiY;
                        invalidArea.Width = invalidArea.Width * measureDpiX / this.dpiX;
                        invalidArea.Height = invalidArea.Height * measureDpiY / this.dpiY;
                        this.dpiX = measureDpiX;
                        this.dpiY = measureDpiY;
                    }
                    g.Dispose();
                }
            }
            catch
            {
            }
            // Layout graphics work in device pixels.
            this.graphics.PageUnit = GraphicsUnit.Pixel;
            // With printer false the working dpi is also made square.
            if (!printer)
            {
                this.dpiY = dpiX;
            }
            // The View receives margins, graphics and dpi together, and lays out with all three.
            this.view.InvalidArea = this.invalidArea;
            vg = new ViewGraphics(graphics, GraphicsMode.gde);
            this.view.ViewGraphics = vg;
            this.view.SetDpi(dpiX, dpiY);
        }

        /// <summary>
        /// Finds the next page from pageNumber onward that lies in the print range, within report
        /// reportIndex. `total` is the number of pages before this report. It returns the report-local
        /// page position in from/to and the offset to the global page number in startNo.
        /// </summary>
        internal bool GetPrintPage(int reportIndex, ref int pageNumber, ref int startNo, ref int from, ref int to, ref int refCopies, int total)
        {
            // Copies are handed to the caller along with the page.
            refCopies = copies;
            bool ans = false;
            // Walks forward until a page is in the print range, or until the page passes the last
            // laid-out page or this report's pages (realPageCount pages after the first total
            // pages).
            while (true)
            {
                // ページ数をオーバー
                if (pageNumber > allPage || document.ReportInfo[reportIndex].realPageCount + total < pageNumber)
                {
                    break;
                }
                // The range string is parsed anew for each page checked.
                ans = new FromTo(this.printPageInfo).Check(pageNumber);
                if (ans)
                {
                    break;
                }
                pageNumber = pageNumber + 1;
            }
            if (ans)
            {
                // n is the page's position in this report. The report's own page range is walked
                // to its n-th selected page: if it selects pages 2, 3 and 5, total is 10 and
                // pageNumber is 12, then n is 2, from ends at 3 and startNo is 10.
                int n = pageNumber;
                n -= total;
                FromTo ft = new FromTo(document.ReportInfo[reportIndex].pageInfo);
                int c = 0;
                from = 1;
                while (true)
                {
                    if (ft.Check(from))
                    {
                        c++;
                    }
                    if (c == n)
                    {
                        break;
                    }
                    from = from + 1;
                }
                // startNo + from - 1 gives back the global page number; one page is returned at a
                // time, so to equals from.
                startNo = pageNumber - from + 1;
                to = from;
            }
            return ans;
        }

        /// <summary>
        /// プログレスの設定
        /// </summary>
        /// <param name="progressType"></param>
        /// <param name="count"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        internal bool SetProgress(ProgressType progressType, int count, int total)
        {
            // Returns true when the operation should stop.
            bool state = false;
            // Without the dialog, the Progress event carries count and total, and a handler's Stop
            // is the answer.
            if (!showProgressDialog)
            {
                ReportProgressEventArgs e
                    = new ReportProgressEventArgs(progressType, count, total, state);
                OnProgress(e);
                state = e.Stop;
            }
            else
            {
                // With the dialog, it is updated and window messages are processed so its State
                // can change before it is read.
                progressDialog.SetPage(total, count);
                System.Windows.Forms.Application.DoEvents();
                state = progressDialog.State;
            }
            return state;
        }

        /// <summary>
        /// 逆コールバック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool AutomationProgress(object sender, AutomationProgressEventArgs e)
        {
            // Automation progress reaches the same dialog or event as the viewer's own progress,
            // and the result can stop the automation.
            return SetProgress(e.Type,e.Count,e.Total);
        }

        #endregion   private

        #region ==========  イベント  ==========

        private void ViewerControl_Load(object sender, System.EventArgs e)
        {
            // Before any document is assigned, the save dialog offers PDF only.
            if (!setFilter)
            {
                this.saveFileDialog.Filter = global::JalvoRia.VBReport.Properties.Resources.PDFFilter;
            }
            SetToolStripMessage();
            // The View's drawing bounds follow the preview control.
            view.ViewBounds = previewControl.Bounds;
            this.previewControl.Invalidate();
            // Focus goes to the preview so its Shift shortcuts work at once.
            this.previewControl.Focus();
        }

        private void ViewerControl_SizeChanged(object sender, System.EventArgs e)
        {
            if (view == null)
                return;
            // GetInternalZoom2 returns the fit mode when one is active, so the page is refitted to
            // the new size; otherwise the same percentage is kept.
            this.SetInternalZoom(this.GetInternalZoom2());
            if (viewData != null)
            {
                // Scroll bars are then accounted for; the content size is the page at the current
                // zoom plus the 16-pixel frame.
                this.ReCalcZoom(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16, GetInternalZoom2());
                this.previewControl.SetScrollInfo(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16);
            }
            view.ViewBounds = previewControl.Bounds;
            previewControl.Invalidate();
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            // A tick arriving while another still runs is dropped.
            if (this.timerLock)
            {
                return;
            }
            this.timerLock = true;
            if (this.document != null)
            {
                // Nothing to do until the document has at least one sheet.
                if (this.document.ViewData.Count > 0)
                {
                    // The timer stops once layout has finished and the shown sheet is complete;
                    // the rest of this tick still runs, so the final state is drawn.
                    if (this.viewerStatus != ViewerStatus.Running)
                    {
                        if (this.viewData != null)
                        {
                            if (this.viewData.isComplete == true)
                            {
                                this.timer.Stop();
                            }
                        }
                    }
                    int installedPrinterCount = 0;
                    // とっても大事
                    try
                    {
                        // The printer list is read on each tick, serialised with the layout thread
                        // through InstalledPrinters.
                        installedPrinterCount = InstalledPrinters().Count;
                    }
                    catch
                    {
                        // If the printer list cannot be read, this tick does nothing more; timerLock
                        // is cleared so that later ticks try again.
                        this.timerLock = false;
                        return;
                    }
                    // Without a printer no refresh runs.
                    if (installedPrinterCount != 0)
                    {
                        // Resolves the current page again, since it may have been laid out since
                        // the last tick.
                        SetInternalPage(viewPage);
                        if (viewData != null)
                        {
                            // Scroll bars and zoom are refitted to the sheet the page now belongs
                            // to.
                            ReCalcZoom(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16, this.viewZoom);
                            this.previewControl.SetScrollInfo(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16);
                        }
                        // While layout runs the total shows a trailing + because more pages may
                        // follow.
                        SetPage(viewPage, this.viewerStatus == ViewerStatus.Running);
                        SetZoom(viewZoom);
                        // Save and print stay disabled while layout runs, unless the host disabled
                        // them; the save button also needs a non-empty filter.
                        if (this.enableSaveButton && this.saveFileDialog.Filter != "")
                        {
                            this.toolStripSaveButton.Enabled = !(this.viewerStatus == ViewerStatus.Running);
                        }
                        if (this.enablePrintButton)
                        {
                            this.toolStripSplitPrintButton.Enabled = this.toolStripPrintButton.Enabled = !(this.viewerStatus == ViewerStatus.Running);
                        }
                        // First completed sheet after a new document or printer: redraw once and,
                        // in preview mode, rebuild the save filter.
                        if (this.rePaint && viewData != null && viewData.isComplete == true)
                        {
                            this.previewControl.Invalidate();
                            this.rePaint = false;
                            if (this.document.ViewMode == ViewMode.Preview)
                            {
                                this.SetFilter();
                            }
                        }
                        // After the timer has stopped, the completed page is drawn once more.
                        if (timer.Enabled == false && viewData != null && viewData.isComplete == true)
                        {
                            this.previewControl.Invalidate();
                        }
                    }
                }
            }
            this.timerLock = false;
        }

        private void toolStripSaveButton_Click(object sender, System.EventArgs e)
        {
            // Saving needs a shown sheet and no print in progress.
            if (viewData == null)
            {
                return;
            }
            if (this.viewerStatus == ViewerStatus.Printing)
            {
                return;
            }
            if (isSaveFileDialogOpened)
            {
                return;
            }
            // A preset file name supplies the dialog's folder and file name.
            if (this.saveFileName.Length != 0)
            {
                string dir = System.IO.Path.GetDirectoryName(this.saveFileName);
                string name = System.IO.Path.GetFileName(this.saveFileName);
                if (dir != "")
                {
                    this.saveFileDialog.InitialDirectory = dir;
                }
                else
                {
                    this.saveFileDialog.InitialDirectory = "";
                }
                this.saveFileDialog.FileName = name;
            }
            SaveKind newSaveKind = JalvoRia.VBReport.SaveKind.All;
            // The save kind is inferred from the filter text, which SetFilter built. With both
            // kinds present, the last filter entry is the PDF one.
            if (this.saveFileDialog.Filter.ToUpperInvariant().IndexOf("PDF") >= 0 && this.saveFileDialog.Filter.IndexOf("Excel") >= 0)
            {
                newSaveKind = JalvoRia.VBReport.SaveKind.All;
            }
            else if (this.saveFileDialog.Filter.ToUpperInvariant().IndexOf("PDF") >= 0)
            {
                newSaveKind = JalvoRia.VBReport.SaveKind.PdfOnly;
            }
            else
            {
                newSaveKind = JalvoRia.VBReport.SaveKind.ExcelOnly;
            }
            // Set before the dialog opens and cleared after it closes, whatever the result.
            isSaveFileDialogOpened = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The extension is compared in lower case, so "report.PDF" is kept while "report"
                // becomes "report.pdf".
                string ext = System.IO.Path.GetExtension(saveFileDialog.FileName).ToLowerInvariant();
                string extSave = "";
                // With both kinds the PDF entry is last: a two-entry filter splits into four
                // parts, so FilterIndex 2 (1-based) picks PDF and any other index picks Excel.
                if (newSaveKind == JalvoRia.VBReport.SaveKind.PdfOnly)
                {
                    extSave = ".pdf";
                }
                else if (newSaveKind == JalvoRia.VBReport.SaveKind.All && saveFileDialog.FilterIndex == saveFileDialog.Filter.Split('|').Length / 2)
                {
                    extSave = ".pdf";
                    newSaveKind = JalvoRia.VBReport.SaveKind.PdfOnly;
                }
                else
                {
                    // The Excel extension follows the document's file type.
                    if (this.document.ExcelFileType == ExcelFileType.Excel2003)
                    {
                        extSave = ".xls";
                    }
                    else
                    {
                        extSave = ".xlsx";
                    }
                    newSaveKind = JalvoRia.VBReport.SaveKind.ExcelOnly;
                }
                if (string.Compare(ext, extSave) != 0)
                {
                    saveFileDialog.FileName = saveFileDialog.FileName + extSave;
                }
                // Multi-file documents save per report; Excel saves of batch documents go through
                // SaveExecute.
                if (document.savePlural && document.formatFileName != null)
                {
                    if (newSaveKind == JalvoRia.VBReport.SaveKind.ExcelOnly)
                    {
                        if (this.document.ReportMode == ReportMode.Batch)
                        {
                            SaveExecute(saveFileDialog.FileName);
                        }
                        else if (this.document.ExcelFileType == ExcelFileType.Excel2003)
                        {
                            SaveAsPerReport(saveFileDialog.FileName, ExcelVersion.Excel2003);
                        }
                        else
                        {
                            SaveAsPerReport(saveFileDialog.FileName, ExcelVersion.Excel2007);
                        }
                    }
                    else
                    {
                        SavePdfPerReport(saveFileDialog.FileName);
                        this.Invalidate();
                    }
                }
                else if (newSaveKind == JalvoRia.VBReport.SaveKind.ExcelOnly)
                {
                    // Batch documents save through SaveAs(string), realtime ones in the format of
                    // their file type; a 2007-format save needs Excel 12 or later and is not done
                    // otherwise.
                    if (this.document.ReportMode == ReportMode.Batch)
                    {
                        SaveAs(saveFileDialog.FileName);
                    }
                    else if (this.document.ExcelFileType == ExcelFileType.Excel2003)
                    {
                        SaveAs(saveFileDialog.FileName, ExcelVersion.Excel2003);
                    }
                    else if (ReportAutomation.GetExcelAppVersion() >= 12)
                    {
                        SaveAs(saveFileDialog.FileName, ExcelVersion.Excel2007);
                    }
                }
                else
                {
                    // PDF goes through SavePdf(string), which also handles file creation errors.
                    SavePdf(saveFileDialog.FileName);
                    this.Invalidate();
                }
            }
            isSaveFileDialogOpened = false;
        }

        private void toolStripSplitPrintButton_ButtonClick(object sender, System.EventArgs e)
        {
            if (viewData == null)
            {
                return;
            }
            if (this.viewerStatus == ViewerStatus.Printing)
            {
                return;
            }
            // This handler also serves the plain print button's Click. DirectPrint prints every
            // page, MenuMode opens the drop-down, PrintMode goes through the print settings dialog
            // handler.
            switch (this.printButtonMode)
            {
                case PrintButtonMode.DirectPrint:
                    this.PrintOut(this.printDocumentName);
                    break;
                case PrintButtonMode.MenuMode:
                    this.toolStripSplitPrintButton.ShowDropDown();
                    break;
                case PrintButtonMode.PrintMode:
                    this.toolStripPrintMenuItem_Click(sender, e);
                    break;
            }
        }

        private void toolStripSetPrinterMenuItem_Click(object sender, System.EventArgs e)
        {
            // Ignored when the item itself is disabled or not available.
            if (!((ToolStripItem)sender).Enabled || !((ToolStripItem)sender).Available)
            {
                return;
            }
            // Runs only when the menu can be reached (print menu shown, or print button in a
            // non-direct mode) and the print button is enabled.
            if (this.showPrintMenu || (this.showPrintButton && this.printButtonMode != JalvoRia.VBReport.PrintButtonMode.DirectPrint))
            {
                if (!this.enablePrintButton)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            if (this.viewData == null)
            {
                return;
            }
            // Opens the print dialog on the current printer and shows the resulting paper name.
            if (SetPrinter(true, this.printerName))
            {
                this.toolStripStatusLabelPaperName.Text = this.GetPaperName();
            }
        }

        private void toolStripPrintMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!((ToolStripItem)sender).Enabled || !((ToolStripItem)sender).Available)
            {
                return;
            }
            // Requires the print button shown, the menu or a non-direct mode, and an enabled print
            // button.
            if (this.showPrintButton && (this.showPrintMenu || this.printButtonMode != JalvoRia.VBReport.PrintButtonMode.DirectPrint))
            {
                if (!this.enablePrintButton)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            // Also requires a visible toolbar.
            if (!this.ShowToolBar)
            {
                return;
            }
            if (this.viewData == null)
            {
                return;
            }
            // The dialog starts from the current copies, Excel mode, print type and checkbox
            // setting.
            PrintSetDialog psd = new PrintSetDialog(this);
            psd.Copies = this.copies;
            psd.ExcelMode = this.document.ExcelMode;
            psd.PrintType = this.printType;
            psd.ShowUseExcelPrint = showUseExcelPrint;
            if (psd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.copies = psd.Copies;
                // The dialog's Excel choice is written back to the document and changes how later
                // output runs.
                this.document.ExcelMode = psd.ExcelMode;
                // An empty page range prints only the page being shown.
                string pageInfo = (psd.PrintPage.Length != 0) ? psd.PrintPage : this.currentPage.ToString();
                this.PrintOut(this.printDocumentName, pageInfo, psd.Copies);
            }
        }

        private void toolStripPrintButton_Click(object sender, System.EventArgs e)
        {
            this.toolStripSplitPrintButton.ShowDropDown();
        }

        private void toolStripFirstButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // SetPage enables and disables the navigation buttons for the new page.
            SetPage(1, false);
            this.previewControl.Invalidate();
        }

        private void toolStripPrevButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // SetPage clamps, so Prev on page 1 stays on page 1.
            SetPage(this.viewPage - 1, false);
            this.previewControl.Invalidate();
        }

        private void toolStripNextButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // Once layout is done, Next on the last page stays there.
            SetPage(this.viewPage + 1, false);
            this.previewControl.Invalidate();
        }

        private void toolStripLastButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // Jumps to the last page laid out so far.
            SetPage(this.allPage, false);
            this.previewControl.Invalidate();
        }

        private void toolStripZoomInButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // Steps from the user-facing percentage: from a page fitted at 87 % one click gives 97
            // %; 100 is used when no percentage is known yet.
            int currentZoom = (GetInternalZoom() >= 0) ? GetInternalZoom() : 100;
            SetZoom(currentZoom + 10);
            this.previewControl.Invalidate();
        }

        private void toolStripZoomOutButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            int currentZoom = (GetInternalZoom() >= 0) ? GetInternalZoom() : 100;
            // SetZoom stops at 20 %, so 25 % goes to 20 % and disables the zoom-out button.
            SetZoom(currentZoom - 10);
            this.previewControl.Invalidate();
        }

        private void toolStripPageTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            if (this.toolStripPageTextBox.Text.Length == 0)
            {
                return;
            }
            string s = this.toolStripPageTextBox.Text;
            int page = 1;
            try
            {
                // Text that is not a number is ignored, and so are numbers outside 1 to allPage.
                page = Convert.ToInt32(s);
            }
            catch
            {
                return;
            }
            if (page >= 1 && page <= this.allPage)
            {
                // While layout runs the total label gets the trailing +.
                this.SetPage(page, this.viewerStatus == ViewerStatus.Running);
                this.previewControl.Invalidate();
            }
        }

        private void toolStripZoomComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // Items 0 to 2 select the fit modes (whole page, width, height); the others select
            // fixed percentages.
            switch (this.toolStripZoomComboBox.SelectedIndex)
            {
                case 0:
                    this.SetZoom(-1);
                    break;
                case 1:
                    this.SetZoom(-2);
                    break;
                case 2:
                    this.SetZoom(-3);
                    break;
                case 3:
                    this.SetZoom(50);
                    break;
                case 4:
                    this.SetZoom(100);
                    break;
                case 5:
                    this.SetZoom(200);
                    break;
                case 6:
                    this.SetZoom(300);
                    break;
                case 7:
                    this.SetZoom(600);
                    break;
                default:
                    this.SetZoom(100);
                    break;
            }
            if (viewData != null)
            {
                // The scroll range follows the new page size.
                this.previewControl.SetScrollInfo(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16);
            }
            this.previewControl.Invalidate();
        }

        private void toolStripZoomComboBox_TextChanged(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            if (this.toolStripZoomComboBox.Text.Length == 0)
            {
                return;
            }
            // "150 %" is trimmed to "150" before parsing; values outside 20 to 600 are left alone
            // until the box loses focus.
            string s = this.toolStripZoomComboBox.Text.TrimEnd('%');
            s = s.TrimEnd();
            int per = 100;
            try
            {
                per = Convert.ToInt32(s);
            }
            catch
            {
                return;
            }
            if (per >= 20 && per <= 600)
            {
                this.SetZoom(per);
                // Puts the caret after the digits: position 2 for two-digit values such as "50 %",
                // 3 otherwise.
                this.toolStripZoomComboBox.Select((per < 100) ? 2 : 3, 0);
                if (viewData != null)
                {
                    this.previewControl.SetScrollInfo(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16);
                }
                this.previewControl.Invalidate();
            }
        }

        private void toolStripZoomComboBox_Leave(object sender, System.EventArgs e)
        {
            if (this.toolStripZoomComboBox.Text.Length == 0)
            {
                return;
            }
            string s = this.toolStripZoomComboBox.Text.TrimEnd('%');
            s = s.TrimEnd();
            int per = 100;
            try
            {
                per = Convert.ToInt32(s);
            }
            catch
            {
                return;
            }
            // An out-of-range entry is replaced by the current zoom's number.
            if (per < 20 || per > 600)
            {
                this.toolStripZoomComboBox.Text = this.viewZoom.ToString();
            }
        }

        private void toolStripAllButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // -1 fits the whole page.
            this.SetZoom(-1);
            this.previewControl.Invalidate();
        }

        private void toolStripAsideButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // -2 fits the page width.
            this.SetZoom(-2);
            this.previewControl.Invalidate();
        }

        private void toolStripLengthButton_Click(object sender, System.EventArgs e)
        {
            if (this.viewData == null)
            {
                return;
            }
            // -3 fits the page height.
            this.SetZoom(-3);
            this.previewControl.Invalidate();
        }

        private void previewControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)        // 画面を描画
        {
            // In the designer only a placeholder label is drawn.
            if (this.DesignMode)
            {
                e.Graphics.DrawString("VB-Report 11.0 for .NET", new Font("Arial", 15F, FontStyle.Bold), new SolidBrush(Color.White), 0, 0);
                return;
            }

            // Nothing is painted while saving or printing, since the output uses the same View.
            if (this.viewerStatus == ViewerStatus.Saving || this.viewerStatus == ViewerStatus.Printing)
            {
                return;
            }

            // Grey until a sheet is laid out; an invalidated document also clears the shown page
            // and the labels.
            if ((viewData == null || viewData.isComplete == false) || document.IsValid == false)
            {
                e.Graphics.FillRectangle(grayBrush, 0, 0, previewControl.Width, previewControl.Height);
                if (document != null)
                {
                    if (!document.IsValid)
                    {
                        viewData = null;
                        viewPage = 1;
                        toolStripStatusLabelStatus.Text = "";
                        toolStripStatusLabelPaperName.Text = "";
                        // The TextChanged handler is detached so that writing "0" does not trigger
                        // a page change.
                        toolStripPageTextBox.TextChanged -= new System.EventHandler(this.toolStripPageTextBox_TextChanged);
                        toolStripPageTextBox.Text = "0";
                        toolStripPageTextBox.TextChanged += new System.EventHandler(this.toolStripPageTextBox_TextChanged);
                        toolStripTotalPageLabel.Text = " / 0";
                    }
                }
                return;
            }
            try
            {
                // syncLock keeps the layout thread from changing pages while the View draws.
                lock (this.syncLock)
                {
                    Point pos = this.previewControl.ScrollPosition;
                    // Coordinates start at the page corner: offset moves the page into place and
                    // the scroll position moves it back.
                    e.Graphics.TranslateTransform(offset.X - pos.X, offset.Y - pos.Y);
                    // Four grey bands cover the areas right of, left of, above and below the page;
                    // 16384 only makes them reach past the visible area.
                    e.Graphics.FillRectangle(grayBrush, viewData.paperWidth * zoom / 100, -offset.Y, offset.X + 16384, offset.Y + 16384);
                    e.Graphics.FillRectangle(grayBrush, -offset.X, -offset.Y, offset.X, offset.Y + 16384);
                    e.Graphics.FillRectangle(grayBrush, -offset.X, -offset.Y, offset.X + 16384, offset.Y);
                    e.Graphics.FillRectangle(grayBrush, -offset.X, viewData.paperHeight * zoom / 100, offset.X + 16384, viewData.paperHeight * zoom / 100 + 16384);
                    // White paper at the current zoom.
                    e.Graphics.FillRectangle(whiteBrush, new Rectangle(0, 0, viewData.paperWidth * zoom / 100, viewData.paperHeight * zoom / 100));
                    // isDrawing pauses the layout thread and IsProcessing marks the document busy
                    // for the duration of OnPaint.
                    this.isDrawing = true;
                    this.document.IsProcessing = true;
                    this.view.OnPaint(new ViewGraphics(e.Graphics, GraphicsMode.gde), viewData, -pos.X, -pos.Y, currentPage, allPage);
                    this.isDrawing = false;
                    this.document.IsProcessing = false;
                    if (showInvalidArea)
                    {
                        // Hatch patterns repeat every 8 pixels, the value of offsetX and offsetY,
                        // so the origin is aligned with the scrolled page to keep the pattern from
                        // shifting.
                        e.Graphics.RenderingOrigin = new Point(offsetX - 1 - (-pos.X) % offsetX, offsetY - 1 - (-pos.Y) % offsetY);
                        // Hatched strips over the non-printable margins, scaled by zoom: a
                        // 100-pixel top margin at zoom 16 is 16 screen pixels high.
                        e.Graphics.FillRectangle(this.invalidBrush, new Rectangle(0, 0, viewData.paperWidth * zoom / 100, this.invalidArea.Y * zoom / 100));
                        e.Graphics.FillRectangle(this.invalidBrush, new Rectangle((viewData.paperWidth - this.invalidArea.Width) * zoom / 100, 0, this.invalidArea.X * zoom / 100, viewData.paperHeight * zoom / 100));
                        e.Graphics.FillRectangle(this.invalidBrush, new Rectangle(0, (viewData.paperHeight - this.invalidArea.Height) * zoom / 100, viewData.paperWidth * zoom / 100, this.invalidArea.Height * zoom / 100));
                        e.Graphics.FillRectangle(this.invalidBrush, new Rectangle(0, 0, this.invalidArea.X * zoom / 100, viewData.paperHeight * zoom / 100));
                    }
                    if (showMarginArea)
                    {
                        // Red outline of the sheet's margins; marginArea holds left and top in X
                        // and Y and right and bottom in Width and Height, like invalidArea.
                        e.Graphics.DrawLine(this.redPen, this.viewData.marginArea.X * zoom / 100, this.viewData.marginArea.Y * zoom / 100, (viewData.paperWidth - this.viewData.marginArea.Width) * zoom / 100 - 1, this.viewData.marginArea.Y * zoom / 100);
                        e.Graphics.DrawLine(this.redPen, (viewData.paperWidth - this.viewData.marginArea.Width) * zoom / 100, this.viewData.marginArea.Y * zoom / 100, (viewData.paperWidth - this.viewData.marginArea.Width) * zoom / 100, (viewData.paperHeight - this.viewData.marginArea.Height) * zoom / 100 - 1);
                        e.Graphics.DrawLine(this.redPen, (viewData.paperWidth - this.viewData.marginArea.Width) * zoom / 100, (viewData.paperHeight - this.viewData.marginArea.Height) * zoom / 100, this.viewData.marginArea.X * zoom / 100 - 1, (viewData.paperHeight - this.viewData.marginArea.Height) * zoom / 100);
                        e.Graphics.DrawLine(this.redPen, this.viewData.marginArea.X * zoom / 100, (viewData.paperHeight - this.viewData.marginArea.Height) * zoom / 100, this.viewData.marginArea.X * zoom / 100, this.viewData.marginArea.Y * zoom / 100 - 1);
                    }
                    // Black border around the whole paper.
                    e.Graphics.DrawRectangle(Pens.Black, 0, 0, viewData.paperWidth * zoom / 100, viewData.paperHeight * zoom / 100);
                }
            }
            catch
            {
                // A failure while drawing asks for another paint instead of propagating.
                this.previewControl.Invalidate();
            }
        }

        private void toolStripPageTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter or Tab commits the typed page; values outside 1 to allPage are ignored.
            if (e.KeyChar.CompareTo('\r') == 0 || e.KeyChar.CompareTo('\t') == 0)
            {
                int page = 1;
                try
                {
                    page = Convert.ToInt32(((ToolStripTextBox)sender).Text);
                }
                catch
                {
                    return;
                }
                if (page >= 1 && page <= this.allPage)
                {
                    this.SetPage(page, this.viewerStatus == ViewerStatus.Running);
                    this.previewControl.Invalidate();
                }
                return;
            }
            // Only digits, Backspace and '/' reach the box; other keys are swallowed.
            if (e.KeyChar.CompareTo('0') >= 0 && e.KeyChar.CompareTo('9') <= 0
                || e.KeyChar.CompareTo('\b') == 0 || e.KeyChar.CompareTo('/') == 0)
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        #endregion   イベント

        #region   private

        /// <summary>
        /// Builds saveFileDialog.Filter from the document and saveKind: an Excel entry (xls or xlsx
        /// by file type) followed by the PDF entry, or only one of them when saveKind restricts it.
        /// Multi-file documents always get the Excel entry; single-file ones only when Excel is
        /// installed and, for 2007 format, at version 12 or later. Without a document, or when
        /// PdfOnly returns early, the filter is PDF only.
        /// </summary>
        private void SetFilter()
        {
            string realFilter = global::JalvoRia.VBReport.Properties.Resources.PDFFilter;
            this.saveFileDialog.Filter = realFilter;
            if (this.document == null)
            {
                return;
            }
            // The PDF entry is appended after a '|' so it can follow an Excel entry.
            realFilter = "|" + realFilter;
            if (this.document.savePlural && this.document.formatFileName != null)
            {
                if (this.saveKind == JalvoRia.VBReport.SaveKind.ExcelOnly)
                {
                    // ExcelOnly drops the PDF entry.
                    realFilter = "";
                }
                else if (this.saveKind == JalvoRia.VBReport.SaveKind.PdfOnly)
                {
                    // PdfOnly returns with the PDF-only filter and leaves setFilter unchanged.
                    return;
                }
                if (document.ExcelFileType == ExcelFileType.Excel2003)
                {
                    this.saveFileDialog.Filter = global::JalvoRia.VBReport.Properties.Resources.XlsFilter + realFilter;
                }
                else
                {
                    this.saveFileDialog.Filter = global::JalvoRia.VBReport.Properties.Resources.XlsxFilter + realFilter;
                }

            }
            else
            {
                // Without Excel the filter stays PDF only.
                if (ExcelAutomation.IsInstalled)
                {
                    if (this.saveKind == JalvoRia.VBReport.SaveKind.ExcelOnly)
                    {
                        realFilter = "";
                    }
                    else if (this.saveKind == JalvoRia.VBReport.SaveKind.PdfOnly)
                    {
                        return;
                    }
                    if (this.document.ExcelFileType == ExcelFileType.Excel2003)
                    {
                        this.saveFileDialog.Filter = global::JalvoRia.VBReport.Properties.Resources.XlsFilter + realFilter;
                    }
                    else if (ReportAutomation.GetExcelAppVersion() >= 12)
                    {
                        this.saveFileDialog.Filter = global::JalvoRia.VBReport.Properties.Resources.XlsxFilter + realFilter;
                    }
                    else
                    {
                        // No usable Excel for a 2007-format file: PDF stays the only entry, unless
                        // ExcelOnly was asked, in which case nothing can be saved and the save
                        // button is disabled.
                        if (this.saveKind == JalvoRia.VBReport.SaveKind.ExcelOnly)
                        {
                            this.saveFileDialog.Filter = "";
                            this.toolStripSaveButton.Enabled = false;
                        }
                    }
                }
            }
            // Marks the filter as built so the Load handler does not reset it.
            setFilter = true;
        }

        private void SetToolStripMessage()
        {
            // The save button's tooltip names the kinds the current save kind allows.
            if (this.saveKind == JalvoRia.VBReport.SaveKind.All)
            {
                toolStripSaveButton.ToolTipText = global::JalvoRia.VBReport.Properties.Resources.ExcelPDFToolTip;
            }
            else if (this.saveKind == JalvoRia.VBReport.SaveKind.PdfOnly)
            {
                this.toolStripSaveButton.ToolTipText = global::JalvoRia.VBReport.Properties.Resources.PDFToolTip;
            }
            else
            {
                toolStripSaveButton.ToolTipText = global::JalvoRia.VBReport.Properties.Resources.ExcelToolTip;
            }

        }

        /// <summary>
        /// Reads the installed Excel major version from the registry: first the CurVer value of
        /// Excel.Application, whose third dot-separated part is the number ("Excel.Application.16"
        /// gives 16), then the first versioned Excel.Application key found from 16 down to 8. Any
        /// error in the first read falls through to the scan; 0 means nothing was found.
        /// </summary>
        internal static int GetExcelAppVersion()
        {
            string regKeyName = "Excel.Application\\CurVer";
            string defaultValueName = "";
            RegistryKey key;
            try
            {
                key = Registry.ClassesRoot.OpenSubKey(regKeyName);
                string curVer = (string)key.GetValue(defaultValueName);
                key.Close();
                return Convert.ToInt32(curVer.Split('.')[2]);
            }
                // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }

            // Scans from the highest version down, so the newest registered version wins.
            for (int i = 16; i >= 8; i--)
            {
                try
                {
                    regKeyName = "Excel.Application." + i.ToString();
                    key = Registry.ClassesRoot.OpenSubKey(regKeyName);
                    if (key != null)
                    {
                        return i;
                    }
                }
                    // ReSharper disable once EmptyGeneralCatchClause
                catch
                {
                }
            }

            return 0;
        }

        private void GetDefaultPrinterInfo()
        {
            // ReadPrinterSetting refreshes printerSettings and pageSettings before they are read.
            if (IsPrinterInstalled)
            {
                ReadPrinterSetting();
                if (printerSettings.IsValid)
                {
                    this.printerName = printerSettings.PrinterName;
                    if (this.printerName.Length != 0)
                    {
                        // Duplex is taken only from printers that support it.
                        if (printerSettings.CanDuplex)
                        {
                            this.duplex = printerSettings.Duplex;
                        }
                        this.copies = printerSettings.Copies;
                        this.printerResolution = pageSettings.PrinterResolution;
                        this.paperSource = pageSettings.PaperSource;
                        this.dpiX = pageSettings.PrinterResolution.X;
                        this.dpiY = pageSettings.PrinterResolution.Y;
                        // A zero vertical resolution falls back to the horizontal one.
                        if (this.dpiY == 0)
                        {
                            dpiY = dpiX;
                        }
                        this.colorMode = pageSettings.Color;
                    }
                }
            }
            else
            {
                // No printer installed is reported through SetError and the Error event.
                SetError(ErrorNo.PrinterNotInstall);
            }
        }

        /// <summary>
        /// Pushes the control's duplex, collate and copies into printerSettings, rebuilds
        /// pageSettings from the printer defaults and reapplies orientation, colour, source and the
        /// stored resolution, rereads the paper list and sets the shown sheet's paper.
        /// </summary>
        private void SetPrinterInfo()
        {
            // Duplex is set only on printers that support it.
            if (printerSettings.CanDuplex)
            {
                switch (this.duplex)
                {
                    case Duplex.Default:
                    case Duplex.Simplex:
                    case Duplex.Horizontal:
                    case Duplex.Vertical:
                        printerSettings.Duplex = duplex;
                        break;
                    default:
                        printerSettings.Duplex = Duplex.Default;
                        break;
                }
            }
            printerSettings.Collate = this.collate;
            printerSettings.Copies = this.copies;
            this.pageSettings = printerSettings.DefaultPageSettings;
            if (viewData != null)
            {
                pageSettings.Landscape = viewData.orientation == 0;
            }

            pageSettings.Color = colorMode;
            pageSettings.PaperSource = paperSource;

            // The stored resolution is matched by X dpi among those the printer offers; with no
            // match the printer's default stays.
            foreach (PrinterResolution pr in printerSettings.PrinterResolutions)
            {
                if (pr.X == this.printerResolution.X)
                {
                    pageSettings.PrinterResolution = pr;
                    printerResolution = pr;
                    break;
                }
            }

            // The paper list is reread before the sheet's paper is looked up in it.
            GetPaperInfo();
            if (viewData != null)
            {
                // The sheet's paper code becomes the page's paper, then SetDevMode is called.
                pageSettings.PaperSize = GetPaperSize(viewData.paperInfo.Kind);
                SetDevMode();
            }
        }

        private void SetPrintButton()
        {

            // Split button when the menu is wanted, plain button otherwise; the separator follows
            // the print button's visibility.
            this.toolStripSplitPrintButton.Visible = (this.showPrintButton && this.showPrintMenu);
            this.toolStripPrintButton.Visible = (this.showPrintButton && !this.showPrintMenu);
            this.toolStripSeparator2.Visible = this.showPrintButton;
        }

        /// <summary>
        /// Prints one page per call: checks the page limit and a stop request, maps printPage to
        /// its sheet, draws it at device size through view.OnPrint, and decides whether the job
        /// continues. ChangeNextPaperSize is called here to advance printPage to the next page of
        /// the range.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // Records that the job did request a page.
            printPageRun = true;
            // The page limit is the smallest of allPage, the range's Total and pageArray's length.
            int total = Math.Min(this.allPage, fromTo.Total);
            if (total > this.pageArray.Count)
            {
                total = pageArray.Count;
            }
            if (printPageCounter == total)
            {
                ev.HasMorePages = false;
                return;
            }
            printPageCounter++;

            // A stop from the dialog or the Progress event is stored in printErrorNo and cancels
            // the job.
            if (SetProgress(ProgressType.Print, printPageCounter, printMax))
            {
                this.printErrorNo = ErrorNo.PrintCancel;
                ev.Cancel = true;
                return;
            }
            // printPage, set by ChangeNextPaperSize, picks the sheet and in-sheet page to print.
            this.nowPage = this.pageArray[printPage - 1].pageNo;
            view.ViewPage = nowPage;
            ViewData vd = document.ViewData[this.pageArray[printPage - 1].sheetNo];
            // zoom is 100 during printing, so the page is laid out at device size.
            view.SetZoom(zoom, vd.scale);
            view.ReCalc = true;
            // Printer graphics use pixel units, matching dpiX and dpiY.
            ev.Graphics.PageUnit = GraphicsUnit.Pixel;
            ViewGraphics vg = new ViewGraphics(ev.Graphics, GraphicsMode.gde);
            this.view.ViewGraphics = vg;
            this.view.SetDpi(dpiX, dpiY);
            view.OnPrint(vg, vd, printPage, allPage);
            if (printPageCounter == total)
            {
                ev.HasMorePages = false;
            }
            else
            {
                ev.HasMorePages = true;
            }
            if (ev.HasMorePages)
            {
                // Job splitting: after internalJobPages pages the job ends and PrintOutExecute
                // starts another.
                printJobPageCounter++;
                if (printJobPageCounter % this.internalJobPages == 0)
                {
                    ev.HasMorePages = false;
                }
                // A paper-size or orientation change also ends the job, because both are applied
                // per job through DefaultPageSettings and SetDevMode before Print().
                if (ChangeNextPaperSize())
                {
                    ev.HasMorePages = false;
                }
                // The next page of this job uses the landscape flag loaded by ChangeNextPaperSize.
                if (ev.PageSettings.Landscape != printLandscape)
                {
                    ev.PageSettings.Landscape = printLandscape;
                }

            }
        }

        /// <summary>
        /// Clamps a requested page, enables or disables the navigation buttons, moves to the page
        /// through SetInternalPage when it changed, and updates the page box, total label and
        /// status labels. over adds a '+' to the total while more pages may come.
        /// </summary>
        private void SetPage(int pageNumber, bool over)			// ページ指定      
        {
            if (isPdfSaving)
            {
                return;
            }
            // Page 1 or less: First and Prev are disabled and the page becomes 1.
            if (pageNumber <= 1)
            {
                this.toolStripPrevButton.Enabled = false;
                this.toolStripFirstButton.Enabled = false;
                pageNumber = 1;
            }
            else
            {
                // Re-enabled only when the host allows it.
                if (enablePrevButton)
                {
                    this.toolStripPrevButton.Enabled = true;
                }
                if (enableFirstButton)
                {
                    this.toolStripFirstButton.Enabled = true;
                }
            }
            // The upper clamp applies only after layout: while layout runs a higher page stays
            // requested, such as page 7 when 5 are laid out so far.
            if (this.allPage != 0 && pageNumber >= this.allPage && viewerStatus != ViewerStatus.Running)
            {
                this.toolStripNextButton.Enabled = false;
                this.toolStripLastButton.Enabled = false;
                pageNumber = this.allPage;
            }
            else
            {
                if (enableNextButton)
                {
                    this.toolStripNextButton.Enabled = true;
                }
                if (enableLastButton)
                {
                    this.toolStripLastButton.Enabled = true;
                }
            }
            // A page change resolves sheet and in-sheet page, refits zoom and scroll range, and
            // then records viewPage.
            if (pageNumber != viewPage)
            {
                SetInternalPage(pageNumber);
                if (viewData != null)
                {
                    ReCalcZoom(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16, GetInternalZoom2());
                    this.previewControl.SetScrollInfo(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16);
                }
                viewPage = pageNumber;
            }
            string overPlus = " / " + this.allPage;
            if (over)
            {
                overPlus += "+";
            }
            this.toolStripTotalPageLabel.Text = overPlus;
            this.toolStripPageTextBox.TextChanged -= new System.EventHandler(this.toolStripPageTextBox_TextChanged);
            // Shows 0 when no pages exist.
            this.toolStripPageTextBox.Text = (this.allPage == 0) ? this.allPage.ToString() : this.viewPage.ToString();
            this.toolStripPageTextBox.TextChanged += new System.EventHandler(this.toolStripPageTextBox_TextChanged);
            // Status labels show the sheet name and its paper.
            if (viewData != null)
            {
                this.toolStripStatusLabelStatus.Text = viewData.sheetName;
                this.toolStripStatusLabelPaperName.Text = this.GetPaperName();
            }
        }

        /// <summary>
        /// Builds the status-bar paper text: the sheet's paper name, or "User W × H" from its size
        /// divided by 10 when it has none (2100 by 2970 gives "User 210 × 297"), followed by a
        /// landscape or portrait mark. Empty without a sheet or a paper list.
        /// </summary>
        private string GetPaperName()
        {
            string s = "";
            if (viewData == null)
            {
                return s;
            }
            if (this.paperInfos == null)
            {
                return s;
            }
            s = viewData.paperInfo.PaperName;
            if (string.IsNullOrEmpty(s))
            {
                s = String.Format("User {0:#} × {1:#}", viewData.paperInfo.Width / 10, viewData.paperInfo.Height / 10);
            }
            if (viewData.orientation == 0)
            {
                s += " : 横";
            }
            else
            {
                s += " : 縦";
            }
            return s;
        }

        /// <summary>
        /// Applies a requested zoom: percentages are clamped to 20 to 600 and the zoom buttons
        /// disabled at the limits, fit modes pass through, a change is computed through
        /// SetInternalZoom and ReCalcZoom, and the combo box text is updated.
        /// </summary>
        private void SetZoom(int pageZoom)
        {
            if (isPdfSaving)
            {
                return;
            }
            // Negative fit modes skip the clamp and keep both zoom buttons as they are.
            if (pageZoom > 0)
            {
                if (pageZoom <= 20)
                {
                    this.toolStripZoomOutButton.Enabled = false;
                    pageZoom = 20;
                }
                else
                {
                    if (enableZoomButton)
                    {
                        this.toolStripZoomOutButton.Enabled = true;
                    }
                }
                if (pageZoom >= 600)
                {
                    this.toolStripZoomInButton.Enabled = false;
                    pageZoom = 600;
                }
                else
                {
                    if (enableZoomButton)
                    {
                        this.toolStripZoomInButton.Enabled = true;
                    }
                }
            }
            // Only a change recomputes zoom, scroll range and offset.
            if (viewZoom != pageZoom)
            {
                SetInternalZoom(pageZoom);
                if (viewData != null)
                {
                    ReCalcZoom(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16, pageZoom);
                    this.previewControl.SetScrollInfo(viewData.paperWidth * zoom / 100 + 16, viewData.paperHeight * zoom / 100 + 16);
                }
                this.viewZoom = pageZoom;
            }
            // A fit mode shows the matching combo item: -1, -2 and -3 select items 0, 1 and 2.
            if (viewZoom < 0)
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerControl));
                switch (-this.viewZoom - 1)
                {
                    case 0:
                        this.toolStripZoomComboBox.Text = resources.GetString("toolStripZoomComboBox.Items");
                        break;
                    case 1:
                        this.toolStripZoomComboBox.Text = resources.GetString("toolStripZoomComboBox.Items1");
                        break;
                    case 2:
                        this.toolStripZoomComboBox.Text = resources.GetString("toolStripZoomComboBox.Items2");
                        break;
                    default:
                        this.toolStripZoomComboBox.Text = "100 %";
                        break;
                }
                this.toolStripZoomComboBox.SelectedIndex = -this.viewZoom - 1;
                return;
            }
            // Percentages are shown as "N %".
            string ss = string.Format("{0} %", pageZoom);
            this.toolStripZoomComboBox.ComboBox.Text = ss;
        }

        /// <summary>
        /// Resolves a global page to its sheet and in-sheet page through pageArray, points the View
        /// at it and reapplies the zoom. In Excel mode the sheet is also passed through Excel
        /// before it is shown, unless an output or another pass is running.
        /// </summary>
        private void SetInternalPage(int internalPage)			// ページ指定
        {
            if (isPdfSaving)
            {
                return;
            }
            int newPage = internalPage;
            // With no pages yet, or a page beyond those laid out while layout runs, the number is
            // only stored; timer_Tick resolves it later.
            if (this.allPage == 0 || (this.viewerStatus == ViewerStatus.Running && newPage > this.allPage))
            {
                this.currentPage = newPage;
            }
            else
            {
                if (document.ViewData.Count == 0)
                {
                    return;
                }
                // These locals shadow the fields of the same names; "this." selects the fields,
                // which hold the preview's state while printing.
                int savePage = currentPage;
                int saveViewPage = nowPage;
                int saveZoom = zoom;
                ViewData saveViewData = viewData;
                // While printing the live fields belong to the printer, so the preview's stashed
                // state is loaded here and put back at the end.
                if (viewerStatus == ViewerStatus.Printing)
                {
                    this.currentPage = this.saveCurrentPage;
                    this.nowPage = this.savePage;
                    this.zoom = this.saveZoom;
                    this.viewData = this.saveViewData;
                }
                // Clamped to 1 to allPage.
                if (newPage > this.allPage)
                {
                    newPage = this.allPage;
                }
                if (newPage < 1)
                {
                    newPage = 1;
                }
                this.currentPage = newPage;
                // The page is not shown until layout has put it in pageArray. syncLock keeps the
                // layout thread from changing pageArray while it is read.
                int sheetNo;
                lock (this.syncLock)
                {
                    // Not laid out yet: currentPage is set, but sheet and View stay as they were.
                    if (this.pageArray.Count < this.currentPage)
                    {
                        return;
                    }
                    nowPage = pageArray[currentPage - 1].pageNo;
                    sheetNo = pageArray[currentPage - 1].sheetNo;
                }
                // The sheet is read outside the lock, from the number taken inside it.
                this.viewData = document.ViewData[sheetNo];
                view.ViewPage = nowPage;
                view.ReCalc = true;
                // Reapplies the requested zoom for the new sheet, which may have another paper
                // size or scale.
                SetInternalZoom(this.zoom2);
                // Puts the preview state back into the stash and restores the printer's live
                // state.
                if (viewerStatus == ViewerStatus.Printing)
                {
                    this.saveCurrentPage = this.currentPage;
                    this.currentPage = savePage;
                    this.savePage = this.nowPage;
                    this.nowPage = saveViewPage;
                    this.saveZoom = this.zoom;
                    this.zoom = saveZoom;
                    this.saveViewData = this.viewData;
                    this.viewData = saveViewData;
                }

                // excelApplicationRun is held during the pass so no second pass or output starts.
                if (document.ExcelMode && ExcelAutomation.IsInstalled && !excelApplicationRun)
                {
                    excelApplicationRun = true;
                    // An Excel installation older than major version 12 cannot handle a
                    // 2007-format file.
                    if (ReportAutomation.GetExcelAppVersion() < 12 && document.ExcelFileType == ExcelFileType.Excel2007)
                    {
                        excelApplicationRun = false;
                        SetError(ErrorNo.ExcelVersionNotEqual);
                        return;
                    }
                    ReportInfo ri = this.document.ReportInfo[sheetNo];
                    // Realtime reports that have not been saved are written first.
                    if (!ri.isSaved && this.document.ReportMode == ReportMode.Realtime)
                    {
                        this.document.Save(sheetNo);
                    }
                    // Only reports not yet reloaded are processed; after ReadData the View
                    // recomputes its layout.
                    if (!ri.isReload)
                    {
                        ri = this.document.ReportInfo[sheetNo];
                        if (excelAutomation != null && document.Automation.ExcelAutomation == null)
                        {
                            document.Automation.ExcelAutomation = excelAutomation;
                        }
                        document.Automation.Document = document;
                        document.Automation.InitExcelAutomation();
                        excelAutomation = document.Automation.ExcelAutomation;
                        // With Excel too old for a 2007-format file, the report file is deleted,
                        // the report marked unsaved and an error raised; a failing delete is
                        // ignored.
                        if (ReportAutomation.GetExcelAppVersion() < 12 && document.ExcelFileType == ExcelFileType.Excel2007)
                        {
                            try
                            {
                                if (ri.fileName != "")
                                {
                                    System.IO.File.Delete(ri.fileName);
                                    ri.fileName = "";
                                    ri.isSaved = false;
                                }
                            }
                                // ReSharper disable once EmptyGeneralCatchClause
                            catch
                            {
                            }
                            SetError(ErrorNo.ExcelVersionNotEqual);
                        }
                        else
                        {
                            ErrorNo err = document.Automation.Save(ri.fileName, this.viewData);
                            // An error is reported only when it differs from the one already
                            // stored.
                            if (err != this.ErrorNo)
                            {
                                this.SetError(err);
                            }
                            this.document.ReadData(sheetNo);
                            this.view.ReCalc = true;
                        }
                        // The automation is closed and the cached instance disposed once released,
                        // as in the output paths.
                        document.Automation.CloseExcelAutomation();
                        if (document.Automation.ExcelAutomation == null)
                        {
                            excelAutomation.Dispose();
                            excelAutomation = null;
                        }
                    }
                    excelApplicationRun = false;
                }
            }
        }

        /// <summary>
        /// Turns a requested zoom into the device zoom and the centring offset. Percentages become
        /// 96 * z / dpiX; fit modes fit the paper into the preview area minus the 16-pixel frame.
        /// The request is only stored until a complete sheet with pages exists.
        /// </summary>
        private void SetInternalZoom(int internalZoom)		// ズーム設定
        {
            if (isPdfSaving)
            {
                return;
            }
            int z = internalZoom;
            // All three copies start as the request; zoom3 is capped at 600.
            this.zoom4 = this.zoom3 = this.zoom2 = z;
            if (this.zoom3 > 600)
            {
                this.zoom3 = 600;
            }
            if (viewData == null)
            {
                return;
            }
            if (!viewData.isComplete)
            {
                return;
            }
            if (allPage == 0)
            {
                return;
            }
            int saveCurrentPage = this.currentPage;
            int saveViewPage = this.nowPage;
            int saveZoom = this.zoom;
            ViewData saveViewData = this.viewData;
            // While printing, the preview's stashed state is swapped in and put back at the end.
            if (viewerStatus == ViewerStatus.Printing)
            {
                currentPage = this.saveCurrentPage;
                this.nowPage = this.savePage;
                this.zoom = this.saveZoom;
                if (this.saveViewData != null)
                {
                    this.viewData = this.saveViewData;
                }
            }
            // Percentages centre within the preview's ViewBounds; fit modes use the full control
            // size.
            Rectangle bounds = previewControl.ViewBounds;
            if (z < 0)
            {
                bounds = new Rectangle(0, 0, previewControl.Width, previewControl.Height);
            }
            switch (z)
            {
                // Whole page: the smaller of the width and height fits, at least 3. With an 816 by
                // 616 area and a 4000 by 5000 page, width gives 20 and height 12, so z is 12.
                case -1:
                    {
                        int zoomw = (bounds.Width - 16) * 100 / viewData.paperWidth;		// 16は帳票の枠
                        int zoomh = (bounds.Height - 16) * 100 / viewData.paperHeight;		// 16は帳票の枠
                        if (zoomw < zoomh)
                        {
                            z = zoomw;
                        }
                        else
                        {
                            z = zoomh;
                        }
                        if (z < 3)
                        {
                            z = 3;
                        }
                        // zoom3 converts back to a percentage: z 12 at 600 dpi gives 75.
                        this.zoom3 = z * this.dpiX / 96;
                        break;
                    }
                // Width fit, at least 3.
                case -2:
                    z = (bounds.Width - 16) * 100 / viewData.paperWidth;		// 16は帳票の枠
                    if (z < 3)
                    {
                        z = 3;
                    }
                    this.zoom3 = z * this.dpiX / 96;
                    break;
                // Height fit, at least 3.
                case -3:
                    z = (bounds.Height - 16) * 100 / viewData.paperHeight;		// 16は帳票の枠
                    if (z < 3)
                    {
                        z = 3;
                    }
                    this.zoom3 = z * this.dpiX / 96;
                    break;
                // Percentage to device zoom: 100 at 600 dpi gives 16, and at 96 dpi stays 100;
                // zoom4 keeps the result.
                default:
                    this.zoom4 = z = 96 * z / this.dpiX;
                    break;
            }
            if (z < 3)
            {
                z = 3;
            }
            // A changed zoom makes the View lay out again.
            if (zoom != z)
            {
                this.view.ReCalc = true;
            }
            this.zoom = z;
            // Centring: with bounds 1000 wide, a 4960-pixel page at zoom 16 needs (79360 + 99) /
            // 100 + 16 = 810, so offset.X is (1000 - 810) / 2 = 95, and 103 after adding offsetX;
            // a page wider than the bounds gets 0 before offsetX.
            offset.X = (bounds.Width - ((viewData.paperWidth * this.zoom + 99) / 100 + 16)) / 2;
            offset.Y = (bounds.Height - ((viewData.paperHeight * this.zoom + 99) / 100 + 16)) / 2;
            if (offset.X < 0)
            {
                offset.X = 0;
            }
            if (offset.Y < 0)
            {
                offset.Y = 0;
            }
            offset.X += offsetX;																// 8は帳票の枠線となる仮想影の配置用
            offset.Y += offsetY;
            // The View receives the zoom together with the sheet's own scale.
            this.view.SetZoom(zoom, viewData.scale);
            this.view.Offset = offset;
            if (viewerStatus == ViewerStatus.Printing)
            {
                this.saveCurrentPage = this.currentPage;
                this.currentPage = saveCurrentPage;
                this.savePage = this.nowPage;
                this.nowPage = saveViewPage;
                this.saveZoom = this.zoom;
                this.zoom = saveZoom;
                this.saveViewData = viewData;
                viewData = saveViewData;
            }
        }

        /// <summary>
        /// Same conversion as SetInternalZoom, but fits into the area left after scroll bars. width
        /// and height are the content size; the bars' presence is decided before fitting and again
        /// after the zoom changes.
        /// </summary>
        private void ReCalcZoom(int width, int height, int internalZoom)		// ズーム再計算
        {
            if (isPdfSaving)
            {
                return;
            }
            int z = internalZoom;
            this.zoom4 = this.zoom3 = this.zoom2 = z;
            if (this.zoom3 > 600)
            {
                this.zoom3 = 600;
            }
            if (viewData == null)
            {
                return;
            }
            if (!viewData.isComplete)
            {
                return;
            }
            if (allPage == 0)
            {
                return;
            }
            int saveCurrentPage = this.currentPage;
            int saveViewPage = this.nowPage;
            int saveZoom = this.zoom;
            ViewData saveViewData = this.viewData;
            if (viewerStatus == ViewerStatus.Printing)
            {
                currentPage = this.saveCurrentPage;
                this.nowPage = this.savePage;
                this.zoom = this.saveZoom;
                if (this.saveViewData != null)
                {
                    this.viewData = this.saveViewData;
                }
            }
            // v means the content is wider than the control, so a horizontal bar takes height; h
            // means it is taller, so a vertical bar takes width. Each bar can cause the other:
            // with an 800 by 600 control, 790 by 620 content and 17-pixel bars, h is true, then v
            // turns true at 783, leaving 783 by 583.
            Size sz = this.previewControl.GetScrollBarSize;
            bool v = previewControl.Width < width;
            bool h = previewControl.Height < height;
            if (v)
            {
                h = (previewControl.Height - sz.Height) < height;
            }
            if (h)
            {
                v = (previewControl.Width - sz.Width) < width;
            }
            int wd = previewControl.Width;
            if (h == true)
            {
                wd -= sz.Width;
            }
            int hd = previewControl.Height;
            if (v == true)
            {
                hd -= sz.Height;
            }
            Rectangle bounds = new Rectangle(0, 0, wd, hd);
            // Fit cases compute as in SetInternalZoom, within the area left by the bars.
            switch (internalZoom)
            {
                case -1:
                    {
                        int zoomw = (bounds.Width - 16) * 100 / viewData.paperWidth;
                        int zoomh = (bounds.Height - 16) * 100 / viewData.paperHeight;
                        if (zoomw < zoomh)
                        {
                            z = zoomw;
                        }
                        else
                        {
                            z = zoomh;
                        }
                        if (z < 3)
                        {
                            z = 3;
                        }
                        this.zoom3 = z * this.dpiX / 96;
                        break;
                    }
                case -2:
                    z = (bounds.Width - 16) * 100 / viewData.paperWidth;									// 16は帳票の枠
                    if (z < 3)
                    {
                        z = 3;
                    }
                    this.zoom3 = z * this.dpiX / 96;
                    break;
                case -3:
                    z = (bounds.Height - 16) * 100 / viewData.paperHeight;									// 16は帳票の枠
                    if (z < 3)
                    {
                        z = 3;
                    }
                    this.zoom3 = z * this.dpiX / 96;
                    break;
                default:
                    this.zoom4 = z = 96 * z / this.dpiX;
                    break;
            }
            // When the computed zoom equals the request, the current zoom is kept.
            if (internalZoom == z)
            {
                z = this.zoom;
            }
            if (z < 3)
            {
                z = 3;
            }
            // A new zoom changes the content size, so bar presence is worked out again for it.
            if (zoom != z)
            {
                v = previewControl.Width < (viewData.paperWidth * z / 100 + 16);		// 16は帳票の枠
                h = previewControl.Height < (viewData.paperHeight * z / 100 + 16);	// 16は帳票の枠
                if (v)
                {
                    h = (previewControl.Height - sz.Height) < (viewData.paperHeight * z / 100 + 16);		// 16は帳票の枠
                }
                if (h)
                {
                    v = (previewControl.Width - sz.Width) < (viewData.paperWidth * z / 100 + 16);		// 16は帳票の枠
                }
                wd = previewControl.Width;
                if (h == true)
                {
                    wd -= sz.Width;
                }
                hd = previewControl.Height;
                if (v == true)
                {
                    hd -= sz.Height;
                }
                bounds = new Rectangle(0, 0, wd, hd);
            }
            // Centring and View update follow the same rules as SetInternalZoom.
            this.zoom = z;
            offset.X = (bounds.Width - ((viewData.paperWidth * z + 99) / 100 + 16)) / 2;
            offset.Y = (bounds.Height - ((viewData.paperHeight * z + 99) / 100 + 16)) / 2;
            if (offset.X < 0)
            {
                offset.X = 0;
            }
            if (offset.Y < 0)
            {
                offset.Y = 0;
            }
            offset.X += offsetX;																// 8は帳票の枠線となる仮想影の配置用
            offset.Y += offsetY;
            this.view.SetZoom(zoom, viewData.scale);
            this.view.Offset = offset;
            if (viewerStatus == ViewerStatus.Printing)
            {
                this.saveCurrentPage = this.currentPage;
                this.currentPage = saveCurrentPage;
                this.savePage = this.nowPage;
                this.nowPage = saveViewPage;
                this.saveZoom = this.zoom;
                this.zoom = saveZoom;
                this.saveViewData = viewData;
                viewData = saveViewData;
            }
        }

        /// <summary>
        /// ズーム率を取得する（負のズームを考慮しない）。
        /// </summary>
        /// <returns></returns>
        private int GetInternalZoom()
        {
            // User-facing percentage, which may still be negative before a sheet is complete.
            return zoom3;
        }

        /// <summary>
        /// ズーム率を取得する（負のズームを考慮する）。
        /// </summary>
        /// <returns></returns>
        private int GetInternalZoom2()
        {
            // Non-negative zoom4 means a percentage zoom, so zoom3 is returned; a negative one is
            // the fit mode itself.
            if (this.zoom4 >= 0)
            {
                return this.zoom3;
            }
            else
            {
                return zoom4;
            }
        }

        /// <summary>
        /// Reads the printer's papers with DeviceCapabilities into paperInfos: names, then codes,
        /// then sizes, each through a temporary unmanaged buffer freed after reading. A count of 0
        /// or less leaves the previous list.
        /// </summary>
        private void GetPaperInfo()					// プリンターの用紙情報取得
        {
            int count = DeviceCapabilities(printerName, "", DC_PAPERNAMES, IntPtr.Zero, IntPtr.Zero);
            if (count <= 0)
            {
                return;
            }

            this.paperInfos = new PaperInfo[count];
            // 64 bytes per name slot.
            IntPtr paperNames = Marshal.AllocHGlobal(count * 64);
            DeviceCapabilities(printerName, "", DC_PAPERNAMES, paperNames, IntPtr.Zero);
            long ofs = paperNames.ToInt64();
            for (int i = 0; i < count; i++)
            {
                this.paperInfos[i] = new PaperInfo();
                this.paperInfos[i].PaperName = Marshal.PtrToStringAnsi(new IntPtr(ofs + i * 64));//printerの用紙名
            }
            Marshal.FreeHGlobal(paperNames);

            // 2-byte paper codes, one per paper.
            IntPtr paperCodes = Marshal.AllocHGlobal(count * 2);
            DeviceCapabilities(printerName, "", DC_PAPERS, paperCodes, IntPtr.Zero);
            ofs = paperCodes.ToInt64();
            for (int i = 0; i < count; i++)
            {
                this.paperInfos[i].Kind = Marshal.ReadInt16(new IntPtr(ofs + i * 2));//printerの用紙
            }
            Marshal.FreeHGlobal(paperCodes);

            // 8 bytes per paper: width then height as 32-bit values, in tenths of a millimetre.
            IntPtr papers = Marshal.AllocHGlobal(count * 8);
            DeviceCapabilities(printerName, "", DC_PAPERSIZE, papers, IntPtr.Zero);
            ofs = papers.ToInt64();
            for (int i = 0; i < count; i++)
            {
                this.paperInfos[i].Width = Marshal.ReadInt32(new IntPtr(ofs + i * 8));
                this.paperInfos[i].Height = Marshal.ReadInt32(new IntPtr(ofs + i * 8), 4);
            }
            Marshal.FreeHGlobal(papers);
        }

        private PaperInfo GetPaperInfo(int rawKind)			// プリンターの用紙情報取得
        {
            // Linear search by paper code; paperInfos must already be filled.
            foreach (PaperInfo pr in paperInfos)
            {
                if (pr.Kind == rawKind)
                {
                    return pr;
                }
            }
            // Codes not in the list give an A4 entry of 2100 by 2970 tenths of a millimetre.
            PaperInfo error = new PaperInfo();
            error.Kind = (short)PaperKind.A4;
            error.PaperName = "A4";
            error.Width = 2100;
            error.Height = 2970;
            return error;
        }

        private PaperSize GetPaperSize(int rawKind)
        {
            // The printer's own PaperSize with this raw code is preferred.
            foreach (PaperSize pr in printerSettings.PaperSizes)
            {
                if (pr.RawKind == rawKind)
                {
                    return pr;
                }
            }
            // When the printer's list has no paper with this code (Mono reports A4, A3 and others
            // with RawKind 0), the paper is built from the printer's paper information, converted
            // from tenths of a millimetre to hundredths of an inch, and keeps the code.
            PaperInfo info = GetPaperInfo(rawKind);
            // Tenths of a millimetre to hundredths of an inch: 2100 by 2970 gives 826 by 1169.
            PaperSize paperSize = new PaperSize(info.PaperName, info.Width * 100 / 254, info.Height * 100 / 254);
            paperSize.RawKind = rawKind;
            return paperSize;
        }

        /// <summary>
        /// Sets vd.paperInfo to the printer paper that matches the sheet: by code for standard
        /// papers, and by code, name and size for user papers, with the A4 entry as fallback.
        /// </summary>
        private void SetPaperSize(ViewData vd)		// 出力プリンター側用紙寸法　変更
        {
            // Starts from the A4 entry, kept when nothing matches.
            vd.paperInfo = GetPaperInfo((int)PaperKind.A4);

            int index;
            int count = (this.paperInfos != null) ? this.paperInfos.Length : 0;
            // Search order: when the code is above half the list length the list is scanned from
            // the end, otherwise from the start. With 40 papers and code 70, mid is 39 and i runs
            // 39, 38, ..., 0.
            int mid = (vd.paperKind > (count / 2)) ? (count - 1) : 0;
            // Standard papers match by code only.
            if (!vd.userPaper)
            {
                index = 0;
                while (index < count)
                {
                    int i = Math.Abs(mid - index);
                    PaperInfo paper = this.paperInfos[i];
                    if (paper.Kind == vd.paperKind)
                    {
                        vd.paperInfo = paper;
                        return;
                    }
                    index = index + 1;
                }
                return;
            }
            bool isName = false;
            bool isSpecify = false;
            int n;
            index = -1;
            // isName: a name that is neither empty nor "A4".
            if (vd.paperName.Length != 0 && vd.paperName != "A4")
            {
                isName = true;
            }
            // isSpecify: a stored size other than 2100 by 2970.
            if (vd.paperWidthOrg != 0)
            {
                if (vd.paperWidthOrg != 2100 || vd.paperHeightOrg != 2970)
                {
                    isSpecify = true;
                }
            }
            // If a standard printer paper has the same name and size, the paper is treated as
            // matched by code alone.
            if (isName & isSpecify)
            {
                for (n = 0; n < count; n++)
                {
                    int i = Math.Abs(mid - n);
                    PaperInfo paper = this.paperInfos[i];
                    if (paper.PaperName == vd.paperName && paper.Height == vd.paperHeightOrg && paper.Width == vd.paperWidthOrg && paper.Kind < Tools.MaxPaper)
                    {
                        isName = false;
                        isSpecify = false;
                    }
                }
            }
            // index: the first paper with the same code.
            for (n = 0; n < count; n++)
            {
                int i = Math.Abs(mid - n);
                PaperInfo paper = this.paperInfos[i];
                if (paper.Kind == vd.paperKind)
                {
                    index = i;
                    break;
                }
            }
            // With a specific size, the code match stands if its name and size agree; otherwise
            // name plus size is tried. If the code match had another name, name alone (when a name
            // is set) and then, when its size also differed, size alone are tried; failing those,
            // index becomes -1.
            if (isSpecify)
            {
                bool isMatchN = false;
                bool isMatchS = false;
                bool matched = false;
                if (index != -1)
                {
                    isMatchN = (this.paperInfos[index].PaperName == vd.paperName);
                    isMatchS = (this.paperInfos[index].Height == vd.paperHeightOrg && this.paperInfos[index].Width == vd.paperWidthOrg);
                    matched = isMatchN && isMatchS;
                }
                if (!matched && isName)
                {
                    for (n = 0; n < count; n++)
                    {
                        int i = Math.Abs(mid - n);
                        if (this.paperInfos[i].Height == vd.paperHeightOrg && this.paperInfos[i].Width == vd.paperWidthOrg && this.paperInfos[i].PaperName == vd.paperName)
                        {
                            index = i;
                            matched = true;
                            break;
                        }
                    }
                }
                if (!matched && isMatchN == false)
                {
                    if (isName)
                    {
                        for (n = 0; n < count; n++)
                        {
                            int i = Math.Abs(mid - n);
                            if (this.paperInfos[i].PaperName == vd.paperName)
                            {
                                index = i;
                                matched = true;
                                break;
                            }
                        }
                    }
                    if (!matched && isMatchS == false)
                    {
                        for (n = 0; n < count; n++)
                        {
                            int i = Math.Abs(mid - n);
                            if (this.paperInfos[i].Height == vd.paperHeightOrg && this.paperInfos[i].Width == vd.paperWidthOrg)
                            {
                                index = i;
                                matched = true;
                                break;
                            }
                        }
                        if (!matched)
                        {
                            index = -1;
                        }
                    }
                }
            }
            else if (isName)
            {
                // Name only: the first paper with the same name, else -1.
                for (n = 0; n < count; n++)
                {
                    int i = Math.Abs(mid - n);
                    if (this.paperInfos[i].PaperName == vd.paperName)
                    {
                        index = i;
                        break;
                    }
                }
                if (n >= count)
                {
                    index = -1;
                }
            }
            // No match keeps the A4 fallback from the start.
            if (index != -1)
            {
                vd.paperInfo = this.paperInfos[index];
                return;
            }
        }

        /// <summary>
        /// Measures the width of "9" in a pixel-sized font for the working dpi: 9 points at 600 dpi
        /// gives a 75-pixel font. When "9" and "i" measure differently, the width is reduced by
        /// one.
        /// </summary>
        private int GetCharWidth(string fontName, double fontPoint)			// 指定フォントからMSゴシック9の幅取得。
        {
            Font fn = new Font(fontName, (int)(this.dpiX * fontPoint / 72.0), FontStyle.Regular, GraphicsUnit.Pixel, 0);
            CharacterRange[] ch = new CharacterRange[]
					{
						new CharacterRange(0, 1)
					};
            StringFormat sf = new StringFormat();
            sf.SetMeasurableCharacterRanges(ch);
            RectangleF r = new RectangleF(0f, 0f, 65536f, 65536f);
            RectangleF r1 = graphics.MeasureCharacterRanges("9", fn, r, sf)[0].GetBounds(graphics);			// ここをGetMeasurableCharacterRangesに変えると若
            int width1 = (int)r1.Width;																		// 干、文字色の右側が広くなる場合がある。
            RectangleF r2 = graphics.MeasureCharacterRanges("i", fn, r, sf)[0].GetBounds(graphics);
            if (r1.Width != r2.Width)																		// ＭＳ ゴシック 9ポイント はヒント情報が欠けているので
            {
                width1 -= 1;																				// フォント自体を調べ、char幅を -1 にすることとする。
            }
            fn.Dispose();
            return width1;
        }

        /// <summary>
        /// Page size on screen at the current zoom; zero without a sheet.
        /// </summary>
        private Size GetPaperSize()		// 帳票枠の大きさ
        {
            if (this.viewData == null)
            {
                return new Size(0, 0);
            }
            return new Size(this.viewData.paperWidth * this.zoom / 100, this.viewData.paperHeight * this.zoom / 100);
        }



        /// <summary>
        /// Layout loop on the worker thread: starts from zero pages and lays out each sheet
        /// GetViewData returns, adding its pages to pageArray and allPage. It stops when
        /// GetViewData reports no more sheets, the document becomes invalid, or no printer is
        /// installed, and then sets viewerStatus to Idling.
        /// </summary>
        private void Run()		// 別のスレッドで実行されるプレビューのメイン
        {
            // allPage is reset outside the lock; pageArray is cleared under it.
            this.allPage = 0;
            int i = 0;
            lock (this.syncLock)
            {
                this.pageArray.Clear();
            }
            ViewData viewd = null;
            bool isValid = false;
            while (GetViewData(i, out viewd, out isValid))
            {
                if (!isValid || !IsPrinterInstalled)
                {
                    break;
                }
                // Layout pauses while the paint handler is drawing, and holds syncLock while it
                // changes pageArray and allPage, so the UI thread never reads them mid-change.
                if (!isDrawing)
                {
                    if (viewd != null)
                    {
                        try
                        {
                            lock (this.syncLock)
                            {
                                // Under syncLock: clear the old page rectangles, pick the printer
                                // paper, append the pages and record the report's real page count.
                                viewd.PageRectClear();
                                SetPaperSize(viewd);
                                // MakeItem returns how many pages it appended, and allPage grows
                                // by that.
                                this.allPage += this.view.MakeItem(viewd, i, ref this.pageArray);
                                viewd.isComplete = true;
                                document.ReportInfo[i].realPageCount = viewd.pageRectCount;
                            }
                        }
                        catch
                        {
                            // A sheet that throws is skipped and layout continues with the next
                            // one.
                            i++;
                            continue;
                        }
                        i++;
                    }
                    else
                    {
                        // A null sheet means the document is still open and the next sheet is not
                        // there yet, so the loop sleeps and asks again.
                        System.Threading.Thread.Sleep(1);
                    }
                }
            }
            // Idling lets waiting members and timer_Tick see that layout has ended.
            viewerStatus = ViewerStatus.Idling;
        }

        /// <summary>
        /// Answers the layout loop: false stops it, true with a sheet lays it out, true with null
        /// waits for more. A document neither open nor valid stops it, as does one with no sheets
        /// that is not open; past the last sheet it waits only while the document is open. A
        /// returned sheet is marked incomplete until laid out.
        /// </summary>
        private bool GetViewData(int count, out ViewData getViewData, out bool isValid)
        {
            getViewData = null;
            isValid = false;
            if (!document.IsOpen && !document.IsValid)
            {
                return false;
            }
            if (document.ViewData.Count == 0 && !document.IsOpen)
            {
                return false;
            }
            isValid = true;
            if (count >= document.ViewData.Count)
            {
                if (!document.IsOpen)
                {
                    return false;
                }
                return true;
            }
            getViewData = this.document.ViewData[count];
            getViewData.isComplete = false;
            return true;
        }

        private void ViewerControl_FontChanged(object sender, System.EventArgs e)
        {
            // Reapplies icon sizes, fonts and images after a font change.
            ToolBarIcon = toolbarIcon;
        }

        /// <summary>
        /// Measures "9" in a pixel font sized for dpiY and returns the font's height-to-size ratio
        /// together with the measured width and height.
        /// </summary>
        private double GetCharSize(string fontName, double fontPoint, out int cWidth, out int cHeight)		// 指定フォントからMSゴシック9の高さ取得。
        {
            Font fi = new Font(fontName, Tools.Round5(this.dpiY * fontPoint, 72.0), FontStyle.Regular, GraphicsUnit.Pixel, 0);
            Size s = View.MeasureText(graphics, "9", fi);
            cWidth = s.Width;
            cHeight = s.Height;
            double scale = fi.Height / fi.Size;
            fi.Dispose();
            return scale;
        }
        private void view_PDFPageSaved(object sender, PDFPageSavedEventArgs e)
        {
            // A stop from the dialog or Progress event ends the PDF write and records UserCancel.
            if (SetProgress(ProgressType.Save, e.PageNumber, e.TotalPage))
            {
                this.errorNo = ErrorNo.UserCancel;
                e.Stop = true;
            }
        }

        private void SetError(ErrorNo err)
        {
            // The error is stored even when it is NoError, clearing the previous one; only real
            // errors raise Error.
            this.errorNo = err;
            if (this.errorNo != ErrorNo.NoError)
            {
                ReportErrorEventArgs e
                    = new ReportErrorEventArgs(this.errorNo);
                this.OnError(e);
            }
        }

        private void SetInternalJobPages()
        {
            switch (this.jobPages)
            {
                // 0 turns splitting off with a very large limit; 1 gives two pages per job for
                // double-sided printing and one otherwise; other values are used as given, so 4
                // gives jobs of 4 pages.
                case 0:
                    this.internalJobPages = 9999999;
                    break;
                case 1:
                    if (this.duplex == Duplex.Horizontal || this.duplex == Duplex.Vertical)
                    {
                        this.internalJobPages = 2;
                    }
                    else
                    {
                        this.internalJobPages = 1;
                    }
                    break;
                default:
                    this.internalJobPages = this.jobPages;
                    break;
            }
        }

        private ErrorNo DocumentStatus()
        {
            // No document gives ReportInfoNotOpen, and a document whose IsOpen is true gives
            // ProcessingNow.
            if (this.document == null)
            {
                return ErrorNo.ReportInfoNotOpen;
            }
            else
            {
                if (document.IsOpen)
                {
                    return ErrorNo.ProcessingNow;
                }
            }
            return ErrorNo.NoError;
        }

        private bool SyncOutputBefore()
        {
            // Spins on the calling thread, sleeping 1 ms, until the layout thread is idle and no
            // Excel pass runs; it always returns true.
            while (this.viewerStatus == ViewerStatus.Running || excelApplicationRun)
            {
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// プログレスダイアログの初期化
        /// </summary>
        /// <param name="title"></param>
        private void InitialProgressDialog(string title)
        {
            // Creates a new dialog per operation, resets its stop flag, shows the description
            // lines and title, and shows it owned by the top-level window.
            if (this.showProgressDialog)
            {
                progressDialog = new ProgressDialog();
                this.progressDialog.ShowDescription(this.progressDescription);
                this.progressDialog.State = false;
                progressDialog.Text = title;
                progressDialog.Show(this.TopLevelControl);
            }
        }

        private void previewControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Shift shortcuts click toolbar buttons only when they are visible: S save, R print,
            // F, P, N and L paging, B and M zoom in and out, A, H and V fit page, width and
            // height.
            if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.S:
                        if (!this.toolStripSaveButton.Visible)
                        {
                            return;
                        }
                        this.toolStripSaveButton.PerformClick();
                        return;
                    case Keys.R:
                        // R prefers the split button's main part, then the plain print button.
                        if (this.toolStripSplitPrintButton.Visible)
                        {
                            this.toolStripSplitPrintButton.PerformButtonClick();
                            return;
                        }
                        if (!this.toolStripPrintButton.Visible)
                        {
                            return;
                        }
                        this.toolStripPrintButton.PerformClick();
                        return;
                    case Keys.F:
                        if (!this.toolStripFirstButton.Visible)
                        {
                            return;
                        }
                        this.toolStripFirstButton.PerformClick();
                        return;
                    case Keys.P:
                        if (!this.toolStripPrevButton.Visible)
                        {
                            return;
                        }
                        this.toolStripPrevButton.PerformClick();
                        return;
                    case Keys.N:
                        if (!this.toolStripNextButton.Visible)
                        {
                            return;
                        }
                        this.toolStripNextButton.PerformClick();
                        return;
                    case Keys.L:
                        if (!this.toolStripLastButton.Visible)
                        {
                            return;
                        }
                        this.toolStripLastButton.PerformClick();
                        return;
                    case Keys.B:
                        if (!this.toolStripZoomInButton.Visible)
                        {
                            return;
                        }
                        this.toolStripZoomInButton.PerformClick();
                        return;
                    case Keys.M:
                        if (!this.toolStripZoomOutButton.Visible)
                        {
                            return;
                        }
                        this.toolStripZoomOutButton.PerformClick();
                        return;
                    case Keys.A:
                        if (!this.toolStripAllButton.Visible)
                        {
                            return;
                        }
                        this.toolStripAllButton.PerformClick();
                        return;
                    case Keys.H:
                        if (!this.toolStripAsideButton.Visible)
                        {
                            return;
                        }
                        this.toolStripAsideButton.PerformClick();
                        return;
                    case Keys.V:
                        if (!this.toolStripLengthButton.Visible)
                        {
                            return;
                        }
                        this.toolStripLengthButton.PerformClick();
                        return;
                }
            }
        }

        #endregion   private

        #endregion ========== メソッド & アクセサ =========




        #region ==========  Windows フォーム デザイナで生成されたコード  ==========

        /// <summary> 
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The Excel automation, printer graphics and device context are released whether
            // disposing is true or false; components only when disposing is true.
            if (this.excelAutomation != null)
            {
                this.excelAutomation.Dispose();
            }
            if (this.graphics != null)
            {
                this.graphics.Dispose();
            }
            if (this.hdc != null)
            {
                this.hdc.Release();
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerControl));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSaveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitPrintButton = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSetPrinterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPrintButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripFirstButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripPrevButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripPageTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripTotalPageLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNextButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripLastButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripZoomInButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripZoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripZoomComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripAllButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripAsideButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripLengthButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPaperName = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.previewControl = new JalvoRia.VBReport.PreviewControl();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSaveButton,
            this.toolStripSeparator1,
            this.toolStripSplitPrintButton,
            this.toolStripPrintButton,
            this.toolStripSeparator2,
            this.toolStripFirstButton,
            this.toolStripPrevButton,
            this.toolStripPageTextBox,
            this.toolStripTotalPageLabel,
            this.toolStripNextButton,
            this.toolStripLastButton,
            this.toolStripSeparator3,
            this.toolStripZoomInButton,
            this.toolStripZoomOutButton,
            this.toolStripZoomComboBox,
            this.toolStripAllButton,
            this.toolStripAsideButton,
            this.toolStripLengthButton});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripSaveButton
            // 
            resources.ApplyResources(this.toolStripSaveButton, "toolStripSaveButton");
            this.toolStripSaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSaveButton.Name = "toolStripSaveButton";
            this.toolStripSaveButton.Click += new System.EventHandler(this.toolStripSaveButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripSplitPrintButton
            // 
            resources.ApplyResources(this.toolStripSplitPrintButton, "toolStripSplitPrintButton");
            this.toolStripSplitPrintButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitPrintButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSetPrinterMenuItem,
            this.toolStripPrintMenuItem});
            this.toolStripSplitPrintButton.Name = "toolStripSplitPrintButton";
            this.toolStripSplitPrintButton.ButtonClick += new System.EventHandler(this.toolStripSplitPrintButton_ButtonClick);
            // 
            // toolStripSetPrinterMenuItem
            // 
            this.toolStripSetPrinterMenuItem.Name = "toolStripSetPrinterMenuItem";
            resources.ApplyResources(this.toolStripSetPrinterMenuItem, "toolStripSetPrinterMenuItem");
            this.toolStripSetPrinterMenuItem.Click += new System.EventHandler(this.toolStripSetPrinterMenuItem_Click);
            // 
            // toolStripPrintMenuItem
            // 
            resources.ApplyResources(this.toolStripPrintMenuItem, "toolStripPrintMenuItem");
            this.toolStripPrintMenuItem.Name = "toolStripPrintMenuItem";
            this.toolStripPrintMenuItem.Click += new System.EventHandler(this.toolStripPrintMenuItem_Click);
            // 
            // toolStripPrintButton
            // 
            resources.ApplyResources(this.toolStripPrintButton, "toolStripPrintButton");
            this.toolStripPrintButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPrintButton.Name = "toolStripPrintButton";
            this.toolStripPrintButton.Click += new System.EventHandler(this.toolStripSplitPrintButton_ButtonClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripFirstButton
            // 
            resources.ApplyResources(this.toolStripFirstButton, "toolStripFirstButton");
            this.toolStripFirstButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripFirstButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripFirstButton_Image16;
            this.toolStripFirstButton.Name = "toolStripFirstButton";
            this.toolStripFirstButton.Click += new System.EventHandler(this.toolStripFirstButton_Click);
            // 
            // toolStripPrevButton
            // 
            resources.ApplyResources(this.toolStripPrevButton, "toolStripPrevButton");
            this.toolStripPrevButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPrevButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripPrevButton_Image16;
            this.toolStripPrevButton.Name = "toolStripPrevButton";
            this.toolStripPrevButton.Click += new System.EventHandler(this.toolStripPrevButton_Click);
            // 
            // toolStripPageTextBox
            // 
            resources.ApplyResources(this.toolStripPageTextBox, "toolStripPageTextBox");
            this.toolStripPageTextBox.Name = "toolStripPageTextBox";
            this.toolStripPageTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripPageTextBox_KeyPress);
            this.toolStripPageTextBox.TextChanged += new System.EventHandler(this.toolStripPageTextBox_TextChanged);
            // 
            // toolStripTotalPageLabel
            // 
            resources.ApplyResources(this.toolStripTotalPageLabel, "toolStripTotalPageLabel");
            this.toolStripTotalPageLabel.Name = "toolStripTotalPageLabel";
            // 
            // toolStripNextButton
            // 
            resources.ApplyResources(this.toolStripNextButton, "toolStripNextButton");
            this.toolStripNextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripNextButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripNextButton_Image16;
            this.toolStripNextButton.Name = "toolStripNextButton";
            this.toolStripNextButton.Click += new System.EventHandler(this.toolStripNextButton_Click);
            // 
            // toolStripLastButton
            // 
            resources.ApplyResources(this.toolStripLastButton, "toolStripLastButton");
            this.toolStripLastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLastButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripLastButton_Image16;
            this.toolStripLastButton.Name = "toolStripLastButton";
            this.toolStripLastButton.Click += new System.EventHandler(this.toolStripLastButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripZoomInButton
            // 
            resources.ApplyResources(this.toolStripZoomInButton, "toolStripZoomInButton");
            this.toolStripZoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomInButton.Name = "toolStripZoomInButton";
            this.toolStripZoomInButton.Click += new System.EventHandler(this.toolStripZoomInButton_Click);
            // 
            // toolStripZoomOutButton
            // 
            resources.ApplyResources(this.toolStripZoomOutButton, "toolStripZoomOutButton");
            this.toolStripZoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomOutButton.Name = "toolStripZoomOutButton";
            this.toolStripZoomOutButton.Click += new System.EventHandler(this.toolStripZoomOutButton_Click);
            // 
            // toolStripZoomComboBox
            // 
            resources.ApplyResources(this.toolStripZoomComboBox, "toolStripZoomComboBox");
            this.toolStripZoomComboBox.Items.AddRange(new object[] {
            resources.GetString("toolStripZoomComboBox.Items"),
            resources.GetString("toolStripZoomComboBox.Items1"),
            resources.GetString("toolStripZoomComboBox.Items2"),
            resources.GetString("toolStripZoomComboBox.Items3"),
            resources.GetString("toolStripZoomComboBox.Items4"),
            resources.GetString("toolStripZoomComboBox.Items5"),
            resources.GetString("toolStripZoomComboBox.Items6"),
            resources.GetString("toolStripZoomComboBox.Items7")});
            this.toolStripZoomComboBox.Name = "toolStripZoomComboBox";
            this.toolStripZoomComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripZoomComboBox_SelectedIndexChanged);
            this.toolStripZoomComboBox.Leave += new System.EventHandler(this.toolStripZoomComboBox_Leave);
            this.toolStripZoomComboBox.TextChanged += new System.EventHandler(this.toolStripZoomComboBox_TextChanged);
            // 
            // toolStripAllButton
            // 
            resources.ApplyResources(this.toolStripAllButton, "toolStripAllButton");
            this.toolStripAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAllButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripAllButton_Image16;
            this.toolStripAllButton.Name = "toolStripAllButton";
            this.toolStripAllButton.Click += new System.EventHandler(this.toolStripAllButton_Click);
            // 
            // toolStripAsideButton
            // 
            resources.ApplyResources(this.toolStripAsideButton, "toolStripAsideButton");
            this.toolStripAsideButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAsideButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripAsideButton_Image16;
            this.toolStripAsideButton.Name = "toolStripAsideButton";
            this.toolStripAsideButton.Click += new System.EventHandler(this.toolStripAsideButton_Click);
            // 
            // toolStripLengthButton
            // 
            resources.ApplyResources(this.toolStripLengthButton, "toolStripLengthButton");
            this.toolStripLengthButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLengthButton.Image = global::JalvoRia.VBReport.ImageResource.toolStripLengthButton_Image16;
            this.toolStripLengthButton.Name = "toolStripLengthButton";
            this.toolStripLengthButton.Click += new System.EventHandler(this.toolStripLengthButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelStatus,
            this.toolStripStatusLabelPaperName});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabelStatus
            // 
            this.toolStripStatusLabelStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            resources.ApplyResources(this.toolStripStatusLabelStatus, "toolStripStatusLabelStatus");
            // 
            // toolStripStatusLabelPaperName
            // 
            this.toolStripStatusLabelPaperName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelPaperName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelPaperName.Name = "toolStripStatusLabelPaperName";
            resources.ApplyResources(this.toolStripStatusLabelPaperName, "toolStripStatusLabelPaperName");
            // 
            // timer
            // 
            this.timer.Interval = 10;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // previewControl
            // 
            this.previewControl.BackColor = System.Drawing.SystemColors.ControlDark;
            this.previewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.previewControl, "previewControl");
            this.previewControl.Name = "previewControl";
            this.previewControl.Paint += new System.Windows.Forms.PaintEventHandler(this.previewControl_Paint);
            this.previewControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.previewControl_KeyDown);
            // 
            // ViewerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.previewControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Name = "ViewerControl";
            this.Load += new System.EventHandler(this.ViewerControl_Load);
            this.FontChanged += new System.EventHandler(this.ViewerControl_FontChanged);
            this.SizeChanged += new System.EventHandler(this.ViewerControl_SizeChanged);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion ========== Windows フォーム デザイナで生成されたコード =========
    }
}
