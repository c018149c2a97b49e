/*
 * Exposes the TCP port for external integration as a setting stored under ConfigKey.
 */
namespace ObbeDex.Common.Configurations
{
    using ObbeDex.Basics.Configurations;

    /// <summary>
    /// Class defined the TCP port for external integration
    /// </summary>
    public class SystemIntegrationTcpPort
    {
        public const string ConfigKey = "System.IntegrationTcpPort";
        public static int Value
        {
            get
            {
                // Yields 1499 when the store holds no value for this key.
                return SettingManager.GetKeyValue(ConfigKey, 1499);
            }
            set
            {
                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }
    }
}
