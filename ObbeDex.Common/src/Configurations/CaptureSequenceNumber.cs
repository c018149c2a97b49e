// * Update log
// @038   : create

using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class CaptureSequenceNumber
    {
        const string ConfigKey = "Capture.SequenceNumber";

        public static int Value {
            // Clamped to 0 through 999999 on read; the setter is private, so changes go only
            // through IncrementValue or ResetZero.
            get { return Math.Min(Math.Max(SettingManager.GetKeyValue(ConfigKey, 0), 0), 999999); }
            private set { SettingManager.SetKeyValue(ConfigKey, value); }
        }

        /// <summary>
        /// Reading this property advances and saves the counter: 41 becomes 42 and the property
        /// returns "000042". After 999999 it wraps to 1, not 0.
        /// </summary>
        public static string IncrementValue
        {
            get {
                int val = Value;
                val++;

                if(val > 999999){
                    val = 1;
                }

                Value = val;
                return string.Format("{0:000000}", Value);
            }
        }

        public static void ResetZero() {
            Value = 0;
        }
    }
}
