/*
 * Conversions of setting and property text, read with the invariant culture. A text that does
 * not convert gives the default instead of throwing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format that never throws: a format the arguments do not fit is logged and
        /// returned unformatted, so "{1}" with one argument gives "{1}".
        /// </summary>
        public static string SafeFormat(this string format, params object[] args)
        {
            if (format == null) return string.Empty;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException ex)
            {
                Logger.LogError(ex);
                return format;
            }
        }

        /// <summary>
        /// "True"/"False" in any case; anything else is false.
        /// </summary>
        public static bool ConvertToBoolean(this string value)
        {
            bool result;
            return bool.TryParse((value ?? "").Trim(), out result) && result;
        }

        /// <summary>
        /// The first two whole numbers in the text, so "{X=10,Y=20}" and "10,20" both give
        /// (10, 20); Point.Empty when there are fewer than two.
        /// </summary>
        public static Point ConvertToPoint(this string value)
        {
            var numbers = Regex.Matches(value ?? "", @"-?\d+");
            if (numbers.Count < 2) return Point.Empty;

            return new Point(int.Parse(numbers[0].Value, CultureInfo.InvariantCulture), int.Parse(numbers[1].Value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A decimal text is rounded to the nearest whole number, so "85.6" gives 86. With clamp,
        /// a number beyond the int range gives int.MinValue or int.MaxValue instead of the default.
        /// </summary>
        public static int ConvertToInt32(this string value, int defaultvalue = 0, bool clamp = false)
        {
            double result;
            if (!double.TryParse((value ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return defaultvalue;

            result = Math.Round(result);
            if (result < int.MinValue || result > int.MaxValue)
            {
                if (!clamp) return defaultvalue;
                return result < int.MinValue ? int.MinValue : int.MaxValue;
            }
            return (int)result;
        }

        public static float ConvertToFloat(this string value, float defaultvalue = 0f)
        {
            float result;
            return float.TryParse((value ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultvalue;
        }

        /// <summary>
        /// A comma counts as the decimal mark, so "12,5" gives 12.5.
        /// </summary>
        public static double ConvertToDouble(this string value, double defaultvalue = 0d)
        {
            double result;
            return double.TryParse((value ?? "").Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultvalue;
        }
    }
}
