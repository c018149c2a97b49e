/*
 * Stores the UI culture code, default "en", and lists the selectable cultures for a language
 * picker.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemCulture
    {
        /// <summary>
        /// Public, so code outside this class can use the same setting key.
        /// </summary>
        public const string ConfigKey = "System.Culture";

        public static string Value
        {
            get { return SettingManager.GetKeyValue(ConfigKey, "en"); }
            set
            {
                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }

		/// <summary>
		/// Builds a new list on each access; each pair is a culture code and that language's native
		/// name, and the default "en" is among them, so a picker can match the stored value.
		/// </summary>
		public static List<KeyValuePair<string, string>> Items
        {
            get
            {
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string, string>("ca", "Català"),
					new KeyValuePair<string, string>("de", "Deutsch"),
					new KeyValuePair<string, string>("en", "English"),
					new KeyValuePair<string, string>("es", "Español"),
					new KeyValuePair<string, string>("it", "Italiano"),
					new KeyValuePair<string, string>("fr", "Français"),
					new KeyValuePair<string, string>("nl", "Nederlandse"),
					new KeyValuePair<string, string>("tr", "Türk"),
                    new KeyValuePair<string, string>("uk", "Українське"),
                    new KeyValuePair<string, string>("zh-CHS", "中文（简体）"),
				};
            }
        }
    }
}
