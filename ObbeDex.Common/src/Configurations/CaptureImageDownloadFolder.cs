/*
 * Resolves the folder that capture images are downloaded to, defaulting to a subfolder of the
 * user's Pictures folder, and creates the folder if it is missing. If checking or creating the
 * stored folder throws, the error is logged, the setting is overwritten with the default path, and
 * the default folder is created and returned instead.
 */
using System;
using System.IO;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Common.Configurations
{
	public class CaptureImageDownloadFolder
	{
		private const string ConfigKey = "Capture.ImageDownloadFolder";

		public static string Value
		{
			get
			{
				string defaultImageDownloadFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), BackyardContext.ImageFolderBase);

				// retrieve the image location path from the settings but fall-back onto the default location
				var imagesFolder = SettingManager.GetKeyValue(ConfigKey, defaultImageDownloadFolder);
				try
				{
					if (!Directory.Exists(imagesFolder))
					{
						Directory.CreateDirectory(imagesFolder);
					}
				}
				catch (Exception e)
				{
					Logger.LogError("BackyardEOS image download not found, reset to default folder location");
					Logger.LogError(e);
					Value = defaultImageDownloadFolder;
					imagesFolder = defaultImageDownloadFolder;
					// This second attempt is outside the try block, so a failure here propagates
					// to the caller.
					if (!Directory.Exists(defaultImageDownloadFolder))
					{
						Directory.CreateDirectory(defaultImageDownloadFolder);
					}
				}

				return imagesFolder;
			}
			set
			{
				SettingManager.SetKeyValue(ConfigKey, value);
			}
		}
	}
}
