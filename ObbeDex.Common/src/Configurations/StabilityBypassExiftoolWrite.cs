/*
 * Persists the flag for bypassing the Exiftool write as a boolean setting under one key, read with
 * false as the default.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class StabilityBypassExiftoolWrite
    {
        private const string ConfigKey = "Stability.BypassExiftoolWrite";

        public static bool Value
        {
            get => SettingManager.GetKeyValue(ConfigKey, false);
            set => SettingManager.SetKeyValue(ConfigKey, value);
        }
    }
}
