/*
 * Builds the metadata tool's -config argument, which names a configuration file, e.g. " -config
 * my.cfg ", padded with a space on both sides. Only one instance is allowed, and its Order is 0,
 * lower than the tag-exclusion option's 10.
 */
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions {
    /// <summary>
    /// -config CONFIGFILE
    /// https://github.com/exiftool/exiftool/blob/master/t/ExifTool_config 
    /// </summary>
    public class ConfigFileOption : ICommandlineOption {
        public string ConfigFile { get; set; }

        #region ICommandlineOption Implementation
        public string OptionName {
            get {
                return CommandlineOption.ConfigFile;
            }
        }

        public bool AllowMultiple {
            get {
                return false;
            }
        }

        public int Order {
            get {
                return 0;
            }
        }

        public ConfigFileOption(string configFile) {
            ConfigFile = configFile;
        }

        public string GetCommandlineValue(){
            return string.Format(" -config {0} ", ConfigFile);
            }
        #endregion
    }
}
