/*
 * Combines a caption label, a slider, a logo icon and two action icons into one fixed-layout
 * control, on the pattern of IconComboEditControl. Property setters write straight through to the
 * child controls and then invalidate; the caption is kept in a field and copied to the label. A
 * change of the slider, by the user or through Value, is re-raised as SliderValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace ObbeDex.Controls.ABase
{
    public class IconSliderControl : UserControl
    {
        private IContainer components;
        private Panel panel1;
        private LabelPlus lblDescription;
        private TrackBar trackBar1;
        private IconPlus btnAction1;
        private IconPlus btnAction2;
        private IconPlus iconPlusLogo;

        public event EventHandler<SliderValueEventArgs> SliderValueChanged;

        /// <summary>
        /// Public so code holding the control can raise the event too. The handler is copied to a
        /// local first, so an unsubscribe between the null check and the call cannot leave it null.
        /// </summary>
        public void OnSliderValueChanged(SliderValueEventArgs e)
        {
            EventHandler<SliderValueEventArgs> handler = SliderValueChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Starts as "Text" to match TextSlider's DefaultValue, so the designer leaves an unchanged
        /// caption out of the serialized code.
        /// </summary>
        private string _text = "Text";

        public IconSliderControl()
        {
            InitializeComponent();
            // InitializeComponent never sets the label's text, so the default caption is copied
            // here; without this the label stays empty until TextSlider is set.
            lblDescription.Text = TextSlider;
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(string), "Text")]
        public string TextSlider
        {
            get { return _text; }
            set
            {
                _text = value;
                lblDescription.Text = value;
                Invalidate();
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(0)]
        public int Value
        {
            get { return trackBar1.Value; }
            // Clamps to the slider's range first, because TrackBar throws
            // ArgumentOutOfRangeException for a value outside it. With Minimum 0 and Maximum 100,
            // 150 becomes 100 and -5 becomes 0. If the value changes, TrackBar1ValueChanged then
            // raises SliderValueChanged.
            set { trackBar1.Value = Math.Max(trackBar1.Minimum, Math.Min(trackBar1.Maximum, value)); }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return trackBar1.Minimum; }
            // Written straight to the TrackBar, which adjusts its own Maximum and Value when the
            // new minimum passes them.
            set { trackBar1.Minimum = value; }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return trackBar1.Maximum; }
            // The default of 100 matches the Maximum set in InitializeComponent; keep the two in
            // step if either changes.
            set { trackBar1.Maximum = value; }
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

        /// <summary>
        /// Has no DefaultValue, so the designer writes this property out for every instance.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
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

        /// <summary>
        /// Passed through to the IconPlus unchanged. In InitializeComponent btnAction1 has
        /// IsCheckable set to false, but btnAction2 keeps IconPlus's own default.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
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
        public bool ImageButton2Visible
        {
            get { return btnAction2.Visible; }
            set
            {
                btnAction2.Visible = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Runs for drags, keyboard moves and changes made through Value, Minimum or Maximum, and
        /// sends the slider's value as it is after the change.
        /// </summary>
        private void TrackBar1ValueChanged(object sender, EventArgs e)
        {
            OnSliderValueChanged(new SliderValueEventArgs(trackBar1.Value));
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(); the child controls are
        /// disposed by base.Dispose as members of Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The logo is docked left, the two action icons right, and panel1 fills the rest with the
        /// label on top and the slider below. The Fill panel is added first so that it takes only
        /// the space left over.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            trackBar1 = new TrackBar();
            lblDescription = new LabelPlus();
            btnAction1 = new IconPlus();
            btnAction2 = new IconPlus();
            iconPlusLogo = new IconPlus();
            panel1.SuspendLayout();
            ((ISupportInitialize)(trackBar1)).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(trackBar1);
            panel1.Controls.Add(lblDescription);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(31, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(138, 39);
            panel1.TabIndex = 0;
            // 
            // trackBar1
            // 
            trackBar1.AutoSize = false;
            trackBar1.Dock = DockStyle.Fill;
            trackBar1.Location = new Point(0, 16);
            trackBar1.Maximum = 100;
            trackBar1.Name = "trackBar1";
            trackBar1.Size = new Size(138, 23);
            trackBar1.TabIndex = 1;
            trackBar1.TickStyle = TickStyle.None;
            trackBar1.ValueChanged += TrackBar1ValueChanged;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.BackColor = Color.Transparent;
            lblDescription.Dock = DockStyle.Top;
            lblDescription.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblDescription.Location = new Point(0, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Padding = new Padding(0, 2, 0, 0);
            lblDescription.Size = new Size(73, 16);
            lblDescription.TabIndex = 0;
            lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnAction1
            // 
            btnAction1.BorderSize = 0u;
            btnAction1.Dock = DockStyle.Right;
            btnAction1.ImageSize = new Size(20, 20);
            btnAction1.IsCheckable = false;
            btnAction1.Name = "btnAction1";
            btnAction1.Size = new Size(31, 39);
            btnAction1.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnAction1.TabIndex = 2;
            // 
            // btnAction2
            // 
            btnAction2.BorderSize = 0u;
            btnAction2.Dock = DockStyle.Right;
            btnAction2.ImageSize = new Size(20, 20);
            btnAction2.Name = "btnAction2";
            btnAction2.Size = new Size(31, 39);
            btnAction2.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnAction2.TabIndex = 3;
            // 
            // iconPlusLogo
            // 
            iconPlusLogo.BorderSize = 0u;
            iconPlusLogo.Dock = DockStyle.Left;
            iconPlusLogo.ImageSize = new Size(28, 28);
            iconPlusLogo.IsCheckable = false;
            iconPlusLogo.Name = "iconPlusLogo";
            iconPlusLogo.ReadOnly = true;
            iconPlusLogo.Size = new Size(31, 39);
            iconPlusLogo.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconPlusLogo.TabIndex = 4;
            // 
            // IconSliderControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(panel1);
            Controls.Add(btnAction1);
            Controls.Add(btnAction2);
            Controls.Add(iconPlusLogo);
            Name = "IconSliderControl";
            Size = new Size(231, 39);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)(trackBar1)).EndInit();
            ResumeLayout(false);
        }
    }
}
