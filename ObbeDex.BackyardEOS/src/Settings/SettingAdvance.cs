/*
 * Modal dialog with the stability and capture switches that the settings dialog does not show.
 * Each row pairs a caption with a checkable box loaded from its stored value; Save writes every box
 * back and closes, Cancel closes without writing. A demo licence may not save, as in the settings
 * dialog. The dialog is built at an off-screen point and moved to the caller's location once shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;

namespace ObbeDex.BackyardEOS.Settings
{
    using ObbeDex.Controls;
    using ObbeDex.Controls.ABase;
    using ObbeDex.Controls.ABase.Forms;

    /// <summary>
    /// Each check box is tied by index to the entry of Options at the same position, so the boxes
    /// and Options must keep the same length and order.
    /// </summary>
    public class SettingAdvance : FormDialogPlus
    {
        /// <summary>
        /// One switch of the dialog: its caption and how its stored value is read and written.
        /// </summary>
        private sealed class Option
        {
            public Option(string caption, Func<bool> read, Action<bool> write)
            {
                Caption = caption;
                Read = read;
                Write = write;
            }

            public string Caption { get; private set; }
            public Func<bool> Read { get; private set; }
            public Action<bool> Write { get; private set; }
        }

        /// <summary>
        /// Sets the row order of the dialog and the index that links each box to its setting: the
        /// box at index i is loaded from Options[i].Read and saved through Options[i].Write. A new
        /// entry here gets its own row, because InitializeComponent and the constructor both size
        /// themselves from Options.Length.
        /// </summary>
        private static readonly Option[] Options =
        {
            new Option("Ask for the camera drivers when connecting", () => SystemAskCameraSdkSelector.Value, v => SystemAskCameraSdkSelector.Value = v),
            new Option("Refuse to connect while the camera maker's utility runs", () => StabilityCheckEosUtilityIsRunning.Value, v => StabilityCheckEosUtilityIsRunning.Value = v),
            new Option("Read all camera properties after each capture", () => StabilityForceCameraPropertyRead.Value, v => StabilityForceCameraPropertyRead.Value = v),
            new Option("Use one processor only", () => StabilityProcessorAffinity.Value, v => StabilityProcessorAffinity.Value = v),
            new Option("Do not read EXIF data from images", () => StabilityBypassExiftoolRead.Value, v => StabilityBypassExiftoolRead.Value = v),
            new Option("Do not write EXIF data into images", () => StabilityBypassExiftoolWrite.Value, v => StabilityBypassExiftoolWrite.Value = v),
            new Option("Virtual mirror lock (wait before each exposure)", () => CaptureVirtualMirrorLock.Value, v => CaptureVirtualMirrorLock.Value = v),
            new Option("Always use the shutter cable", () => CaptureCableForceUse.Value, v => CaptureCableForceUse.Value = v),
            new Option("Skip AVI encoding of planetary recordings", () => PlanetarySkipAviEncoding.Value, v => PlanetarySkipAviEncoding.Value = v)
        };

        /// <summary>
        /// Screen position applied in OnShown; the base constructor gets a point far off screen.
        /// </summary>
        private readonly Point _location;

        private TableLayoutPanel tableLayoutPanel1;
        private ButtonPlus btnSave;
        private ButtonPlus btnCancel;
        /// <summary>
        /// InitializeComponent fills this list in Options order, and it stays empty until that
        /// call, so it may only be indexed afterwards.
        /// </summary>
        private readonly List<CheckBoxPlus> _checkBoxes = new List<CheckBoxPlus>();

        public SettingAdvance(Point location) : base(new Point(-4000, -4000))
        {
            _location = location;

            // Turns on custom, double-buffered painting for the whole form.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();

            Text = SystemText.Title_AdvanceSettings;
            btnSave.Text = SystemText.Button_Save;
            btnCancel.Text = SystemText.Button_Cancel;
            // This runs after InitializeComponent because the boxes are created there. Each box
            // starts at the setting's current stored value, not at a default.
            for (var i = 0; i < Options.Length; i++)
            {
                _checkBoxes[i].IsChecked = Options[i].Read();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Moves the dialog from the off-screen start point to the caller's point through
            // ControlHelper.DoInWindowsTimer, after the base handling of Shown has run.
            ControlHelper.DoInWindowsTimer(this, () => { Location = _location; }, 1);
        }

        /// <summary>
        /// Size of the dialog, read from a throwaway instance.
        /// </summary>
        public static Size WindowSize
        {
            get
            {
                // Builds a full dialog only to take its size, which also reads every stored
                // switch, and disposes it at once. The point passed in does not matter, because
                // this form is never shown.
                using (var form = new SettingAdvance(Point.Empty))
                {
                    return form.Size;
                }
            }
        }

        #region Events

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // With a demo licence nothing is written and the dialog stays open.
            if (BackyardContext.LicenseInstance.IsDemo)
            {
                MessageBox.Show("DEMO Version does not allow to save settings");
                return;
            }

            // Writes every box back in Options order, whether or not it changed.
            for (var i = 0; i < Options.Length; i++)
            {
                Options[i].Write(_checkBoxes[i].IsChecked);
            }
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// The table has three columns: a 30 px box column, a stretching caption column and a 100
        /// px button column. RowCount is Options.Length + 2: one 26 px row per option, a stretching
        /// spacer row, then a 28 px button row. With the nine options listed that makes 11 rows,
        /// with the buttons on row 10. The table places its children itself, so the Location values
        /// given to the boxes and labels are not where they end up.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            btnSave = new ButtonPlus();
            btnCancel = new ButtonPlus();
            TopContentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // TopTitlePanel
            // 
            TopTitlePanel.Size = new Size(416, 30);
            // 
            // TopTitleExtendedPanel
            // 
            TopTitleExtendedPanel.Location = new Point(2, 2);
            // 
            // TopContentPanel
            // 
            TopContentPanel.Controls.Add(tableLayoutPanel1);
            TopContentPanel.Location = new Point(2, 32);
            TopContentPanel.Padding = new Padding(4);
            TopContentPanel.Size = new Size(416, 288);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = Options.Length + 2;
            tableLayoutPanel1.Size = new Size(408, 280);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // one checkable box and its caption for each option
            // 
            for (var i = 0; i < Options.Length; i++)
            {
                var checkBox = new CheckBoxPlus
                {
                    BorderColor = Color.Red,
                    BorderRadius = 0U,
                    BorderSize = 1U,
                    DoubleBuffered = true,
                    Location = new Point(6, 3 + i * 26),
                    Name = "btnOption" + i,
                    Padding = new Padding(1),
                    ReadOnly = false,
                    Size = new Size(18, 20),
                    TabIndex = i
                };
                var label = new LabelPlus
                {
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Location = new Point(33, 6 + i * 26),
                    Name = "lblOption" + i,
                    Text = Options[i].Caption
                };
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
                tableLayoutPanel1.Controls.Add(checkBox, 0, i);
                tableLayoutPanel1.Controls.Add(label, 1, i);
                tableLayoutPanel1.SetColumnSpan(label, 2);
                _checkBoxes.Add(checkBox);
            }
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.Controls.Add(btnSave, 1, Options.Length + 1);
            tableLayoutPanel1.Controls.Add(btnCancel, 2, Options.Length + 1);
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Right;
            btnSave.BorderColor = Color.Red;
            btnSave.BorderRadius = 0U;
            btnSave.BorderSize = 1U;
            btnSave.DoubleBuffered = true;
            btnSave.ImageSize = new Size(0, 0);
            btnSave.IsCheckable = false;
            btnSave.Location = new Point(210, 254);
            btnSave.Margin = new Padding(2);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(96, 24);
            btnSave.TabIndex = Options.Length;
            btnSave.Text = "Save";
            btnSave.Click += BtnSaveClick;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Right;
            btnCancel.BorderColor = Color.Red;
            btnCancel.BorderRadius = 0U;
            btnCancel.BorderSize = 1U;
            btnCancel.DoubleBuffered = true;
            btnCancel.ImageSize = new Size(0, 0);
            btnCancel.IsCheckable = false;
            btnCancel.Location = new Point(310, 254);
            btnCancel.Margin = new Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(96, 24);
            btnCancel.TabIndex = Options.Length + 1;
            btnCancel.Text = "Cancel";
            btnCancel.Click += BtnCancelClick;
            // 
            // SettingAdvance
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(420, 322);
            Name = "SettingAdvance";
            Text = "Advanced Settings";
            TopMost = true;
            Controls.SetChildIndex(TopTitlePanel, 0);
            Controls.SetChildIndex(TopTitleExtendedPanel, 0);
            Controls.SetChildIndex(TopContentPanel, 0);
            TopContentPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
