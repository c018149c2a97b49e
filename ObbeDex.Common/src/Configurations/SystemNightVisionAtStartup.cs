/*
 * Stores an on/off setting through SettingManager under a public key, passing true as the fallback
 * value.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemNightVisionAtStartUp
    {
        public const string ConfigKey = "System.NightVisionAtStartUp";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue<bool>(ConfigKey, true); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
