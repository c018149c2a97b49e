/*
 * The program's working folders. TempBaseFolder is chosen by the user (Settings) and kept in the
 * settings store; the download and cache folders lie below it and exist whenever they are read.
 */
using System.IO;

namespace ObbeDex.Basics.Configurations
{
	public class TempBaseFolder
	{
		private const string ConfigKey = "System.TempFolder";

		public static string Value
		{
			get { return SettingManager.GetKeyValue(ConfigKey, Path.Combine(Path.GetTempPath(), "ObbeDex")); }
			set { SettingManager.SetKeyValue(ConfigKey, value); }
		}
	}

	public class TempDownloadFolder
	{
		public static string Value
		{
			get { return Directory.CreateDirectory(Path.Combine(TempBaseFolder.Value, "Download")).FullName; }
		}
	}

	public class TempCacheFolder
	{
		public static string Value
		{
			get { return Directory.CreateDirectory(Path.Combine(TempBaseFolder.Value, "Cache")).FullName; }
		}
	}
}
