using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ObbeDex.Controls.ABase;

namespace ObbeDex.BackyardEOS.Modes
{
	partial class PlanetaryMode
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panelControls;
		private TableLayoutPanel tableSettings;
		private LabelPlus lblTarget;
		private TextEditPlus txtTarget;
		private LabelPlus lblShutter;
		private ComboBoxEditPlus lstShutter;
		private LabelPlus lblAperture;
		private ComboBoxEditPlus lstAperture;
		private LabelPlus lblIso;
		private ComboBoxEditPlus lstIso;
		private LabelPlus lblSize;
		private LabelPlus lblSizeValue;
		private LabelPlus lblFrames;
		private SpinEditPlus spinFrames;
		private LabelPlus lblLoops;
		private SpinEditPlus spinLoops;
		private LabelPlus lblPause;
		private SpinEditPlus spinPause;
		private LabelPlus lblZoom10x;
		private CheckBoxPlus chkZoom10x;
		private LabelPlus lblQueue;
		private ButtonPlus btnRecord;
		private PictureBoxPlus pictureBoxPlus1;

		/// <summary>
		/// The recording settings, one row each, and the record button fill the controls column on
		/// the right; the live view fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			panelControls = new Panel();
			tableSettings = new TableLayoutPanel();
			lblTarget = new LabelPlus();
			txtTarget = new TextEditPlus();
			lblShutter = new LabelPlus();
			lstShutter = new ComboBoxEditPlus();
			lblAperture = new LabelPlus();
			lstAperture = new ComboBoxEditPlus();
			lblIso = new LabelPlus();
			lstIso = new ComboBoxEditPlus();
			lblSize = new LabelPlus();
			lblSizeValue = new LabelPlus();
			lblFrames = new LabelPlus();
			spinFrames = new SpinEditPlus();
			lblLoops = new LabelPlus();
			spinLoops = new SpinEditPlus();
			lblPause = new LabelPlus();
			spinPause = new SpinEditPlus();
			lblZoom10x = new LabelPlus();
			chkZoom10x = new CheckBoxPlus();
			lblQueue = new LabelPlus();
			btnRecord = new ButtonPlus();
			pictureBoxPlus1 = new PictureBoxPlus();
			panelControls.SuspendLayout();
			tableSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBoxPlus1)).BeginInit();
			SuspendLayout();
			// 
			// panelControls
			// 
			panelControls.Controls.Add(lblQueue);
			panelControls.Controls.Add(tableSettings);
			panelControls.Controls.Add(btnRecord);
			panelControls.Dock = DockStyle.Right;
			panelControls.Location = new Point(675, 0);
			panelControls.Name = "panelControls";
			panelControls.Padding = new Padding(4, 0, 0, 0);
			panelControls.Size = new Size(345, 500);
			panelControls.TabIndex = 1;
			// 
			// tableSettings
			// 
			tableSettings.ColumnCount = 2;
			tableSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
			tableSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableSettings.Controls.Add(lblTarget, 0, 0);
			tableSettings.Controls.Add(txtTarget, 1, 0);
			tableSettings.Controls.Add(lblShutter, 0, 1);
			tableSettings.Controls.Add(lstShutter, 1, 1);
			tableSettings.Controls.Add(lblAperture, 0, 2);
			tableSettings.Controls.Add(lstAperture, 1, 2);
			tableSettings.Controls.Add(lblIso, 0, 3);
			tableSettings.Controls.Add(lstIso, 1, 3);
			tableSettings.Controls.Add(lblSize, 0, 4);
			tableSettings.Controls.Add(lblSizeValue, 1, 4);
			tableSettings.Controls.Add(lblFrames, 0, 5);
			tableSettings.Controls.Add(spinFrames, 1, 5);
			tableSettings.Controls.Add(lblLoops, 0, 6);
			tableSettings.Controls.Add(spinLoops, 1, 6);
			tableSettings.Controls.Add(lblPause, 0, 7);
			tableSettings.Controls.Add(spinPause, 1, 7);
			tableSettings.Controls.Add(lblZoom10x, 0, 8);
			tableSettings.Controls.Add(chkZoom10x, 1, 8);
			tableSettings.Dock = DockStyle.Top;
			tableSettings.Location = new Point(4, 0);
			tableSettings.Name = "tableSettings";
			tableSettings.RowCount = 9;
			for (var row = 0; row < tableSettings.RowCount; row++)
			{
				tableSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			}
			tableSettings.Size = new Size(341, 252);
			tableSettings.TabIndex = 0;
			// 
			// lblTarget
			// 
			lblTarget.Anchor = AnchorStyles.Left;
			lblTarget.AutoSize = true;
			lblTarget.Name = "lblTarget";
			lblTarget.Text = "Target Name";
			// 
			// txtTarget
			// 
			txtTarget.Dock = DockStyle.Fill;
			txtTarget.Name = "txtTarget";
			txtTarget.TabIndex = 1;
			// 
			// lblShutter
			// 
			lblShutter.Anchor = AnchorStyles.Left;
			lblShutter.AutoSize = true;
			lblShutter.Name = "lblShutter";
			lblShutter.Text = "Tv";
			// 
			// lstShutter
			// 
			lstShutter.Dock = DockStyle.Fill;
			lstShutter.Name = "lstShutter";
			lstShutter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			lstShutter.TabIndex = 2;
			lstShutter.SelectedIndexChanged += CameraSettingSelectedIndexChanged;
			// 
			// lblAperture
			// 
			lblAperture.Anchor = AnchorStyles.Left;
			lblAperture.AutoSize = true;
			lblAperture.Name = "lblAperture";
			lblAperture.Text = "Av";
			// 
			// lstAperture
			// 
			lstAperture.Dock = DockStyle.Fill;
			lstAperture.Name = "lstAperture";
			lstAperture.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			lstAperture.TabIndex = 3;
			lstAperture.SelectedIndexChanged += CameraSettingSelectedIndexChanged;
			// 
			// lblIso
			// 
			lblIso.Anchor = AnchorStyles.Left;
			lblIso.AutoSize = true;
			lblIso.Name = "lblIso";
			lblIso.Text = "ISO";
			// 
			// lstIso
			// 
			lstIso.Dock = DockStyle.Fill;
			lstIso.Name = "lstIso";
			lstIso.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			lstIso.TabIndex = 4;
			lstIso.SelectedIndexChanged += CameraSettingSelectedIndexChanged;
			// 
			// lblSize
			// 
			lblSize.Anchor = AnchorStyles.Left;
			lblSize.AutoSize = true;
			lblSize.Name = "lblSize";
			lblSize.Text = "Size";
			// 
			// lblSizeValue
			// 
			lblSizeValue.Anchor = AnchorStyles.Left;
			lblSizeValue.AutoSize = true;
			lblSizeValue.Name = "lblSizeValue";
			lblSizeValue.Text = "";
			// 
			// lblFrames
			// 
			lblFrames.Anchor = AnchorStyles.Left;
			lblFrames.AutoSize = true;
			lblFrames.Name = "lblFrames";
			lblFrames.Text = "Frames";
			// 
			// spinFrames
			// 
			spinFrames.Dock = DockStyle.Left;
			spinFrames.Name = "spinFrames";
			spinFrames.Properties.MinValue = 1;
			spinFrames.Properties.MaxValue = 99999;
			spinFrames.Size = new Size(80, 20);
			spinFrames.TabIndex = 5;
			spinFrames.Value = 500;
			// 
			// lblLoops
			// 
			lblLoops.Anchor = AnchorStyles.Left;
			lblLoops.AutoSize = true;
			lblLoops.Name = "lblLoops";
			lblLoops.Text = "Loops";
			// 
			// spinLoops
			// 
			spinLoops.Dock = DockStyle.Left;
			spinLoops.Name = "spinLoops";
			spinLoops.Properties.MinValue = 1;
			spinLoops.Properties.MaxValue = 999;
			spinLoops.Size = new Size(80, 20);
			spinLoops.TabIndex = 6;
			spinLoops.Value = 1;
			// 
			// lblPause
			// 
			lblPause.Anchor = AnchorStyles.Left;
			lblPause.AutoSize = true;
			lblPause.Name = "lblPause";
			lblPause.Text = "Pause (seconds)";
			// 
			// spinPause
			// 
			spinPause.Dock = DockStyle.Left;
			spinPause.Name = "spinPause";
			spinPause.Properties.MinValue = 0;
			spinPause.Properties.MaxValue = 3600;
			spinPause.Size = new Size(80, 20);
			spinPause.TabIndex = 7;
			spinPause.Value = 0;
			// 
			// lblZoom10x
			// 
			lblZoom10x.Anchor = AnchorStyles.Left;
			lblZoom10x.AutoSize = true;
			lblZoom10x.Name = "lblZoom10x";
			lblZoom10x.Text = "10x";
			// 
			// chkZoom10x
			// 
			chkZoom10x.BorderColor = Color.Red;
			chkZoom10x.BorderRadius = 0U;
			chkZoom10x.BorderSize = 1U;
			chkZoom10x.DoubleBuffered = true;
			chkZoom10x.Name = "chkZoom10x";
			chkZoom10x.Padding = new Padding(1);
			chkZoom10x.Size = new Size(18, 20);
			chkZoom10x.TabIndex = 8;
			// 
			// lblQueue
			// 
			lblQueue.Dock = DockStyle.Top;
			lblQueue.Name = "lblQueue";
			lblQueue.Padding = new Padding(0, 8, 0, 0);
			lblQueue.Size = new Size(341, 28);
			lblQueue.Text = "";
			// 
			// btnRecord
			// 
			btnRecord.BackColorMask = Color.Empty;
			btnRecord.BackColorMaskAngle = 70F;
			btnRecord.BorderColor = Color.Red;
			btnRecord.BorderRadius = 0U;
			btnRecord.BorderSize = 1U;
			btnRecord.Dock = DockStyle.Bottom;
			btnRecord.DoubleBuffered = true;
			btnRecord.Font = new Font("Arial", 8F);
			btnRecord.Image = Properties.Resources.Saturn;
			btnRecord.ImageAlign = ContentAlignment.MiddleCenter;
			btnRecord.ImageColorMask = Color.Empty;
			btnRecord.ImagePaddingBottom = 12;
			btnRecord.ImageSize = new Size(48, 48);
			btnRecord.IsCheckable = false;
			btnRecord.Location = new Point(4, 418);
			btnRecord.Name = "btnRecord";
			btnRecord.Padding = new Padding(1);
			btnRecord.Size = new Size(341, 82);
			btnRecord.TabIndex = 9;
			btnRecord.Text = "Planetary";
			btnRecord.MouseClick += BtnRecordMouseClick;
			// 
			// pictureBoxPlus1
			// 
			pictureBoxPlus1.Dock = DockStyle.Fill;
			pictureBoxPlus1.Location = new Point(0, 0);
			pictureBoxPlus1.Name = "pictureBoxPlus1";
			pictureBoxPlus1.Size = new Size(675, 500);
			pictureBoxPlus1.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBoxPlus1.TabIndex = 0;
			pictureBoxPlus1.TabStop = false;
			// 
			// PlanetaryMode
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(pictureBoxPlus1);
			Controls.Add(panelControls);
			Name = "PlanetaryMode";
			Size = new Size(1020, 500);
			panelControls.ResumeLayout(false);
			tableSettings.ResumeLayout(false);
			tableSettings.PerformLayout();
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
