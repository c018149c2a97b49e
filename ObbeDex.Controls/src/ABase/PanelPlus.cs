/*
 * A skinned container panel painted from the skin profile chosen by SkinProfile: the fill and the
 * angled gradient mask as its background, then the border and, when Text is set, a 12-pixel title
 * strip along the top with the optional Image as its icon. With a title the display rectangle also leaves
 * out the strip and the border, so docked children start below the title. Colours are resolved
 * from the hosting form on every paint, and every setter invalidates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.Controls.ABase
{
    public class PanelPlus : Panel
    {
        /// <summary>
        /// Chooses the skin entry the panel paints with; see Skin.
        /// </summary>
        public enum PanelSkinProfileEnum
        {
            Default,
            TitleBar,
            Highlight,
            HighlightMax,
            Header,
            Effect2,
            BlackSkin2
        }

        /// <summary>
        /// Height of the title strip drawn when Text is not empty.
        /// </summary>
        private const int TitleHeight = 12;

        #region Private Properties

        private PanelSkinProfileEnum _skinProfile = PanelSkinProfileEnum.Default;
        private float _backColorMaskAngle = 70;
        private uint _borderSize = 1;
        private uint _borderRadius;
        private Image _image;

        #endregion

        #region Contructors

        public PanelPlus()
        {
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.DoubleBuffer
                     | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw, true);
            BorderStyle = BorderStyle.None;
        }

        #endregion

        #region Public Properties

        [Browsable(true)]
        [DefaultValue(typeof(PanelSkinProfileEnum), "Default")]
        [Category("Appearance")]
        public PanelSkinProfileEnum SkinProfile
        {
            get { return _skinProfile; }
            set
            {
                _skinProfile = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gradient angle in degrees, kept in 0..360; at 0 the mask is a flat tint.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public float BackColorMaskAngle
        {
            get { return _backColorMaskAngle; }
            set
            {
                _backColorMaskAngle = Math.Max(0, Math.Min(360, value));
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public uint BorderSize
        {
            get { return _borderSize; }
            set
            {
                _borderSize = value;
                PerformLayout();
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public uint BorderRadius
        {
            get { return _borderRadius; }
            set
            {
                _borderRadius = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Icon drawn at the left of the title strip, tinted with the skin's image colour.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(true)]
        [Category("Appearance")]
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
        /// The title; an empty text removes the title strip.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                PerformLayout();
                Invalidate();
            }
        }

        #endregion

        #region Private Methods

        private bool HasTitle
        {
            get { return !string.IsNullOrEmpty(Text); }
        }

        /// <summary>
        /// Without a title the children fill the padded panel; with one they also keep inside the
        /// border and below the strip, for example from (1, 13) for a border of 1.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                var rectangle = base.DisplayRectangle;
                if (!HasTitle) return rectangle;
                var border = Convert.ToInt32(_borderSize);
                return new Rectangle(rectangle.X + border, rectangle.Y + border + TitleHeight,
                    Math.Max(0, rectangle.Width - 2 * border), Math.Max(0, rectangle.Height - 2 * border - TitleHeight));
            }
        }

        private ISkinProfile Skin
        {
            get
            {
                var form = FindForm() as FormPlus;
                var skin = (form == null)
                    ? SkinContext.CurrentSkin
                    : form.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin;

                switch (SkinProfile)
                {
                    case PanelSkinProfileEnum.TitleBar:
                        return skin.PanelTitleBar;
                    case PanelSkinProfileEnum.Highlight:
                        return skin.PanelHighlight;
                    case PanelSkinProfileEnum.HighlightMax:
                        return skin.PanelHighlightMax;
                    case PanelSkinProfileEnum.Header:
                        return skin.PanelSecondary;
                    default:
                        return skin.Panel;
                }
            }
        }

        /// <summary>
        /// Fill and gradient mask are the background, so children with a transparent background
        /// show them too.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var skin = Skin;
            using (var path = Outline())
            {
                using (var brush = new SolidBrush(skin.BackColor))
                {
                    graphics.FillPath(brush, path);
                }
                if (skin.BackColorMask != Color.Empty && Width > 0 && Height > 0)
                {
                    using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                        Intensity.GetColor(100, skin.BackColorMask),
                        Intensity.GetColor(BackColorMaskAngle > 0 ? 35 : 100, skin.BackColorMask), BackColorMaskAngle))
                    {
                        graphics.FillPath(brush, path);
                    }
                }
            }
        }

        /// <summary>
        /// Title strip, then the border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var skin = Skin;
            if (HasTitle) DrawTitle(graphics, skin);
            if (BorderSize > 0)
            {
                using (var path = Outline())
                using (var pen = new Pen(Color.FromArgb(Enabled ? 200 : 80, skin.BorderColor), BorderSize))
                {
                    graphics.DrawPath(pen, path);
                }
            }

            base.OnPaint(e);
        }

        private GraphicsPath Outline()
        {
            return ControlHelper.RoundRect(new Rectangle(0, 0, Width - 1, Height - 1), BorderRadius, BorderRadius, BorderRadius, BorderRadius);
        }

        private void DrawTitle(Graphics graphics, ISkinProfile skin)
        {
            var border = (int)BorderSize;
            var strip = new Rectangle(border, border, Width - 2 * border, TitleHeight);
            using (var brush = new SolidBrush(Intensity.GetColor(64, skin.BorderColor)))
            {
                graphics.FillRectangle(brush, strip);
            }
            if (Image != null)
            {
                graphics.DrawImage(Image, new Rectangle(strip.X + 1, strip.Y, TitleHeight, TitleHeight));
                strip.X += TitleHeight + 2;
                strip.Width -= TitleHeight + 2;
            }
            using (var stringFormat = ControlHelper.StringFormatAlignment(ContentAlignment.MiddleLeft))
            using (var brush = new SolidBrush(Intensity.GetColor(Enabled ? 225 : 50, skin.ForeColor)))
            using (var font = new Font(Font.FontFamily, 7F, FontStyle.Regular))
            {
                graphics.DrawString(Text, font, brush, strip, stringFormat);
            }
        }

        /// <summary>
        /// Children added to the panel get a transparent background, as on the other Plus
        /// controls.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == null) return;
            ControlHelper.OnControlAddedSetBackColorTransparent(e.Control);
        }

        #endregion
    }
}
