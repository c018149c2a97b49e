/*
 * Pale green skin that gives SkinPlusBase Color.PaleGreen as its base color and sets its display
 * name from the localized pale green text.
 */
using System.Drawing;

using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Skins
{
    public class SkinPlusGreen : SkinPlusBase, ISkinPlus
    {
        public string Name { get; set; }

        public SkinPlusGreen()
        {
            Name = SystemText.Color_PaleGreen;
        }

        protected override Color BaseColor => Color.PaleGreen;
    }
}
