/*
 * Collects print settings for the viewer: Load copies the preset ExcelMode, Copies and PrintType
 * into the controls, and the Print button reads them back into PrintPage, Copies and ExcelMode,
 * which the caller reads after the dialog closes with OK. The caller sets those properties before
 * showing the dialog, because Load reads them only once. The printer button pushes the typed copy
 * count to the viewer, asks it to choose a printer, and shows the count and printer name it then
 * holds. Key filters keep the copy and page boxes to digits and range characters, turning
 * full-width digits into ASCII ones.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalvoRia.VBReport {
	/// <summary>
	/// PrintSetDialog の概要の説明です。
	/// </summary>
	internal class PrintSetDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Page range text handed back to the caller; it stays "1" until Print is pressed.
		/// </summary>
		string printPage = "1";
		short copies=1;
		bool excelMode = false;
		PrintType printType = PrintType.All;
		/// <summary>
		/// Write-only; while false, Load hides the spreadsheet-printing checkbox even when
		/// ExcelAutomation.IsInstalled is true.
		/// </summary>
		bool showUseExcelPrint = false;
		private ViewerControl viewer;

		public PrintSetDialog(ViewerControl parent)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			this.viewer = parent;
		}

		internal string PrintPage
		{
			get {return printPage;}
		}
		internal short Copies
		{
			set {copies = value;}
			get {return copies;}
		}
		internal bool ExcelMode
		{
			get {return excelMode;}
			set {excelMode = value;}
		}
		internal PrintType PrintType
		{
			get{ return printType;}
			set{ printType = value;}
		}
		internal bool ShowUseExcelPrint
		{
			set { showUseExcelPrint = value; }
		}

		private void PrintSetDialog_Load(object sender, System.EventArgs e)
		{
			this.labelPrinterName.Text = this.viewer.PrinterName;
			this.checkExcelMode.Checked = excelMode;
			this.textCopies.Text = copies.ToString();
			// Only the PrintType.Page case enables the page box; the other two cases leave
			// textPage.Enabled as it is.
			switch(printType)
			{
				case PrintType.All:
					radioAllPage.Checked = true;
					break;
				case PrintType.View:
					radioViewPage.Checked = true;
					break;
				case PrintType.Page:
					radioSetPage.Checked = true;
					textPage.Enabled = true;
					break;
			}
			if( !ExcelAutomation.IsInstalled || !showUseExcelPrint)
			{
				this.checkExcelMode.Hide();
			}
		}

		#region Windows フォーム デザイナで生成されたコード 
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonSetPrinter;
		private System.Windows.Forms.Label labelPrinterName;
		private System.Windows.Forms.GroupBox groupPage;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.CheckBox checkExcelMode;
		System.Windows.Forms.Label labelPage;
		System.Windows.Forms.TextBox textPage;
		System.Windows.Forms.RadioButton radioSetPage;
		System.Windows.Forms.RadioButton radioViewPage;
		System.Windows.Forms.RadioButton radioAllPage;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox textCopies;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelCopies;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSetDialog));
		    this.labelPrinterName = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonSetPrinter = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.checkExcelMode = new System.Windows.Forms.CheckBox();
			this.textCopies = new System.Windows.Forms.TextBox();
			this.groupPage = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelCopies = new System.Windows.Forms.Label();
			this.labelPage = new System.Windows.Forms.Label();
			this.textPage = new System.Windows.Forms.TextBox();
			this.radioSetPage = new System.Windows.Forms.RadioButton();
			this.radioViewPage = new System.Windows.Forms.RadioButton();
			this.radioAllPage = new System.Windows.Forms.RadioButton();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.buttonSetPrinter);
			this.groupBox2.Controls.Add(this.labelPrinterName);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// buttonSetPrinter
			// 
			resources.ApplyResources(this.buttonSetPrinter, "buttonSetPrinter");
			this.buttonSetPrinter.Name = "buttonSetPrinter";
			this.buttonSetPrinter.Click += new System.EventHandler(this.buttonSetPrinter_Click);
			// 
			// labelPrinterName
			// 
			resources.ApplyResources(this.labelPrinterName, "labelPrinterName");
			this.labelPrinterName.Name = "labelPrinterName";
			// 
			// buttonPrint
			// 
			resources.ApplyResources(this.buttonPrint, "buttonPrint");
			this.buttonPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// checkExcelMode
			// 
			resources.ApplyResources(this.checkExcelMode, "checkExcelMode");
			this.checkExcelMode.Name = "checkExcelMode";
			// 
			// textCopies
			// 
			resources.ApplyResources(this.textCopies, "textCopies");
			this.textCopies.Name = "textCopies";
			this.textCopies.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textCopies_KeyPress);
			// 
			// groupPage
			// 
			resources.ApplyResources(this.groupPage, "groupPage");
			this.groupPage.Controls.Add(this.labelPage);
			this.groupPage.Controls.Add(this.textPage);
			this.groupPage.Controls.Add(this.radioSetPage);
			this.groupPage.Controls.Add(this.radioViewPage);
			this.groupPage.Controls.Add(this.radioAllPage);
			this.groupPage.Name = "groupPage";
			this.groupPage.TabStop = false;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.textCopies);
			this.groupBox1.Controls.Add(this.labelCopies);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// labelCopies
			// 
			resources.ApplyResources(this.labelCopies, "labelCopies");
			this.labelCopies.Name = "labelCopies";
			// 
			// labelPage
			// 
			resources.ApplyResources(this.labelPage, "labelPage");
			this.labelPage.Name = "labelPage";
			// 
			// textPage
			// 
			resources.ApplyResources(this.textPage, "textPage");
			this.textPage.Name = "textPage";
			this.textPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPage_KeyPress);
			// 
			// radioSetPage
			// 
			resources.ApplyResources(this.radioSetPage, "radioSetPage");
			this.radioSetPage.Name = "radioSetPage";
			// 
			// radioViewPage
			// 
			resources.ApplyResources(this.radioViewPage, "radioViewPage");
			this.radioViewPage.Name = "radioViewPage";
			// 
			// radioAllPage
			// 
			resources.ApplyResources(this.radioAllPage, "radioAllPage");
			this.radioAllPage.Name = "radioAllPage";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// PrintSetDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupPage);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.checkExcelMode);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintSetDialog";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintSetDialog_FormClosing);
			this.Load += new System.EventHandler(this.PrintSetDialog_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupPage.ResumeLayout(false);
			this.groupPage.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Empty, non-numeric or too large copy text (for example "40000", beyond short) makes
		/// Convert.ToInt16 throw, and the click then returns with copies left at 1 and the viewer
		/// untouched.
		/// </summary>
		private void buttonSetPrinter_Click(object sender, System.EventArgs e)
		{
			this.copies = 1;
			try
			{
				this.copies = Convert.ToInt16(this.textCopies.Text);
			}
			catch 
			{
				return;
			}
			this.viewer.Copies = this.copies;
			// The viewer's Copies is set first so printer setup starts from the typed count; the
			// box and label are reread from the viewer only when SetPrinter returns true.
			if( this.viewer.SetPrinter(true, this.viewer.PrinterName) )
			{
				this.textCopies.Text = this.viewer.Copies.ToString();
				this.labelPrinterName.Text = this.viewer.PrinterName;
			}
		}

		/// <summary>
		/// Copies is parsed as for the printer button; a parse failure keeps the dialog open and
		/// returns before PrintPage and ExcelMode are updated.
		/// </summary>
		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			this.copies = 1;
			try
			{
				this.copies = Convert.ToInt16(this.textCopies.Text);
			}
			catch 
			{
				return;
			}

			if( this.radioAllPage.Checked)
			{
				// All pages is passed as a fixed range string rather than as a separate flag.
				printPage = "1-999999";
			}
			else if( this.radioViewPage.Checked)
			{
				// The current-page choice is signalled by an empty string, so whoever reads
				// PrintPage must tell it apart from a typed range.
				printPage = "";
			}
			else
			{
				printPage = this.textPage.Text;
			}
			excelMode = this.checkExcelMode.Checked;
			this.DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void PrintSetDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Any allowed character other than Tab also selects the specific-range radio button, so
		/// typing in the box switches the choice; every other key is swallowed through Handled.
		/// Example: full-width '３' (0xff13) becomes 0xff13 - 0xff10 + '0' = '3'.
		/// </summary>
		private void textPage_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 全角を半角に
			if( e.KeyChar >= 0xff10 && e.KeyChar <= 0xff19)
			{
				e.KeyChar = (char)(e.KeyChar - 0xff10 + '0');
			}

			if( (e.KeyChar >= '0' && e.KeyChar <= '9')		// 数字
				|| e.KeyChar == 8							// バックスペース
				|| e.KeyChar == '\t'						// タブ
				|| e.KeyChar == '-'							// ハイフン
				|| e.KeyChar == ' '							// 空白
				|| e.KeyChar == ',' )						// ,
			{
				if(e.KeyChar != '\t')
				{
					this.radioSetPage.Checked = true;
				}
				return;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Same filter as the page box, but only digits, Backspace and Tab pass; pasting does not
		/// raise KeyPress, so the buttons' parse still has to cope with bad text.
		/// </summary>
		private void textCopies_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 全角を半角に
			if( e.KeyChar >= 0xff10 && e.KeyChar <= 0xff19)
			{
				e.KeyChar = (char)(e.KeyChar - 0xff10 + '0');
			}

			if( (e.KeyChar >= '0' && e.KeyChar <= '9')		// 数字
				|| e.KeyChar == 8							// バックスペース
				|| e.KeyChar == '\t')						// タブ
			{
				return;
			}
			e.Handled = true;
		}
	}
}
