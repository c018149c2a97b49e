/*
 * Persists whether liveview may use low resolution at 10x zoom. It reads false when the setting is
 * absent.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class LiveviewAllow10XLowResolution
    {
        private const string ConfigKey = "Liveview.Allow10xLowResolution";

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
