/*
 * Persists the Bahtinov focus range as a double setting whose reads default to 1 and are clamped
 * into 0.1 to 5.
 */
using ObbeDex.Basics.Configurations;
using System;

namespace ObbeDex.Common.Configurations
{
    public class FocusBahtinovRange
    {
        private const string ConfigKey = "Focus.BahtinovRange";

        public static double Value
        {
            // Only the read is clamped: a stored 7 reads back as 5, and 0.02 reads back as 0.1.
            get => Math.Min(Math.Max(SettingManager.GetKeyValue(ConfigKey, 1D), 0.1), 5D);
            set => SettingManager.SetKeyValue(ConfigKey, value);
        }
    }
}
