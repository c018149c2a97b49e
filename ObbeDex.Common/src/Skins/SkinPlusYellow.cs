/*
 * Yellow skin that supplies Color.Yellow as the SkinPlusBase base color and a localized display
 * name set in the constructor.
 */
using System.Drawing;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Skins
{
    public class SkinPlusYellow : SkinPlusBase, ISkinPlus
    {
        public string Name { get; set; }

        public SkinPlusYellow()
        {
            Name = SystemText.Color_Yellow;
        }
        
        protected override Color BaseColor
        {
            get
            {
                return Color.Yellow;
            }
        }
    }
}
