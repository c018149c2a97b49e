// * Update log
// @004   : optimized, made generic
// @002   : create
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObbeDex.Common.Helpers
{
    public class EnumHelper
    {
        public static List<KeyValuePair<T, string>> ConvertEnumToKvpList<T>()
        {
            // Pairs each value of enum T with its ToString name, in the order Enum.GetValues
            // returns them; T must be an enum type or GetValues throws.
            return Enum.GetValues(typeof(T)).Cast<T>().Select(ftenum => new KeyValuePair<T, string>(ftenum, ftenum.ToString())).ToList();
        }

        public static T ConvertStringToEnum<T>(string value)
        {
            // Names are matched ignoring case, so "bulb" finds a member printed as "Bulb"; Single
            // throws when no name matches.
            return ConvertEnumToKvpList<T>().Single(q => q.Value.Equals(value, StringComparison.InvariantCultureIgnoreCase)).Key;
        }

        public static string ConvertEnumToString<T>(T value) {
            return value.ToString();
        }
    }
}
