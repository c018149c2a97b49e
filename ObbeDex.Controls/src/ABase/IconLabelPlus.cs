/*
 * Draws a toggleable toolbar tile entirely in OnPaint, layering a skin-coloured background, an
 * optional angled gradient mask, a tinted icon, a 14-pixel vertical label strip on the left and
 * finally the border. Mouse handlers move ButtonState between Normal, Hover and Pressed, and
 * IsChecked records the toggle; every setter invalidates, so each paint reads the current state.
 * Colours come from the skin of the hosting form on every paint, not from the BackColor or
 * BorderColor properties. The icon area is ShowL-aware: IconSize, CenterFitImage, DrawImage and
 * DrawText all reserve the same 14 pixels whenever the label is visible. A timer alternates the
 * dimmed flag for the flashing icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ObbeDex.Common.Helpers;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;
using ObbeDex.Controls.Properties;

namespace ObbeDex.Controls.ABase
{
    public class IconLabelPlus : Panel
    {
        public class BackgroundInfo
        {
            /// <summary>
            /// Immutable pair of fill colours handed to the background and mask drawing steps.
            /// </summary>
            public BackgroundInfo(Color backcolor, Color backcolorMask)
            {
                this.BackColor      = backcolor;
                this.BackColorMask  = backcolorMask;
            }
            public Color BackColor      { get; private set; }
            public Color BackColorMask  { get; private set; }
        }
        /// <summary>
        /// Immutable border description; Size becomes the pen width and Radius the corner radius of
        /// the rounded path.
        /// </summary>
        public class BorderInfo
        {
            public BorderInfo(Color color, uint size = 1, uint radius = 0)
            {
                this.Color      = color;
                this.Size       = size;
                this.Radius     = radius;
            }
            public Color Color  { get; private set; }
            public uint Size    { get; private set; }
            public uint Radius  { get; private set; }
        }

        /// <summary>
        /// Each state picks its own alpha or intensity values in every Draw method, so adding a
        /// state means extending every switch.
        /// </summary>
        public enum ButtonStateEnum
        {
            Normal      = 0,
            Hover       = 1,
            Pressed     = 2
        }
        /// <summary>
        /// Always reserves the label strip, Automatic reserves it only when Image is set, and Never
        /// hides it; see ShowL.
        /// </summary>
        public enum ShowLabelEnum
        {
            Always,
            Automatic,
            Never
        }
        public enum IconSkinProfileEnum
        {
            Default
        }

        /// <summary>
        /// Milliseconds the icon stays bright between flashes; the tick handler also uses it to
        /// tell which phase just ended.
        /// </summary>
        private const int flashinterval = 2000;
        /// <summary>
        /// Milliseconds the icon stays dimmed; it must stay below flashinterval, because the tick
        /// handler compares the current interval with it to choose the next phase.
        /// </summary>
        private const int flashduration = 750;

        public IconLabelPlus()
        {
            // UserPaint with AllPaintingInWmPaint lets OnPaint draw the whole face, and double
            // buffering stops the layered fills from flickering on each state change.
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer |
                        ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();
            // Runs after InitializeComponent, so its interval of 2000 replaces the designer's
            // 3000. Setting Size there raises the already wired SizeChanged, which fits the
            // default image on construction.
            InitializeControl();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TooltipPlus tooltipPlus1;
        private System.Windows.Forms.Timer timerFlash;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes timerFlash, which was created inside it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (tooltipPlus1 != null))
            {
                tooltipPlus1.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tooltipPlus1 = new TooltipPlus();
            this.timerFlash = new System.Windows.Forms.Timer(this.components);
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
            // timerFlash
            // 
            this.timerFlash.Interval = 3000;
            this.timerFlash.Tick += new System.EventHandler(this.timerFlash_Tick);
            // 
            // IconLabelPlus
            // 
            this.SizeChanged += new System.EventHandler(this.IconLabelPlus_SizeChanged);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.IconLabelPlus_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IconLabelPlus_MouseClick);
            this.ResumeLayout(false);

        }
        #endregion

        private void InitializeControl()
        {
            this.DoubleBuffered = true;
            this.BorderStyle    = BorderStyle.None;
            // Half the border width plus one; the default BorderSize of 1 gives 1 / 2 + 1 = 1
            // pixel on each side. BorderSize recomputes it the same way.
            this.Padding        = new Padding(Convert.ToInt32(BorderSize) / 2 + 1);
            this.ImagePaddingBottom     = 0;
            // This font is measured and drawn by DrawText for the rotated label, and its family is
            // reused by ImageFromText.
            this.Font           = new Font("Arial Narrow", 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Size           = new Size(62, 48);

            this.timerFlash.Interval    = flashinterval;
        }

        #region [.properties.]
        /// <summary>
        /// Re-exposes the protected base flag as public without changing its behaviour.
        /// </summary>
        public new bool DoubleBuffered
        { 
            get { return base.DoubleBuffered; } 
            set { base.DoubleBuffered = value; }
        }
        #endregion

        #region [.properties.]
        /// <summary>
        /// Turning this on resets to the bright phase and starts a 2000 ms timer. Turning it off
        /// stops the timer but leaves dimimage as it was, so an icon stopped mid-dim stays dim.
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        [Category("Appearance")]
        public bool IsTickerImage
        {
            get
            {
                return _isTickerImage;
            }
            set
            {
                _isTickerImage  = value;

                if (this._isTickerImage)
                {
                    this.dimimage               = false;
                    this.timerFlash.Interval    = flashinterval;
                    this.timerFlash.Start();
                }
                else
                {
                    timerFlash.Stop();
                }
            }
        }
        #endregion

        #region [.properties.]
        /// <summary>
        /// The text is stored in tooltipPlus1 against this control. A null value is stored as an
        /// empty string, so the getter returns an empty string rather than null.
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Tooltip
        {
            get
            {
                return tooltipPlus1.GetToolTip(this);
            }
            set
            {
                tooltipPlus1.SetToolTip(this, value ?? string.Empty);
            }
        }
        [DefaultValue(typeof(string), "")]
        [Browsable(true)]
        [Category("Appearance")]
        public string TooltipTitle
        {
            get
            {
                return tooltipPlus1.ToolTipTitle;
            }
            set
            {
                // The title is shared by every control registered with tooltipPlus1, but this
                // instance only registers itself.
                tooltipPlus1.ToolTipTitle   = value;
            }
        }
        private bool _isTickerImage = false;
        #endregion
        #region icon helper
        /// <summary>
        /// Builds a temporary font of the control's family at fontsize points, renders the text
        /// into the icon, and disposes the font once the bitmap exists.
        /// </summary>
        public void ImageFromText(string text, int fontsize = 30, 
            RotateFlipType rotatefliptype = RotateFlipType.RotateNoneFlipNone)
        {
            using (Font f = new Font(this.Font.FontFamily, fontsize))
            {
                ImageFromText(text, f, rotatefliptype);
            }
        }
        /// <summary>
        /// A null or whitespace text clears Image. The exact text "Unknown" or a null font returns
        /// and keeps the current image. Anything else replaces Image with a white text bitmap and
        /// refits ImageSize.
        /// </summary>
        private void ImageFromText(string text, Font font, 
            RotateFlipType rotatefliptype = RotateFlipType.RotateNoneFlipNone)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                this.Image  = null;
                return;
            }
            if (text.Equals("Unknown"))
            {
                return;
            }
            if (font == null)
            {
                return;
            }
            System.Drawing.Bitmap bmp = ImageHelper.CreateBitmapFromText(text, font, Color.White);
            // Any value other than RotateNoneFlipNone applies the same 90-degree clockwise
            // rotation; the requested value itself is not passed on.
            if (!rotatefliptype.Equals(RotateFlipType.RotateNoneFlipNone))
            {
                bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }
            this.Image = bmp;
            // The Image setter does not refit, so this call is what sizes the new bitmap to the
            // icon area.
            CenterFitImage();
        }
        private bool _imageResizeToFit = true;
        /// <summary>
        /// When false, CenterFitImage leaves ImageSize alone, and the image keeps whatever size was
        /// last set.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        [Category("Appearance")]
        public bool ImageResizeToFit
        {
            get
            {
                return _imageResizeToFit;
            }
            set
            {
                _imageResizeToFit = value;
            }
        }
        #endregion
        #region [.properties.]
        /// <summary>
        /// Each child added to the tile goes through
        /// ControlHelper.OnControlAddedSetBackColorTransparent; null children are ignored.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == null) return;

            ControlHelper.OnControlAddedSetBackColorTransparent(e.Control);
        }
        /// <summary>
        /// Disabled, read-only and checked tiles keep their state and cursor. A checked tile
        /// therefore stays Pressed while hovered.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (!Enabled) return;
            if (ReadOnly) return;
            if (IsChecked) return;

            this.Cursor     = Cursors.Hand;
            this.ButtonState= ButtonStateEnum.Hover;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!Enabled) return;
            if (ReadOnly) return;
            // A checked, checkable tile keeps Pressed after the pointer leaves. Otherwise the tile
            // returns to Normal and the default cursor.
            if (IsChecked && IsCheckable) return;

            this.Cursor     = Cursors.Default;
            this.ButtonState= ButtonStateEnum.Normal;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled) return;
            if (ReadOnly) return;

            // The IsChecked setter drops the value to false when IsCheckable is off and sets
            // Normal or Pressed. The next line then replaces that with Hover for an unchecked
            // result, because the pointer is still over the tile. A non-checkable tile therefore
            // never shows Pressed.
            this.IsChecked  = !this.IsChecked;
            this.ButtonState= this.IsChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Hover;
        }
        /// <summary>
        /// Space left for the icon: 2 pixels of margin on each side, minus the 14-pixel strip when
        /// the label shows. For 62 x 48 with the label shown: 62 - 4 - 14 = 44 wide and 48 - 4 = 44
        /// high.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Size IconSize
        {
            get
            {
                Size imageSizeColl  = (base.Size);
                return new Size(imageSizeColl.Width - 4 - (ShowL ? 14 : 0), Size.Height - 4);
            }
        }
        /// <summary>
        /// True for Always, or for Automatic with an image set; Never always gives false. It
        /// decides both whether DrawText runs and whether the icon is shifted by 14 pixels.
        /// </summary>
        private bool ShowL
        {
            get
            {
                return ((ShowLabel == ShowLabelEnum.Always) || (ShowLabel == ShowLabelEnum.Automatic && Image != null));
            }
        }
        /// <summary>
        /// Shrinks ImageSize to the icon area without enlarging it. A 100 x 30 image in a 44 x 44
        /// area becomes 44 x 30. Aspect ratio is not preserved.
        /// </summary>
        public void CenterFitImage()
        {
            if (this.Image == null)
            {
                return;
            }
            if (!ImageResizeToFit)
            {
                return;
            }
            ImageSize   = new Size(Math.Min(IconSize.Width, Image.Width), 
                                   Math.Min(IconSize.Height, Image.Height));
        }
        #endregion
        #region [.properties.]
        private string _text            = "";
        private bool _isCheckable       = true;
        /// <summary>
        /// Hides Control.Text. The value lives only in _text and is what DrawText measures and
        /// draws.
        /// </summary>
        [DefaultValue(typeof(string), "")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Text
        { 
            get
            {
                return _text;
            }
            set
            {
                _text       = value;
                // Refresh repaints at once rather than queueing an invalidate as the other setters
                // do.
                this.Refresh();
            }
        }
        /// <summary>
        /// Hides the base property so that a change also repaints the dimmed look used by every
        /// Draw method.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        [Category("Behavior")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled    = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(bool), "fasle")]
        [Browsable(true)]
        [Category("Behavior")]
        public bool ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                _readonly = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(ShowLabelEnum), "Always")]
        [Browsable(true)]
        [Category("Behavior")]
        public ShowLabelEnum ShowLabel
        {
            get
            {
                return _showlabel;
            }
            set
            {
                _showlabel  = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Only the mouse handlers and IsChecked change it; every Draw method reads it to pick
        /// intensities.
        /// </summary>
        [DefaultValue(typeof(ButtonStateEnum), "Normal")]
        [Browsable(false)]
        [Category("Behavior")]
        public ButtonStateEnum ButtonState
        {
            get
            {
                return _buttonState;
            }
            private set
            {
                _buttonState        = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        [Category("Behavior")]
        public bool IsCheckable
        {
            get
            {
                return _isCheckable;
            }
            set
            {
                _isCheckable       = value;
                this.Invalidate();
            }
        }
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
                // Setting true on a non-checkable tile stores false, so IsChecked can be read as a
                // checked flag only when IsCheckable was on when it was set.
                _isChecked          = IsCheckable ? value : false;
                this.ButtonState    = this._isChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Normal;
                this.Invalidate();
            }
        }

        private bool _readonly  = false;
        private ShowLabelEnum    _showlabel = ShowLabelEnum.Always;
        private ButtonStateEnum  _buttonState = ButtonStateEnum.Normal;
        private bool _isChecked = false;
        #endregion
        #region Skin
        /// <summary>
        /// Stored and repaints, but the Skin getter shown here picks the profile without reading
        /// it.
        /// </summary>
        [DefaultValue(typeof(IconSkinProfileEnum), "Default")]
        [Browsable(true)]
        [Category("Appearance")]
        public IconSkinProfileEnum SkinProfile
        {
            get
            {
                return _skinProfile;
            }
            set
            {
                _skinProfile    = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Looked up on every access, so moving the control to another form takes effect on the
        /// next paint. A FormPlus host with SkinForceWhite gets the white skin; any other host, or
        /// no form at all, gets the current skin.
        /// </summary>
        private ISkinProfile Skin
        {
            get
            {
                FormPlus f          = this.FindForm() as FormPlus;
                ISkinPlus skinasset = (f == null) ? SkinContext.CurrentSkin : 
                                        (f.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin);
                return (skinasset.IconLabel);
            }
        }
        private IconSkinProfileEnum _skinProfile = IconSkinProfileEnum.Default;
        #endregion
        #region [.properties.]
        /// <summary>
        /// Hides the base property only to add a repaint. OnPaint fills with the skin colour, not
        /// this value.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; this.Invalidate(); }
        }
        private Color _backColorMask        = default(Color);
        [Browsable(true)]
        [Category("Appearance")]
        public Color BackColorMask
        {
            get { return _backColorMask; }
            set
            {
                _backColorMask  = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Clamped to 0..360 degrees before storing, so -10 becomes 0 and 400 becomes 360.
        /// DrawBackgroundMask uses it as the gradient angle, and 0 turns the gradient into a flat
        /// fill.
        /// </summary>
        private float _backColorMaskAngle   = 70f;
        [Browsable(true)]
        [Category("Appearance")]
        public float BackColorMaskAngle
        {
            get { return _backColorMaskAngle; }
            set
            {
                _backColorMaskAngle = Math.Max(0, Math.Min(360, value));
                this.Invalidate();
            }
        }
        private Color _borderColor      = Color.Red;
        [Browsable(true)]
        [Category("Appearance")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor    = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Besides the pen width, this drives Padding (BorderSize / 2 + 1): a 5-pixel border gives
        /// 3 pixels of padding.
        /// </summary>
        private uint _borderSize        = 1;
        [Browsable(true)]
        [Category("Appearance")]
        public uint BorderSize
        {
            get { return _borderSize; }
            set
            {
                _borderSize         = value;
                this.Padding        = new Padding(Convert.ToInt32(BorderSize) / 2 + 1);
                this.Invalidate();
            }
        }
        private uint _borderRadius      = 0;
        [Browsable(true)]
        [Category("Appearance")]
        public uint BorderRadius
        {
            get { return _borderRadius; }
            set
            {
                _borderRadius    = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Each instance starts with the Settings256 resource image, which CenterFitImage fits
        /// during construction.
        /// </summary>
        private Image _image            = global::ObbeDex.Controls.Properties.Resources.Settings256;
        [Browsable(true)]
        [Category("Appearance")]
        public Image Image
        {
            get { return _image; }
            set
            {
                _image              = value;
                this.Refresh();
            }
        }
        private Size _imageSize         = new Size(24, 24);
        [DefaultValue(typeof(Size), "24,24")]
        [Browsable(true)]
        [Category("Appearance")]
        public Size ImageSize
        {
            get { return _imageSize; }
            set
            {
                _imageSize          = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Subtracted from the icon's Y position for middle and bottom alignments, lifting it; top
        /// alignments ignore it. The constructor sets it to 0 even though the field starts at 8.
        /// </summary>
        private int _imagePaddingBottom = 8;
        public int ImagePaddingBottom
        {
            get { return _imagePaddingBottom; }
            set
            {
                _imagePaddingBottom = value;
                this.Invalidate();
            }
        }
        private Color _imageColorMask       = default(Color);
        [Browsable(true)]
        [Category("Appearance")]
        public Color ImageColorMask
        {
            get { return _imageColorMask; }
            set
            {
                _imageColorMask     = value;
                this.Invalidate();
            }
        }
        private ContentAlignment _imageAlign        = ContentAlignment.MiddleCenter;
        [Description("Set control image alignment.")]
        [Browsable(true)]
        [Category("Appearance")]
        public ContentAlignment ImageAlign
        {
            get { return _imageAlign; }
            set
            {
                _imageAlign         = value;
                this.Invalidate();
            }
        }
        #endregion
        #region [.properties.]
        /// <summary>
        /// Hidden from the property grid but still settable; when set, DrawBackground skips its
        /// fill.
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; this.Invalidate(); }
        }
        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; this.Invalidate(); }
        }
        [Browsable(false)]
        public new Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; this.Invalidate(); }
        }
        #endregion

        /// <summary>
        /// Order matters: the gradient mask is laid over the plain fill, the icon and label go on
        /// top of both, and the border is drawn last so nothing covers it. base.OnPaint runs
        /// afterwards, so Paint subscribers draw over everything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g      = e.Graphics;
            e.Graphics.SmoothingMode            = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode        = InterpolationMode.HighQualityBicubic;
            Rectangle rec   = new Rectangle(0, 0, this.Width, this.Height);
            // Border colour comes from the skin, while size and radius come from this control's
            // properties.
            BorderInfo bordrInfo = new BorderInfo(Skin.BorderColor, BorderSize, BorderRadius);
            BackgroundInfo bckgrndInfo = new BackgroundInfo(Skin.BackColor, Skin.BackColorMask);
            BackgroundInfo backgroundMaskInfo = new BackgroundInfo(Skin.BackColor, Skin.BackColorMask);

            DrawBackground(g, rec, bckgrndInfo, bordrInfo);
            DrawBackgroundMask(g, rec, backgroundMaskInfo, bordrInfo);
            DrawImage(g, Image, Skin.ImageMaskColor);
            DrawText(g, Skin.ImageMaskColor);
            DrawBorder(g, rec, bordrInfo);

            base.OnPaint(e);
        }
        /// <summary>
        /// Fills the rounded face with the skin BackColor, scaled by Intensity.GetColor according
        /// to state.
        /// </summary>
        private void DrawBackground(Graphics graphics, Rectangle rectangle,
            BackgroundInfo backgroundInfo, BorderInfo borderInfo)
        {
            // A background image, a transparent colour or an empty colour leaves the area
            // unfilled.
            if (BackgroundImage != null)
            {
                return;
            }
            if (backgroundInfo.BackColor == Color.Transparent)
            {
                return;
            }
            if (backgroundInfo.BackColor == Color.Empty)
            {
                return;
            }

            // Inflating by 1 and then trimming 1 from width and height turns a 62 x 48 rectangle
            // at (0,0) into (-1,-1) sized 63 x 49, so the fill reaches the top and left edges.
            rectangle.Inflate(1, 1);
            rectangle.Width     -= 1;
            rectangle.Height    -= 1;
            rectangle = ControlHelper.RemoveBorderSize(rectangle, (int)borderInfo.Size);

            // Hover 220, pressed 255, normal 125. With no image, 100 replaces these, and a
            // disabled tile uses 50 whatever its state.
            int intensity       = 0;
            switch (this.ButtonState)
            {
                case ButtonStateEnum.Hover:     intensity = 220;        break;
                case ButtonStateEnum.Pressed:   intensity = 255;        break;
                default:                        intensity = 125;        break;
            }
            if (Image == null)
            {
                intensity   = 100;
            }
            if (!Enabled)
            {
                intensity   = 50;
            }
            using (GraphicsPath path = ControlHelper.RoundRect(rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius))
            using (SolidBrush b = new SolidBrush(Intensity.GetColor(intensity, backgroundInfo.BackColor)))
            {
                graphics.FillPath(b, path);
            }
        }
        /// <summary>
        /// Positions the icon by ImageAlign inside the area right of the label strip. When a mask
        /// colour is given, it also tints the icon and fades it by state through a colour matrix.
        /// </summary>
        private void DrawImage(Graphics graphic, Image image, Color colorMask)
        {
            if (image == null)
            {
                return;
            }

            Size s      = ImageSize;
            // Alignment is worked out in the width left of the strip, and the strip width is added
            // back afterwards. For 62 x 48 with the label shown, a 24 x 24 icon and MiddleCenter:
            // x = 48 / 2 - 12 + 14 = 26, y = 24 - 12 - 0 = 12.
            int width   = this.Width - (ShowL ? 14 : 0);
            int height  = this.Height;
            Rectangle location  = new Rectangle(0, 0, s.Width, s.Height);

            switch (ImageAlign)
            {
                case ContentAlignment.TopLeft:      location = new Rectangle(        0,  0,    s.Width,            s.Height);          break;
                case ContentAlignment.TopCenter:    location = new Rectangle(width / 2 - s.Width / 2,
                                                                             0,          s.Width,            s.Height);          break;
                case ContentAlignment.TopRight:     location = new Rectangle(width - s.Width, 0, s.Width,       s.Height);          break;
                case ContentAlignment.MiddleLeft:   location = new Rectangle(0,     height / 2 - s.Height / 2 - ImagePaddingBottom, s.Width,        s.Height);          break;
                case ContentAlignment.MiddleCenter: location = new Rectangle(width / 2 - s.Width / 2,   height / 2 - s.Height / 2 - ImagePaddingBottom, s.Width, s.Height);         break;
                case ContentAlignment.MiddleRight:  location = new Rectangle(width - s.Width,   height / 2 - s.Height / 2 - ImagePaddingBottom, s.Width,    s.Height);          break;
                case ContentAlignment.BottomLeft:   location = new Rectangle(0,     height - s.Height - ImagePaddingBottom, s.Width,        s.Height);          break;
                case ContentAlignment.BottomCenter: location = new Rectangle(width / 2 - s.Width / 2,   height - s.Height - ImagePaddingBottom, s.Width,        s.Height);          break;
                case ContentAlignment.BottomRight:  location = new Rectangle(width - s.Width,           height - s.Height - ImagePaddingBottom, s.Width,        s.Height);  break;
            }
            // Applies the 14-pixel shift for every alignment, so TopLeft starts just right of the
            // strip.
            location = new Rectangle(location.X + (ShowL ? 14 : 0), location.Y, location.Width, location.Height);

            // With an empty mask colour the icon is drawn untouched, so hover, pressed, disabled
            // and flashing all look the same.
            if (colorMask != Color.Empty)
            {
                using (System.Drawing.Imaging.ImageAttributes att = new System.Drawing.Imaging.ImageAttributes())
                {
                    float alpha     = 0;
                    float brigthness= 0;
                    // Hover uses 0.9, pressed uses the mask's alpha through
                    // ControlHelper.ParseColor with 1, and normal uses 0.75, or 0.9 when
                    // read-only.
                    switch (this.ButtonState)
                    {
                        case ButtonStateEnum.Hover:     alpha = 0.9f; brigthness = 0.9f; break;
                        case ButtonStateEnum.Pressed:   alpha = ControlHelper.ParseColor(colorMask.A); brigthness = 1f; break;
                        default:                        alpha = ReadOnly ? 0.9f : 0.75f; brigthness = ReadOnly ? 0.9f : 0.75f; break;
                    }
                    // The dim phase of the flash and the disabled look share the same 0.35 values,
                    // overriding any state.
                    if (!Enabled || dimimage)
                    {
                        alpha       = 0.35f;
                        brigthness  = 0.35f;
                    }
                    // The diagonal scales the R, G and B channels by the mask's parsed channels.
                    // Matrix33 holds the alpha, and Matrix44 holds the value named brigthness.
                    System.Drawing.Imaging.ColorMatrix mtx = new System.Drawing.Imaging.ColorMatrix()
                    {
                        Matrix00 = ControlHelper.ParseColor(colorMask.R),
                        Matrix11 = ControlHelper.ParseColor(colorMask.G),
                        Matrix22 = ControlHelper.ParseColor(colorMask.B),
                        Matrix33 = alpha,
                        Matrix44 = brigthness
                    };
                    att.SetColorMatrix(mtx);
                    graphic.DrawImage(image, location,
                                       0, 0, image.Width, image.Height, GraphicsUnit.Pixel, att);
                }
            }
            else
            {
                graphic.DrawImage(image, location);
            }
        }
        /// <summary>
        /// Paints the 14-pixel strip on the left in the skin border colour, then writes Text
        /// rotated to read bottom to top, centred in that strip.
        /// </summary>
        private void DrawText(Graphics graphic, Color forecolor)
        {
            if (!ShowL)
            {
                return;
            }

            Graphics g  = graphic;
            // The net result of these adjustments is x = 0, y = -1, width 14 and height + 2, so
            // the strip overhangs both top and bottom by one pixel.
            Rectangle r = this.ClientRectangle;
            r.X         += 1;
            r.Y         += 1;

            r.Width     = 14;
            r.Height    += 2;
            r.X         -= 1;
            r.Y         -= 1;
            r.Y         -= 1;
            using (GraphicsPath path = ControlHelper.RoundRect(r, 0, 0, 0, 0))
            {
                g.SetClip(path);
                using (SolidBrush b = new SolidBrush(Skin.BorderColor))
                {
                    g.FillPath(b, path);
                }
            }
            g.ResetClip();

            //********  TEXT
            SizeF sf        = g.MeasureString(Text, Font);
            // w is the text length along the strip and h its thickness across it once rotated.
            float w         = sf.Width;
            float h         = g.MeasureString(Text, Font).Height;
            // Hover and pressed draw the text fully opaque (255), normal at 200, and disabled at
            // 50 alpha.
            int intensity   = 0;
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover:     intensity   = 255; break;
                case ButtonStateEnum.Pressed:   intensity   = 255; break;
                default:                        intensity   = 200; break;
            }
            if (!Enabled)
            {
                intensity   = 50;
            }
            // The text's centre line is placed at x = jamb: 7 for even widths, the middle of the
            // strip, and 6 for odd widths.
            int jamb        = this.Width % 2 == 0 ? 7 : 6;
            using (SolidBrush b = new SolidBrush(Color.FromArgb(intensity, forecolor)))
            {
                // With sin(-90°) = -1 and cos(-90°) about 0, the origin moves to ((W - h) / 2, (H
                // + w) / 2), so text of length w is centred vertically.
                g.TranslateTransform((ClientRectangle.Width + (float)(h * Math.Sin(Math.PI * -1.0 / 2.0)) -
                    (float)(w * Math.Cos(Math.PI * -1.0 / 2.0))) / 2,
                    (ClientRectangle.Height - (float)(h * Math.Cos(Math.PI * -1.0 / 2.0)) -
                    (float)(w * Math.Sin(Math.PI * -1.0 / 2.0))) / 2);
                // Rotation is applied before the translation, so local x points up the screen and
                // local y points right. Drawing at y = -(W / 2 - jamb) moves the text box to
                // screen x jamb - h / 2 through jamb + h / 2. For W = 62 that is centred on x = 7.
                g.RotateTransform(-90);
                g.SmoothingMode     = SmoothingMode.HighQuality;
                g.DrawString(Text, Font, b,
                              0, -(Width / 2 - jamb));
                // Clears the rotation so the border drawn next uses normal coordinates.
                g.ResetTransform();
            }
        }
        /// <summary>
        /// Overridable layer drawn between the plain fill and the icon. It uses the skin mask
        /// colour with this control's BackColorMaskAngle.
        /// </summary>
        protected virtual void DrawBackgroundMask(Graphics graphics, Rectangle rectangle,
            BackgroundInfo backgroundInfo, BorderInfo borderInfo)
        {
            if (backgroundInfo.BackColorMask == Color.Empty)
            {
                return;
            }

            // Same 1-pixel inflate and trim as the plain fill, so both layers cover the same
            // rounded shape.
            rectangle.Inflate(1, 1);
            rectangle.Width     -= 1;
            rectangle.Height    -= 1;
            rectangle = ControlHelper.RemoveBorderSize(rectangle, (int)borderInfo.Size);

            // intens1 is the start colour and intens2 the end colour of the gradient: hover
            // 175/30, pressed 255/50, normal 125/10, disabled 50/0.
            int intens1         = 0;
            int intens2         = 0;
            switch (this.ButtonState)
            {
                case ButtonStateEnum.Hover:     intens1 = 175; intens2 = 30;    break;
                case ButtonStateEnum.Pressed:   intens1 = 255; intens2 = 50;    break;
                default:                        intens1 = 125; intens2 = 10;    break;
            }
            if (!Enabled)
            {
                intens1     = 50;
                intens2     = 0;
            }

            // A zero angle gives both ends intens1, a flat fill. Any other angle fades from
            // intens1 to intens2 along that direction, measured clockwise from the x axis.
            using (GraphicsPath path = ControlHelper.RoundRect(rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius))
            using (LinearGradientBrush b = new LinearGradientBrush(rectangle,
                            Intensity.GetColor(intens1, backgroundInfo.BackColorMask),
                            Intensity.GetColor(BackColorMaskAngle > 0 ? intens2 : intens1, backgroundInfo.BackColorMask),
                            BackColorMaskAngle))
            {
                // Each factor is the share of the end colour at that position. The colour reaches
                // 80% of the way by the midpoint and spends the second half on the last 20%.
                Blend bl        = new Blend();
                bl.Positions    = new float[] { 0f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 1.0f };
                bl.Factors      = new float[] { 0f, 0.1f, 0.2f, 0.4f, 0.7f, 0.8f, 1f };
                b.Blend         = bl;

                graphics.FillPath(b, path);
            }
        }
        private void DrawBorder(Graphics graphic, Rectangle rectangle, BorderInfo borderInfo)
        {
            // BorderSize is unsigned, so this skips only a zero border.
            if (borderInfo.Size <= 0)
            {
                return;
            }
            rectangle.Inflate(0, 0);
            // Trimming one pixel keeps the right and bottom edges of the path inside the client
            // area.
            rectangle.Width     -= 1;
            rectangle.Height    -= 1;

            // Used as the pen's alpha: hover 200, pressed 255, normal 100, and disabled also 100.
            int intensity       = 0;
            switch (this.ButtonState)
            {
                case ButtonStateEnum.Hover:     intensity = 200;break;
                case ButtonStateEnum.Pressed:   intensity = 255;break;
                default:                        intensity = 100;break;
            }

            if (!Enabled)
            {
                intensity   = 100;
            }
            // The pen is centred on the path, so a wide border extends half its width to each side
            // of it.
            using (GraphicsPath path = ControlHelper.RoundRect(rectangle, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius))
            using (Pen pen = new Pen(Color.FromArgb(intensity, borderInfo.Color), borderInfo.Size))
            {
                graphic.DrawPath(pen, path);
            }
        }
        /// <summary>
        /// Refits ImageSize whenever the tile is resized, keeping the icon inside the new IconSize.
        /// </summary>
        private void IconLabelPlus_SizeChanged(object sender, EventArgs e)
        {
            CenterFitImage();
        }
        #region flash image
        /// <summary>
        /// Alternates between phases. After a 2000 ms tick dimimage becomes true and the next wait
        /// is 750 ms. After a 750 ms tick dimimage becomes false and the wait goes back to 2000 ms.
        /// </summary>
        private void timerFlash_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first so the interval can be changed, then restarted in finally so the
                // cycle continues even if the repaint throws.
                timerFlash.Stop();
                dimimage = this.timerFlash.Interval > flashduration;
                this.Invalidate();
            }
            finally
            {
                this.timerFlash.Interval = this.timerFlash.Interval <= flashduration ? flashinterval : flashduration;
                this.timerFlash.Start();
            }
        }
        #endregion
        /// <summary>
        /// Read only by DrawImage, and only when the skin has a mask colour.
        /// </summary>
        private bool dimimage = false;

        /// <summary>
        /// Handles both single and double clicks, writing the control's name and Text to the debug
        /// log.
        /// </summary>
        private void IconLabelPlus_MouseClick(object sender, MouseEventArgs e)
        {
            ObbeDex.Basics.Diagnostics.Logger.LogDebug(string.Format("IconLabelPlus_MouseClick({0} = '{1}')", this.Name, this.Text));
        }
    }
}
