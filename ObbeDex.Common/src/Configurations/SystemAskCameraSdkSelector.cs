/*
 * Stores a flag under the Stability.AskCameraSdkSelector key; it reads as true until something
 * stores false.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemAskCameraSdkSelector
    {
        private const string ConfigKey = "Stability.AskCameraSdkSelector";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, true); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
