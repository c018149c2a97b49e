/*
 * Dims a color by scaling each RGB channel by level/255 after clamping level to 0..255.
 */
using System;
using System.Drawing;

namespace ObbeDex.Common.Skins
{
    public class Intensity
    {
        public static Color GetColor(int level, Color color)
        {
            if (level > 255) level = 255;
            if (level < 0) level = 0;

            var percentage = Convert.ToSingle(level);

            // Example: level 128 turns (200,100,0) into (100,50,0); alpha is dropped, so the
            // result is opaque.
            var red = Convert.ToInt32(color.R * (percentage / 255));
            var green = Convert.ToInt32(color.G * (percentage / 255));
            var blue = Convert.ToInt32(color.B * (percentage / 255));

            return Color.FromArgb(red, green, blue);
        }
    }
}
