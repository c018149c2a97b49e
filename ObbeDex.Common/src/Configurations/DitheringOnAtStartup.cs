/*
 * Keeps whether dithering is on at startup as a boolean under Dither.OnAtStartup through
 * SettingManager, with false passed on reads.
 */
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
	public class DitheringOnAtStartup
	{
		#region Fields

		private const string ConfigKey = "Dither.OnAtStartup";

		#endregion

		#region Properties

		public static bool Value
		{
			get { return SettingManager.GetKeyValue(ConfigKey, false); }
			set { SettingManager.SetKeyValue(ConfigKey, value); }
		}

		#endregion
	}
}
