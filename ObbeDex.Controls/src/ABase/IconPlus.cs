/*
 * Draws a small clickable icon panel whose look follows a three-value state (normal, hover,
 * pressed) and an optional checked flag. The mouse enter, leave and down handlers move
 * ButtonState, and every property setter calls Invalidate, so OnPaint always redraws from the
 * current state. OnPaint takes its colors from a skin profile chosen through the host form, then
 * paints the background fill, gradient mask, tinted image, text and border in that order. Each
 * layer scales its alpha by state and Enabled. The image can be a bitmap or can be rendered from
 * text, and clicks and double clicks are written to the debug log.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.Controls.ABase
{
    public class IconPlus : Panel
    {
        private IContainer components;
        private TooltipPlus tooltipPlus1;

        /// <summary>
        /// Disposes the component container, when there is one, only on an explicit dispose, then
        /// lets the base panel release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            if( disposing ) tooltipPlus1?.Dispose();

            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the owner-drawn tooltip with animation and fading off, and routes both single
        /// and double clicks to the same debug logger.
        /// </summary>
        private void InitializeComponent()
        {
            tooltipPlus1 = new TooltipPlus();
            SuspendLayout();

            // 
            // tooltipPlus1
            // 
            tooltipPlus1.AutomaticDelay = 750;
            tooltipPlus1.BackColor = Color.Maroon;
            tooltipPlus1.ForeColor = Color.Red;
            tooltipPlus1.OwnerDraw = true;
            tooltipPlus1.UseAnimation = false;
            tooltipPlus1.UseFading = false;

            MouseClick += IconPlus_MouseClick;
            MouseDoubleClick += IconPlus_MouseClick;

            ResumeLayout( false );
        }

        private string         _text           = "";
        private bool           _isCheckable    = true;
        private bool           _readonly;
        /// <summary>
        /// Drives every paint intensity; it changes only through the private ButtonState setter.
        /// </summary>
        private ButtonStateEnum _buttonState    = ButtonStateEnum.Normal;
        private bool           _isChecked;
        private IconSkinProfileEnum _skinProfile = IconSkinProfileEnum.Default;

        #region Colores cuando se hace la seleccion BackColorMask. Degradado utilizado cuando se selccionan las opciones
        /// <summary>
        /// Angle of the gradient mask in degrees, kept within 0..360 by its setter. At 0 the
        /// gradient collapses to a single color.
        /// </summary>
        private float _backColorMaskAngle = 70;
        #endregion

        #region Colores del Borde BorderColor. Hacen referencia al color del borde para cada uno de los estados
        private Color _borderColor = Color.Red;
        private uint  _borderSize = 1;
        #endregion

        #region Colores de relleno BackColor. Estos dos son el relleno acumulativo. El relleno redondea la imagen
        private Color _backColorMask;
        private uint  _borderRadius;
        #endregion

        #region Propiedades de la Imagen
        /// <summary>
        /// Every new instance starts with this resource image until Image is set or replaced by
        /// ImageFromText.
        /// </summary>
        private Image     _image = Properties.Resources.Settings256;
        private Size      _imageSize = new Size( 24, 24 );
        private int       _imagePaddingBottom = 8;
        private Color     _imageColorMask;
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        #endregion


        /// <summary>
        /// Style flags must be set before InitializeComponent so all painting goes through OnPaint
        /// with double buffering. InitializeControl runs last so its padding and size override the
        /// field defaults.
        /// </summary>
        public IconPlus()
        {
            SetStyle( ControlStyles.UserPaint |
                      ControlStyles.AllPaintingInWmPaint |
                      ControlStyles.DoubleBuffer |
                      ControlStyles.OptimizedDoubleBuffer, true );

            InitializeComponent();
            InitializeControl();
        }


        #region Propiedades de herencia
        /// <summary>
        /// Devolver el tooltip.
        /// </summary>
        /// <value>The tooltip.</value>
        [DefaultValue( typeof( string ), "" )]
        [Category( "Appearance" )]
        [Browsable( true )]
        public string Tooltip
        {
            get
            {
                return tooltipPlus1.GetToolTip( this );
            }
            set
            {
                // A null tooltip is stored as an empty string, so the getter does not return null
                // for a value set through here.
                tooltipPlus1.SetToolTip( this, value ?? string.Empty );
            }
        }
        /// <summary>
        /// Obtiene o define el titulo del tooltip.
        /// </summary>
        /// <value>The tooltip title.</value>
        [DefaultValue( typeof( string ), "" )]
        [Browsable( true )]
        [Category( "Appearance" )]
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
        #endregion


        /// <summary>
        /// Resets the look: no native border, padding derived from BorderSize, image not lifted,
        /// and a 28x28 size. With the default BorderSize 1, padding is 1 / 2 + 1 = 1 on every side.
        /// </summary>
        public void InitializeControl()
        {
            DoubleBuffered = true;

            BorderStyle    = BorderStyle.None;
            Padding        = new Padding( Convert.ToInt32( BorderSize ) / 2 + 1 );
            ImagePaddingBottom = 0;
            Size = new Size( 28, 28 );
        }


        public new bool DoubleBuffered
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
        /// Each child control added to the icon is passed to the helper that makes its background
        /// transparent, so children blend with the painted face. A null control is skipped.
        /// </summary>
        protected override void OnControlAdded( ControlEventArgs e )
        {
            base.OnControlAdded( e );

            if( e.Control == null ) return;

            // Si es un control lo añadimos para que se actualice cuando sea necesario
            ControlHelper.OnControlAddedSetBackColorTransparent( e.Control );
        }

        /// <summary>
        /// Hover is applied only to an enabled, editable icon that is not checked. A checked icon
        /// therefore keeps its Pressed look while the pointer is over it.
        /// </summary>
        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );
            
            if( !Enabled ) return;

            if( ReadOnly ) return;
            
            // If selected
            if( IsChecked ) return;

            Cursor = Cursors.Hand;

            ButtonState = ButtonStateEnum.Hover;
        }

        /// <summary>
        /// Leaving resets the state to Normal unless the icon is both checked and checkable. A
        /// checked icon with IsCheckable later turned off falls back to Normal here.
        /// </summary>
        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            
            if( !Enabled ) return;

            if( ReadOnly ) return;

            // If selected
            if( IsChecked && IsCheckable ) return;

            Cursor = Cursors.Default;

            ButtonState = ButtonStateEnum.Normal;
        }
        
        /// <summary>
        /// Toggles the checked flag on every press. When IsCheckable is false, IsChecked stays
        /// false and the state becomes Hover. Otherwise it alternates between Pressed and Hover.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );
            
            if( !Enabled ) return;

            if( ReadOnly ) return;

            // The IsChecked setter already sets ButtonState to Pressed or Normal. The next line
            // then replaces Normal with Hover, because the pointer is still over the control.
            IsChecked = !IsChecked;

            ButtonState = IsChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Hover;
        }


        /// <summary>
        /// The caption is kept in a private field rather than the base Text and is read only by
        /// DrawText during paint.
        /// </summary>
        [DefaultValue( typeof( string ), "" )]
        [Browsable( true )]
        [Category( "Appearance" )]
        public string Text
        {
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

        [SuppressMessage( "ReSharper", "DoNotCallOverridableMethodsInConstructor" )]
        public void ImageFromText( string text, int fontsize = 30, RotateFlipType rotatefliptype = RotateFlipType.RotateNoneFlipNone )
        {
            using( Font font = new Font( Font.FontFamily, fontsize, FontStyle.Regular ) )
            {
                ImageFromText( text, font, rotatefliptype );
            }
        }
        /// <summary>
        /// Turns text into a white bitmap and shows it as the image. Null or whitespace text clears
        /// Image instead, so only Text can still be drawn.
        /// </summary>
        private void ImageFromText( string text, Font font, RotateFlipType rotatefliptype = RotateFlipType.RotateNoneFlipNone )
        {
            if( string.IsNullOrWhiteSpace( text ) )
            {
                Image = null;

                return;
            }

            Bitmap bitmap = ObbeDex.Common.Helpers.ImageHelper.CreateBitmapFromText( text, font, Color.White );
            
            // Rotation or flipping is applied only when asked for, so the default call leaves the
            // bitmap as rendered.
            if( !rotatefliptype.Equals( RotateFlipType.RotateNoneFlipNone ) )
            {
                bitmap.RotateFlip( rotatefliptype );
            }

            Image = bitmap;

            CenterFitImage();
        }
        /// <summary>
        /// Shrinks the drawn image size to fit the control with a one-pixel margin on each side,
        /// never enlarging past the bitmap's own size. For example, a 100x40 image on a 28x28
        /// control gives min(26,100) by min(26,40) = 26x26.
        /// </summary>
        public void CenterFitImage()
        {
            if( Image == null ) return;

            ImageSize = new Size( Math.Min( Width - 2, Image.Width ), Math.Min( Height - 2, Image.Height ) );
        }


        [Category( "Behavior" )]
        [DefaultValue( typeof( bool ), "true" )]
        [Browsable( true )]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Invalidate is needed because every paint layer drops its alpha for a disabled
                // icon.
                base.Enabled = value;
                Invalidate();
            }
        }

        [Category( "Behavior" )]
        [DefaultValue( typeof( bool ), "false" )]
        [Browsable( true )]
        public bool ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                _readonly = value;

                Invalidate();
            }
        }

        [Category( "Behavior" )]
        [DefaultValue( typeof( ButtonStateEnum ), "Normal" )]
        [Browsable( false )]
        public ButtonStateEnum ButtonState
        {
            get
            {
                return _buttonState;
            }
            // Private so that state changes only through the mouse handlers and IsChecked. Each
            // change repaints.
            private set
            {
                _buttonState = value;
                
                Invalidate();
            }
        }
        
        [Category( "Behavior" )]
        [DefaultValue( typeof( bool ), "true" )]
        [Browsable( true )]
        public bool IsCheckable
        {
            get
            {
                return _isCheckable;
            }
            // Changing this does not clear a flag that is already checked. The rule is enforced
            // only on the next IsChecked assignment.
            set
            {
                _isCheckable = value;
                
                Invalidate();
            }
        }

        [Category( "Behavior" )]
        [DefaultValue( typeof( bool ), "false" )]
        [Browsable( true )]
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // A non-checkable icon always stores false, whatever value is assigned. The state
                // is set to match, Pressed or Normal, so setting this in code also changes the
                // look.
                _isChecked  = IsCheckable ? value : false;
                ButtonState = _isChecked ? ButtonStateEnum.Pressed : ButtonStateEnum.Normal;
                
                Invalidate();
            }
        }
        
        [Category( "Appearance" )]
        [DefaultValue( typeof( IconSkinProfileEnum ), "Default" )]
        [Browsable( true )]
        public IconSkinProfileEnum SkinProfile
        {
            get
            {
                return _skinProfile;
            }
            set
            {
                _skinProfile = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Resolved on every access, so the skin follows the form the icon currently sits on. A
        /// FormPlus host with SkinForceWhite uses the white skin. Any other host, or no form at
        /// all, uses the current skin. The profile then selects the title bar, transparent,
        /// inside-label or default icon colors.
        /// </summary>
        private ISkinProfile Skin 
        {
            get
            {
                FormPlus form = FindForm() as FormPlus;

                ISkinPlus skin = form == null 
                                    ? SkinContext.CurrentSkin 
                                    : ( form.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin );
                
                if( SkinProfile == IconSkinProfileEnum.FormTitleBar ) return skin.IconTitleBar;
                if( SkinProfile == IconSkinProfileEnum.Transparent  ) return skin.IconTransparent;
                if( SkinProfile == IconSkinProfileEnum.IconInsideLabel   ) return skin.IconInsideLabel;
                
                return skin.Icon;
            } 
        }

        [Category( "Appearance" )]
        [Browsable( true )]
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

        [Category( "Appearance" )]
        [Browsable( true )]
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
        [Category( "Appearance" )]
        [Browsable( true )]
        public float BackColorMaskAngle
        {
            get 
            { 
                return _backColorMaskAngle; 
            }
            set 
            { 
                // Clamps to 0..360: for example, 400 becomes 360 and -10 becomes 0.
                _backColorMaskAngle = Math.Max( 0, Math.Min( 360, value ) ); 

                Invalidate();
            }
        }


        [Category( "Appearance" )]
        [Browsable( true )]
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
        [Category( "Appearance" )]
        [Browsable( true )]
        public uint BorderSize
        {
            get
            {
                return _borderSize;
            }
            // Padding follows the border width, so Size / 2 + 1 gives 1 for sizes 0 and 1 and 3
            // for size 4. Convert.ToInt32 throws OverflowException for values above int.MaxValue.
            set
            {
                _borderSize = value;
                
                Padding = new Padding( Convert.ToInt32( BorderSize ) / 2 + 1 );

                Invalidate();
            }
        }
        [Browsable( true )]
        [Category( "Appearance" )]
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


        [Browsable( true )]
        [Category( "Appearance" )]
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;

                Invalidate();
            }
        }
        [Browsable( true )]
        [Category( "Appearance" )]
        [DefaultValue( typeof( Size ), "24,24" )]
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
        /// Pixels the middle and bottom image alignments are raised by. InitializeControl sets it
        /// to 0, and the top row ignores it.
        /// </summary>
        public int ImagePaddingBottom
        {
            get 
            { 
                return _imagePaddingBottom; 
            }
            set
            {
                _imagePaddingBottom = value; 
                
                Invalidate();
            }
        }
        [Browsable( true )]
        [Category( "Appearance" )]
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
        [Browsable( true )]
        [Category( "Appearance" )]
        [Description( "Set control image alignment." )]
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
        

        [Category( "Appearance" )]
        [Browsable( false )]
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;

                Invalidate();
            }
        }

        [Browsable( false )]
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
        [Browsable( false )]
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


        /// <summary>
        /// Every color here comes from the resolved skin profile, while size and radius come from
        /// this control. The border is drawn last so it sits over the fill, mask, image and text.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            Graphics graphics = e.Graphics;

            e.Graphics.SmoothingMode     = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            Rectangle rectangle     = new Rectangle( 0, 0, Width, Height );
            BorderInfo borderInfo   = new BorderInfo( Skin.BorderColor, BorderSize, BorderRadius );
            BackgroundInfo backgroundInfo = new BackgroundInfo( Skin.BackColor, Skin.BackColorMask );
            // Built from the same skin colors as the background, so DrawBackgroundMask reads only
            // its BackColorMask.
            BackgroundInfo mask           = new BackgroundInfo( Skin.BackColor, Skin.BackColorMask );

            DrawBackground( graphics, rectangle, backgroundInfo, borderInfo );
            DrawBackgroundMask( graphics, rectangle, mask, borderInfo );
            DrawImage( graphics, Image, Skin.ImageMaskColor );
            DrawText( graphics, Skin.ImageMaskColor );
            DrawBorder( graphics, rectangle, borderInfo );

            base.OnPaint( e );
        }

        /// <summary>
        /// Fills the rounded face with the skin back color at a state-based alpha. Nothing is drawn
        /// when a background image is set or when the color is transparent or empty.
        /// </summary>
        private void DrawBackground( Graphics graphics, Rectangle rectangle, BackgroundInfo backgroundInfo, BorderInfo borderInfo )
        {
            // No se pintan si hay imagen de fondo
            if( BackgroundImage  != null                    ) return;
            if( backgroundInfo.BackColor == Color.Transparent ) return;
            if( backgroundInfo.BackColor == Color.Empty       ) return;

            // Grows the area by one pixel on each side and then trims one from the width and
            // height. A 28x28 control gives a rectangle at (-1,-1) of 29x29, so the fill reaches
            // the left and top edges.
            rectangle.Inflate( 1, 1 );
            rectangle.Width  -= 1;
            rectangle.Height -= 1;

            rectangle = ControlHelper.RemoveBorderSize( rectangle, (int) borderInfo.Size );

            // Color cuando el boton es seleccionado == intensidad
            int value;
            // Alpha rises with interaction: 125 when normal, 220 on hover and 255 when pressed. A
            // disabled icon drops to 50.
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover: value = 220; break;
                case ButtonStateEnum.Pressed : value = 255; break;
                default: value = 125; break;
            }
            
            // Si no esta activado, menor transparencia
            if( !Enabled ) value = 50;

            // Esto es para los iconos en los Label
            if( SkinProfile == IconSkinProfileEnum.IconInsideLabel && !Enabled )
            {
                return;
            }

            using( GraphicsPath path = ControlHelper.RoundRect( rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius ) )
            using( SolidBrush brush = new SolidBrush( Intensity.GetColor( value, backgroundInfo.BackColor ) ) )
            {
                graphics.FillPath( brush, path );
            }
        }

        /// <summary>
        /// Draws the image at ImageSize inside the control, placed by ImageAlign. A negative width
        /// or height in ImageSize uses the control's full width or height.
        /// </summary>
        private void DrawImage( Graphics graphic, Image image, Color colorMask )
        {
            if( image == null ) return;

            int imageWidth  = ImageSize.Width  >= 0 ? ImageSize.Width : Width;
            int imageHeight = ImageSize.Height >= 0 ? ImageSize.Height : Height;
            Size imageSize = new Size( imageWidth, imageHeight );

            Rectangle rectangle = new Rectangle( 0, 0, imageSize.Width, imageSize.Height );

            // The middle and bottom rows are raised by ImagePaddingBottom. For example, a 24x24
            // image on a 28x28 control with MiddleCenter and padding 0 lands at (14 - 12, 14 - 12)
            // = (2, 2).
            switch( ImageAlign )
            {
                case ContentAlignment.TopLeft:      rectangle = new Rectangle( 0, 0, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.TopCenter:    rectangle = new Rectangle( Width / 2 - imageSize.Width / 2, 0, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.TopRight:     rectangle = new Rectangle( Width - imageSize.Width, 0, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.MiddleLeft:   rectangle = new Rectangle( 0, Height / 2 - imageSize.Height / 2 - ImagePaddingBottom, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.MiddleCenter: rectangle = new Rectangle( Width / 2 - imageSize.Width / 2, Height / 2 - imageSize.Height / 2 - ImagePaddingBottom, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.MiddleRight:  rectangle = new Rectangle( Width - imageSize.Width, Height / 2 - imageSize.Height / 2 - ImagePaddingBottom, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.BottomLeft:   rectangle = new Rectangle( 0, Height - imageSize.Height - ImagePaddingBottom, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.BottomCenter: rectangle = new Rectangle( Width / 2 - imageSize.Width / 2, Height - imageSize.Height - ImagePaddingBottom, imageSize.Width, imageSize.Height ); break;
                case ContentAlignment.BottomRight:  rectangle = new Rectangle( Width - imageSize.Width, Height - imageSize.Height - ImagePaddingBottom, imageSize.Width, imageSize.Height ); break;
            }

            // An empty mask color draws the image untouched. Any other color tints it through a
            // color matrix.
            if( colorMask != Color.Empty )
            {
                bool isTransparent = SkinProfile == IconSkinProfileEnum.Transparent;

                using( ImageAttributes imageAttributes = new ImageAttributes() )
                {
                    float alpha;
                    float others;

                    // Alpha by state: 0.9 on hover; when pressed, 1 for the transparent profile,
                    // otherwise a value taken from the mask's alpha; when normal, 0.5 for the
                    // transparent profile and 0.75 for the rest. Disabled overrides all of these
                    // with 0.15 for the transparent and inside-label profiles and 0.35 for the
                    // others.
                    switch( ButtonState )
                    {
                        case ButtonStateEnum.Hover   : alpha = 0.9f;   others = 0.9f; break;
                        case ButtonStateEnum.Pressed : alpha = isTransparent ? 1f : ControlHelper.ParseColor( colorMask.A );   others = 1f; break;
                        default         : alpha = isTransparent ? 0.5f : 0.75f;  others = isTransparent ? 0.5f : 0.75f; break;
                    }

                    if( !Enabled ) 
                    {
                        alpha  = isTransparent || SkinProfile == IconSkinProfileEnum.IconInsideLabel ? 0.15f : 0.35f;
                        others = isTransparent || SkinProfile == IconSkinProfileEnum.IconInsideLabel ? 0.15f : 0.35f;
                    }

                    // Diagonal matrix: the red, green and blue factors come from the mask's
                    // channels through ParseColor, Matrix33 scales the image alpha, and Matrix44
                    // is the homogeneous term that GDI+ applies to the color vector.
                    ColorMatrix matrix = new ColorMatrix
                                                  {
                                                      Matrix00 = ControlHelper.ParseColor( colorMask.R ),
                                                      Matrix11 = ControlHelper.ParseColor( colorMask.G ),
                                                      Matrix22 = ControlHelper.ParseColor( colorMask.B ),
                                                      Matrix33 = alpha,
                                                      Matrix44 = others
                                                  };

                    imageAttributes.SetColorMatrix( matrix );
                    // The source rectangle is the whole bitmap in pixels, so the image is scaled
                    // into the target rectangle with the attributes applied.
                    graphic.DrawImage( image, rectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes );
                }
            }
            else
                graphic.DrawImage( image, rectangle );
        }

        /// <summary>
        /// Draws Text in the skin's image mask color. It is centered when there is no image, and
        /// placed at the bottom center under an image.
        /// </summary>
        private void DrawText( Graphics graphic, Color forecolor )
        {
            using( StringFormat stringFormat = ControlHelper.StringFormatAlignment( Image == null 
                                                ? ContentAlignment.MiddleCenter 
                                                : ContentAlignment.BottomCenter ) )
            {
                // Leaves room for the border above and two pixels below. With BorderSize 1 on a
                // 28-pixel-high icon, the text area starts at y = 2 and is 24 pixels high.
                Rectangle tRectangle = new Rectangle( 0, (int) BorderSize * 2, Width, Height - (int) BorderSize * 2 - 2 );

                int intensity;
                // Text alpha is full (255) on hover or press, 200 when normal and 50 when
                // disabled. Color.FromArgb replaces the mask color's own alpha.
                switch( ButtonState )
                {
                    case ButtonStateEnum.Hover   : intensity = 255; break;
                    case ButtonStateEnum.Pressed : intensity = 255; break;
                    default        : intensity = 200; break;
                }

                if( !Enabled ) intensity = 50;

                using( SolidBrush brush1 = new SolidBrush( Color.FromArgb( intensity, forecolor ) ) )
                    graphic.DrawString( Text, Font, brush1, tRectangle, stringFormat );
            }
        }

        /// <summary>
        /// Overlays a linear gradient of the skin's mask color on the rounded face. It is skipped
        /// when that color is empty. It is virtual, so derived controls can replace it.
        /// </summary>
        protected virtual void DrawBackgroundMask( Graphics graphics, Rectangle rectangle, BackgroundInfo backgroundInfo, BorderInfo borderInfo )
        {
            if( backgroundInfo.BackColorMask == Color.Empty ) return;

            rectangle.Inflate( 1, 1 );
            rectangle.Width  -= 1;
            rectangle.Height -= 1;

            rectangle = ControlHelper.RemoveBorderSize( rectangle, (int) borderInfo.Size );

            // Colors an angles
            int value1, value2;
            
            // The start and end intensities per state are 125 to 10 when normal, 175 to 30 on
            // hover and 255 to 50 when pressed. A disabled icon uses 50 to 0.
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover   : value1 = 175; value2 = 030; break;
                case ButtonStateEnum.Pressed : value1 = 255; value2 = 50; break;
                default         : value1 = 125; value2 = 010; break;
            }

            if( !Enabled )
            {
                value1 = 50;
                value2 = 00;
            }

            // When the angle is 0, both ends use value1 and the fill is flat. Otherwise the
            // gradient runs from value1 to value2 along BackColorMaskAngle.
            using( GraphicsPath path = ControlHelper.RoundRect( rectangle, BorderRadius, BorderRadius, BorderRadius, BorderRadius ) )
            using( LinearGradientBrush brush = new LinearGradientBrush( rectangle,
                Intensity.GetColor( value1, backgroundInfo.BackColorMask ),
                Intensity.GetColor( BackColorMaskAngle > 0 ? value2 : value1, backgroundInfo.BackColorMask ),
                BackColorMaskAngle ) )
            {
                // Blending
                Blend blend = new Blend
                {
                    Positions = new[] { 0.0F, 0.1F, 0.2F, 0.3F, 0.4F, 0.5F, 1.0F },
                    Factors   = new[] { 0.0F, 0.1F, 0.2F, 0.4F, 0.7F, 0.8F, 1.0F }
                };

                brush.Blend = blend;
                
                graphics.FillPath( brush, path );
            }
        }

        /// <summary>
        /// Draws the rounded outline with the skin border color. A size of 0 draws nothing, since
        /// the size is unsigned.
        /// </summary>
        private void DrawBorder( Graphics graphic, Rectangle rectangle, BorderInfo borderInfo )
        {
            if( borderInfo.Size <= 0 ) return;
            
            rectangle.Inflate( 0, 0 );
            // Trimming one pixel keeps the right and bottom strokes inside the control's client
            // area.
            rectangle.Width  -= 1;
            rectangle.Height -= 1;
            
            // Intensity
            // Color cuando el boton es seleccionado == intensidad
            int intensity;
            // Border alpha is 100 when normal, 200 on hover and 255 when pressed. A disabled icon
            // also uses 100.
            switch (ButtonState)
            {
                case ButtonStateEnum.Hover   : intensity = 200; break;
                case ButtonStateEnum.Pressed : intensity = 255; break;
                default         : intensity = 100; break;
            }
            
            if( !Enabled ) intensity = 100;

            using( GraphicsPath path = ControlHelper.RoundRect( rectangle, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius, borderInfo.Radius ) )
            using( Pen pen = new Pen( Color.FromArgb( intensity, borderInfo.Color ), borderInfo.Size ) )
            {
                graphic.DrawPath( pen, path );
            }
        }
        #region Test logger

        /// <summary>
        /// Shared by click and double-click. It only logs the control name and text at debug level.
        /// </summary>
        private void IconPlus_MouseClick( object sender, MouseEventArgs e )
        {
            Logger.LogDebug( $"IconPlus_MouseClick({Name} = '{Text}')" );
        }
        #endregion
    


        /// <summary>
        /// The numeric values only label the states. All intensities are chosen by switches on
        /// these names.
        /// </summary>
        public enum ButtonStateEnum
        {
            Normal = 0,
            Hover  = 1,
            Pressed   = 2
        }

        /// <summary>
        /// Selects which icon profile of the resolved skin supplies the colors. IconInsideLabel and
        /// Transparent also change the disabled and normal alphas.
        /// </summary>
        public enum IconSkinProfileEnum
        {
            Default         = 0,
            Transparent     = 1,
            FormTitleBar    = 2,
            IconInsideLabel = 3
        }

        #region internos
            /// <summary>
            /// Immutable carrier for the fill and mask colors passed from OnPaint to the two
            /// background painters.
            /// </summary>
            public class BackgroundInfo
            {
                public Color BackColor      { get; private set; }
                public Color BackColorMask { get; private set; }

                public BackgroundInfo( Color backcolor, Color backcolorMask )
                {
                    BackColor      = backcolor;
                    BackColorMask = backcolorMask;
                }
            }
            /// <summary>
            /// Immutable carrier for the border color, width and corner radius shared by the fill,
            /// mask and border painters.
            /// </summary>
            public class BorderInfo
            {
                public Color Color  { get; private set; }
                public uint  Size   { get; private set; }
                public uint  Radius { get; private set; }
                
                public BorderInfo( Color color, uint size = 1, uint radius = 0 )
                {
                    Color  = color;
                    Size   = size;
                    Radius = radius;
                }
            }
        #endregion
    }
}
