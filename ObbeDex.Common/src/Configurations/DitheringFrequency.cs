/*
 * Reads and writes the stored dithering frequency. Reads are clamped to 1..10, so a stored 0 reads
 * as 1, a stored 25 reads as 10, and an unset key reads as 1.
 */
using System;

namespace ObbeDex.Common.Configurations
{
	public class DitheringFrequency
	{
		private const string ConfigKey = "Dither.Frequency";

		public static int Value
		{
			get { return Math.Min(Math.Max(ObbeDex.Basics.Configurations.SettingManager.GetKeyValue(ConfigKey, 1), 1), 10); }
			set { ObbeDex.Basics.Configurations.SettingManager.SetKeyValue<int>(ConfigKey, value); }
		}
	}
}
