/*
 * Layout of the Frame & Focus panel: the Bahtinov aid (StarHD) strip above the live-view picture,
 * and on the right a column of WidthControls pixels with the live view and 5x zoom switches, six
 * lens steps (near 3 to far 3), snap and autofocus, the focus metric choice, its value and the last
 * error.
 */
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Common.Localization;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.Imaging;

namespace ObbeDex.BackyardEOS.Modes
{
	partial class FrameFocusMode
	{
		private System.ComponentModel.IContainer components = null;

		private StarHdControl starHdControl;
		internal PictureBoxPlus pictureBoxLiveview;
		private TableLayoutPanel tableLayoutPanelControls;
		private ButtonPlus btnLiveview;
		private ButtonPlus btnZoom5X;
		private ButtonPlus btnLensNear3;
		private ButtonPlus btnLensNear2;
		private ButtonPlus btnLensNear1;
		private ButtonPlus btnLensFar1;
		private ButtonPlus btnLensFar2;
		private ButtonPlus btnLensFar3;
		internal ButtonPlus btnSnap;
		internal ButtonPlus btnAutoFocus;
		private ButtonPlus btnFwhm;
		private ButtonPlus btnHfd;
		private ButtonPlus btnStdev;
		private LabelPlus labelFocusMetric;
		internal LabelPlus labelStatus;

