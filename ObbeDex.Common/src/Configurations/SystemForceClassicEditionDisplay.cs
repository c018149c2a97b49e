/*
 * Persists whether the classic edition display is forced. It reads false when the setting is
 * absent.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemForceClassicEditionDisplay
    {
        public const string ConfigKey = "System.ForceClassicEditionDisplay";

        public static bool Value
        {
            get
            {
                var value = SettingManager.GetKeyValue(ConfigKey, false);
                return value;
            }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }

    }
}
