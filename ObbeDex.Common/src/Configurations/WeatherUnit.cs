/*
 * Stores the temperature unit as the name of a WeatherHelper.TemperatureUnit member, with Celsius
 * as the read default. Items pairs each stored name with its localized label, and the Is helpers
 * compare the current setting against those names.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Configurations
{
    public class WeatherUnit
    {
        private const string ConfigKey = "Weather.Unit";


        #region Accessors
        public static string Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, WeatherHelper.TemperatureUnit.Celsius.ToString()); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
        #endregion

        #region Extra members
        /// <summary>
        /// A new list is built on every read; each key is the exact string that Value stores, and
        /// each value is the display text.
        /// </summary>
        public static List<KeyValuePair<string, string>> Items
        {
            get
            {
                List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>
                    {
                         new KeyValuePair<string, string>(WeatherHelper.TemperatureUnit.Celsius.ToString(), SystemText.Value_Celsuis),
                         new KeyValuePair<string, string>(WeatherHelper.TemperatureUnit.Fahrenheit.ToString(), SystemText.Value_Fahrenheit)
                    };
                return items;
            }
        }

        /// <summary>
        /// Equals is an exact, case-sensitive comparison, so a stored value that matches neither
        /// unit name makes IsCelsius and IsFahrenheit both false.
        /// </summary>
        public static bool IsCelsius()
        {
            return Value.Equals(WeatherHelper.TemperatureUnit.Celsius.ToString());
        }

        public static bool IsFahrenheit()
        {
            return Value.Equals(WeatherHelper.TemperatureUnit.Fahrenheit.ToString());
        }
        #endregion
    }
}
