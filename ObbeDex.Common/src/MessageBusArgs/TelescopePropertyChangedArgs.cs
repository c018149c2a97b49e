/*
 * Carries a telescope property change as a string and formats coordinates. Decimal values become
 * hh:mm:ss or degree-minute-second text, and those strings can be turned into EXIF-friendly or
 * filename-friendly forms. The instance methods parse NewStringValue to a double and call the
 * static formatters.
 */
using System;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Extensions;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TelescopePropertyChangedArgs : MessageBusBaseArgs
    {

        public string NewStringValue { get; private set; }
        /// <summary>
        /// Indicate the type of message.
        /// </summary>
        public TelescopePropertyEnum Property { get; private set; }

        public TelescopePropertyChangedArgs(TelescopePropertyEnum property, string newstringvalue)
        {
            NewStringValue = newstringvalue;
            Property = property;
        }

        public string ConvertToMinutes()
        {
            return ConvertToMinutes(NewStringValue.ConvertToDouble());
        }

        public string ConvertToDegrees()
        {
            return ConvertToDegrees(NewStringValue.ConvertToDouble());
        }

        /// <summary>
        /// Splits a decimal into whole part, minutes and rounded seconds; the sign stays only on
        /// the whole part. Example: 12.5 gives "12:30:00", and -1.5 gives "-01:30:00".
        /// </summary>
        public static string ConvertToMinutes(double value)
        {
            var deg = Math.Truncate(value);
            var minPre = Math.Abs((value - deg) * 60);
            var min = Math.Truncate(minPre);
            var secPre = Math.Abs(Math.Round((minPre - min) * 60));
            // Rounding can reach 60; the carries roll it upward. Example: 1.99999 gives minutes 59
            // and seconds 60, then minutes 60, ending as "02:00:00".
            if (secPre >= 60) { secPre = 0; min++; }
            if (min >= 60) { min = 0; deg += Math.Sign(value); }

            return string.Format("{0:00}:{1:00}:{2:00}", deg, min, secPre);
        }

        /// <summary>
        /// Same arithmetic as ConvertToMinutes with degree, minute and second marks: 12.5 gives
        /// 12°30'00".
        /// </summary>
        public static string ConvertToDegrees(double value)
        {
            var deg = Math.Truncate(value);
            var minPre = Math.Abs((value - deg) * 60);
            var min = Math.Truncate(minPre);
            var secPre = Math.Abs(Math.Round((minPre - min) * 60));
            if (secPre >= 60) { secPre = 0; min++; }
            if (min >= 60) { min = 0; deg += Math.Sign(value); }

            return string.Format("{0:00}°{1:00}'{2:00}\"", deg, min, secPre);
        }

        /// <summary>
        /// Replaces ° with * and two single quotes with a double quote, then rewrites hh:mm:ss as
        /// hms. Example: "12:30:00" becomes "12h30m00s".
        /// </summary>
        public static string ConvertToExifFriendly(string value)
        {
            value = value.Replace("°", "*");
            value = value.Replace("''", "\"");
            value = ConvertRa(value);
            
            return value;
        }

        /// <summary>
        /// Reverses the EXIF marks: * becomes ° and a double quote becomes two single quotes, and
        /// colon times also become hms.
        /// </summary>
        public static string ConvertToFileNameFriendly(string value)
        {
            value = value.Replace("*", "°");
            value = value.Replace("\"", "''");
            value = ConvertRa(value);

            return value;
        }

        private static string ConvertRa(string value)
        {
            if (value.Contains(":"))
            {
                var values = value.Split(':');
                // Only exactly three colon-separated parts are rewritten; other colon strings pass
                // through unchanged.
                if (values.Length == 3)
                    value = string.Format("{0}h{1}m{2}s", values[0], values[1], values[2]);
            }
            return value;
        }
    }
}
