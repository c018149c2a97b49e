/*
 * Reads and writes the capture file-name template setting. The getter falls back to a built-in
 * template when the stored value is null or is malformed.
 */
using System.Linq;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
	public class CaptureFileNameTemplate1
	{
		private const string ConfigKey = "Capture.FileNameTemplate1";

		public static string Value
		{
			get
			{
				// Target_LIGHT_Temp_Iso_Seconds_Fstop_Temp
				string result = SettingManager.GetKeyValue(ConfigKey, "<target>_|<frametype>_|<duration>s_|<iso>iso_|<fstop>_|<temperature>_|<filter>_|<stdev>stdev_|||<timestamp>");

				bool invalidResult = false;
				// The default has ten '|' separators, so it splits into eleven pieces, two of them
				// empty; any other count is treated as malformed.
				invalidResult |= (result == null || result.Split('|').Count() != 11);

				if (invalidResult)
				{
					result = "<target>_|<frametype>_|<duration>s_|<iso>iso_|<fstop>_|<temperature>_|<filter>_|<stdev>stdev_|||<timestamp>";
				}

				return result;
			}
			set
			{
				SettingManager.SetKeyValue(ConfigKey, value);
			}
		}
	}
}
