/*
 * Persists a boolean capture setting through SettingManager under its key; when nothing has been
 * saved yet, reading it returns false.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class CaptureCableForceUse
    {
        private const string ConfigKey = "Capture.Cable.ForceUse";
 
        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
