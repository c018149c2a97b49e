/*
 * Reads and writes the live view throttle setting through SettingManager, plus a separate
 * unpersisted static value.
 */
using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class LiveviewThrottle
    {
        /// <summary>
        /// Config key
        /// </summary>
        private const string ConfigKey = "Liveview.Throttle";

        /// <summary>
        /// Reads liveview throttle setting
        /// </summary>
        public static int Value
        {
            // The stored value defaults to 50 and is clamped on read to 1..500, so a stored 0
            // reads as 1 and 900 reads as 500; the setter stores unclamped values.
            get { return Math.Min(Math.Max(SettingManager.GetKeyValue<int>(ConfigKey, 50), 1), 500); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }

    public class LiveviewThrottleInternal
    {
        public static int Value { get; set; }
    }
}
