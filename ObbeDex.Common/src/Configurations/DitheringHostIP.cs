/*
 * Stores the host name or address used for dithering in the settings store, read back as
 * "localhost" when the key is absent.
 */
using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class DitheringHostIP
    {
        //  _BVR_ - Binary Version: 0, 5, 58, 2
        const string ConfigKey = "Dither.HostIP";

        // the value replaces "localhost"
        public static string Value {
            get { return SettingManager.GetKeyValue(ConfigKey, "localhost"); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
