using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Settings of the text-file weather provider, one stored value per key: Filename, the
    /// 1-based start and length of each column (City1/City2, Temp1/Temp2, Hum1/Hum2) and Unit.
    /// A key never stored reads as an empty string.
    /// </summary>
    public class WeatherTextFileConfig
    {
        private const string ConfigKey = "Weather.TextFile.";

        public static string ValueForKey(string key)
        {
            return SettingManager.GetKeyValue(ConfigKey + key, "");
        }

        public static void SetValueForKey(string key, string value)
        {
            SettingManager.SetKeyValue(ConfigKey + key, value ?? "");
        }
    }
}
