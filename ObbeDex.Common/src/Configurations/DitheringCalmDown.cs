/*
 * Wraps one stored integer setting as a static property whose value is clamped when read.
 */
using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class DitheringCalmDown
    {
        const string ConfigKey = "Dither.CalmDown";

        public static int Value
        {
            // Unset reads as 10, a stored 75 reads as 60 and -5 reads as 0.
            get { return Math.Min(Math.Max(SettingManager.GetKeyValue(ConfigKey, 10), 0), 60); }
            set { SettingManager.SetKeyValue<int>(ConfigKey, value); }
        }
    }
}
