/*
 * Converts temperatures between Celsius and Fahrenheit, parses numeric text, and keeps one shared
 * static snapshot of the current weather. Readings are written through the setters. While IsBlank
 * is set, every getter returns zero or an empty string in place of the stored values.
 * CalculateDewPoint switches the snapshot to Celsius before deriving the dew point. Log writes the
 * rounded values to the log and, when the logger feature is licensed, appends to a capped text
 * file in the capture download folder.
 */
namespace ObbeDex.Common.Helpers
{
    using System;
    using System.IO;
    using System.Linq;

    using ObbeDex.Basics.Diagnostics;
    using ObbeDex.Basics.Extensions;
    using ObbeDex.Common.Security;


    public class WeatherHelper
    {
        /// <summary>
        /// Converts the C to F.
        /// </summary>
        /// <param name="degrees">The degrees.</param>
        /// <returns></returns>
        public static double ConvertCtoF(double degrees)
        {
            // Example: 20 becomes 20 * 1.8 + 32 = 68.
            return degrees * 1.8d + 32;
        }

        /// <summary>
        /// Converts the F to C.
        /// </summary>
        /// <param name="degrees">The degrees.</param>
        /// <returns></returns>
        public static double ConvertFtoC(double degrees)
        {
            return (degrees - 32) / 1.8d;
        }

        public static double ConvertToDouble(string value)
        {
            // Commas and dots both act as the decimal separator, and only the first digit after it
            // is kept, so "21,57" yields 21 + 0.5 = 21.5. Text with nothing after the separator
            // fails in Substring.
            var split = value.Trim().Replace(",", ".").Split('.');
            double d = Convert.ToDouble(split[0]);
            if (split.Count() > 1)
            {
                var dp = Convert.ToDouble(split[1].Substring(0, 1)) / 10;
                // The tenth is added or subtracted according to the sign of the text, not of d, so
                // "-0.5" gives -0 - 0.5 = -0.5 even though the integer part is zero.
                if (value.Trim().StartsWith("-"))
                {
                    d -= dp;
                }
                else
                {
                    d += dp;
                }
            }
            return d;
        }

        public enum TemperatureUnit
        {
            Celsius,
            Fahrenheit
        }

        public static class CurrentConditions
        {
            private static bool _isBlank = true;
            private static DateTime _lastRead = DateTime.Now;

            public static bool IsBlank
            {
                get
                {
                    return _isBlank;
                }
                set
                {
                    // Every assignment, true or false, stamps LastRead with the current time.
                    _isBlank = value;
                    _lastRead = DateTime.Now;
                }
            }

