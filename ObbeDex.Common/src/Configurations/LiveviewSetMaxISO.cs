using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Stored flag: live view raises the camera to its brightest setting; false when the key is absent.
    /// </summary>
    public class LiveviewSetMaxISO
    {
        private const string ConfigKey = "Liveview.SetMaxISO";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
