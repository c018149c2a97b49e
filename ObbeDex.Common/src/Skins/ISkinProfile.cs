/*
 * Colors of one skin element: back, mask, border, image mask and fore.
 */
using System.Drawing;

namespace ObbeDex.Common.Skins
{
    public interface ISkinProfile
    {
        Color BackColor { get; }
        Color BackColorMask { get; }
        Color BorderColor { get; }
        Color ImageMaskColor { get; }
        Color ForeColor { get; }
    }
}