            public static void Log()
            {
                Logger.LogInfo(string.Format("Provider({0}), Temperature({1}), Humitidy({2}), DewPoint({3})",
                    Provider,
                    TemperatureStringRounded,
                    HumidityStringRounded,
                    DewPointStringRounded)
                    );
                try
                {
                    // The log line above is always written; appending to the file below needs the
                    // temperature logger feature.
                    if (!Features.HasAccess(Feature.WeatherCenterTemperatureLogger))
                    {
                        return;
                    }

                    var filename = Path.Combine(Configurations.CaptureImageDownloadFolder.Value, "WeatherLog.txt");

                    var exists = File.Exists(filename);
                    using (var writer = File.AppendText(filename))
                    {
                        // The header row is written only when the file did not exist before this
                        // append.
                        if (!exists)
                        {
                            writer.WriteLine(string.Format("{0,18} {1,8} {2,8} {3,8}   {4}",
                                "DATE".PadRight(18), "TEMP", "HUM", "DEW", "PROVIDER"));
                        }
                        writer.WriteLine(string.Format("{0,18} {1,8} {2,8} {3,8}   {4}",
                            FileHelper.DateYMDHMS(), TemperatureString, HumidityString, DewPointString, Provider));
                    }

                    var maxLines = 500 + 1;
                    // Once the file passes 501 lines it is read back, the header at index 0 is
                    // kept, older rows are dropped, and the file is rewritten.
                    if (File.ReadLines(filename).Count() > maxLines)
                    {
                        //leave out the 2 title lines + potential extra line from first log writing.
                        var lines = System.IO.File.ReadAllLines(filename).ToList();
                        lines.RemoveAt(1);
                        lines.RemoveRange(11, lines.Count - maxLines);
                        System.IO.File.WriteAllLines(filename, lines.ToArray());
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while writing or trimming the file is logged and not rethrown.
                    Logger.LogError(ex);
                }
            }

            /// <summary>
            /// Converts to C.
            /// </summary>
            public static void ConvertToC()
            {
                // Returns early when the snapshot is already in Celsius, so repeated calls do not
                // convert twice. Humidity is a percentage and is left as it is.
                if (Unit != TemperatureUnit.Fahrenheit)
                {
                    return;
                }

                _temperature = ConvertFtoC(_temperature);
                _dewpoint = ConvertFtoC(_dewpoint);
                Unit = TemperatureUnit.Celsius;
            }

            /// <summary>
            /// Converts to F.
            /// </summary>
            public static void ConvertToF()
            {
                // Same guard for Fahrenheit. Temperature and dew point are converted together so
                // both keep the same unit.
                if (Unit != TemperatureUnit.Celsius)
                {
                    return;
                }

                _temperature = ConvertCtoF(_temperature);
                _dewpoint = ConvertCtoF(_dewpoint);
                Unit = TemperatureUnit.Fahrenheit;
            }

            /// <summary>
            /// Calculates the dew point.
            /// The dewpoint is calculated using the value for temperature in Celsius and humidity in percentage 0-100.
            /// The values are always converted to Celsius prior to calculation of the dew point.
            /// </summary>
            public static void CalculateDewPoint()
            {
                // Leaves the snapshot in Celsius afterwards, so callers that want Fahrenheit must
                // call ConvertToF again.
                ConvertToC();
                try
                {
                    // Worked example: 20 C and 50 % give 0.66077 + 0.58298 - 0.30103 = 0.94272.
                    // Then (0.94272 - 0.66077) * 237.3 / (8.16077 - 0.94272) comes to about 9.3 C.
                    var result = (decimal)(0.66077 + 7.5 * _temperature / (237.3 + _temperature) + (Math.Log10(_humidity) - 2));
                    _dewpoint = ((double)result - 0.66077d) * 237.3d / (8.16077d - (double)result);
                }
                catch (Exception e)
                {
                    // A humidity of zero or below makes Log10 return negative infinity or NaN. The
                    // decimal cast then throws OverflowException, which lands here and sets the
                    // dew point to 0.
                    _dewpoint = 0;
                    Logger.LogError(e);
                }
            }

            #region Properties

            public static bool IsValid
            {
                get { return !IsBlank; }
            }

            public static DateTime LastRead
            {
                get { return _lastRead; }
            }

            public static string Provider
            {
                get { return IsBlank ? "" : _provider.Trim(); }
                set { _provider = value; }
            }

            public static string Location
            {
                get { return IsBlank ? "" : _location.Trim(); }
                set { _location = value; }
            }
            
            public static TemperatureUnit Unit
            {
                get { return _unit; }
                set { _unit = value; }
            }

            private static string _provider = "";
            private static string _location = "";
            private static TemperatureUnit _unit = TemperatureUnit.Celsius;
            private static double _temperature = -100d, _humidity = -100d, _dewpoint = -100d;

            public static double Temperature
            {
                get { return IsBlank ? default(double) : _temperature; }
                set { _temperature = value; }
            }

            public static double Humidity
            {
                get { return IsBlank ? default(double) : _humidity; }
                set { _humidity = value; }
            }

            public static double DewPoint
            {
                // Read-only: the dew point is set only by CalculateDewPoint, ConvertToC and
                // ConvertToF.
                get { return IsBlank ? default(double) : _dewpoint; }
            }

            public static string TemperatureString
            {
                // The unit suffix is the lowercased first letter of the enum name, so 21.46 in
                // Celsius reads "21.5c".
                get { return IsBlank ? "" : string.Format("{0:0.0}{1}", _temperature, Unit.ToString().Substring(0, 1).ToLower()); }
            }

            public static string TemperatureStringRounded
            {
                // Math.Round rounds half to even here, so 20.5 becomes "20c" and 21.5 becomes
                // "22c".
                get { return IsBlank ? "" : string.Format("{0:0}{1}", Math.Round(_temperature,0), Unit.ToString().Substring(0, 1).ToLower()); }
            }

            public static string HumidityString
            {
                get { return IsBlank ? "" : string.Format("{0:0.0}%", _humidity); }
            }

            public static string HumidityStringRounded
            {
                // Unlike HumidityString, this value has no percent sign; for example, 54.6 reads
                // "55".
                get { return IsBlank ? "" : string.Format("{0:0}", Math.Round(_humidity,0)); }
            }

            public static string DewPointString
            {
                get { return IsBlank ? "" : string.Format("{0:0.0}{1}", _dewpoint, Unit.ToString().Substring(0, 1).ToLower()); }
            }

            public static string DewPointStringRounded
            {
                get { return IsBlank ? "" : string.Format("{0:0}{1}", Math.Round(_dewpoint,0), Unit.ToString().Substring(0, 1).ToLower()); }
            }

            #endregion
        }
    }
}
