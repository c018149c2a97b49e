/*
 * Shows a brightness histogram for the image held by a PictureBoxPlus. The constructor stores the
 * target position, and OnShown later moves the window there, computes image statistics through
 * AforgeWrapper and hands them to HistogramControl for drawing. SetPictureBox must be called
 * before the window is shown.
 */
namespace ObbeDex.Controls.Histogram
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    using ObbeDex.Common.Localization;
    using ABase;

    /// <summary>
    /// 直方图浏览窗体
    /// </summary>
    public class HistogramViewerWindow : ObbeDex.Controls.ABase.Forms.FormDialogPlus
    {
        private IContainer components;
        private HistogramControl histogramControl1;
        /// <summary>
        /// Target position from the constructor, applied only after the window has been shown.
        /// </summary>
        private Point _location;

        private HistogramViewerWindow()
            : this(Point.Empty, null)
        {
        }

        public HistogramViewerWindow(Point location, IEnumerable<string> messages)
            : base(new System.Drawing.Point(-4000, -4000))
        {
            InitializeComponent();
            InitializeText();

            _location = location;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.histogramControl1 = new HistogramControl();
            this.TopContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopTitlePanel
            // 
            this.TopTitlePanel.Size = new System.Drawing.Size(318, 30);
            // 
            // TopTitleExtendedPanel
            // 
            this.TopTitleExtendedPanel.Location = new System.Drawing.Point(2, 2);
            // 
            // TopContentPanel
            // 
            this.TopContentPanel.Controls.Add(this.histogramControl1);
            this.TopContentPanel.Location = new System.Drawing.Point(2, 32);
            this.TopContentPanel.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.TopContentPanel.Size = new System.Drawing.Size(318, 138);
            // 
            // histogramControl1
            // 
            this.histogramControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.histogramControl1.Location = new System.Drawing.Point(6, 6);
            this.histogramControl1.Name = "histogramControl1";
            this.histogramControl1.PictureBoxPlus = null;
            this.histogramControl1.Size = new System.Drawing.Size(312, 126);
            this.histogramControl1.TabIndex = 0;
            // 
            // HistogramViewerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 172);
            this.Name = "HistogramViewerWindow";
            this.Text = "HistogramViewerWindows";
            this.Controls.SetChildIndex(this.TopTitlePanel, 0);
            this.Controls.SetChildIndex(this.TopTitleExtendedPanel, 0);
            this.Controls.SetChildIndex(this.TopContentPanel, 0);
            this.TopContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            ControlHelper.DoInWindowsTimer(this, () =>
            {
                Location = _location;
                // PictureBoxPlus is dereferenced with no null check, so SetPictureBox must come
                // first, and the image must be a Bitmap for the cast below.
                if (histogramControl1.PictureBoxPlus.Image != null)
                {
                    var statistics = ObbeDex.Common.Aforge.AforgeWrapper.Statistics((Bitmap)histogramControl1.PictureBoxPlus.Image);
                    this.histogramControl1.DisplayHistogram(statistics);
                }
            }, 1);
        }

        private void InitializeText()
        {
            Text = SystemText.Title_Histogram;
        }

        /// <summary>
        /// 窗口大小
        /// </summary>
        public static Size WindowSize { get { using (var window = new HistogramViewerWindow()) { return window.Size; } } }

        public void SetPictureBox(PictureBoxPlus picturebox) => this.histogramControl1.PictureBoxPlus = picturebox;
    }
}
