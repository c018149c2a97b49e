/*
 * Persists whether planetary recording skips AVI encoding. It reads false when nothing is stored.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class PlanetarySkipAviEncoding
    {
        private const string ConfigKey = "Planetary.SkipAviEncoding";

        public static bool Value
        {
            get
            {
                var value = SettingManager.GetKeyValue(ConfigKey, false);
                return value;
            }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
