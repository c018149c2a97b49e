/*
 * Reads and writes the stored weather identifier through SettingManager under its key.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class WeatherYahooWOEID
    {
        private const string ConfigKey = "Weather.YahooWOEID";

        /// <summary>
        /// Weather ID
        /// </summary>
        public static string Value
        {
            // When nothing is stored, an empty string is returned, not null.
            get { return SettingManager.GetKeyValue(ConfigKey, ""); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
