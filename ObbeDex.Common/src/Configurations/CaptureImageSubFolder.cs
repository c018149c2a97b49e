/*
 * Stores the capture image sub-folder choice as a string code under one settings key, lists the
 * selectable codes with localized labels, and reports which code is active. Value reads and writes
 * the setting directly. The IsFolder checks compare the stored code while ignoring case. A stored
 * code outside the list, like the default NONE, makes all four checks return false.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Configurations
{
    public class CaptureImageSubFolder
    {
        /// <summary>
        /// These codes are the strings that get persisted and compared, while the Items labels are
        /// only for display.
        /// </summary>
        private const string FolderNone = "NONE";
        private const string FolderLibrary = "LIBRARY";
        private const string FolderHdr = "HDR";
        private const string FolderDateTarget = "DATE-TARGET";
        private const string FolderTargetDate = "TARGET-DATE";
        private const string ConfigKey = "Capture.ImageSubFolder";

        public static string Value
        {
            // With NONE as the fallback, a missing setting reads as NONE and none of the IsFolder
            // checks match.
            get => SettingManager.GetKeyValue(ConfigKey, FolderNone);
            set => SettingManager.SetKeyValue(ConfigKey, value);
        }

        /// <summary>
        /// Each read builds a new list. NONE is paired with empty text, so it shows no label.
        /// </summary>
        public static List<KeyValuePair<string, string>> Items
        {
            get
            {
                return new List<KeyValuePair<string, string>>()
                       {
                           new KeyValuePair<string, string>(FolderNone, string.Empty),
                           new KeyValuePair<string, string>(FolderLibrary, SystemText.Value_LibraryStyle),
                           new KeyValuePair<string, string>(FolderHdr, SystemText.Value_HdrStyle),
                           new KeyValuePair<string, string>(FolderDateTarget, SystemText.Value_DateStyle),
                           new KeyValuePair<string, string>(FolderTargetDate, SystemText.Value_DateStyle2),
                       };
            }
        }

        /// <summary>
        /// The comparison is invariant and case-insensitive, so a stored "library" still matches.
        /// </summary>
        public static bool IsFolderLibrary() => Value.Equals(FolderLibrary, StringComparison.InvariantCultureIgnoreCase);

        public static bool IsFolderHDR() => Value.Equals(FolderHdr, StringComparison.InvariantCultureIgnoreCase);

        public static bool IsFolderDateTarget() => Value.Equals(FolderDateTarget, StringComparison.InvariantCultureIgnoreCase);

        public static bool IsFolderTargetDate() => Value.Equals(FolderTargetDate, StringComparison.InvariantCultureIgnoreCase);
    }
}
