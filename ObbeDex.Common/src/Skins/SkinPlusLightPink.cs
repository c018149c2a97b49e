/*
 * Light pink skin: the constructor names it with the localized SystemText.Color_LightPink text,
 * and BaseColor always returns Color.LightPink.
 */
using System.Drawing;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Skins
{
	public class SkinPlusLightPink : SkinPlusBase, ISkinPlus
	{
		#region Properties ( ISkinPlus )

		public string Name { get; set; }

		#endregion

		#region Constructor

		public SkinPlusLightPink()
		{
			Name = SystemText.Color_LightPink;
		}

		#endregion

		protected override Color BaseColor
		{
			get { return Color.LightPink; }
		}
	}
}
