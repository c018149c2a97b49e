/*
 * Static property that reads and writes one boolean setting through SettingManager, with true
 * passed as the default on read.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class CaptureProgressCenterBigDisplay
    {
        private const string ConfigKey = "Capture.ProgressCenterBigDisplay";
        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, true); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
