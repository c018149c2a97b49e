using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Stored flag: camera properties are read again before each capture; false when the key is absent.
    /// </summary>
    public class StabilityForceCameraPropertyRead
    {
        private const string ConfigKey = "Stability.ForceCameraPropertyRead";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
