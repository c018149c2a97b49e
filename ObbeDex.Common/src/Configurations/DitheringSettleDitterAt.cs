/*
 * Stores the dithering settle threshold in the settings store under Dither.SettleDitterAt and
 * hands it back within a fixed range.
 */
using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class DitheringSettleDitterAt
    {
        // BVR - Binary Version: 0, 6, 0, 0
        const string ConfigKey = "Dither.SettleDitterAt";

        /// <summary>
        /// The threshold value used for Dithering.
        /// This is the threshold used for the settle state used in relation to Dither. The return from PHD2 indicates the reported distance and CCD is used to determine if it is close enough to center. Default is 0.25 pixel distance but if Hyperstar is 0.1, normal visual would be 1.0 or more. Play around and see what works.  ** In PHD, it's calculated value 0.25 pixel distance from center **
        /// About Dithering:
        /// It moves the pixels with slight differences from the original position.
        /// The stars have a certain size due to the quality of the optics. So the images are stacked both, images that are normal and shifted (dithered).
        /// The dithering process should eliminate the Hotpixel issue. Dithering moves the image and with the second, not dithered image, you can determine the Hotpixels and substitute with the average value of the surrounding pixel values.
        /// </summary>
        public static double Value
        {
            // Reads default to 0.25 when the key is absent, then clamp to 0.1 through 1.0: a
            // stored 2.5 reads as 1.0 and a stored 0.05 as 0.1.
            get { return Math.Min(Math.Max(SettingManager.GetKeyValue(ConfigKey, 0.25), 0.1), 1.0); }
            // The setter stores the value unclamped; the range is applied only on read, so an
            // out-of-range value stays in the settings but never reaches callers.
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
