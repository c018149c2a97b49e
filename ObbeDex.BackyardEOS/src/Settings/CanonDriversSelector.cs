/*
 * Modal choice between two camera driver sets. Clicking either large checkable button writes the
 * driver choice and the ask-again flag to the settings, sets Continue and closes the dialog. The
 * dialog is built at an off-screen point and moved to the caller's location only after it is
 * shown.
 */
using ObbeDex.Common.Configurations;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObbeDex.BackyardEOS.Settings
{
    using ObbeDex.Basics.Diagnostics;
    using ObbeDex.Common.Localization;
    using ObbeDex.Controls;
    using ObbeDex.Controls.ABase;
    using ObbeDex.Controls.ABase.Forms;

// ReSharper disable once InconsistentNaming
    public class CanonDriversSelector : FormDialogPlus
    {
        /// <summary>
        /// Screen position applied in OnShown; the base constructor gets a point far off screen
        /// instead.
        /// </summary>
        private readonly Point  _location;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelPlus lblMakeSure;
        private ButtonPlus btnDIGIC2;
        private ButtonPlus btnDIGIC3plus;
        private LabelPlus labelDIGIC2;
        private LabelPlus labelDIGIC3plus;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBoxPlus btnRememberMySelection;
        private LabelPlus lblDontAsk;

        #region Properties

        /// <summary>
        /// True only after both settings were written; closing any other way leaves it false.
        /// </summary>
        internal bool Continue { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Used only by WindowSize; passes Point.Empty because that instance is disposed without
        /// being shown, so the location is never applied.
        /// </summary>
        private CanonDriversSelector() : this(Point.Empty)
        {
        }
        /// <summary>
        /// Callers use WindowSize beforehand to learn the dialog's designer size, then pass the
        /// location where it should appear.
        /// </summary>
        public CanonDriversSelector(Point location) : base(new Point(-4000, -4000))
        {
            _location = location;

            // These styles make the form paint itself through a double buffer, which cuts flicker
            // while the custom controls redraw.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            // Must follow InitializeComponent, which creates the controls and gives them designer
            // placeholder text; this call then replaces that text with localized strings.
            InitializeText();
        }
        private void InitializeText()
        {
            Text = SystemText.Title_DriverSelector;
            lblMakeSure.Text = SystemText.Label_DriverSelectorDesciption;
            labelDIGIC2.Text = SystemText.Label_DriverCanonDigic2;
            btnDIGIC2.Text = SystemText.Button_DriverCanonDigic2;
            labelDIGIC3plus.Text = SystemText.Label_DriverCanonDigic3plus;
            btnDIGIC3plus.Text = SystemText.Button_DriverCanonDigic3plus;
            lblDontAsk.Text = SystemText.Message_RememberMySelection;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Sets the final position through ControlHelper.DoInWindowsTimer after base.OnShown
            // has run, replacing the off-screen start point.
            ControlHelper.DoInWindowsTimer(this, () => { Location = _location; }, 1);
        }
        #endregion

        #region Static Methods / Properties
        /// <summary>
        /// Builds a throwaway instance through the private constructor just to read the designer
        /// size.
        /// </summary>
        public static Size WindowSize { get { using (var selector = new CanonDriversSelector()) { return selector.Size; } } }
        #endregion

        #region Events
        /// <summary>
        /// If DIGIC2 is checked when the handler runs, DIGIC3plus is cleared so that at most one
        /// stays checked. If it is unchecked, both may be unchecked, and SetSelection then stores
        /// Canon.
        /// </summary>
        private void BtnDigic2Click(object sender, EventArgs e)
        {
            if (btnDIGIC2.IsChecked)
            {
                btnDIGIC3plus.IsChecked = false;
            }

            SetSelection();
        }

        /// <summary>
        /// Same as the DIGIC2 handler, for the other button. A checked DIGIC3plus also ends up as
        /// Canon, since only a checked DIGIC2 selects Canon210.
        /// </summary>
        private void BtnDigic3PlusClick(object sender, EventArgs e)
        {
            if (btnDIGIC3plus.IsChecked)
            {
                btnDIGIC2.IsChecked = false;
            }

            SetSelection();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Called from both button handlers, so a single click both makes the choice and ends the
        /// dialog. No separate OK button exists.
        /// </summary>
        private void SetSelection()
        {
            try
            {
                // Stored inverted: a checked remember box means the selector is not asked for
                // again.
                SystemAskCameraSdkSelector.Value = !btnRememberMySelection.IsChecked;
                // A checked DIGIC2 button stores Canon210; any other state, including neither
                // button checked, stores Canon.
                SystemCameraController.Value = btnDIGIC2.IsChecked ? @"Canon210" : @"Canon";
                
                // Set before Close so that a caller checking Continue after the dialog closes sees
                // true. If either settings write throws, this line is skipped.
                Continue = true;

                Close();
            }
            catch (Exception ex)
            {
                // If a settings write fails, the error is logged and the dialog stays open with
                // Continue still false.
                Logger.LogError(ex);
            }
        }
        #endregion

        /// <summary>
        /// The base class is disposed even when components is null, so its own resources are always
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog in five rows: the description, the two hint labels, and the two
        /// 160-pixel buttons in an auto-sized row. These are followed by a 100% filler row that
        /// takes any extra height and a fixed 32-pixel row holding the remember checkbox and its
        /// label.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CanonDriversSelector));
            tableLayoutPanel1 = new TableLayoutPanel();
            lblMakeSure = new LabelPlus();
            btnDIGIC2 = new ButtonPlus();
            btnDIGIC3plus = new ButtonPlus();
            tableLayoutPanel2 = new TableLayoutPanel();
            btnRememberMySelection = new CheckBoxPlus();
            lblDontAsk = new LabelPlus();
            labelDIGIC2 = new LabelPlus();
            labelDIGIC3plus = new LabelPlus();
            TopContentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // TopTitlePanel
            // 
            TopTitlePanel.Size = new Size(571, 30);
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
            TopContentPanel.Size = new Size(571, 345);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(lblMakeSure, 0, 0);
            tableLayoutPanel1.Controls.Add(btnDIGIC2, 0, 2);
            tableLayoutPanel1.Controls.Add(btnDIGIC3plus, 1, 2);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 4);
            tableLayoutPanel1.Controls.Add(labelDIGIC2, 0, 1);
            tableLayoutPanel1.Controls.Add(labelDIGIC3plus, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 55F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1.Size = new Size(563, 337);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // lblMakeSure
            // 
            lblMakeSure.Anchor = AnchorStyles.Left;
            lblMakeSure.AutoSize = true;
            lblMakeSure.BackColor = Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(lblMakeSure, 2);
            lblMakeSure.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMakeSure.ForeColor = Color.FromArgb(225, 0, 0);
            lblMakeSure.Location = new Point(3, 15);
            lblMakeSure.Name = "lblMakeSure";
            lblMakeSure.RotationAngle = 0D;
            lblMakeSure.Size = new Size(181, 15);
            lblMakeSure.TabIndex = 0;
            lblMakeSure.Text = "Some camera models require...";
            // 
            // btnDIGIC2
            // 
            btnDIGIC2.Anchor = AnchorStyles.None;
            btnDIGIC2.BackColorMask = Color.Empty;
            btnDIGIC2.BackColorMaskAngle = 70F;
            btnDIGIC2.BorderColor = Color.Red;
            btnDIGIC2.BorderRadius = 0U;
            btnDIGIC2.BorderSize = 1U;
            btnDIGIC2.DoubleBuffered = true;
            btnDIGIC2.Image = Properties.Resources.CanonDriver211;
            btnDIGIC2.ImageAlign = ContentAlignment.MiddleCenter;
            btnDIGIC2.ImageColorMask = Color.Empty;
            btnDIGIC2.ImagePaddingBottom = 8;
            btnDIGIC2.ImageSize = new Size(128, 128);
            btnDIGIC2.Location = new Point(60, 103);
            btnDIGIC2.Name = "btnDIGIC2";
            btnDIGIC2.Padding = new Padding(1);
            btnDIGIC2.Size = new Size(160, 160);
            btnDIGIC2.SkinProfile = ButtonPlus.ButtonSkinProfileEnum.Checkable;
            btnDIGIC2.TabIndex = 1;
            btnDIGIC2.Text = "DIGIC 2 Canon Drivers";
            btnDIGIC2.Click += BtnDigic2Click;
            // 
            // btnDIGIC3plus
            // 
            btnDIGIC3plus.Anchor = AnchorStyles.None;
            btnDIGIC3plus.BackColorMask = Color.Empty;
            btnDIGIC3plus.BackColorMaskAngle = 70F;
            btnDIGIC3plus.BorderColor = Color.Red;
            btnDIGIC3plus.BorderRadius = 0U;
            btnDIGIC3plus.BorderSize = 1U;
            btnDIGIC3plus.DoubleBuffered = true;
            btnDIGIC3plus.Image = Properties.Resources.CanonDriver210;
            btnDIGIC3plus.ImageAlign = ContentAlignment.MiddleCenter;
            btnDIGIC3plus.ImageColorMask = Color.Empty;
            btnDIGIC3plus.ImagePaddingBottom = 8;
            btnDIGIC3plus.ImageSize = new Size(128, 128);
            btnDIGIC3plus.Location = new Point(342, 103);
            btnDIGIC3plus.Name = "btnDIGIC3plus";
            btnDIGIC3plus.Padding = new Padding(1);
            btnDIGIC3plus.Size = new Size(160, 160);
            btnDIGIC3plus.SkinProfile = ButtonPlus.ButtonSkinProfileEnum.Checkable;
            btnDIGIC3plus.TabIndex = 2;
            btnDIGIC3plus.Text = "DIGIC 3, DIGIC 4, DIGIC 5 Canon Drivers";
            btnDIGIC3plus.Click += BtnDigic3PlusClick;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 2);
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(btnRememberMySelection, 0, 0);
            tableLayoutPanel2.Controls.Add(lblDontAsk, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 305);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(563, 32);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // btnRememberMySelection
            // 
            btnRememberMySelection.Anchor = AnchorStyles.Left;
            btnRememberMySelection.BorderColor = Color.Red;
            btnRememberMySelection.BorderRadius = 0U;
            btnRememberMySelection.BorderSize = 1U;
            btnRememberMySelection.DoubleBuffered = true;
            btnRememberMySelection.Image = (Image)resources.GetObject("btnRememberMySelection.Image");
            btnRememberMySelection.ImageAlign = ContentAlignment.MiddleCenter;
            btnRememberMySelection.ImageColorMask = Color.Empty;
            btnRememberMySelection.ImagePaddingBottom = 0;
            btnRememberMySelection.Location = new Point(3, 6);
            btnRememberMySelection.Name = "btnRememberMySelection";
            btnRememberMySelection.Padding = new Padding(1);
            btnRememberMySelection.ReadOnly = false;
            btnRememberMySelection.Size = new Size(20, 20);
            btnRememberMySelection.TabIndex = 3;
            // 
            // lblDontAsk
            // 
            lblDontAsk.AutoSize = true;
            lblDontAsk.BackColor = Color.Transparent;
            lblDontAsk.Dock = DockStyle.Fill;
            lblDontAsk.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDontAsk.ForeColor = Color.FromArgb(225, 0, 0);
            lblDontAsk.Location = new Point(29, 0);
            lblDontAsk.Name = "lblDontAsk";
            lblDontAsk.RotationAngle = 0D;
            lblDontAsk.Size = new Size(531, 32);
            lblDontAsk.TabIndex = 4;
            lblDontAsk.Text = "Remember my selection and don't ask me again.";
            lblDontAsk.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelDIGIC2
            // 
            labelDIGIC2.Anchor = AnchorStyles.Bottom;
            labelDIGIC2.AutoSize = true;
            labelDIGIC2.BackColor = Color.Transparent;
            labelDIGIC2.Font = new Font("Arial", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelDIGIC2.ForeColor = Color.FromArgb(225, 0, 0);
            labelDIGIC2.Location = new Point(6, 68);
            labelDIGIC2.Name = "labelDIGIC2";
            labelDIGIC2.Padding = new Padding(30, 0, 30, 0);
            labelDIGIC2.RotationAngle = 0D;
            labelDIGIC2.Size = new Size(269, 32);
            labelDIGIC2.TabIndex = 5;
            labelDIGIC2.Text = "Select this option if you have a 5D, 20D, 20Da, 30D, 350D.";
            labelDIGIC2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelDIGIC3plus
            // 
            labelDIGIC3plus.Anchor = AnchorStyles.Bottom;
            labelDIGIC3plus.AutoSize = true;
            labelDIGIC3plus.BackColor = Color.Transparent;
            labelDIGIC3plus.Font = new Font("Arial", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelDIGIC3plus.ForeColor = Color.FromArgb(225, 0, 0);
            labelDIGIC3plus.Location = new Point(303, 68);
            labelDIGIC3plus.Name = "labelDIGIC3plus";
            labelDIGIC3plus.Padding = new Padding(30, 0, 30, 0);
            labelDIGIC3plus.RotationAngle = 0D;
            labelDIGIC3plus.Size = new Size(237, 32);
            labelDIGIC3plus.TabIndex = 6;
            labelDIGIC3plus.Text = "Select this option for all other models (DEFAULT).";
            labelDIGIC3plus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CanonDriversSelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(575, 379);
            Name = "CanonDriversSelector";
            Text = "CanonDriversSelector";
            TopMost = true;
            Controls.SetChildIndex(TopTitlePanel, 0);
            Controls.SetChildIndex(TopTitleExtendedPanel, 0);
            Controls.SetChildIndex(TopContentPanel, 0);
            TopContentPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
