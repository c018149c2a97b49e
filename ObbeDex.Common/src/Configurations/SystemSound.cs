/*
 * Stores the system sound mode as one of three strings and offers case-insensitive checks against
 * it. It also supplies mode/label pairs for a picker. Values written through the setter are not
 * validated, so an unknown string makes the On and Off checks false.
 */
using System.Collections.Generic;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Configurations
{
	public class SystemSound
	{
		public const string SOUND_ON = "On";
		public const string SOUND_OFF = "Off";
		public const string SOUND_ERROR = "Errors";


		private const string ConfigKey = "System.Sound";
		public static string Value
		{
			// An unset key yields "On".
			get { return Basics.Configurations.SettingManager.GetKeyValue<string>(ConfigKey, SOUND_ON); }
			set { Basics.Configurations.SettingManager.SetKeyValue<string>(ConfigKey, value); }
		}

		public static List<KeyValuePair<string, string>> Items
		{
			get
			{
				return new List<KeyValuePair<string, string>>
					{
						new KeyValuePair<string, string>(SOUND_ON, SystemText.Value_SoundOn),
						new KeyValuePair<string, string>(SOUND_OFF, SystemText.Value_SoundOff),
						new KeyValuePair<string, string>(SOUND_ERROR, SystemText.Value_SoundErrorOnly)
					};
			}
		}

		public static bool IsSoundOff()
		{
			return Value.Equals(SOUND_OFF, System.StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsSoundOn()
		{
			return Value.Equals(SOUND_ON, System.StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Returns true for both "On" and "Errors", so error-level sounds play in either mode.
		/// "Off" or any unrecognised value gives false.
		/// </summary>
		public static bool IsSoundErrors()
		{
			if (Value.Equals(SOUND_ON, System.StringComparison.InvariantCultureIgnoreCase)) return true;
			return Value.Equals(SOUND_ERROR, System.StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
