/*
 * Static boolean setting stored through SettingManager under ConfigKey, so every caller shares one
 * value.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemIntegrationTcpEnabled
    {
        public  const string ConfigKey = "System.IntegrationTcpEnabled";

        public static bool Value
        {
            // Reads through the same key the setter writes, passing false as the default argument.
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
