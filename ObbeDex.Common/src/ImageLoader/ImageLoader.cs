using System;
using System.Drawing;
using StructureMap;
using System.IO;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Common.ImageLoader
{
	public class ImageLoader
	{
		/// <summary>
		/// Returns null for an empty or missing path. Throws when no registered provider yields a
		/// bitmap.
		/// </summary>
		public static Bitmap Load(string fullpath, bool limitsize = true)
		{
			if (string.IsNullOrWhiteSpace(fullpath)) return null;
			if (!File.Exists(fullpath)) return null;
			var info = new FileInfo(fullpath);
			
			Bitmap bitmap = null;
			// Providers are tried in order. A failure is logged and the next one is tried, and the
			// first non-null bitmap is used.
			foreach (var provider in ObjectFactory.GetAllInstances<IImageLoaderProvider>())
			{
				try
				{
					bitmap = provider.Load(fullpath);
				}
				catch(Exception ex)
				{
					Logger.LogError(ex);
				}
				if (bitmap != null) break; // At this point we have the bitmap, now exit
			}
			
			if (bitmap == null) throw new CameraNotAbleToLoadImageException(new Exception(info.Name));
			return limitsize ? ReducedSize(bitmap) : bitmap;
		}

		private static Bitmap ReducedSize(Bitmap bitmap)
		{
			if (bitmap == null) return bitmap;
			// Images taller than 2596 are scaled to a height of 2596, keeping their aspect ratio.
			// For example, 5184x3456 becomes 3894x2596 and 2000x3000 becomes 1730x2596.
			if (bitmap.Height > 2596)
			{
				Size reducedSize = bitmap.Size;
				
				if (reducedSize.Height > 2596) reducedSize = new Size(reducedSize.Width * 2596 / reducedSize.Height, 2596);

				var reduced = new Bitmap(bitmap, reducedSize);
				bitmap.Dispose();
				bitmap = reduced;
			}
			return bitmap;
		}
	}
}
