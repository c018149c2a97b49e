/*
 * Reads and writes the host (name or address, optionally with :port) of the weather web service
 * through SettingManager under its key.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class WeatherYahooHost
    {
        private const string ConfigKey = "Weather.YahooHost";

        /// <summary>
        /// Weather service host
        /// </summary>
        public static string Value
        {
            // When nothing is stored, the service's own host is returned.
            get { return SettingManager.GetKeyValue(ConfigKey, "xml.weather.yahoo.com"); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
