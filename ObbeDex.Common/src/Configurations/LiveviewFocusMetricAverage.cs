/*
 * Stores how many focus metric values live view averages, defaulting to 10.
 */
using System;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
    public class LiveviewFocusMetricAverage
    {
	    private const string ConfigKey = "Liveview.FocusMetricAverage";

	    public static int Value
        {
            // Reads are clamped to 0..50 while writes are stored as given, so a stored 80 reads
            // back as 50.
            get { return Math.Min(Math.Max(SettingManager.GetKeyValue(ConfigKey, 10), 0), 50); }
            set { SettingManager.SetKeyValue(ConfigKey, value); }
        }
    }
}
