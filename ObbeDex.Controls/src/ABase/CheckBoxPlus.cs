/*
 * A self-painting checkbox built on a Panel, whose look is recomputed from current state on every
 * repaint. Mouse handlers flip IsChecked and set ButtonState. Every property setter calls
 * Invalidate, so OnPaint then redraws from scratch. OnPaint resolves the skin from the hosting
 * form each time and draws three layers: a state-dependent translucent fill, the check mark image
 * (only when checked), and the border. ButtonState and Enabled together pick the alpha values used
 * by each layer. The tooltip properties hand their values to a TooltipPlus component created
 * during construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;
using ObbeDex.Controls.Properties;

namespace ObbeDex.Controls.ABase
{
    #region declarations

    public class CheckBoxPlus : Panel
    {
        #region Constructor

        private IContainer components;

        public CheckBoxPlus()
        {
            // The control draws everything itself in OnPaint, and double buffering keeps the
            // frequent Invalidate calls from the setters from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // InitializeComponent must run first: it creates tooltipPlus1, which the Tooltip and
            // TooltipTitle properties dereference, and setting those before this point would
            // throw.
            InitializeComponent();
            InitializeControl(); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and configures the tooltip component that backs the Tooltip and TooltipTitle
        /// properties.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tooltipPlus1 = new TooltipPlus();
            components.Add(tooltipPlus1);
            this.SuspendLayout();
            // 
            // tooltipPlus1
            // 
            this.tooltipPlus1.AutomaticDelay = 750;
            this.tooltipPlus1.BackColor = System.Drawing.Color.Maroon;
            this.tooltipPlus1.ForeColor = System.Drawing.Color.Red;
            this.tooltipPlus1.OwnerDraw = true;

            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        public void InitializeControl()
        {
            DoubleBuffered = true;

            BorderStyle = BorderStyle.None;
            // Padding is derived from the border width with integer division, so BorderSize 1
            // gives 1/2+1 = 1 and BorderSize 4 gives 3. The BorderSize setter repeats the same
            // formula.
            Padding = new Padding(Convert.ToInt32(BorderSize) / 2 + 1);
            ImagePaddingBottom = 0;

            // With the default ImageSize of (-1,-1), this 20x20 size makes DrawImage scale the
            // check mark to 16x16.
            Size = new Size(20, 20); 
        }

        /// <summary>
        /// Redeclared with new so that the otherwise protected DoubleBuffered setting is reachable
        /// from outside the control.
        /// </summary>
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        #endregion

        #region Events

        #region Mouse events

        /// <summary>
        /// Disabled or read-only boxes get no hover feedback at all. A checked box still shows the
        /// hand cursor, but its ButtonState stays Pressed so the checked look is not replaced by
        /// Hover.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!Enabled)
                return;
            if (ReadOnly)
                return;
            Cursor = Cursors.Hand;
            if (IsChecked)
                return;
            ButtonState = ButtonStateEnum.Hover;
        }

        /// <summary>
        /// Mirrors OnMouseEnter: the cursor is reset, but a checked box keeps Pressed rather than
        /// falling back to Normal.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!Enabled)
                return;
            if (ReadOnly)
                return;
            Cursor = Cursors.Default;
            if (IsChecked)
                return;
            ButtonState = ButtonStateEnum.Normal;
        }

        /// <summary>
        /// Toggling happens on mouse down rather than on click, so each press flips the state once,
        /// whichever mouse button is used.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled)
                return;
            if (ReadOnly)
                return;
            IsChecked = !IsChecked;
            // The IsChecked setter has already chosen Pressed or Normal. On uncheck this overrides
            // Normal with Hover because the pointer is still over the control. Each assignment
            // triggers its own Invalidate.
            ButtonState = IsChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Hover;
        }

        #endregion

        #endregion

        #region Auto Generated Properties

        private string _text = "";

        [Category("Appearance")]
        [DefaultValue(typeof (string), "")]
        [Browsable(false)]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hides the base Enabled only to add an Invalidate, because both paint methods lower their
        /// alpha values when the control is disabled.
        /// </summary>
        [DefaultValue(typeof (bool), "true")]
        [Category("Behavior")]
        [Browsable(true)]
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                Invalidate();
            }
        }

        private bool _readonly = false;

        /// <summary>
        /// ReadOnly blocks only the mouse handlers. Code can still change IsChecked directly.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof (bool), "false")]
        [Browsable(true)]
        public bool ReadOnly
        {
            get { return _readonly; }
            set
            {
                _readonly = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Drives the alpha choices in DrawBackground and DrawImage. It has a private setter, so
        /// only the mouse handlers and the IsChecked setter change it.
        /// </summary>
        private ButtonStateEnum _buttonState = ButtonStateEnum.Normal;

        [Category("Behavior")]
        [DefaultValue(typeof (ButtonStateEnum), "Normal")]
        [Browsable(false)]
        public ButtonStateEnum ButtonState
        {
            get { return _buttonState; }
            private set
            {
                _buttonState = value;
                Invalidate();
            }
        }

        private bool _isChecked = false;

        [Category("Behavior")]
        [DefaultValue(typeof (bool), "false")]
        [Browsable(true)]
        public bool IsChecked
        {
            get { return _isChecked; }
            // Setting IsChecked always resets ButtonState to Pressed or Normal and drops any Hover
            // state. Unchecking from code while the pointer is over the box therefore shows Normal
            // until the next mouse enter.
            set
            {
                _isChecked = value;
                ButtonState = _isChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Normal;
                Invalidate();
            }
        }

        private IconSkinProfileEnum _skinProfile = IconSkinProfileEnum.Default;

        [Category("Appearance")]
        [DefaultValue(typeof (IconSkinProfileEnum), "Default")]
        [Browsable(true)]
        public IconSkinProfileEnum SkinProfile
        {
            get { return _skinProfile; }
            set
            {
                _skinProfile = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Resolved again on every access. Without a form, or on a form that is not a FormPlus, the
        /// current skin is used. A FormPlus with SkinForceWhite uses SkinWhite instead. SkinProfile
        /// then chooses between that skin's IconTransparent and Icon profiles.
        /// </summary>
        private ObbeDex.Common.Skins.ISkinProfile Skin
        {
            get
            {
                var f = this.FindForm() as FormPlus;
                var skin = f == null ? SkinContext.CurrentSkin : (f.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin);
                if (SkinProfile == IconSkinProfileEnum.Transparent)
                    return skin.IconTransparent;
                else
                    return skin.Icon;
            } 
        }

        [Category("Appearance")]
        [Browsable(false)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                Invalidate();
            }
        }

        private Color _borderColor = Color.Red;

        [Category("Appearance")]
        [Browsable(false)]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        private uint _borderSize = 1;

        /// <summary>
        /// uint means a negative width can never reach the border code. Convert.ToInt32 throws
        /// OverflowException for values above int.MaxValue.
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public uint BorderSize
        {
            get { return _borderSize; }
            set
            {
                _borderSize = value;
                // The padding is kept in step with the border width: for example, BorderSize 3
                // gives 3/2+1 = 2 pixels of padding.
                Padding = new Padding(Convert.ToInt32(BorderSize) / 2 + 1);
                Invalidate();
            }
        }

        private uint _borderRadius = 0;

        [Category("Appearance")]
        [Browsable(true)]
        public uint BorderRadius
        {
            // The same radius is passed to ControlHelper.RoundRect for all four corners by both
            // the background fill and the border.
            get { return _borderRadius; }
            set
            {
                _borderRadius = value;
                Invalidate();
            }
        }

        #endregion

        #region Image Properties

        /// <summary>
        /// The default check mark comes from the project resources, so each new control starts with
        /// that image assigned.
        /// </summary>
        private Image _image = Resources.CheckMark;

        [Category("Appearance")]
        [Browsable(false)]
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A negative width or height means the image is sized from the control instead: Width-4
        /// and Height-4 respectively.
        /// </summary>
        private Size _imageSize = new Size(-1, -1);

        [Category("Appearance")]
        [DefaultValue(typeof (Size), "-1, -1")]
        [Browsable(false)]
        public Size ImageSize
        {
            get { return _imageSize; }
            set
            {
                _imageSize = value;
                Invalidate();
            }
        }

        private int _imagePaddingBottom;

        /// <summary>
        /// Moves the image up by this many pixels for the middle and bottom alignments. Top
        /// alignments ignore it.
        /// </summary>
        public int ImagePaddingBottom
        {
            get { return _imagePaddingBottom; }
            set
            {
                _imagePaddingBottom = value;
                Invalidate();
            }
        }

        private Color _imageColorMask;

        [Category("Appearance")]
        [Browsable(false)]
        public Color ImageColorMask
        {
            get { return _imageColorMask; }
            set
            {
                _imageColorMask = value;
                Invalidate();
            }
        }

        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;

        [Browsable(false)]
        [Description("Set control image alignment.")]
        [Category("Appearance")]
        public ContentAlignment ImageAlign
        {
            get { return _imageAlign; }
            set
            {
                _imageAlign = value;
                Invalidate();
            }
        }

        #endregion

        #region Base Control Properties

        [Category("Appearance")]
        [Browsable(false)]
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                base.BackgroundImage = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set
            {
                base.BorderStyle = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        public new Padding Padding
        {
            get { return base.Padding; }
            set
            {
                base.Padding = value;
                Invalidate();
            }
        }

        #endregion

        #region OnPaint

        /// <summary>
        /// Layers are drawn in a fixed order: the fill first, then the check mark, then the border
        /// last so it overlaps the image edges. The border and fill colors are both derived from
        /// the skin's ForeColor, with intensities 64 and 55.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // Rectangle is a struct, so DrawBackground and DrawBorder each shrink their own copy
            // without affecting the other.
            var rectBackground = new Rectangle(0, 0, Width, Height);
            var borderInfo = new BorderInfo(Intensity.GetColor(64, Skin.ForeColor), BorderSize, BorderRadius);
            var backgroundInfo = new BackgroundInfo(Intensity.GetColor(55, Skin.ForeColor), Color.Empty);
            this.DrawBackground(graph, rectBackground, backgroundInfo, borderInfo);
            this.DrawImage(graph, Image, Skin.ImageMaskColor);
            this.DrawBorder(graph, rectBackground, borderInfo);

            base.OnPaint(e);
        }

        private void DrawBackground(Graphics graphics, Rectangle rectangle, BackgroundInfo backgroundInfo,
                                    BorderInfo borderInfo)
        {
            // The fill is skipped entirely when a background image is set or when the computed
            // color is Transparent or Empty.
            if (BackgroundImage != null)
                return;
            if (backgroundInfo.BackColor == Color.Transparent)
                return;
            if (backgroundInfo.BackColor == Color.Empty)
                return;
            // Inflate by one and then trim one from width and height: for a 20x20 control this
            // turns (0,0,20,20) into (-1,-1,21,21), so the fill reaches past the left and top
            // edges.
            rectangle.Inflate(1, 1);
            rectangle.Width -= 1;
            rectangle.Height -= 1;
            rectangle = ControlHelper.RemoveBorderSize(rectangle, (int) borderInfo.Size);

            int alpha;
            // The fill is faint when Normal (125), stronger on Hover (220) and opaque when Pressed
            // (255). Being disabled overrides all of these with 50.
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover:
                    alpha = 220;
                    break;
                case ButtonStateEnum.Pressed:
                    alpha = 255;
                    break;
                default:
                    alpha = 125;
                    break;
            }

            if (!Enabled)
                alpha = 50;

            using (var path = ControlHelper.RoundRect(rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius))
            using (var brush = new SolidBrush(Intensity.GetColor(alpha, backgroundInfo.BackColor)))
                graphics.FillPath(brush, path);
        }

        private void DrawImage(Graphics graphic, Image image, Color colorMask)
        {
            // The check mark is drawn only while checked. An unchecked box shows just the fill and
            // the border.
            if (image == null)
                return;
            if (!IsChecked)
                return;

            #region Image dimension

            int location_x, location_y;
            // These hold the image's width and height, not a position: for example, with ImageSize
            // (-1,-1) on a 20x20 control they become 16 and 16.
            location_x = ImageSize.Width >= 0 ? ImageSize.Width : Width - 4;
            location_y = ImageSize.Height >= 0 ? ImageSize.Height : Height - 4;
            Size imageSize = new Size(location_x, location_y);

            Rectangle imageRectangle = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
            // Example for MiddleCenter on a 20x20 control with a 16x16 image: x = 10-8 = 2 and y =
            // 10-8-0 = 2, giving (2,2,16,16). Integer division rounds down, so odd sizes shift
            // left or up by half a pixel.
            switch (ImageAlign)
            {
                case ContentAlignment.TopLeft:
                    imageRectangle = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
                    break;
                case ContentAlignment.TopCenter:
                    imageRectangle = new Rectangle(Width/2 - imageSize.Width/2, 0, imageSize.Width, imageSize.Height);
                    break;
                case ContentAlignment.TopRight:
                    imageRectangle = new Rectangle(Width - imageSize.Width, 0, imageSize.Width, imageSize.Height);
                    break;
                case ContentAlignment.MiddleLeft:
                    imageRectangle = new Rectangle(0, Height/2 - imageSize.Height/2 - ImagePaddingBottom, imageSize.Width,
                                                   imageSize.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    imageRectangle = new Rectangle(Width/2 - imageSize.Width/2,
                                                   Height/2 - imageSize.Height/2 - ImagePaddingBottom, imageSize.Width,
                                                   imageSize.Height);
                    break;
                case ContentAlignment.MiddleRight:
                    imageRectangle = new Rectangle(Width - imageSize.Width,
                                                   Height/2 - imageSize.Height/2 - ImagePaddingBottom, imageSize.Width,
                                                   imageSize.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    imageRectangle = new Rectangle(0, Height - imageSize.Height - ImagePaddingBottom, imageSize.Width,
                                                   imageSize.Height);
                    break;
                case ContentAlignment.BottomCenter:
                    imageRectangle = new Rectangle(Width/2 - imageSize.Width/2, Height - imageSize.Height - ImagePaddingBottom,
                                                   imageSize.Width, imageSize.Height);
                    break;
                case ContentAlignment.BottomRight:
                    imageRectangle = new Rectangle(Width - imageSize.Width, Height - imageSize.Height - ImagePaddingBottom,
                                                   imageSize.Width, imageSize.Height);
                    break;
            }

            #endregion

            // The mask color comes from the skin, not from ImageColorMask. An Empty mask draws the
            // image unchanged.
            if (colorMask != Color.Empty)
            {
                using (var attributes = new ImageAttributes())
                {
                    float alpha;
                    float alphaMultiplier;
                    // The Pressed state, which a checked box normally holds, takes its alpha from
                    // the mask's own A channel. A checked but disabled box is forced to 0.35 by
                    // the next block.
                    switch (ButtonState)
                    {
                        case ButtonStateEnum.Pressed:
                            alpha = ControlHelper.ParseColor(colorMask.A);
                            alphaMultiplier = 1;
                            break;
                        default:
                            alpha = 0.10f;
                            alphaMultiplier = 0.1f;
                            break;
                    }
                    if (!Enabled && IsChecked)
                    {
                        alpha = 0.35f;
                        alphaMultiplier = 0.35f;
                    }
                    if (!IsChecked)
                    {
                        alpha = 0.01f;
                        alphaMultiplier = 0.01f;
                    }

                    //use this matrix to reduce image opacity(cause disabling effect)
                    var matrix = new ColorMatrix
                        {
                            Matrix00 = ControlHelper.ParseColor(colorMask.R),
                            Matrix11 = ControlHelper.ParseColor(colorMask.G),
                            Matrix22 = ControlHelper.ParseColor(colorMask.B),
                            Matrix33 = alpha,
                            Matrix44 = alphaMultiplier
                        };
                    // The diagonal entries scale each pixel's red, green and blue by the mask's
                    // channels, after conversion by ControlHelper.ParseColor. Matrix33 scales the
                    // pixel alpha.
                    attributes.SetColorMatrix(matrix);

                    // The whole source image is scaled into imageRectangle with the color matrix
                    // applied.
                    graphic.DrawImage(image, imageRectangle,
                                      0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            else graphic.DrawImage(image, imageRectangle);
        }

        private void DrawBorder(Graphics graphic, Rectangle rectangle, BorderInfo borderInfo)
        {
            // Size is unsigned, so this test only catches a zero border width, in which case
            // nothing is drawn.
            if (borderInfo.Size <= 0)
                return;
            rectangle.Inflate(0, 0);
            // Trimming one pixel keeps the right and bottom strokes inside the control: a 20x20
            // control is outlined from 0 to 19.
            rectangle.Width -= 1;
            rectangle.Height -= 1;

            // Color.FromArgb(alpha, color) replaces the border color's alpha: opaque when enabled,
            // 100 when disabled.
            int alpha = Enabled ? 255 : 100;

            using (GraphicsPath path = ControlHelper.RoundRect(rectangle, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius,
                                                           borderInfo.Radius))
            using (
                Pen pen = new Pen(Color.FromArgb(alpha, borderInfo.Color),
                                  borderInfo.Size))
                graphic.DrawPath(pen, path);
        }

        /// <summary>
        /// An immutable holder passed from OnPaint to DrawBackground. Only BackColor is read when
        /// painting.
        /// </summary>
        public class BackgroundInfo
        {
            public Color BackColor { get; private set; }
            public Color BackColorMask { get; private set; }

            public BackgroundInfo(Color backcolor, Color backcolorMask)
            {
                BackColor = backcolor;
                BackColorMask = backcolorMask;
            }
        }

        public class BorderInfo
        {
            public Color Color { get; private set; }
            public uint Size { get; private set; }
            public uint Radius { get; private set; }

            /// <summary>
            /// When not given, the border defaults to one pixel wide with square corners (radius
            /// 0).
            /// </summary>
            public BorderInfo(Color color, uint size = 1, uint radius = 0)
            {
                Color = color;
                Size = size;
                Radius = radius;
            }
        }

        #endregion

        #region enums

        /// <summary>
        /// Pressed doubles as the checked appearance, because the IsChecked setter assigns it
        /// whenever the box is checked.
        /// </summary>
        public enum ButtonStateEnum
        {
            Normal,
            Hover,
            Pressed
        }

        /// <summary>
        /// Transparent makes the Skin property return the skin's IconTransparent profile instead of
        /// Icon.
        /// </summary>
        public enum IconSkinProfileEnum
        {
            Default,
            Transparent
        }

        #endregion

        #region Tooltip
        private TooltipPlus tooltipPlus1;

        /// <summary>
        /// Gets or sets the tooltip text for this control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("")]
        [Browsable(true)]
        public string Tooltip
        {
            get
            {
                // The text is not kept in a field: it is stored in and read back from the tooltip
                // component, keyed by this control.
                return tooltipPlus1.GetToolTip(this);
            }
            set
            {
                tooltipPlus1.SetToolTip(this, value);
            }
        }

        /// <summary>
        /// Gets or sets the tooltip title for this control.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("")]
        [Browsable(true)]
        public string TooltipTitle
        {
            get
            {
                return tooltipPlus1.ToolTipTitle;
            }
            set
            {
                // Each control owns its own TooltipPlus, so the title applies only to this
                // checkbox's tooltip.
                tooltipPlus1.ToolTipTitle = value;
            }
        }
        #endregion

    }

    #endregion
}
