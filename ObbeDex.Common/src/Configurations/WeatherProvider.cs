/*
 * Holds the stored choice of weather source and answers, for each source, whether it may be used.
 * The stored string defaults to "Auto". Each Is* check rereads it and compares without regard to
 * case, so "Auto" makes every source eligible and "None" or an unknown value makes none eligible.
 * Items supplies the selectable keys with their display texts.
 */
namespace ObbeDex.Common.Configurations
{
    using System;
    using System.Collections.Generic;
    using ObbeDex.Basics.Configurations;
    using ObbeDex.Common.Localization;

    public class WeatherProvider
    {
        public const string CELSUIS = "Celsius";
        public const string FAHRENHEIT = "Fahrenheit";

        public const string PROVIDER_AUTO = "Auto";
        public const string PROVIDER_YAHOO = "Yahoo";
        public const string PROVIDER_TEMPERHUM = "TEMPerHUM";
        public const string PROVIDER_TEXTFILE = "Text";

        private const string ConfigKey = "Weather.Provider";
        /// <summary>
        /// The raw string saved under ConfigKey, not checked against the PROVIDER constants on read
        /// or write.
        /// </summary>
        public static string Value
        {
            get
            {
                return SettingManager.GetKeyValue(ConfigKey, PROVIDER_AUTO);
            }
            set
            {
                SettingManager.SetKeyValue(ConfigKey, value);
            }
        }

        public static List<KeyValuePair<string, string>> Items
        {
            get
            {
                // A new list is built on each access. "None" has an empty display text, and Auto
                // and Text use localized labels.
                return new List<KeyValuePair<string, string>>()
                    {
                        new KeyValuePair<string, string>("None", ""),
                        new KeyValuePair<string, string>(PROVIDER_AUTO, SystemText.Value_AutoDetect),
                        new KeyValuePair<string, string>(PROVIDER_TEMPERHUM, PROVIDER_TEMPERHUM),
                        new KeyValuePair<string, string>(PROVIDER_YAHOO, PROVIDER_YAHOO),
                        new KeyValuePair<string, string>(PROVIDER_TEXTFILE, SystemText.Value_TextFile)
                    };
            }
        }

        public static bool IsYahoo()
        {
            // Can only use yahoo if the weather id is set
            var enabled = false;
            enabled |= Value.Equals(PROVIDER_YAHOO, StringComparison.InvariantCultureIgnoreCase);
            enabled |= Value.Equals(PROVIDER_AUTO, StringComparison.InvariantCultureIgnoreCase);

            // Yahoo also needs a non-empty WOEID setting, so with "Auto" and no WOEID this returns
            // false while the other two checks still return true.
            enabled &= WeatherYahooWOEID.Value.Length > 0;
            return enabled;
        }

        public static bool IsTEMPerHUM()
        {
            var enabled = false;
            enabled |= Value.Equals(PROVIDER_TEMPERHUM, StringComparison.InvariantCultureIgnoreCase);
            enabled |= Value.Equals(PROVIDER_AUTO, StringComparison.InvariantCultureIgnoreCase);
            return enabled;
        }

        public static bool IsTextFileDelimited()
        {
            var enabled = false;
            enabled |= Value.Equals(PROVIDER_TEXTFILE, StringComparison.InvariantCultureIgnoreCase);
            enabled |= Value.Equals(PROVIDER_AUTO, StringComparison.InvariantCultureIgnoreCase);
            return enabled;
        }
    }
}
