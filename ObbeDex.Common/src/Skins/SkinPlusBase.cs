/*
 * Supplies a colour profile for each kind of window element, all derived from one BaseColor. Every
 * profile property builds a new SkinProfile each time it is read. Most colours come from passing a
 * fixed number and BaseColor to Intensity.GetColor, and the rest are Color.Empty or
 * Color.Transparent. Several profiles read others: Icon feeds IconInsideLabel and IconLabel, Panel
 * feeds PanelHighlight and PanelTitleBar, and PanelHighlight feeds PanelHighlightMax and
 * PanelSecondary. Overriding one of those source profiles in a subclass therefore also changes
 * every profile built from it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObbeDex.Common.Skins
{
	public abstract class SkinPlusBase
	{
		/// <summary>
		/// White unless a subclass overrides it. Every GetColor call below reads it, so overriding
		/// this alone recolours all profiles.
		/// </summary>
		protected virtual Color BaseColor
		{
			get { return Color.White; }
		}

		public virtual ISkinProfile Canvas
		{
			get
			{
				// Background, border and text use different first arguments to GetColor (8, 38 and
				// 255) with the same BaseColor. Both mask colours stay Color.Empty.
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(008, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(038, BaseColor),
					ImageMaskColor = Color.Empty,
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}
		public virtual ISkinProfile CanvasSecondary
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(032, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(096, BaseColor),
					ImageMaskColor = Color.Empty,
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}
		public virtual ISkinProfile Tooltip
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(080, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Color.Empty,
					ImageMaskColor = Color.Empty,
					ForeColor = Intensity.GetColor(225, BaseColor),
				};
			}
		}

		public virtual ISkinProfile Button
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(016, BaseColor),
					BackColorMask = Intensity.GetColor(200, BaseColor),
					BorderColor = Intensity.GetColor(150, BaseColor),
					ImageMaskColor = Intensity.GetColor(255, BaseColor),
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}

		public virtual ISkinProfile ButtonFlat
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(100, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(125, BaseColor),
					ImageMaskColor = Intensity.GetColor(255, BaseColor),
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}

		public virtual ISkinProfile Icon
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(090, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(075, BaseColor),
					ImageMaskColor = Intensity.GetColor(255, BaseColor),
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}

		public virtual ISkinProfile IconInsideLabel
		{
			get
			{
				// Reads Icon four times, and each read builds a separate SkinProfile. Only the
				// values are copied, so BackColor is the one colour that differs from Icon.
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(110, BaseColor),
					BackColorMask = Icon.BackColorMask,
					BorderColor = Icon.BorderColor,
					ImageMaskColor = Icon.ImageMaskColor,
					ForeColor = Icon.ForeColor,
				};
			}
		}

		public virtual ISkinProfile IconTransparent
		{
			get
			{
				// Uses the same border, mask and text colours as Icon, but with a
				// Color.Transparent background.
				return new SkinProfile
				{
					BackColor = Color.Transparent,
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(075, BaseColor),
					ImageMaskColor = Intensity.GetColor(255, BaseColor),
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}

		public virtual ISkinProfile IconTitleBar
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(075, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(075, BaseColor),
					ImageMaskColor = Intensity.GetColor(255, BaseColor),
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}

		public virtual ISkinProfile PictureBox
		{
			get
			{
				// Only the background is set; border, masks and text are all Color.Empty.
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(016, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Color.Empty,
					ImageMaskColor = Color.Empty,
					ForeColor = Color.Empty,
				};
			}
		}

		public virtual ISkinProfile Panel
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Color.Transparent,
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(040, BaseColor),
					ImageMaskColor = Intensity.GetColor(255, BaseColor),
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}
		public virtual ISkinProfile PanelSecondary
		{
			get
			{
				// The cast requires PanelHighlight, including any override, to return a
				// SkinProfile; otherwise an InvalidCastException is thrown. In this class
				// PanelHighlight builds a new object on each read, so setting its border below
				// changes only this copy.
				SkinProfile skin = (SkinProfile)PanelHighlight;
				skin.BorderColor = Intensity.GetColor(150, BaseColor);
				return skin;
			}
		}
		public virtual ISkinProfile IconLabel
		{
			get
			{
				return new SkinProfile
				{
					BackColor = Icon.BackColor,
					BackColorMask = Color.Empty,
					BorderColor = Icon.BorderColor,
					ImageMaskColor = Intensity.GetColor(240, BaseColor),
					ForeColor = Intensity.GetColor(240, BaseColor),
				};
			}

		}

		public virtual ISkinProfile PanelHighlight
		{
			get
			{
				// ImageMaskColor is taken from Panel, so an override of Panel also changes it
				// here.
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(036, BaseColor),
					BackColorMask = Color.Empty,
					BorderColor = Intensity.GetColor(046, BaseColor),
					ImageMaskColor = Panel.ImageMaskColor,
					ForeColor = Intensity.GetColor(255, BaseColor),
				};
			}
		}

		public virtual ISkinProfile PanelHighlightMax
		{
			get
			{
				// Copies everything except BackColor from PanelHighlight, which is built anew for
				// each of the four reads.
				return new SkinProfile
				{
					BackColor = Intensity.GetColor(044, BaseColor),
					BackColorMask = PanelHighlight.BackColorMask,
					BorderColor = PanelHighlight.BorderColor,
					ImageMaskColor = PanelHighlight.ImageMaskColor,
					ForeColor = PanelHighlight.ForeColor,
				};
			}
		}

		public virtual ISkinProfile PanelTitleBar
		{
			get
			{
				// Follows the same pattern as PanelSecondary. The cast needs Panel to return a
				// SkinProfile, and only the border of Panel's new object changes, from
				// GetColor(40, ...) to GetColor(100, ...).
				SkinProfile skin = (SkinProfile)Panel;
				skin.BorderColor = Intensity.GetColor(100, BaseColor);
				return skin;
			}
		}

		
	}
}
