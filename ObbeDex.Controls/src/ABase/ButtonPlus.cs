/*
 * Draws a custom button whose look is rebuilt in OnPaint from the active skin profile and the
 * button's current state. The fill, gradient mask, tinted image, caption and border are painted in
 * that order. Mouse overrides move the private ButtonState between Normal, Hover and Pressed and
 * toggle IsChecked, and every property setter calls Invalidate so the next paint shows the change.
 * BorderSize also sets Padding. The tooltip component created in InitializeComponent holds the
 * tooltip text and title. Clicks and double-clicks both go to one handler that only writes a debug
 * log entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.Controls.ABase
{
    public class ButtonPlus : Panel  // Inheriting from Panel instead of Control due to the Color.Transparent option
    {
        /// <summary>
        /// Visual states read by every Draw method to pick colour intensities; Pressed also marks a
        /// checked toggle, because the IsChecked setter maps true to Pressed and false to Normal.
        /// </summary>
        public enum ButtonStateEnum
        {
            Normal, Hover, Pressed
        }

        /// <summary>
        /// Chooses which skin entry the Skin property returns (ButtonFlat for Flat, Button
        /// otherwise); Flat also makes the disabled background fill fainter, 20 instead of 100.
        /// </summary>
        public enum ButtonSkinProfileEnum
        {
            Default,
            Flat,
            Alert,
            Checkable,
            BlackSkin2
        }

        #region Private Properties

        private IContainer components;
        private string _text = "Button";
        private TooltipPlus tooltipPlus1;
        private bool _isSleeping;
        private ButtonStateEnum _buttonState;
        /// <summary>
        /// Defaults to true, so a new button flips IsChecked on every mouse-down until IsCheckable
        /// is turned off.
        /// </summary>
        private bool _isCheckable = true;
        private bool _isChecked;
        private ButtonSkinProfileEnum _skinProfile = ButtonSkinProfileEnum.Default;

        private Color _backColorMask;
        /// <summary>
        /// Gradient angle in degrees for the background mask, kept in 0..360 by the setter; at 0
        /// both gradient ends use the same intensity, giving a flat tint.
        /// </summary>
        private float _backColorMaskAngle = 70;

        private Color _borderColor = Color.Red;
        /// <summary>
        /// Default 1 yields a Padding of 1 / 2 + 1 = 1 on each side.
        /// </summary>
        private uint _borderSize = 1;
        /// <summary>
        /// Passed as all four corner radii to ControlHelper.RoundRect for the fill, the mask and
        /// the border, so all three share one outline.
        /// </summary>
        private uint _borderRadius;

        private Image _image;
        /// <summary>
        /// The image is scaled into this box whatever its own pixel size, and the box is not
        /// clipped to the control.
        /// </summary>
        private Size _imageSize = new Size(64, 64);
        /// <summary>
        /// Lifts the image by this many pixels for the Middle and Bottom alignments, leaving room
        /// for the caption; Top alignments ignore it.
        /// </summary>
        private int _imagePaddingBottom = 8;
        private Color _imageColorMask;
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;


        #endregion

        #region Contructors and Destructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        public ButtonPlus()
        {
            // All painting goes through OnPaint, and the background erase message is skipped;
            // double buffering avoids flicker from the Invalidate calls made on each hover and
            // press.
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.DoubleBuffer
                     | ControlStyles.OptimizedDoubleBuffer, true);

            // Must run first: it creates tooltipPlus1, which the Tooltip and TooltipTitle
            // properties read and write.
            InitializeComponent();
            InitializeControl();
        }

        /// <summary>
        /// Dispose clean up code
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the owner-drawn tooltip with a 750 ms automatic delay and no animation or fading.
        /// It routes both MouseClick and MouseDoubleClick to the same logging handler, so a
        /// double-click is logged through both events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tooltipPlus1 = new TooltipPlus();
            this.components.Add(this.tooltipPlus1);
            this.SuspendLayout();
            // 
            // tooltipPlus1
            // 
            this.tooltipPlus1.AutomaticDelay = 750;
            this.tooltipPlus1.BackColor = System.Drawing.Color.Maroon;
            this.tooltipPlus1.ForeColor = System.Drawing.Color.Red;
            this.tooltipPlus1.OwnerDraw = true;
            this.tooltipPlus1.UseAnimation = false;
            this.tooltipPlus1.UseFading = false;
            // 
            // ButtonPlus
            // 
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ButtonPlus_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ButtonPlus_MouseClick);
            this.ResumeLayout(false);
        }



        /// <summary>
        /// Initialize Control Method, which called in the constructor. 
        /// </summary>
        public void InitializeControl()
        {
            DoubleBuffered = true;
            BorderStyle = BorderStyle.None;
            // Same formula as the BorderSize setter, keeping the inner padding just over half the
            // border width; keep the two in step if either changes.
            Padding = new Padding(Convert.ToInt32(BorderSize) / 2 + 1);
            // Default footprint of 72 x 82, which centres a 64 x 64 image above the caption (see
            // DrawImage).
            Size = new Size(72, 82);
        }

        #endregion

        #region Public Properties and Methods


        /// <summary>
        /// Create the DoubleBuffer property to will be visible at the design time, 
        /// we actually not necessary need such this property, but in-case, 
        /// to indicated that this control population just need double-buffered.
        /// </summary>
        public bool DoubleBuffered
        {
            get
            {
                return base.DoubleBuffered;
            }
            set
            {
                base.DoubleBuffered = value;
            }
        }

        /// <summary>
        /// Each child added to the button is handed to
        /// ControlHelper.OnControlAddedSetBackColorTransparent; the null guard skips the helper
        /// when no control came with the event.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == null) return;
            ControlHelper.OnControlAddedSetBackColorTransparent(e.Control);
        }

        /// <summary>
        /// A disabled or checked button keeps its look: no Hand cursor and no Hover state, so a
        /// checked button stays Pressed while the pointer is over it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!Enabled) return;
            if (IsChecked) return;
            Cursor = Cursors.Hand;
            ButtonState = ButtonStateEnum.Hover;
        }

        /// <summary>
        /// A checked, checkable button keeps Pressed after the pointer leaves. If IsCheckable was
        /// turned off after checking, IsChecked stays true, but leaving still resets the state to
        /// Normal.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!Enabled) return;
            if (IsChecked && IsCheckable) return;
            Cursor = Cursors.Default;
            ButtonState = ButtonStateEnum.Normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled) return;
            // Toggles when checkable, for example unchecked to checked (Pressed) and checked to
            // unchecked; when not checkable the IsChecked setter stores false and sets Normal.
            IsChecked = IsCheckable && !IsChecked;
            // Overrides the Normal state set by the IsChecked setter with Hover when unchecked,
            // because the pointer is still over the button after the press.
            ButtonState = IsChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Hover;
        }

        /// <summary>
        /// Gets or sets the text associated with the button.
        /// </summary>
        /// <returns>
        /// The text associated with this control. The default is an empty string ("").
        /// </returns>
        /// <PermissionSet>
        /// 	<IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode"/>
        /// </PermissionSet>
        [Browsable(true)]
        [DefaultValue(typeof(string), "Button")]
        [Category("Appearance")]
        public string Text
        {
            // The caption lives in _text, initialised to "Button", and is what DrawText paints;
            // base.Text is neither read nor written here.
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Text of tooltip
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(string), "")]
        [Category("Appearance")]
        public string Tooltip
        {
            get
            {
                // The text is held by the tooltip component, keyed by this control, so no separate
                // field is needed.
                return tooltipPlus1.GetToolTip(this);
            }
            set
            {
                tooltipPlus1.SetToolTip(this, value);
            }
        }

        /// <summary>
        /// Title of tooltip
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Category("Appearance")]
        [Browsable(true)]
        public string TooltipTitle
        {
            get
            {
                return tooltipPlus1.ToolTipTitle;
            }
            set
            {
                tooltipPlus1.ToolTipTitle = value;
            }
        }

        /// <summary>
        /// If the button has no functionality assigned to it, it can be shown as sleeping.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Category("Behavior")]
        [Browsable(false)]
        public bool IsSleeping
        {
            get { return _isSleeping; }
            set
            {
                _isSleeping = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Determines if the button is allowed to be clicked.
        /// If the button is not checkable, it is also automatically not checked.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("Behavior")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Disabling or enabling a non-checkable button clears IsChecked, which also resets
                // ButtonState to Normal. A checkable button keeps its check across enable changes,
                // and the Draw methods read Enabled to dim themselves.
                base.Enabled = value;
                if (!IsCheckable)
                    IsChecked = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Current button state
        /// </summary>
        [Browsable(false)]
        [DefaultValue(typeof(ButtonStateEnum), "Normal")]
        [Category("Behavior")]
        public ButtonStateEnum ButtonState
        {
            get { return _buttonState; }
            // Private: only the mouse handlers and the IsChecked setter change the state, and each
            // change triggers a repaint.
            private set
            {
                _buttonState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// If set, allows the button to be checked/unchecked.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        [Category("Behavior")]
        public bool IsCheckable
        {
            get { return _isCheckable; }
            set
            {
                // Turning this off does not clear an existing check; IsChecked is only forced to
                // false on its next assignment or on an Enabled change.
                _isCheckable = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Checked property. If allowed (IsCheckable) the button will operate as a checkbox.
        /// If disabled, the checked property is forced to false.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        [Category("Behavior")]
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // A non-checkable button always stores false, whatever value is assigned.
                _isChecked = IsCheckable ? value : false;
                // The visual state follows the check even while hovered: unchecking sets Normal,
                // and OnMouseDown then raises it to Hover.
                ButtonState = _isChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Normal;
                Invalidate();
            }
        }

        /// <summary>
        /// Set the button's skin. Can be Default or Flat.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(ButtonSkinProfileEnum), "Default")]
        [Browsable(true)]
        public ButtonSkinProfileEnum SkinProfile
        {
            get { return _skinProfile; }
            set
            {
                _skinProfile = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Get the active skin information
        /// </summary>
        private ISkinProfile Skin
        {
            // Resolved on each read, and OnPaint reads it several times per paint. A FormPlus host
            // with SkinForceWhite set gets SkinContext.SkinWhite; any other or missing host gets
            // SkinContext.CurrentSkin.
            get
            {
                var targetForm = FindForm() as FormPlus;
                var skinPlus = (targetForm == null)
                    ? SkinContext.CurrentSkin
                    : targetForm.SkinForceWhite
                        ? SkinContext.SkinWhite
                        : SkinContext.CurrentSkin;

                return SkinProfile == ButtonSkinProfileEnum.Flat ? skinPlus.ButtonFlat : skinPlus.Button;
            }
        }

        /// <summary>
        /// Background color
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        ///     Gets and sets the background color of the button.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Color BackColorMask
        {
            get
            {
                return _backColorMask;
            }
            set
            {
                _backColorMask = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Background color mask angle
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public float BackColorMaskAngle
        {
            get
            {
                return _backColorMaskAngle;
            }
            set
            {
                // Clamped into 0..360, for example 400 becomes 360 and -10 becomes 0.
                _backColorMaskAngle = Math.Max(0, Math.Min(360, value));
                Invalidate();
            }
        }

        /// <summary>
        ///     Gets and sets the border color of the wave button.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        ///     Gets and sets the width of the border.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public uint BorderSize
        {
            get
            {
                return _borderSize;
            }
            set
            {
                _borderSize = value;
                // Recomputes padding from the new width, for example 5 gives 5 / 2 + 1 = 3.
                // Convert.ToInt32 throws OverflowException for values above int.MaxValue.
                Padding = new Padding(Convert.ToInt32(BorderSize) / 2 + 1);
                Invalidate();
            }
        }

        /// <summary>
        ///     Gets and sets the radius of the border corners.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public uint BorderRadius
        {
            get
            {
                return _borderRadius;
            }
            set
            {
                _borderRadius = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Will overlay the button with an image. 
        /// Use ImageColorMask to change the main image color.
        /// Set to null to turn image off.
        /// </summary>
        [DefaultValue(null)]
        [Category("Appearance")]
        [Browsable(true)]
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Null turns the image off and moves the caption from bottom-centre to
                // middle-centre in DrawText.
                _image = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Resizes the image as per the width and height set here.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Size), "64,64")]
        [Category("Appearance")]
        public Size ImageSize
        {
            get
            {
                return _imageSize;
            }
            set
            {
                _imageSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Leaves padding between the bottom of the button's border and the image.
        /// </summary>
        public int ImagePaddingBottom
        {
            get
            {
                return _imagePaddingBottom;
            }
            set
            {
                // May be negative, which moves the image down instead of up.
                _imagePaddingBottom = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Color to mask the overlay image with
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Color ImageColorMask
        {
            get
            {
                return _imageColorMask;
            }
            set
            {
                _imageColorMask = value;
                Invalidate();
            }
        }

        /// <summary>
        ///  Indicates the image's position on the wave button.
        /// </summary>
        [Description("Set control image alignment.")]
        [Category("Appearance")]
        [Browsable(true)]
        public ContentAlignment ImageAlign
        {
            get
            {
                return _imageAlign;
            }
            set
            {
                _imageAlign = value;
                Invalidate();
            }
        }


        /// <summary>
        /// The background image. Will be shown at the bottom of the button
        /// and will be masked by the backcolor and backcolor mask if set.
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                // While a background image is set, DrawBackground skips its solid fill; the mask,
                // image, text and border are still drawn.
                base.BackgroundImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Property from Panel
        /// </summary>
        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hidden from the property grid because BorderSize and InitializeControl set it.
        /// </summary>
        [Browsable(false)]
        public new Padding Padding
        {
            get
            {
                return base.Padding;
            }
            set
            {
                base.Padding = value;
                Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Layers are painted back to front: solid fill, gradient mask, image, caption, then the
        /// border last so it covers the edges of the fills. base.OnPaint runs after them, so Paint
        /// subscribers draw on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            var rectangle = new Rectangle(0, 0, Width, Height);

            // Border width and radius come from this control, while the border colour comes from
            // the skin.
            var borderInfo = new BorderInfo(Skin.BorderColor, BorderSize, BorderRadius);
            // One descriptor feeds the solid fill and the other the gradient mask, which uses
            // BackColorMask when set and the skin mask colour otherwise.
            var bgInfo = new BackgroundInfo(Skin.BackColor, Skin.BackColorMask);
            var bgMaskInfo = new BackgroundInfo(Skin.BackColor, BackColorMask != Color.Empty ? BackColorMask : Skin.BackColorMask);

            DrawBackground(graphics, rectangle, bgInfo, borderInfo);
            DrawBackgroundMask(graphics, rectangle, bgMaskInfo, borderInfo);
            // The image tint uses ImageColorMask when set, else the skin's ImageMaskColor, which
            // also colours the caption.
            DrawImage(graphics, Image, ImageColorMask != Color.Empty ? ImageColorMask : Skin.ImageMaskColor);
            DrawText(graphics, Skin.ImageMaskColor);
            DrawBorder(graphics, rectangle, borderInfo);

            base.OnPaint(e);
        }


        /// <summary>
        /// Draw a rounded rectangle with a color gradient
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rectangle"></param>
        /// <param name="backgroundInfo">The colors to use when drawing</param>
        /// <param name="borderInfo">Curvature of the rounded corners</param>
        private void DrawBackground(Graphics graphics, Rectangle rectangle, BackgroundInfo backgroundInfo,
                                                    BorderInfo borderInfo)
        {
            if (BackgroundImage != null)
                return;
            // Grows the rectangle by 1 on every side and then trims 1 from width and height,
            // giving a net (-1, -1, Width + 1, Height + 1); for 72 x 82 that is (-1, -1, 73, 83).
            rectangle.Inflate(1, 1);
            rectangle.Width -= 1;
            rectangle.Height -= 1;
            rectangle = ControlHelper.RemoveBorderSize(rectangle, (int)borderInfo.Size);

            // Intensity for the fill: 255 on hover or press, 150 at rest. Disabled overrides it
            // with 20 for Flat or 100 for Default, and the value is passed to Intensity.GetColor
            // with the skin back colour.
            int intensity;
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover:
                    intensity = 255;
                    break;
                case ButtonStateEnum.Pressed:
                    intensity = 255;
                    break;
                default:
                    intensity = 150;
                    break;
            }
            if (!Enabled)
                intensity = (SkinProfile == ButtonSkinProfileEnum.Flat) ? 20 : 100;

            using (GraphicsPath gp = ControlHelper.RoundRect(rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius))
            using (var b = new SolidBrush(Intensity.GetColor(intensity, backgroundInfo.BackColor)))
            {
                graphics.FillPath(b, gp);
            }

        }

        /// <summary>
        /// Places the image box by ImageAlign, then draws the image either through a colour matrix
        /// or as is.
        /// </summary>
        private void DrawImage(Graphics graphic, Image image, Color colorMask)
        {
            if (image == null) return;

            Size s = ImageSize;
            // Top-left placement, used by the TopLeft case and kept for any alignment value not
            // listed below.
            Rectangle r = new Rectangle(0, 0, s.Width, s.Height);

            switch (ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    r = new Rectangle(0, 0, s.Width, s.Height);
                    break;
                case ContentAlignment.TopCenter:
                    r = new Rectangle((Width / 2) - (s.Width / 2), 0, s.Width, s.Height);
                    break;
                case ContentAlignment.TopRight:
                    // Right alignments put the image flush with the right edge; an image wider
                    // than the control gets a negative x.
                    r = new Rectangle(Width - s.Width, 0, s.Width, s.Height);
                    break;
                case ContentAlignment.MiddleLeft:
                    r = new Rectangle(0, (Height / 2) - (s.Height / 2) - ImagePaddingBottom, s.Width, s.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    // With defaults (72 x 82 control, 64 x 64 image, padding 8) this gives x = 36
                    // - 32 = 4 and y = 41 - 32 - 8 = 1.
                    r = new Rectangle((Width / 2) - (s.Width / 2), (Height / 2) - (s.Height / 2) - ImagePaddingBottom, s.Width, s.Height);
                    break;
                case ContentAlignment.MiddleRight:
                    r = new Rectangle(Width - s.Width, (Height / 2) - (s.Height / 2) - ImagePaddingBottom, s.Width, s.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    r = new Rectangle(0, Height - s.Height - ImagePaddingBottom, s.Width, s.Height);
                    break;
                case ContentAlignment.BottomCenter:
                    r = new Rectangle((Width / 2) - (s.Width / 2), Height - s.Height - ImagePaddingBottom, s.Width, s.Height);
                    break;
                case ContentAlignment.BottomRight:
                    r = new Rectangle(Width - s.Width, Height - s.Height  - ImagePaddingBottom, s.Width, s.Height);
                    break;
            }

            // Color.Empty skips tinting and draws the image untouched.
            if (colorMask != Color.Empty)
            {
                using (var matrix = new ImageAttributes())
                {
                    // Scales each RGB channel by ControlHelper.ParseColor of the matching mask
                    // channel. When disabled, the alpha scale is replaced by .15 and Matrix44 is
                    // also set to .15, so the image is drawn faint.
                    var colorMatrix = new ColorMatrix
                    {
                        Matrix00 = ControlHelper.ParseColor(colorMask.R),
                        Matrix11 = ControlHelper.ParseColor(colorMask.G),
                        Matrix22 = ControlHelper.ParseColor(colorMask.B),
                        Matrix33 = !Enabled ? .15f : ControlHelper.ParseColor(colorMask.A),
                        Matrix44 = !Enabled ? .15f : 1f
                    };

                    matrix.SetColorMatrix(colorMatrix);
                    // The whole source image, in pixels, is scaled into r.
                    graphic.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, matrix);
                }
            }
            else
            {
                graphic.DrawImage(image, r);
            }
        }

        /// <summary>
        /// Virtual so a derived button can replace the gradient; it returns at once when the skin
        /// gives an empty mask colour.
        /// </summary>
        protected virtual void DrawBackgroundMask(Graphics graphics, Rectangle rectangle, BackgroundInfo backgroundInfo, BorderInfo borderInfo)
        {
            if (backgroundInfo.BackColorMask == Color.Empty) return;
            // Same net rectangle adjustment as DrawBackground, so the mask covers exactly the
            // filled shape.
            rectangle.Inflate(1, 1);
            rectangle.Width -= 1;
            rectangle.Height -= 1;

            rectangle = ControlHelper.RemoveBorderSize(rectangle, (int)borderInfo.Size);

            // Start and end intensities of the gradient: hover 240 to 70, pressed 225 to 70, rest
            // 100 to 35, and disabled 25 to 10 whatever the state.
            int intensity1, intensity2;
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover:
                    intensity1 = 240;
                    intensity2 = 70;
                    break;
                case ButtonStateEnum.Pressed:
                    intensity1 = 225;
                    intensity2 = 70;
                    break;
                default:
                    intensity1 = 100;
                    intensity2 = 35;
                    break;
            }
            if (!Enabled)
            {
                intensity1 = 25;
                intensity2 = 10;
            }

            using (GraphicsPath gp = ControlHelper.RoundRect(rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius))
            using (var lgb = new LinearGradientBrush(rectangle, Intensity.GetColor(intensity1, backgroundInfo.BackColorMask), Intensity.GetColor(BackColorMaskAngle > 0 ? intensity2 : intensity1, backgroundInfo.BackColorMask), BackColorMaskAngle))
            {
                // Each factor is the share of the end colour at that position. Here 80% of the
                // change happens by the midpoint (factor 0.8 at 0.5), and the last 20% is spread
                // over the second half.
                var blend = new Blend
                {
                    Positions = new[] { 0.0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 1f },
                    Factors = new[] { 0f, 0.1f, 0.2f, 0.4f, 0.7f, 0.8f, 1f }
                };
                lgb.Blend = blend;

                graphics.FillPath(lgb, gp);
            }

        }

        /// <summary>
        /// Moves the rounded outline 1 pixel in from the top-left and 3 pixels in overall, then
        /// makes it the clip region; the path can be disposed after SetClip because the clip is
        /// kept as a region.
        /// </summary>
        private static void SetClip(Graphics graphics, Rectangle rectangle, BorderInfo borderInfo)
        {
            rectangle.X += 1;
            rectangle.Y += 1;
            rectangle.Width -= 3;
            rectangle.Height -= 3;
            using (GraphicsPath clipPath = ControlHelper.RoundRect(rectangle, borderInfo.Radius, borderInfo.Radius,
                                                                   borderInfo.Radius, borderInfo.Radius))
            {
                graphics.SetClip(clipPath);
            }
        }

        /// <summary>
        /// Caption alpha is 255 on hover or press and 200 at rest; disabled forces 20. It replaces
        /// the alpha of the skin colour through Color.FromArgb.
        /// </summary>
        private void DrawText(Graphics graphic, Color forecolor)
        {
            int intensity;
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover:
                    intensity = 255;
                    break;
                case ButtonStateEnum.Pressed:
                    intensity = 255;
                    break;
                default:
                    intensity = 200;
                    break;
            }

            if (!Enabled) intensity = 20;

            // With an image the caption sits bottom-centre, below the image; without one it is
            // centred.
            using (var stringFormat = ControlHelper.StringFormatAlignment(Image == null
                ? ContentAlignment.MiddleCenter
                : ContentAlignment.BottomCenter))
            {
                // Keeps the text clear of the border: for BorderSize 1 on 72 x 82 the box is (0,
                // 2, 72, 78).
                var r = new Rectangle(0, (int)BorderSize * 2, Width, Height - (int)BorderSize * 2 - 2);
                using (var brush = new SolidBrush(Color.FromArgb(intensity, forecolor)))
                {
                    graphic.DrawString(Text, Font, brush, r, stringFormat);
                }
            }
        }

        private void DrawBorder(Graphics graphic, Rectangle rectangle, BorderInfo borderInfo)
        {
            // A zero border size draws no border.
            if (borderInfo.Size <= 0) return;
            rectangle.Inflate(0, 0);
            // Trims 1 pixel so a pen centred on the path is not cut off at the right and bottom
            // edges.
            rectangle.Width -= 1;
            rectangle.Height -= 1;

            // Border alpha: hover 200, pressed 255, rest 80; disabled also uses 80.
            int intensity;
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover:
                    intensity = 200;
                    break;
                case ButtonStateEnum.Pressed:
                    intensity = 255;
                    break;
                default:
                    intensity = 80;
                    break;
            }
            if (!Enabled) intensity = 80;

            using (GraphicsPath gp = ControlHelper.RoundRect(rectangle, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius))
            using (var p = new Pen(Color.FromArgb(intensity, borderInfo.Color), borderInfo.Size))
            {
                graphic.DrawPath(p, gp);
            }
        }

        /// <summary>
        /// Immutable pair of skin colours handed to DrawBackground and DrawBackgroundMask.
        /// </summary>
        public class BackgroundInfo
        {
            public BackgroundInfo(Color backcolor, Color backcolorMask)
            {
                BackColor = backcolor;
                BackColorMask = backcolorMask;
            }

            public Color BackColor { get; private set; }
            public Color BackColorMask { get; private set; }
        }


        /// <summary>
        /// Immutable border description; the constructor defaults to width 1 and radius 0 when only
        /// a colour is given.
        /// </summary>
        public class BorderInfo
        {
            public BorderInfo(Color color, uint size = 1, uint radius = 0)
            {
                Color = color;
                Size = size;
                Radius = radius;
            }

            public Color Color { get; private set; }
            public uint Size { get; private set; }
            public uint Radius { get; private set; }
        }

        /// <summary>
        /// Only logs the control's Name and caption at debug level; any action on click must come
        /// from subscribers to the control's own click events.
        /// </summary>
        private void ButtonPlus_MouseClick(object sender, MouseEventArgs e)
        {
            Logger.LogDebug($"ButtonPlus_MouseClick({Name} = '{Text}')");
        }
    }
}
