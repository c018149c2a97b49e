/*
 * Combines a caption label, a combo box, a logo icon and two action icons into one fixed-layout
 * control, and exposes their state as designer-visible properties. Property setters write straight
 * through to the child controls and then invalidate; the caption text is the only value kept in a
 * field, and it is copied to the label whenever it changes. Clicks on the two action icons and
 * selection changes in the combo box are re-raised as this control's own events, so a host
 * subscribes here and never to the children. SetItems replaces the list and keeps the shown text
 * on an existing item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Image = System.Drawing.Image;

namespace ObbeDex.Controls.ABase
{
    public class IconComboEditControl : UserControl
    {
        private IContainer components;
        private PanelPlus panelTopContainer;
        private Panel panel1;
        private LabelPlus lblDescription;
        private IconPlus btnAction1;
        private IconPlus btnAction2;
        private IconPlus iconPlusLogo;
        private ComboBoxEditPlus comboBoxEditPlus1;

        public event EventHandler Button1Clicked;

        public void OnButton1Clicked(EventArgs e)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot turn the invocation into a
            // NullReferenceException.
            EventHandler handler = Button1Clicked;
            if (handler != null) handler(this, e);
        }

        public event EventHandler Button2Clicked;

        public void OnButton2Clicked(EventArgs e)
        {
            EventHandler handler = Button2Clicked;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<ComboBoxValueEventArgs> ComboBoxValueChanged;

        public void OnComboBoxValueChanged(ComboBoxValueEventArgs e)
        {
            EventHandler<ComboBoxValueEventArgs> handler = ComboBoxValueChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// NewValue is filled from the combo box Text at the moment of the change, not from
        /// EditValue, so it is always a string.
        /// </summary>
        public class ComboBoxValueEventArgs : EventArgs
        { 
            public string NewValue { get; set; }

            public ComboBoxValueEventArgs(string newvalue)
            {
                NewValue = newvalue;
            }
        }

        /// <summary>
        /// The initial "Text" matches the DefaultValue on TextComboBox, so the designer only
        /// serializes the caption when it has been changed.
        /// </summary>
        private string _text = "Text";

        public IconComboEditControl()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because lblDescription is created there; it
            // replaces the label's designer placeholder with the current caption before first
            // display.
            UpdateTextWithValue();
        }

        private void UpdateTextWithValue()
        {
            ControlHelper.DoInUiThread(this, () => { lblDescription.Text = TextComboBox; });
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof (string), "Text")]
        public string TextComboBox
        {
            get { return _text; }
            set
            {
                _text = value;
                UpdateTextWithValue();
                Invalidate();
            }
        }

        /// <summary>
        /// A null list is treated as empty. An empty list clears the text. Otherwise the current
        /// text is kept only if it is still an item: with text "B" and items ["A","C"] the text
        /// becomes "A", and with ["B","C"] it stays "B".
        /// </summary>
        public void SetItems(System.Collections.Generic.List<string> items)
        {
            if (items == null)
            {
                items = new System.Collections.Generic.List<string>();
            }
            
            comboBoxEditPlus1.SetItems(items);
            if (items.Count == 0)
            {
                comboBoxEditPlus1.Text = "";
                return;
            }
            if (!items.Contains(comboBoxEditPlus1.Text))
            {
                comboBoxEditPlus1.Text = items[0];
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue((String)"")]
        public String Value
        {
            // A null EditValue reads as "". Any other value is returned through ToString, so a
            // non-string EditValue comes back as its text form.
            get { return comboBoxEditPlus1.EditValue != null ? comboBoxEditPlus1.EditValue.ToString() : ""; }
            set
            {
                // Unlike SetItems, this assigns EditValue without checking that the value is one
                // of the items.
                comboBoxEditPlus1.EditValue = value;
                Invalidate();
            }            
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        public Image ImageLogo
        {
            get { return iconPlusLogo.Image; }
            set
            {
                iconPlusLogo.Image = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("true")]
        public bool ImageLogoVisible
        {
            get { return iconPlusLogo.Visible; }
            set
            {
                iconPlusLogo.Visible = value;
                Invalidate();
            }
        }


        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        public Image ImageButton1
        {
            get { return btnAction1.Image; }
            set
            {
                btnAction1.Image = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("false")]
        public bool ImageButton1IsChecked
        {
            get { return btnAction1.IsChecked; }
            set
            {
                btnAction1.IsChecked = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("true")]
        public bool ImageButton1IsCheckable
        {
            get { return btnAction1.IsCheckable; }
            set
            {
                btnAction1.IsCheckable = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("true")]
        public bool ImageButton1Visible
        {
            get { return btnAction1.Visible; }
            set
            {
                btnAction1.Visible = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        public Image ImageButton2
        {
            get { return btnAction2.Image; }
            set
            {
                btnAction2.Image = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("false")]
        public bool ImageButton2IsChecked
        {
            get { return btnAction2.IsChecked; }
            set
            {
                btnAction2.IsChecked = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("true")]
        public bool ImageButton2IsCheckable
        {
            get { return btnAction2.IsCheckable; }
            set
            {
                btnAction2.IsCheckable = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("true")]
        public bool ImageButton2Visible
        {
            get { return btnAction2.Visible; }
            set
            {
                btnAction2.Visible = value;
                Invalidate();
            }
        }

        private void BtnAction1Click(object sender, EventArgs e)
        {
            OnButton1Clicked(e);
        }

        private void BtnAction2Click(object sender, EventArgs e)
        {
            OnButton2Clicked(e);
        }

        /// <summary>
        /// Forwards the combo box Text rather than Value, so subscribers receive the displayed
        /// string.
        /// </summary>
        private void comboBoxEditPlus1_Properties_SelectedValueChanged(object sender, EventArgs e)
        {
            OnComboBoxValueChanged(new ComboBoxValueEventArgs(comboBoxEditPlus1.Text));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child tree. panelTopContainer fills the control. The logo is docked left, the
        /// two action icons are docked right, and panel1 fills the rest with the label on top and
        /// the combo box below. Docking is laid out from the last-added child to the first, so the
        /// Fill panels are added first so that they take only the space left over. BeginInit and
        /// EndInit bracket the combo box property assignments.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (IconComboEditControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 =
                new DevExpress.Utils.SerializableAppearanceObject();
            panelTopContainer = new PanelPlus();
            panel1 = new Panel();
            comboBoxEditPlus1 = new ComboBoxEditPlus();
            lblDescription = new LabelPlus();
            btnAction1 = new IconPlus();
            btnAction2 = new IconPlus();
            iconPlusLogo = new IconPlus();
            panelTopContainer.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize) (comboBoxEditPlus1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // panelTopContainer
            // 
            panelTopContainer.BackColorMaskAngle = 70F;
            panelTopContainer.BorderRadius = 0u;
            panelTopContainer.BorderSize = 1u;
            panelTopContainer.Controls.Add(panel1);
            panelTopContainer.Controls.Add(btnAction1);
            panelTopContainer.Controls.Add(btnAction2);
            panelTopContainer.Controls.Add(iconPlusLogo);
            panelTopContainer.Dock = DockStyle.Fill;
            panelTopContainer.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            panelTopContainer.Image = ((Image) (resources.GetObject("panelTopContainer.Image")));
            panelTopContainer.Location = new System.Drawing.Point(0, 0);
            panelTopContainer.Margin = new Padding(3, 0, 0, 0);
            panelTopContainer.Name = "panelTopContainer";
            panelTopContainer.Size = new System.Drawing.Size(300, 43);
            panelTopContainer.SkinProfile = PanelPlus.PanelSkinProfileEnum.HighlightMax;
            panelTopContainer.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.Transparent;
            panel1.Controls.Add(comboBoxEditPlus1);
            panel1.Controls.Add(lblDescription);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(31, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(3, 0, 0, 3);
            panel1.Size = new System.Drawing.Size(207, 43);
            panel1.TabIndex = 5;
            // 
            // comboBoxEditPlus1
            // 
            comboBoxEditPlus1.Dock = DockStyle.Fill;
            comboBoxEditPlus1.Location = new System.Drawing.Point(3, 16);
            comboBoxEditPlus1.Name = "comboBoxEditPlus1";
            comboBoxEditPlus1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            comboBoxEditPlus1.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            comboBoxEditPlus1.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            comboBoxEditPlus1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            comboBoxEditPlus1.Properties.Appearance.Options.UseBackColor = true;
            comboBoxEditPlus1.Properties.Appearance.Options.UseBorderColor = true;
            comboBoxEditPlus1.Properties.Appearance.Options.UseForeColor = true;
            comboBoxEditPlus1.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDisabled.Options.UseBackColor = true;
            comboBoxEditPlus1.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            comboBoxEditPlus1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            comboBoxEditPlus1.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceDropDown.Options.UseBackColor = true;
            comboBoxEditPlus1.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            comboBoxEditPlus1.Properties.AppearanceDropDown.Options.UseForeColor = true;
            comboBoxEditPlus1.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            comboBoxEditPlus1.Properties.AppearanceFocused.Options.UseBackColor = true;
            comboBoxEditPlus1.Properties.AppearanceFocused.Options.UseBorderColor = true;
            comboBoxEditPlus1.Properties.AppearanceFocused.Options.UseForeColor = true;
            comboBoxEditPlus1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject1.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject1.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject1.Options.UseBorderColor = true;
            serializableAppearanceObject1.Options.UseForeColor = true;
            comboBoxEditPlus1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(
                    DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false,
                    DevExpress.XtraEditors.ImageLocation.MiddleCenter, null,
                    new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)
            });
            comboBoxEditPlus1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            comboBoxEditPlus1.Properties.DropDownRows = 12;
            comboBoxEditPlus1.Properties.LookAndFeel.SkinName = "Black";
            comboBoxEditPlus1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            comboBoxEditPlus1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            comboBoxEditPlus1.Properties.UseDefaultMode = true;
            comboBoxEditPlus1.Properties.SelectedValueChanged += comboBoxEditPlus1_Properties_SelectedValueChanged;
            comboBoxEditPlus1.Size = new System.Drawing.Size(204, 20);
            comboBoxEditPlus1.TabIndex = 3;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.BackColor = System.Drawing.Color.Transparent;
            lblDescription.Dock = DockStyle.Top;
            lblDescription.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            lblDescription.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblDescription.Location = new System.Drawing.Point(3, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Padding = new Padding(0, 2, 0, 0);
            lblDescription.RotationAngle = 0D;
            lblDescription.Size = new System.Drawing.Size(73, 16);
            lblDescription.TabIndex = 2;
            lblDescription.Text = "Description :::";
            // 
            // btnAction1
            // 
            btnAction1.BackColorMask = System.Drawing.Color.Empty;
            btnAction1.BackColorMaskAngle = 70F;
            btnAction1.BorderColor = System.Drawing.Color.Red;
            btnAction1.BorderRadius = 0u;
            btnAction1.BorderSize = 0u;
            btnAction1.Dock = DockStyle.Right;
            btnAction1.DoubleBuffered = true;
            btnAction1.Font = new System.Drawing.Font("Arial", 6.5F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnAction1.Image = ObbeDex.Controls.Properties.Resources.Settings256;
            btnAction1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnAction1.ImageColorMask = System.Drawing.Color.Empty;
            btnAction1.ImagePaddingBottom = 0;
            btnAction1.ImageSize = new System.Drawing.Size(20, 20);
            btnAction1.IsCheckable = false;
            btnAction1.Location = new System.Drawing.Point(238, 0);
            btnAction1.Name = "btnAction1";
            btnAction1.Padding = new Padding(1);
            btnAction1.ReadOnly = false;
            btnAction1.Size = new System.Drawing.Size(31, 43);
            btnAction1.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnAction1.TabIndex = 4;
            btnAction1.Click += BtnAction1Click;
            // 
            // btnAction2
            // 
            btnAction2.BackColorMask = System.Drawing.Color.Empty;
            btnAction2.BackColorMaskAngle = 70F;
            btnAction2.BorderColor = System.Drawing.Color.Red;
            btnAction2.BorderRadius = 0u;
            btnAction2.BorderSize = 0u;
            btnAction2.Dock = DockStyle.Right;
            btnAction2.DoubleBuffered = true;
            btnAction2.Font = new System.Drawing.Font("Arial", 6F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            btnAction2.Image = ObbeDex.Controls.Properties.Resources.Settings256;
            btnAction2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnAction2.ImageColorMask = System.Drawing.Color.Empty;
            btnAction2.ImagePaddingBottom = 0;
            btnAction2.Location = new System.Drawing.Point(269, 0);
            btnAction2.Name = "btnAction2";
            btnAction2.Padding = new Padding(1);
            btnAction2.ReadOnly = false;
            btnAction2.Size = new System.Drawing.Size(31, 43);
            btnAction2.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnAction2.TabIndex = 3;
            btnAction2.Click += BtnAction2Click;
            // 
            // iconPlusLogo
            // 
            iconPlusLogo.BackColorMask = System.Drawing.Color.Empty;
            iconPlusLogo.BackColorMaskAngle = 70F;
            iconPlusLogo.BorderColor = System.Drawing.Color.Red;
            iconPlusLogo.BorderRadius = 0u;
            iconPlusLogo.BorderSize = 0u;
            iconPlusLogo.Dock = DockStyle.Left;
            iconPlusLogo.DoubleBuffered = true;
            iconPlusLogo.Image = ObbeDex.Controls.Properties.Resources.Settings256;
            iconPlusLogo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconPlusLogo.ImageColorMask = System.Drawing.Color.Empty;
            iconPlusLogo.ImagePaddingBottom = 0;
            iconPlusLogo.ImageSize = new System.Drawing.Size(28, 28);
            iconPlusLogo.IsCheckable = false;
            iconPlusLogo.Location = new System.Drawing.Point(0, 0);
            iconPlusLogo.Name = "iconPlusLogo";
            iconPlusLogo.Padding = new Padding(1);
            iconPlusLogo.ReadOnly = true;
            iconPlusLogo.Size = new System.Drawing.Size(31, 43);
            iconPlusLogo.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconPlusLogo.TabIndex = 0;
            // 
            // IconComboEditControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelTopContainer);
            Name = "IconComboEditControl";
            Size = new System.Drawing.Size(300, 43);
            panelTopContainer.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize) (comboBoxEditPlus1.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
