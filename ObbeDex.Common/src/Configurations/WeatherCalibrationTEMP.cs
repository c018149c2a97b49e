using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Offset added to every temperature a USB sensor reads; 0 when the key is absent.
    /// </summary>
    public class WeatherCalibrationTEMP
    {
        private const string ConfigKey = "Weather.CalibrationTEMP";

        public static double Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, 0D); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
