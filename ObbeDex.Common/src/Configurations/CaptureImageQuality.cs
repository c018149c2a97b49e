/*
 * Stores and lists the image quality used for captured photos. Value reads and writes one setting
 * under ConfigKey through SettingManager. Items supplies display-and-setting pairs for a chooser,
 * and the setting half of a chosen pair can be written straight back through Value.
 */
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.Configurations;

namespace ObbeDex.Common.Configurations
{
	/// <summary>
	/// Contains Configuration value of Image Quality
	/// </summary>
	public class CaptureImageQuality
	{
		/// <summary>
		/// In Camera Image Quality
		/// </summary>
		public const string IMAGEQUALITY_INCAMERA = "In-Camera";

		/// <summary>
		/// RAW Image Qulaity - Direct Select Images
		/// </summary>
		public const string IMAGEQUALITY_RAW = "RAW";

		/// <summary>
		/// RAW and JPG Image Quality - Direct Select Images
		/// </summary>
		public const string IMAGEQUALITY_RAWJPG = "RAW+JPG";

		/// <summary>
		/// JPG Image Quality
		/// </summary>
		public const string IMAGEQUALITY_JPG = "JPG";

		/// <summary>
		/// Standard JPG Image Quality
		/// </summary>
		public const string IMAGEQUALITY_sJPG = "sJPG";



		/// <summary>
		/// Key for Image Quality in Config File
		/// </summary>
		public const string ConfigKey = "Capture.ImageQuality";

		/// <summary>
		/// Value for Image Quality from config file
		/// </summary>
		public static string Value
		{
			// Hands SettingManager IMAGEQUALITY_RAW as the default argument for this key.
			get
			{
				return SettingManager.GetKeyValue(ConfigKey, IMAGEQUALITY_RAW);
			}
			// Writes the string exactly as given; nothing here checks it against the constants
			// above.
			set
			{
				SettingManager.SetKeyValue(ConfigKey, value);
			}
		}

		/// <summary>
		/// List of Items for Image Quality as KeyValue where
		/// Key is Display value and Value is Config setting value
		/// </summary>
		public static List<KeyValuePair<string, string>> Items
		{
			// Builds a new list on every get, so a caller that adds or removes entries does not
			// change what the next caller receives. In each pair the display text and the stored
			// value are the same string.
			get
			{
				return new List<KeyValuePair<string, string>>()
				{
					new KeyValuePair<string,string>(IMAGEQUALITY_INCAMERA,IMAGEQUALITY_INCAMERA),
					new KeyValuePair<string,string>(IMAGEQUALITY_RAW,IMAGEQUALITY_RAW),				
					new KeyValuePair<string,string>(IMAGEQUALITY_RAWJPG,IMAGEQUALITY_RAWJPG),
					new KeyValuePair<string,string>(IMAGEQUALITY_JPG,IMAGEQUALITY_JPG),
				};
			}
		}
	}
}
