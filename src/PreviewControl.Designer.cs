namespace JalvoRia.VBReport {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    internal class PreviewControl : UserControl {
        private bool vScroll, hScroll; // True when scrollbar visible
        private const int scrollMargin = 18;

        private System.ComponentModel.IContainer components = null;

        private VScrollBar vScrollBar;
        private HScrollBar hScrollBar;
        public PreviewControl() {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }
        /// <summary>      
        /// The bounds of the control less the visible scroll bars
        /// </summary>       
        public System.Drawing.Rectangle ViewBounds {
            get {
                System.Drawing.Rectangle rc = this.Bounds;
                if (vScroll) {
                    rc.Width -= this.vScrollBar.Size.Width;
                }
                if (hScroll) {
                    rc.Height -= this.hScrollBar.Size.Height;
                }
                return rc;
            }
        }
        /// <summary>         
        /// Called from your control to set the document scroll size;       
        /// </summary>       
        public void SetScrollInfo(int width, int height) {
            // Check the scroll bars will be visible       
            System.Drawing.Size documentScrollableSize = new System.Drawing.Size(width, height);
            int oldVValue = this.vScrollBar.Value;
            int oldHValue = this.hScrollBar.Value;
            if (this.Width >= documentScrollableSize.Width) {
                this.hScrollBar.Value = 0;
                this.hScrollBar.Hide();
                hScroll = false;
            } else {
                this.hScrollBar.Show();
                hScroll = true;
            }
            if (Height >= documentScrollableSize.Height) {
                this.vScrollBar.Value = 0;
                this.vScrollBar.Hide();
                vScroll = false;
            } else {
                this.vScrollBar.Show();
                vScroll = true;
            }
            if (this.hScroll) {
                if (this.Height - this.hScrollBar.Size.Height >= documentScrollableSize.Height) {
                    this.vScrollBar.Value = 0;
                    this.vScrollBar.Hide();
                    vScroll = false;
                } else {
                    this.vScrollBar.Show();
                    vScroll = true;
                }
            }
            if (vScroll) {
                if (Width - this.vScrollBar.Size.Width >= documentScrollableSize.Width) {
                    this.hScrollBar.Value = 0;
                    this.hScrollBar.Hide();
                    hScroll = false;
                } else {
                    this.hScrollBar.Show();
                    hScroll = true;
                }
            }
            // Check the Old values
            int oldVMaximum = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
            int oldHMaximum = this.hScrollBar.Maximum - this.hScrollBar.LargeChange + 1;
            // Set maximum values / large changes
            this.vScrollBar.Maximum = documentScrollableSize.Height;
            this.hScrollBar.Maximum = documentScrollableSize.Width;
            if (this.hScrollBar.Visible) {
                this.vScrollBar.LargeChange = this.Height - (this.hScrollBar.Height) < 0 ? 0 : this.Height - this.hScrollBar.Height;
            } else {
                this.vScrollBar.LargeChange = this.Height < 0 ? 0 : this.Height;
            }
            if (vScrollBar.Visible) {
                this.hScrollBar.LargeChange = this.Width - this.vScrollBar.Width < 0 ? 0 : this.Width - this.vScrollBar.Width;
            } else {
                this.hScrollBar.LargeChange = this.Width < 0 ? 0 : this.Width;
            }
            // Keep the position at the end when it was at the end before
            if (oldVValue != 0 && oldVMaximum <= oldVValue && this.vScrollBar.LargeChange != 0) {
                this.vScrollBar.Value = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
            }
            if (oldHValue != 0 && oldHMaximum <= oldHValue && this.hScrollBar.LargeChange != 0) {
                this.hScrollBar.Value = this.hScrollBar.Maximum - this.hScrollBar.LargeChange + 1;
            }
            // Set the SmallChange property.
            if (this.vScrollBar.LargeChange != 0) {
                this.vScrollBar.SmallChange = this.vScrollBar.LargeChange / 4;
            }
            if (this.hScrollBar.LargeChange != 0) {
                this.hScrollBar.SmallChange = this.hScrollBar.LargeChange / 4;
            }
        }
        /// <summary>         
        /// The current scroll position for the scrollbars (Point of the current       
        /// position of the scrollbars)       
        /// </summary>      
        internal System.Drawing.Point ScrollPosition {
            get {
                return new System.Drawing.Point(this.hScrollBar.Value, this.vScrollBar.Value);
            }
        }

        /// <summary>
        /// Get Size of scroll bars would be used when 
        /// preview document is too small for preview pane
        /// </summary>
        public System.Drawing.Size GetScrollBarSize {
            get {
                return new System.Drawing.Size(this.vScrollBar.Size.Width + 1, this.hScrollBar.Size.Height + 1);
            }
        }

        private void vScrollBar_Scroll(object sender, ScrollEventArgs e) {
            switch (e.Type) {
                case ScrollEventType.ThumbPosition:
                case ScrollEventType.EndScroll:
                    break;
                case ScrollEventType.First:
                case ScrollEventType.Last:
                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                    this.Invalidate();
                    break;
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                case ScrollEventType.ThumbTrack:
                    if (e.NewValue != this.vScrollBar.Value)
                        this.Invalidate();
                    break;
            }
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e) {
            switch (e.Type) {
                case ScrollEventType.ThumbPosition:
                case ScrollEventType.EndScroll:
                    break;
                case ScrollEventType.First:
                case ScrollEventType.Last:
                case ScrollEventType.LargeDecrement:
                case ScrollEventType.LargeIncrement:
                    this.Invalidate();
                    break;
                case ScrollEventType.SmallDecrement:
                case ScrollEventType.SmallIncrement:
                case ScrollEventType.ThumbTrack:
                    if (e.NewValue != this.hScrollBar.Value)
                        this.Invalidate();
                    break;
            }
        }
        private void PreviewControl_MouseWheel(object sender, MouseEventArgs e) {
            if (!vScroll && !hScroll) {
                return;
            }
            System.Drawing.Rectangle rectVScrollBar = new System.Drawing.Rectangle(vScrollBar.Location.X, vScrollBar.Location.Y,
                vScrollBar.Size.Width, vScrollBar.Size.Height);
            System.Drawing.Rectangle rectHScrollBar = new System.Drawing.Rectangle(hScrollBar.Location.X, hScrollBar.Location.Y,
                hScrollBar.Size.Width, hScrollBar.Size.Height);
            ScrollBar scrollBar;
            int sizeMargin; //margin for maximum value of scrollbar.
            if (rectVScrollBar.Contains(e.X, e.Y) && vScroll) {
                scrollBar = this.vScrollBar;
                sizeMargin = Height - (hScroll ? hScrollBar.Height : 0); //vertical scrollbar sizeMargin
            } else if (rectHScrollBar.Contains(e.X, e.Y) && hScroll) {
                scrollBar = this.hScrollBar;
                sizeMargin = Width - (vScroll ? vScrollBar.Width : 0);
            }
            else if (vScroll) {
                scrollBar = this.vScrollBar;
                sizeMargin = Height - (hScroll ? hScrollBar.Height : 0); //vertical scrollbar sizeMargin
            } else {
                scrollBar = this.hScrollBar;
                sizeMargin = Width - (vScroll ? vScrollBar.Width : 0); //horizontal scroll sizeMargin
            }
            if (e.Delta < 0) {
                if (scrollBar.Value + scrollBar.SmallChange > scrollBar.Maximum - sizeMargin + 1)
                    scrollBar.Value = scrollBar.Maximum - sizeMargin + 1;
                else
                    scrollBar.Value += scrollBar.SmallChange;
            } else {
                if (scrollBar.Value < scrollBar.SmallChange)
                    scrollBar.Value = 0;
                else
                    scrollBar.Value -= scrollBar.SmallChange;
            }
            this.Invalidate();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        

        private void InitializeComponent() {
            vScrollBar = new VScrollBar();
            hScrollBar = new HScrollBar();
            SuspendLayout();
            // 
            // vScrollBar
            // 
            vScrollBar.Dock = DockStyle.Right;
            vScrollBar.Location = new System.Drawing.Point(469, 0);
            vScrollBar.Name = "vScrollBar";
            vScrollBar.Size = new System.Drawing.Size(17, 332);
            vScrollBar.TabIndex = 0;
            vScrollBar.Scroll += vScrollBar_Scroll;
            // 
            // hScrollBar
            // 
            hScrollBar.Dock = DockStyle.Bottom;
            hScrollBar.Location = new System.Drawing.Point(0, 315);
            hScrollBar.Name = "hScrollBar";
            hScrollBar.Size = new System.Drawing.Size(469, 17);
            hScrollBar.TabIndex = 1;
            hScrollBar.Scroll += hScrollBar_Scroll;
            // 
            // PreviewControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.DarkGray;
            Controls.Add(hScrollBar);
            Controls.Add(vScrollBar);
            Name = "PreviewControl";
            Size = new System.Drawing.Size(486, 332);
            MouseWheel += PreviewControl_MouseWheel;
            ResumeLayout(false);
        }
    }
}
