using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Controls.ABase;

namespace ObbeDex.BackyardEOS.Modes
{
	partial class DriftAlignMode
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panelControls;
		private TableLayoutPanel tableSettings;
		private LabelPlus lblDuration;
		private SpinEditPlus spinDuration;
		private ButtonPlus btnRecord;
		private PictureBoxPlus pictureBoxPlus1;

		/// <summary>
		/// The drift duration and the record button fill the controls column on the right; the
		/// live view with its reticle fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			panelControls = new Panel();
			tableSettings = new TableLayoutPanel();
			lblDuration = new LabelPlus();
			spinDuration = new SpinEditPlus();
			btnRecord = new ButtonPlus();
			pictureBoxPlus1 = new PictureBoxPlus();
			panelControls.SuspendLayout();
			tableSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBoxPlus1)).BeginInit();
			SuspendLayout();
			// 
			// panelControls
			// 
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
			tableSettings.Controls.Add(lblDuration, 0, 0);
			tableSettings.Controls.Add(spinDuration, 1, 0);
			tableSettings.Dock = DockStyle.Top;
			tableSettings.Location = new Point(4, 0);
			tableSettings.Name = "tableSettings";
			tableSettings.RowCount = 1;
			tableSettings.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			tableSettings.Size = new Size(341, 28);
			tableSettings.TabIndex = 0;
			// 
			// lblDuration
			// 
			lblDuration.Anchor = AnchorStyles.Left;
			lblDuration.AutoSize = true;
			lblDuration.Name = "lblDuration";
			lblDuration.Text = "Seconds";
			// 
			// spinDuration
			// 
			spinDuration.Dock = DockStyle.Left;
			spinDuration.Name = "spinDuration";
			spinDuration.Properties.MinValue = 1;
			spinDuration.Properties.MaxValue = 3600;
			spinDuration.Size = new Size(80, 20);
			spinDuration.TabIndex = 1;
			spinDuration.Value = 60;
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
			btnRecord.Image = Properties.Resources.DriftAlign;
			btnRecord.ImageAlign = ContentAlignment.MiddleCenter;
			btnRecord.ImageColorMask = Color.Empty;
			btnRecord.ImagePaddingBottom = 12;
			btnRecord.ImageSize = new Size(52, 52);
			btnRecord.IsCheckable = false;
			btnRecord.Location = new Point(4, 418);
			btnRecord.Name = "btnRecord";
			btnRecord.Padding = new Padding(1);
			btnRecord.Size = new Size(341, 82);
			btnRecord.TabIndex = 2;
			btnRecord.Text = "Drift Alignment";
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
			// DriftAlignMode
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(pictureBoxPlus1);
			Controls.Add(panelControls);
			Name = "DriftAlignMode";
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
