using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Stored flag: after a download the RAW image is converted to TIFF; false when the key is absent.
    /// </summary>
    public class ImageConvertToRawTIFF
    {
        private const string ConfigKey = "Image.ConvertToRawTIFF";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
