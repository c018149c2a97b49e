/*
 * Aquamarine skin: the BaseColor override gives SkinPlusBase its color, and the constructor sets
 * Name to a localized text.
 */
using System.Drawing;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Skins
{
    public class SkinPlusAquamarine : SkinPlusBase,ISkinPlus
    {
        public string Name { get; set; }
        public SkinPlusAquamarine()
        {
            Name = SystemText.Color_Aquamarine;
        }

        protected override Color BaseColor
        {
            get { return Color.Aquamarine; }
        }

      }
}
