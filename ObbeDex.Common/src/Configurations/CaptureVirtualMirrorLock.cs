/*
 * Persists the capture virtual mirror lock flag as a boolean setting under one key, read with
 * false as the default.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class CaptureVirtualMirrorLock
    {
        private const string ConfigKey = "Capture.VirtualMirrorLock";

        public static bool Value
        {
            get => SettingManager.GetKeyValue(ConfigKey, false);
            set => SettingManager.SetKeyValue(ConfigKey, value);
        }
    }
}
