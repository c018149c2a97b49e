using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Controls.ABase;

namespace ObbeDex.BackyardEOS.Modes
{
	partial class CaptureMode
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panelControls;
		private ObbeDex.Controls.Capture.PlanItemDslrCapture planItemDslrCapture1;
		private ButtonPlus btnStart;
		private Panel panelImage;
		private Panel panelTools;
		private IconPlus iconHistogram;
		private IconPlus iconContrast;
		private IconPlus iconStarHd;
		private IconPlus iconPresentation;
		private ObbeDex.Controls.Imaging.ImageZoomControl imageZoomControl1;
		private Panel panelStretch;
		private ObbeDex.Controls.Histogram.ContrastStretchControl contrastStretchControl1;
		private ObbeDex.Controls.Imaging.StarHdControl starHdControl1;
		private PictureBoxPlus pictureBoxPlus1;
		private ObbeDex.Controls.Thumbnail.ThumbnailStripControl thumbnailStripControl1;

		/// <summary>
		/// The plan editor and the start button fill the controls column on the right; the image
		/// fills the rest, with its tool icons above it, the contrast-stretch and StarHD tools
		/// between them when switched on, and the thumbnail strip below.
		/// </summary>
		private void InitializeComponent()
		{
			panelControls = new Panel();
			planItemDslrCapture1 = new ObbeDex.Controls.Capture.PlanItemDslrCapture();
			btnStart = new ButtonPlus();
			panelImage = new Panel();
			panelTools = new Panel();
			iconHistogram = new IconPlus();
			iconContrast = new IconPlus();
			iconStarHd = new IconPlus();
			iconPresentation = new IconPlus();
			imageZoomControl1 = new ObbeDex.Controls.Imaging.ImageZoomControl();
			panelStretch = new Panel();
			contrastStretchControl1 = new ObbeDex.Controls.Histogram.ContrastStretchControl();
			starHdControl1 = new ObbeDex.Controls.Imaging.StarHdControl();
			pictureBoxPlus1 = new PictureBoxPlus();
			thumbnailStripControl1 = new ObbeDex.Controls.Thumbnail.ThumbnailStripControl();
			panelControls.SuspendLayout();
			panelImage.SuspendLayout();
			panelTools.SuspendLayout();
			panelStretch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBoxPlus1)).BeginInit();
			SuspendLayout();
			// 
			// panelControls
			// 
			panelControls.Controls.Add(planItemDslrCapture1);
			panelControls.Controls.Add(btnStart);
			panelControls.Dock = DockStyle.Right;
			panelControls.Location = new Point(675, 0);
			panelControls.Name = "panelControls";
			panelControls.Padding = new Padding(4, 0, 0, 0);
			panelControls.Size = new Size(345, 500);
			panelControls.TabIndex = 1;
			// 
			// planItemDslrCapture1
			// 
			planItemDslrCapture1.Dock = DockStyle.Fill;
			planItemDslrCapture1.Location = new Point(4, 0);
			planItemDslrCapture1.Name = "planItemDslrCapture1";
			planItemDslrCapture1.Size = new Size(341, 414);
			planItemDslrCapture1.TabIndex = 0;
			planItemDslrCapture1.FieldChanged += PlanItemDslrCaptureFieldChanged;
			// 
			// btnStart
			// 
			btnStart.BackColorMask = Color.Empty;
			btnStart.BackColorMaskAngle = 70F;
			btnStart.BorderColor = Color.Red;
			btnStart.BorderRadius = 0U;
			btnStart.BorderSize = 1U;
			btnStart.Dock = DockStyle.Bottom;
			btnStart.DoubleBuffered = true;
			btnStart.Font = new Font("Arial", 8F);
			btnStart.Image = Properties.Resources.Play;
			btnStart.ImageAlign = ContentAlignment.MiddleCenter;
			btnStart.ImageColorMask = Color.Empty;
			btnStart.ImagePaddingBottom = 12;
			btnStart.ImageSize = new Size(48, 48);
			btnStart.Location = new Point(4, 414);
			btnStart.Name = "btnStart";
			btnStart.Padding = new Padding(1);
			btnStart.Size = new Size(341, 82);
			btnStart.TabIndex = 1;
			btnStart.Text = "Image Capture";
			btnStart.MouseClick += BtnStartMouseClick;
			// 
			// panelImage
			// 
			panelImage.Controls.Add(pictureBoxPlus1);
			panelImage.Controls.Add(panelStretch);
			panelImage.Controls.Add(panelTools);
			panelImage.Controls.Add(thumbnailStripControl1);
			panelImage.Dock = DockStyle.Fill;
			panelImage.Location = new Point(0, 0);
			panelImage.Name = "panelImage";
			panelImage.Size = new Size(675, 500);
			panelImage.TabIndex = 0;
			// 
			// panelTools
			// 
			panelTools.Controls.Add(iconPresentation);
			panelTools.Controls.Add(iconStarHd);
			panelTools.Controls.Add(iconContrast);
			panelTools.Controls.Add(iconHistogram);
			panelTools.Controls.Add(imageZoomControl1);
			panelTools.Dock = DockStyle.Top;
			panelTools.Location = new Point(0, 0);
			panelTools.Name = "panelTools";
			panelTools.Padding = new Padding(0, 0, 0, 3);
			panelTools.Size = new Size(675, 42);
			panelTools.TabIndex = 0;
			// 
			// iconHistogram
			// 
			iconHistogram.BorderSize = 1U;
			iconHistogram.Dock = DockStyle.Left;
			iconHistogram.Image = Properties.Resources.Histogram128;
			iconHistogram.ImagePaddingBottom = 0;
			iconHistogram.ImageSize = new Size(29, 29);
			iconHistogram.Name = "iconHistogram";
			iconHistogram.Padding = new Padding(1);
			iconHistogram.Size = new Size(42, 39);
			iconHistogram.TabIndex = 0;
			iconHistogram.Click += IconHistogramClick;
			// 
			// iconContrast
			// 
			iconContrast.BorderSize = 1U;
			iconContrast.Dock = DockStyle.Left;
			iconContrast.Image = Properties.Resources.Contrast128;
			iconContrast.ImagePaddingBottom = 0;
			iconContrast.ImageSize = new Size(29, 29);
			iconContrast.IsCheckable = true;
			iconContrast.Name = "iconContrast";
			iconContrast.Padding = new Padding(1);
			iconContrast.Size = new Size(42, 39);
			iconContrast.TabIndex = 1;
			iconContrast.Click += IconStretchToolsClick;
			// 
			// iconStarHd
			// 
			iconStarHd.BorderSize = 1U;
			iconStarHd.Dock = DockStyle.Left;
			iconStarHd.Image = Properties.Resources.StarHD;
			iconStarHd.ImagePaddingBottom = 0;
			iconStarHd.ImageSize = new Size(29, 29);
			iconStarHd.IsCheckable = true;
			iconStarHd.Name = "iconStarHd";
			iconStarHd.Padding = new Padding(1);
			iconStarHd.Size = new Size(42, 39);
			iconStarHd.TabIndex = 2;
			iconStarHd.Click += IconStretchToolsClick;
			// 
			// iconPresentation
			// 
			iconPresentation.BorderSize = 1U;
			iconPresentation.Dock = DockStyle.Left;
			iconPresentation.Image = Properties.Resources.Presentation;
			iconPresentation.ImagePaddingBottom = 0;
			iconPresentation.ImageSize = new Size(29, 29);
			iconPresentation.Name = "iconPresentation";
			iconPresentation.Padding = new Padding(1);
			iconPresentation.Size = new Size(42, 39);
			iconPresentation.TabIndex = 3;
			iconPresentation.Click += IconPresentationClick;
			// 
			// imageZoomControl1
			// 
			imageZoomControl1.Dock = DockStyle.Right;
			imageZoomControl1.Name = "imageZoomControl1";
			imageZoomControl1.Size = new Size(121, 39);
			imageZoomControl1.TabIndex = 4;
			// 
			// panelStretch
			// 
			panelStretch.Controls.Add(starHdControl1);
			panelStretch.Controls.Add(contrastStretchControl1);
			panelStretch.Dock = DockStyle.Top;
			panelStretch.Location = new Point(0, 42);
			panelStretch.Name = "panelStretch";
			panelStretch.Padding = new Padding(0, 0, 0, 3);
			panelStretch.Size = new Size(675, 120);
			panelStretch.TabIndex = 1;
			panelStretch.Visible = false;
			// 
			// contrastStretchControl1
			// 
			contrastStretchControl1.Dock = DockStyle.Left;
			contrastStretchControl1.Name = "contrastStretchControl1";
			contrastStretchControl1.Size = new Size(150, 117);
			contrastStretchControl1.TabIndex = 0;
			contrastStretchControl1.Visible = false;
			contrastStretchControl1.ContrastMouseUp += ContrastStretchControlContrastMouseUp;
			// 
			// starHdControl1
			// 
			starHdControl1.Dock = DockStyle.Fill;
			starHdControl1.Name = "starHdControl1";
			starHdControl1.Size = new Size(525, 117);
			starHdControl1.TabIndex = 1;
			starHdControl1.Visible = false;
			starHdControl1.StarHdValueChanged += StarHdControlStarHdValueChanged;
			// 
			// pictureBoxPlus1
			// 
			pictureBoxPlus1.Dock = DockStyle.Fill;
			pictureBoxPlus1.Location = new Point(0, 162);
			pictureBoxPlus1.Name = "pictureBoxPlus1";
			pictureBoxPlus1.Size = new Size(675, 241);
			pictureBoxPlus1.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBoxPlus1.TabIndex = 2;
			pictureBoxPlus1.TabStop = false;
			// 
			// thumbnailStripControl1
			// 
			thumbnailStripControl1.Dock = DockStyle.Bottom;
			thumbnailStripControl1.Location = new Point(0, 403);
			thumbnailStripControl1.Name = "thumbnailStripControl1";
			thumbnailStripControl1.Size = new Size(675, 97);
			thumbnailStripControl1.TabIndex = 3;
			// 
			// CaptureMode
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(panelImage);
			Controls.Add(panelControls);
			Name = "CaptureMode";
			Size = new Size(1020, 500);
			panelControls.ResumeLayout(false);
			panelImage.ResumeLayout(false);
			panelTools.ResumeLayout(false);
			panelStretch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(pictureBoxPlus1)).EndInit();
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			UnsubscribeMessages();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
