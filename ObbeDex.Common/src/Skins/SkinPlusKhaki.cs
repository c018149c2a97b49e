/*
 * Khaki skin that supplies Color.Khaki as the SkinPlusBase base color and a localized display name
 * set in the constructor.
 */
using System.Drawing;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Skins
{
    public class SkinPlusKhaki : SkinPlusBase, ISkinPlus
    {
        public string Name { get; set; }

        public SkinPlusKhaki()
        {
            Name = SystemText.Color_Khaki;
        }
        
        protected override Color BaseColor
        {
            get
            {
                return Color.Khaki;
            }
        }
    }
}
