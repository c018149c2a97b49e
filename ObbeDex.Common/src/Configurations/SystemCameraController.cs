/*
 * Stores the chosen camera controller name, default "Canon", and on read also handles a leftover
 * Simulator setting key.
 */
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Configurations
{
    public class SystemCameraController
    {
        private const string ConfigKey = "CameraController";

        public static string Value
        {
            get
            {
				var value = SettingManager.GetKeyValue(ConfigKey, "Canon");

				// When the Simulator key exists it is removed, the value just read is written
				// back, and the guider controller becomes "PHD"; once the key is gone later reads
				// skip this branch.
				if (SettingManager.ContainKey("Simulator"))
				{
				    SettingManager.RemoveKey("Simulator");
					Value=value;
					SystemGuiderController.Value = "PHD";
				}

				return value;
            }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
