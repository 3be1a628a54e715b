/*
 * Shows printing progress as a bar and an "n/max" counter, with optional message lines stacked
 * above it, and turns any attempt to close the form into a Yes/No confirmation. The cancel flag is
 * the shared state: State reads it, setting State to true closes the form without asking, and the
 * Cancel button or any other close asks first and records true only on Yes. ShowDescription adds
 * its labels once and grows the form to fit them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace JalvoRia.VBReport
{
	/// <summary>
	/// ProgressDialog の概要の説明です。
	/// </summary>
	internal class ProgressDialog : System.Windows.Forms.Form
	{
		//-----------------------------
		// m e m b e r 
		//-----------------------------
		bool cancel = false;
		/// <summary>
		/// Caption for the confirmation boxes, loaded from resources in the constructor.
		/// </summary>
		string title;
		/// <summary>
		/// Null until ShowDescription gets a non-empty array; once it is non-null, later calls
		/// return at once.
		/// </summary>
		List<System.Windows.Forms.Label> messageLabels;

		//-----------------------------
		// p u b l i c
		//-----------------------------
		public ProgressDialog()
		{
			InitializeComponent();
			title = Properties.Resources.ProgressTitle;
		}

		/// <summary>
		/// Setting true stores the flag before Close, so FormClosing sees it and closes without the
		/// confirmation prompt.
		/// </summary>
		internal bool State
		{
			get {return cancel;}
			set 
			{
				cancel = value;
				if(cancel)
				{
					Close();
				}
			}
		}
		/// <summary>
		/// Maximum is set before Value so the new value is checked against the new maximum; now is
		/// clamped to max for both bar and text, so max 10 and now 12 show a full bar and "10/10".
		/// </summary>
		internal void SetPage(int max, int now)
		{
			progressBar.Maximum = max;
			progressBar.Value = (now > max) ? max:now;
			if(now > max)
			{
				now = max;
			}
			labelPageNumber.Text = string.Format("{0}/{1}", now, max);
		}

		internal void ShowDescription(string[] progressMessages )
		{
			if ( progressMessages == null )
			{
				return;
			}
			if ( messageLabels != null )
			{
				return;
			}

			// An empty array leaves messageLabels null, so a later call can still add labels; the
			// loop runs zero times and the size is unchanged.
			int len = progressMessages.Length;
			if ( len > 0 )
			{
				messageLabels = new List<Label>();
			}

			// Each non-empty message gets a 15-pixel row plus a 1-pixel gap, starting 16 pixels
			// down; three messages give sheight 48, so the form grows by 48 and the panel moves
			// down by 48.
			int sheight = 0;
			int lheight = 15;
			for( int i = 0 ; i < len ; ++i )
			{
				if ( !string.IsNullOrEmpty(progressMessages[i]) )
				{
					Label message = new Label();
					message.Location = new System.Drawing.Point(4, 16 + sheight);
					message.Size = new System.Drawing.Size(288 , lheight);
					sheight += ( lheight + 1 );

					message.TextAlign = ContentAlignment.TopCenter;
					message.Text = progressMessages[i];
					messageLabels.Add( message );
					Controls.Add( message );
				}
			}
			this.Height += sheight;
			this.progresspanel.Top += sheight;
		}
		/// <summary>
		/// Centers on the owner if one is set, else on the first screen when its bounds are
		/// non-zero; DoEvents then processes queued window messages before Load returns.
		/// </summary>
		private void ProgressDialog_Load(object sender, System.EventArgs e)
		{
			if( this.Owner != null)
			{
				this.Location = new Point(this.Owner.Location.X +
				   (this.Owner.Width - this.Width) / 2,
					this.Owner.Location.Y +
					(this.Owner.Height - this.Height) / 2);
			}
			else if ( Screen.AllScreens != null && Screen.AllScreens[0] != null )
			{
				if( Screen.AllScreens[0].Bounds.Height != 0  && Screen.AllScreens[0].Bounds.Width != 0)
				{
					Screen screen = Screen.AllScreens[0];
					this.Location = new Point(((screen.Bounds.Width - this.Width) / 2),
						((screen.Bounds.Height - this.Height) / 2));
				}
			}
			Application.DoEvents();
		}

		/// <summary>
		/// Yes sets cancel before Close, so FormClosing does not ask a second time; No leaves the
		/// dialog open.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			string s = Properties.Resources.MessageTitle;
			if(MessageBox.Show(this, s, title, MessageBoxButtons.YesNo) == DialogResult.Yes )
			{
				this.cancel = true;
				this.Close();
			}
		}

		/// <summary>
		/// Any close not preceded by a true cancel flag, such as the title bar close box, asks
		/// first; No sets e.Cancel to keep the dialog open, and Yes records the cancellation.
		/// </summary>
		private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if( !cancel ) 
			{
				string s = Properties.Resources.MessageTitle;
				if(MessageBox.Show(this, s, title, MessageBoxButtons.YesNo) == DialogResult.Yes )
				{
					cancel = true;
				}
				else
				{
					e.Cancel = true;
				}
			}		
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label labelPageNumber;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel progresspanel;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.labelPageNumber = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.progresspanel = new System.Windows.Forms.Panel();
			this.progresspanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// labelPageNumber
			// 
			resources.ApplyResources(this.labelPageNumber, "labelPageNumber");
			this.labelPageNumber.Name = "labelPageNumber";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// progresspanel
			// 
			resources.ApplyResources(this.progresspanel, "progresspanel");
			this.progresspanel.Controls.Add(this.buttonCancel);
			this.progresspanel.Controls.Add(this.progressBar);
			this.progresspanel.Controls.Add(this.labelPageNumber);
			this.progresspanel.Name = "progresspanel";
			// 
			// ProgressDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.progresspanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressDialog";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressDialog_FormClosing);
			this.Load += new System.EventHandler(this.ProgressDialog_Load);
			this.progresspanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
