/*
 * Persists the ASCOM focuser driver name under one fixed SettingManager key.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class AscomFocuserDriverName
    {
        private const string ConfigKey = "ASCOM.Focuser.DriverName";

        public static string Value
        {
            // An unset key reads as an empty string.
            get { return SettingManager.GetKeyValue(ConfigKey, string.Empty); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
