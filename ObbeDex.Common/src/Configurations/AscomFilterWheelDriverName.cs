/*
 * Static property that reads and writes one string setting through SettingManager, with an empty
 * string passed as the default on read.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class AscomFilterWheelDriverName
    {
        private const string ConfigKey = "ASCOM.FilterWheel.DriverName";
        public static string Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, ""); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
