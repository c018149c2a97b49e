using System.IO;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Folder where capture plans are saved and loaded. Defaults to a PLANS subfolder of the
    /// download folder; the folder is created on read.
    /// </summary>
    public class CaptureImagePlanFolder
    {
        private const string ConfigKey = "Capture.ImagePlanFolder";

        public static string Value
        {
            get
            {
                var result = SettingManager.GetKeyValue(ConfigKey, Path.Combine(CaptureImageDownloadFolder.Value, "PLANS"));

                if (!Directory.Exists(result)) Directory.CreateDirectory(result);

                return result;
            }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
