/*
 * Chooses an AVI encoder for building movies and lists a folder's frame images in name order.
 * GetEncoder prefers the VirtualDub-named provider when it is registered, and otherwise falls back
 * to the ByteScout-named one, warning the user and attempting registration if needed. GetFiles
 * uses the first image extension in its priority list that has any files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObbeDex.Common.Configurations;
using System;

namespace ObbeDex.Common.Video
{
	public class VideoHelper
	{
		/// <summary>
		/// Member names double as container instance keys through ToString, so renaming a member
		/// changes which instance is resolved.
		/// </summary>
		public enum EncoderEnum : uint
		{
			ByteScout = 0,
			VirtualDub = 1,
			JpgOnly = 2
		}

		public static IAviEncoderProvider GetEncoder()
		{
			var virtualEncoder = StructureMap.ObjectFactory.GetNamedInstance<IAviEncoderProvider>(EncoderEnum.VirtualDub.ToString());
			if (virtualEncoder != null &&
				virtualEncoder.IsRegistered())
			{
				return virtualEncoder;
			}

			var encoder = StructureMap.ObjectFactory.GetNamedInstance<IAviEncoderProvider>(EncoderEnum.ByteScout.ToString());
            // The user is warned before registration is attempted with Register(false). The result
            // is then rechecked, and null is returned if the encoder is still unregistered, so
            // callers must handle null.
            if (!encoder.IsRegistered())
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} needs to register it's native AVI encoder in order to create AVI movies." + Environment.NewLine + Environment.NewLine + "Administrator privileges is required for this registration." + Environment.NewLine + Environment.NewLine + "If you get a Windows security warning you MUST accept it otherwise {0} will NOT be able to create AVI movies." + Environment.NewLine + Environment.NewLine + "This registration is only required once and you will not get subsequent request to register the AVI encoder." + Environment.NewLine + Environment.NewLine + "Thank you for your continued support and interest.", BackyardContext.ApplicationName), "WARNING", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                encoder.Register(false);
            }
			return encoder.IsRegistered() ? encoder : null;
		}

		public static List<string> GetFiles(string folder)
		{
			// Priority is bmp, then jpg, then jpeg; if any .bmp exists, JPEGs in the same folder
			// are ignored. On Windows a three-letter pattern like "*.jpg" also matches ".jpeg"
			// files. The method returns null, not an empty list, when nothing is found.
			string[] files = Directory.GetFiles(folder, "*.bmp");
			if (files.Length > 0) return OrderedFiles(files);

			files = Directory.GetFiles(folder, "*.jpg");
			if (files.Length > 0) return OrderedFiles(files);

			files = Directory.GetFiles(folder, "*.jpeg");
			if (files.Length > 0) return OrderedFiles(files);
			
			return null;
		}

		/// <summary>
		/// Sorts by file name without extension using the default string comparison, so "frame10"
		/// comes before "frame2". Equal names keep their original order.
		/// </summary>
		private static List<string> OrderedFiles(string[] files)
		{
			return files.OrderBy(Path.GetFileNameWithoutExtension).ToList();
		}
	}
}
