/*
 * Stores an on/off setting through SettingManager under a private key, passing true as the
 * fallback value. Only Value exposes it.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class StabilityCheckEosUtilityIsRunning
    {
        const string ConfigKey = "Stability.CheckEosUtilityIsRunning";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue<bool>(ConfigKey, true); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
