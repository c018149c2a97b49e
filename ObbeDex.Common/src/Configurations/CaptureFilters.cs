/*
 * Persists the capture filter setting as a string under a public key. An empty string is returned
 * when nothing is stored.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class CaptureFilters
    {
        public const string ConfigKey = "Capture.Filters";

        public static string Value
        {
            get
            {
                var value = SettingManager.GetKeyValue(ConfigKey, "");
                return value;
            }
            set
            {
                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }


    }
}
