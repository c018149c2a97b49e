/*
 * Persists the ASCOM telescope driver name under one fixed SettingManager key.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class AscomTelescopeDriverName
    {
        private const string ConfigKey = "ASCOM.Telescope.DriverName";

        public static string Value
        {
            // An unset key reads as an empty string.
            get { return SettingManager.GetKeyValue(ConfigKey, string.Empty); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
