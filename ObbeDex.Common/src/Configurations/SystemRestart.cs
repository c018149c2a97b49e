// * Update log
// @049   : create

using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemRestart
    {
        /// <summary>
        /// Public, unlike the other setting keys, so other code can refer to this key by name.
        /// </summary>
        public const string ConfigKey = "System.Restart";

        public static bool Value {
            // Reads false when the key is absent.
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
