using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    /// <summary>
    /// Stored flag: after a download an EXIF text file is written beside the image; false when the key is absent.
    /// </summary>
    public class ImageCreateExifTxtFile
    {
        private const string ConfigKey = "Image.CreateExifTxtFile";

        public static bool Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, false); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
