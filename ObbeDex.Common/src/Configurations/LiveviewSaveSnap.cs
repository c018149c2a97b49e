/*
 * Static property that reads and writes one boolean setting through SettingManager, with false
 * passed as the default on read.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class LiveviewSaveSnap
    {
        private const string ConfigKey = "Liveview.SaveSnap";
        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
