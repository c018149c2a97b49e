/*
 * Stores where captures are saved as one of three codes, and lists those codes with localized
 * labels for selection.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Configurations
{
    public class CaptureSaveTo
    {
        public const string SAVETO_PC = "PC";
        public const string SAVETO_CAMERA = "CARD";
        public const string SAVETO_BOTH = "PC+CARD";

        private const string ConfigKey = "Capture.SaveTo";

        public static string Value
        {
            // With no stored setting, saves go to the computer only.
            get { return SettingManager.GetKeyValue(ConfigKey, SAVETO_PC); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }

        /// <summary>
        /// Builds a new list on each access, pairing every code with its localized label, for
        /// example "CARD" with the save-to-camera text.
        /// </summary>
        public static List<KeyValuePair<string, string>> Items
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
            		{
            			new KeyValuePair<string, string>(CaptureSaveTo.SAVETO_PC, SystemText.Value_SaveToComputer),
            			new KeyValuePair<string, string>(CaptureSaveTo.SAVETO_CAMERA, SystemText.Value_SaveToCamera),
            			new KeyValuePair<string, string>(CaptureSaveTo.SAVETO_BOTH, SystemText.Value_SaveToComputerAndCamera),
            		};
            }
        }


        /// <summary>
        /// The comparison ignores case, so "card" counts as camera only while "PC+CARD" does not;
        /// saveto must not be null, since Equals is called on it.
        /// </summary>
        public static bool IsSaveToCameraOnly(string saveto)
        {
            return saveto.Equals(CaptureSaveTo.SAVETO_CAMERA, System.StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
