/*
 * Defines skin palettes as sets of per-element color profiles. SkinProfile is a plain holder of
 * five colors. The white and light-steel-blue skins supply only a base color to SkinPlusBase,
 * while the red night-vision skin builds every profile itself. Each profile getter returns a new
 * SkinProfile, so callers may alter what they receive without affecting later reads, and several
 * profiles are derived by reading another profile and then editing the copy.
 */
using System.Drawing;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;
using ObbeDex.Common.Extensions;

namespace ObbeDex.Common.Skins
{
	/// <summary>
	/// Color.Empty in any field means no color is set for that part of the element.
	/// </summary>
	public class SkinProfile : ISkinProfile
	{
		public Color BackColor { get; set; }
		public Color BackColorMask { get; set; }
		public Color BorderColor { get; set; }
		public Color ImageMaskColor { get; set; }
		public Color ForeColor { get; set; }
	}

	public class SkinPlusWhite : SkinPlusBase, ISkinPlus
	{
		public string Name { get; set; }
		public SkinPlusWhite() { Name = SystemText.Color_White; }
		/// <summary>
		/// The only thing this skin supplies; SkinPlusBase derives the profile colors from this
		/// value.
		/// </summary>
		protected override Color BaseColor { get { return Color.White; } }
	}

    public class SkinPlusRed : ISkinPlus
    {
        public string Name { get; set; }
        /// <summary>
        /// Named after the night-vision button text rather than a color name.
        /// </summary>
        public SkinPlusRed() { Name = SystemText.Button_NightVision; }
		
        /// <summary>
        /// Source for every Intensity.GetColor call and every alpha-255 foreground in this skin.
        /// </summary>
        private readonly Color _baseColor = Color.Red;

