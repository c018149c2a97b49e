/*
 * Runs the image converters and the video encoder selection against real files in fresh temporary
 * folders. A blank raw file sized for a known camera is handed to every registered image
 * converter, which must write TIFF and FITS copies and leave the source folder untouched. A set of
 * generated frames is encoded after two tools are copied into the temp folder, and the resulting
 * AVI is checked for its frame count.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ObbeDex.AviEncoderProviders;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Common.Security;
using ObbeDex.Common.Video;
using ObbeDex.Tests.Modes;
using StructureMap;
using Xunit;

namespace ObbeDex.Tests.Converters
{
	public class ConverterTests
	{
		[Fact]
		public void RawFileIsConvertedToTiffAndFitsInTheDestinationFolder()
		{
			// The edition and both conversion settings are set before Register, so the converters
			// are active when resolved.
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P" };
			ImageConvertToRawTIFF.Value = true;
			ImageConvertToRawFITS.Value = true;
			Register.Execute();
			var source = NewFolder("raw");
			var destination = NewFolder("converted");
			// A Canon PowerShot SD300 raw file has no header: dcraw knows the camera by the file's size.
			var raw = Path.Combine(source, "IMG_0001.CRW");
			File.WriteAllBytes(raw, new byte[5298000]);

			foreach (var converter in ObjectFactory.GetAllInstances<IImageConverterProvider>())
				converter.Convert(raw, destination);

			Assert.True(File.Exists(Path.Combine(destination, "IMG_0001.TIFF")));
			Assert.True(File.Exists(Path.Combine(destination, "IMG_0001.FITS")));
			// The source folder must still contain only the raw file.
			Assert.Equal(new[] { raw }, Directory.GetFiles(source));
		}

		[Fact]
		public void VirtualDubIsPickedWhenItsToolsAreInTheTempFolder()
		{
			Register.Execute();
			var frames = WriteFrames(6);
			// Both tool files are copied from the test output folder into the temp base folder,
			// which is created if missing.
			var tools = new[] { "vdub.exe", "virtualdub.exe" }.Select(name => Path.Combine(Directory.CreateDirectory(TempBaseFolder.Value).FullName, name)).ToArray();
			try
			{
				foreach (var tool in tools)
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(tool)), tool, true);

				var encoder = VideoHelper.GetEncoder();
				encoder.Execute(frames, 3);

				Assert.IsType<AviEncoderVirtualDub>(encoder);
			}
			finally
			{
				// The tools are removed even when encoding fails, so later tests do not pick this
				// encoder.
				foreach (var tool in tools)
					File.Delete(tool);
			}
			// The AVI is written next to the frame folder and must hold all six frames, with no
			// job file left behind.
			Assert.Equal(6, PlanetaryDriftTests.FrameCount(frames + ".avi"));
			Assert.False(File.Exists(frames + ".job"));
		}

		private static string NewFolder(string name)
		{
			// A new GUID folder per call keeps runs apart.
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ObbeDex.Tests", Guid.NewGuid().ToString("N"), name)).FullName;
		}

		// Frames named as PlanetaryRecordingProcessor writes them, each a little different.
		private static string WriteFrames(int count)
		{
			var folder = NewFolder("Jupiter");
			for (var i = 1; i <= count; i++)
				using (var bitmap = new Bitmap(64, 48))
				using (var graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.Black);
					// The disc moves 4 pixels right per frame, so no two frames are equal; names
					// are six-digit numbers starting at 000001.jpg.
					graphics.FillEllipse(Brushes.Orange, i * 4, 10, 20, 20);
					bitmap.Save(Path.Combine(folder, i.ToString("D6") + ".jpg"), ImageFormat.Jpeg);
				}
			return folder;
		}
	}
}
