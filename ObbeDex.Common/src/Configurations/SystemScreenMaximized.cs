/*
 * Wraps one stored boolean setting as a static property that reads false when the key has never
 * been set.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemScreenMaximized
    {
        const string ConfigKey = "System.ScreenMaximized";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue<bool>(ConfigKey, value); }
        }
    }
}