        public ISkinProfile Canvas
        {
            // Black background with a barely visible dark-red border. FromArgb(255, red) keeps red
            // fully opaque.
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(0, 0, 0),
                                BackColorMask = Color.Empty,
                                BorderColor = Color.FromArgb(32, 0, 0),
                                ImageMaskColor = Color.Empty,
                                ForeColor = Color.FromArgb(255, _baseColor)
                            };
            }
        }

        /// <summary>
        /// One step lighter than Canvas: its background equals Canvas's border (32,0,0), and its
        /// border rises to (96,0,0).
        /// </summary>
        public ISkinProfile CanvasSecondary
        {
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(32, 0, 0),
                                BackColorMask = Color.Empty,
                                BorderColor = Color.FromArgb(96, 0, 0),
                                ImageMaskColor = Color.Empty,
                                ForeColor = Color.FromArgb(255, _baseColor)
                            };
            }
        }

        public ISkinProfile Tooltip
        {
            // Background uses the lower level 100 and text the full 255, the same pattern the
            // other Intensity-based profiles follow.
            get { return new SkinProfile
                            {
                                BackColor = Intensity.GetColor(100, _baseColor),
                                BackColorMask = Color.Empty,
                                BorderColor = Color.Empty,
                                ImageMaskColor = Color.Empty,
                                ForeColor = Intensity.GetColor(255, _baseColor)
                            };
            }
        }

        public ISkinProfile Button
        {
            // Fixed RGB values instead of the base color: near-black background with a red mask,
            // border and text.
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(16, 16, 16),
                                BackColorMask = Color.FromArgb(200, 0, 0),
                                BorderColor = Color.FromArgb(150, 0, 0),
                                ImageMaskColor = Color.FromArgb(255, 0, 0),
                                ForeColor = Color.FromArgb(255, 0, 0)
                            };
            }
        }

        public ISkinProfile ButtonFlat
        {
            // Flat variant built from Intensity levels: 100 for the background, 125 for the border
            // and 255 for the mask and text.
            get { return new SkinProfile
                            {
                                BackColor = Intensity.GetColor(100, _baseColor),
                                BackColorMask = Color.Empty,
                                BorderColor = Intensity.GetColor(125, _baseColor),
                                ImageMaskColor = Intensity.GetColor(255, _baseColor),
                                ForeColor = Intensity.GetColor(255, _baseColor)
                            };
            }
        }

        public ISkinProfile Icon
        {
            // Values identical to IconTitleBar; the two are defined separately, so editing one
            // does not change the other.
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(100, 0, 0),
                                BackColorMask = Color.Empty,
                                BorderColor = Color.FromArgb(100, 0, 0),
                                ImageMaskColor = Color.FromArgb(255, 0, 0),
                                ForeColor = Color.FromArgb(255, 0, 0)
                            };
            }
        }

        public ISkinProfile IconInsideLabel
        {
            // Copies every Icon color except the background, which is lighter (125 vs 100). Each
            // this.Icon read builds a new profile, so this getter creates four throwaway objects.
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(125, 0, 0),
                                BackColorMask = this.Icon.BackColorMask,
                                BorderColor = this.Icon.BorderColor,
                                ImageMaskColor = this.Icon.ImageMaskColor,
                                ForeColor = this.Icon.ForeColor
                            };
            }
        }

        public ISkinProfile IconTransparent
        {
            // Icon's colors with a transparent background.
            get { return new SkinProfile
                            {
                                BackColor = Color.Transparent,
                                BackColorMask = Color.Empty,
                                BorderColor = Color.FromArgb(100, 0, 0),
                                ImageMaskColor = Color.FromArgb(255, 0, 0),
                                ForeColor = Color.FromArgb(255, 0, 0)
                            };
            }
        }

        public ISkinProfile IconTitleBar
        {
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(100, 0, 0),
                                BackColorMask = Color.Empty,
                                BorderColor = Color.FromArgb(100, 0, 0),
                                ImageMaskColor = Color.FromArgb(255, 0, 0),
                                ForeColor = Color.FromArgb(255, 0, 0)
                            };
            }
        }

        public ISkinProfile PictureBox
        {
            // Only the background is set; every other color stays empty.
            get { return new SkinProfile
                            {
                                BackColor = Color.FromArgb(16, 16, 16),
                                BackColorMask = Color.Empty,
                                BorderColor = Color.Empty,
                                ImageMaskColor = Color.Empty,
                                ForeColor = Color.Empty
                            };
            }
        }

        public ISkinProfile Panel
        {
            // Transparent panel with a dim border. Its ImageMaskColor is reused by PanelHighlight
            // and, through it, by PanelHighlightMax and PanelSecondary.
            get { return new SkinProfile
                            {
                                BackColor = Color.Transparent,
                                BackColorMask = Color.Empty,
                                BorderColor = Color.FromArgb(50, 0, 0),
                                ImageMaskColor = Color.FromArgb(255, 0, 0),
                                ForeColor = Intensity.GetColor(255, _baseColor)
                            };
            }
        }

        public ISkinProfile IconLabel
        {
            // Takes Icon's background and border, and uses Intensity level 250 for both mask and
            // text.
            get { return new SkinProfile
                            {
                                BackColor = this.Icon.BackColor,
                                BackColorMask = Color.Empty,
                                BorderColor = this.Icon.BorderColor,
                                ImageMaskColor = Intensity.GetColor(250, _baseColor),
                                ForeColor = Intensity.GetColor(250, _baseColor)
                            };
            }
        }

        public ISkinProfile PanelSecondary
        {
            // Starts from a fresh PanelHighlight and raises only the border to level 150. The cast
            // holds because PanelHighlight always returns a SkinProfile, and editing it is
            // harmless since the object is new.
            get
            {
                SkinProfile skinProfile = (SkinProfile)this.PanelHighlight;
                skinProfile.BorderColor = Intensity.GetColor(150, _baseColor);
                return skinProfile;
            }
        }

        public ISkinProfile PanelHighlight
        {
            get { return new SkinProfile
                            {
                                BackColor = Intensity.GetColor(36, _baseColor),
                                BackColorMask = Color.Empty,
                                BorderColor = Intensity.GetColor(50, _baseColor),
                                ImageMaskColor = this.Panel.ImageMaskColor,
                                ForeColor = Intensity.GetColor(255, _baseColor)
                            };
            }
        }

        public ISkinProfile PanelHighlightMax
        {
            // PanelHighlight with a brighter background (level 48 instead of 36). Every other
            // color is copied from a fresh PanelHighlight.
            get { return new SkinProfile
                            {
                                BackColor = Intensity.GetColor(48, _baseColor),
                                BackColorMask = this.PanelHighlight.BackColorMask,
                                BorderColor = this.PanelHighlight.BorderColor,
                                ImageMaskColor = this.PanelHighlight.ImageMaskColor,
                                ForeColor = this.PanelHighlight.ForeColor
                            };
            }
        }

        public ISkinProfile PanelTitleBar
        {
            // Panel with its fixed (50,0,0) border replaced by Intensity level 100.
            get
            {
                SkinProfile skinProfile = (SkinProfile)this.Panel;
                skinProfile.BorderColor = Intensity.GetColor(100, _baseColor);
                return skinProfile;
            }
        }
    }
	public class SkinPlusLightSteelBlue : SkinPlusBase, ISkinPlus
	{
		public string Name { get; set; }
		public SkinPlusLightSteelBlue() { Name = SystemText.Color_LightSteelBlue; }
        /// <summary>
        /// The only thing this skin supplies; SkinPlusBase derives the profile colors from it.
        /// </summary>
        protected override Color BaseColor { get { return Color.LightSteelBlue; } }
	}
}
