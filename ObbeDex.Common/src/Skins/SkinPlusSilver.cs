/*
 * Silver skin in the same shape: BaseColor returns Silver for SkinPlusBase, and the constructor
 * sets Name from localized text.
 */
using System.Drawing;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Skins
{
    public class SkinPlusSilver : SkinPlusBase,ISkinPlus
    {


        public string Name { get; set; }
        public SkinPlusSilver()
        {
            Name = SystemText.Color_Silver;

        }


        protected override Color BaseColor
        {
            get { return Color.Silver; }
        }

    }
}
