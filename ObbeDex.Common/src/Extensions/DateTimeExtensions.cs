// * Update log
// @043   : create
using System;
using System.Globalization;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Common.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Builds year-month-day with month and day zero-padded to two digits, so March 5 gives
        /// month 03 and day 05; the year is not padded, and the default text is returned only if
        /// formatting throws.
        /// </summary>
        public static string ConvertToYMD(this DateTime date, string defaultvalue = "YYYY-MM-DD") {
            try
            {
                return string.Format("{0}-{1}-{2}", date.Year, date.Month.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'), date.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'));
            }
            catch (Exception x)
            {
                Logger.LogError(x);
            }

            return defaultvalue;
        }

        /// <summary>
        /// The default text is a template: HH, MM, SS and ttt are replaced by the zero-padded hour,
        /// minute, second and millisecond, so 7:04:09 with 5 ms gives 070409005. Other text is
        /// kept, and if anything throws, the partly replaced template is returned.
        /// </summary>
        public static string ConvertToHMS(this DateTime date, string defaultvalue = "HHMMSSttt") {
            try
            {
                defaultvalue = defaultvalue.Replace("HH", date.Hour.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'));
                defaultvalue = defaultvalue.Replace("MM", date.Minute.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'));
                defaultvalue = defaultvalue.Replace("SS", date.Second.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0'));
                defaultvalue = defaultvalue.Replace("ttt", date.Millisecond.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0'));
            }
            catch (Exception x)
            {
                Logger.LogError(x);
            }

            return defaultvalue;
        }
    }
}