		private void InitializeComponent()
		{
			starHdControl = new StarHdControl();
			pictureBoxLiveview = new PictureBoxPlus();
			tableLayoutPanelControls = new TableLayoutPanel();
			btnLiveview = new ButtonPlus();
			btnZoom5X = new ButtonPlus();
			btnLensNear3 = new ButtonPlus();
			btnLensNear2 = new ButtonPlus();
			btnLensNear1 = new ButtonPlus();
			btnLensFar1 = new ButtonPlus();
			btnLensFar2 = new ButtonPlus();
			btnLensFar3 = new ButtonPlus();
			btnSnap = new ButtonPlus();
			btnAutoFocus = new ButtonPlus();
			btnFwhm = new ButtonPlus();
			btnHfd = new ButtonPlus();
			btnStdev = new ButtonPlus();
			labelFocusMetric = new LabelPlus();
			labelStatus = new LabelPlus();
			((System.ComponentModel.ISupportInitialize)pictureBoxLiveview).BeginInit();
			tableLayoutPanelControls.SuspendLayout();
			SuspendLayout();
			// 
			// starHdControl
			// 
			starHdControl.Dock = DockStyle.Top;
			starHdControl.Name = "starHdControl";
			starHdControl.Size = new Size(650, 39);
			starHdControl.StarHdValueChanged += StarHdControlStarHdValueChanged;
			// 
			// pictureBoxLiveview
			// 
			pictureBoxLiveview.BackColor = Color.Black;
			pictureBoxLiveview.Dock = DockStyle.Fill;
			pictureBoxLiveview.Name = "pictureBoxLiveview";
			pictureBoxLiveview.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBoxLiveview.MouseMove += PictureBoxLiveviewMouseMove;
			pictureBoxLiveview.MouseDoubleClick += PictureBoxLiveviewMouseDoubleClick;
			// 
			// buttons
			// 
			InitializeButton(btnLiveview, "btnLiveview", SystemText.Button_Liveview, true, null, BtnLiveviewMouseClick);
			InitializeButton(btnZoom5X, "btnZoom5X", SystemText.Value_LvZoom5x, true, null, BtnZoom5XMouseClick);
			InitializeButton(btnLensNear3, "btnLensNear3", "<<<", false, 3, BtnLensMouseClick);
			InitializeButton(btnLensNear2, "btnLensNear2", "<<", false, 2, BtnLensMouseClick);
			InitializeButton(btnLensNear1, "btnLensNear1", "<", false, 1, BtnLensMouseClick);
			InitializeButton(btnLensFar1, "btnLensFar1", ">", false, -1, BtnLensMouseClick);
			InitializeButton(btnLensFar2, "btnLensFar2", ">>", false, -2, BtnLensMouseClick);
			InitializeButton(btnLensFar3, "btnLensFar3", ">>>", false, -3, BtnLensMouseClick);
			InitializeButton(btnSnap, "btnSnap", "Snap", false, null, BtnSnapMouseClick);
			InitializeButton(btnAutoFocus, "btnAutoFocus", "Autofocus", false, null, BtnAutoFocusMouseClick);
			InitializeButton(btnFwhm, "btnFwhm", "FWHM", true, "FWHM", BtnFocusMetricMouseClick);
			InitializeButton(btnHfd, "btnHfd", "HFD", true, "HFD", BtnFocusMetricMouseClick);
			InitializeButton(btnStdev, "btnStdev", "Stdev", true, "Stdev", BtnFocusMetricMouseClick);
			// 
			// labelFocusMetric
			// 
			labelFocusMetric.Dock = DockStyle.Fill;
			labelFocusMetric.Font = new Font("Arial", 20F, FontStyle.Bold);
			labelFocusMetric.Name = "labelFocusMetric";
			labelFocusMetric.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// labelStatus
			// 
			labelStatus.Dock = DockStyle.Fill;
			labelStatus.Font = new Font("Arial", 8F);
			labelStatus.Name = "labelStatus";
			labelStatus.TextAlign = ContentAlignment.TopCenter;
			// 
			// tableLayoutPanelControls
			// 
			tableLayoutPanelControls.BackColor = Color.Transparent;
			tableLayoutPanelControls.ColumnCount = 6;
			for (var column = 0; column < 6; column++)
				tableLayoutPanelControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / 6));
			tableLayoutPanelControls.RowCount = 6;
			tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
			tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
			tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
			tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 64F));
			tableLayoutPanelControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelControls.Controls.Add(btnLiveview, 0, 0);
			tableLayoutPanelControls.SetColumnSpan(btnLiveview, 3);
			tableLayoutPanelControls.Controls.Add(btnZoom5X, 3, 0);
			tableLayoutPanelControls.SetColumnSpan(btnZoom5X, 3);
			tableLayoutPanelControls.Controls.Add(btnLensNear3, 0, 1);
			tableLayoutPanelControls.Controls.Add(btnLensNear2, 1, 1);
			tableLayoutPanelControls.Controls.Add(btnLensNear1, 2, 1);
			tableLayoutPanelControls.Controls.Add(btnLensFar1, 3, 1);
			tableLayoutPanelControls.Controls.Add(btnLensFar2, 4, 1);
			tableLayoutPanelControls.Controls.Add(btnLensFar3, 5, 1);
			tableLayoutPanelControls.Controls.Add(btnSnap, 0, 2);
			tableLayoutPanelControls.SetColumnSpan(btnSnap, 3);
			tableLayoutPanelControls.Controls.Add(btnAutoFocus, 3, 2);
			tableLayoutPanelControls.SetColumnSpan(btnAutoFocus, 3);
			tableLayoutPanelControls.Controls.Add(btnFwhm, 0, 3);
			tableLayoutPanelControls.SetColumnSpan(btnFwhm, 2);
			tableLayoutPanelControls.Controls.Add(btnHfd, 2, 3);
			tableLayoutPanelControls.SetColumnSpan(btnHfd, 2);
			tableLayoutPanelControls.Controls.Add(btnStdev, 4, 3);
			tableLayoutPanelControls.SetColumnSpan(btnStdev, 2);
			tableLayoutPanelControls.Controls.Add(labelFocusMetric, 0, 4);
			tableLayoutPanelControls.SetColumnSpan(labelFocusMetric, 6);
			tableLayoutPanelControls.Controls.Add(labelStatus, 0, 5);
			tableLayoutPanelControls.SetColumnSpan(labelStatus, 6);
			tableLayoutPanelControls.Dock = DockStyle.Right;
			tableLayoutPanelControls.Name = "tableLayoutPanelControls";
			tableLayoutPanelControls.Size = new Size(345, 480);
			// 
			// FrameFocusMode
			// 
			Controls.Add(pictureBoxLiveview);
			Controls.Add(starHdControl);
			Controls.Add(tableLayoutPanelControls);
			Name = "FrameFocusMode";
			Size = new Size(1000, 480);
			((System.ComponentModel.ISupportInitialize)pictureBoxLiveview).EndInit();
			tableLayoutPanelControls.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Every button of the column looks alike; Tag carries the lens step or the metric name.
		/// </summary>
		private static void InitializeButton(ButtonPlus button, string name, string text, bool checkable, object tag, MouseEventHandler click)
		{
			button.BorderRadius = 0U;
			button.BorderSize = 1U;
			button.Dock = DockStyle.Fill;
			button.Font = new Font("Arial", 8F);
			button.IsCheckable = checkable;
			button.Margin = new Padding(1);
			button.Name = name;
			button.Tag = tag;
			button.Text = text;
			button.MouseClick += click;
		}
	}
}
