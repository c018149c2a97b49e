// * Update log
// @040   : create
using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class SystemAbortDelay
    {
        // BVR - Binary Version: 0, 6, 5, 1
        const string ConfigKey = "Stability.AbortDelay"; // skip name change

        /// <summary>
        /// The amount in seconds which will be the delay before a image capture sequence stops after u presses abort.
        /// </summary>
        public static int Value
        {
            // Reads default to 0 seconds and clamp to 0 through 10: a stored 15 reads as 10 and a
            // stored -3 as 0. The setter stores values unclamped.
            get { return Math.Min(Math.Max(SettingManager.GetKeyValue(ConfigKey, 0), 0), 10); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
