/*
 * Unit tests for shared helpers: skin registration, licence validation and edition-based features,
 * parsing exiftool text, StarHD pixel processing, formatting of telescope angles, and building
 * capture file names from a template. Tests that change global state, such as the licence
 * instance, the forced-classic flag or the file name template, save it first and restore it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exif;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Common.Skins;
using Xunit;

namespace ObbeDex.Tests.Common
{
	public class CommonTests
	{
		[Fact]
		public void SkinRegistryIsFoundAndListedWithoutTheNightVisionSkin()
		{
			Register.Execute();

			var registered = RegisteredProviders.Get(typeof(ISkinPlus)).Select(p => p.Key).ToList();
			var listed = SkinPlusRegistry.GetRegisteredProviders().Select(p => p.Key).ToList();

			// The night vision skin is registered but must not appear in the list the registry
			// offers.
			Assert.Contains(SkinPlusRegistry.NightVisionKey, registered);
			Assert.Equal(new[] { "Aquamarine", "Green", "Khaki", "LightPink", "LightSteelBlue", "Pink", "Silver", "White", "Yellow" },
			             listed.OrderBy(k => k));
		}

		[Fact]
		public void LicenceCheckRefusesWithoutAStoredKey()
		{
			// The cached licence and both stored keys are cleared, so validation has nothing to
			// read.
			BackyardContext.LicenseInstance = null;
			SettingManager.RemoveKey(LicenceValidator.SerialNumberKey);
			SettingManager.RemoveKey(LicenceValidator.ActivationKeyKey);

			Assert.Throws<LicenseNotValidException>(() => LicenceValidator.Validate());
			// A failed validation leaves no licence instance behind.
			Assert.Null(BackyardContext.LicenseInstance);
		}

		[Fact]
		public void FeaturesFollowTheEditionUnlessClassicIsForced()
		{
			var forced = SystemForceClassicEditionDisplay.Value;
			try
			{
				SystemForceClassicEditionDisplay.Value = false;
				BackyardContext.LicenseInstance = new LicenseInstance { Edition = "x" };
				Assert.True(Features.HasAccess(Feature.ImageSaveExifTextFile));
				Assert.False(Features.HasAccess(Feature.IntegrationAscom));

				BackyardContext.LicenseInstance = new LicenseInstance { Edition = "ca" };
				Assert.True(Features.HasAccess(Feature.IntegrationAscom));
				Assert.False(Features.HasAccess(Feature.ImageCreateTiffImageFile));

				BackyardContext.LicenseInstance = new LicenseInstance { Edition = "U" };
				Assert.True(Features.HasAccess(Feature.ImageCreateTiffImageFile));

				SystemForceClassicEditionDisplay.Value = true;
				// Forcing the classic display overrides the edition, even the one that just
				// allowed TIFF.
				Assert.False(Features.HasAccess(Feature.ImageCreateTiffImageFile));
				Assert.Equal(SystemText.Label_ClassicEdition, BackyardContext.LicenseInstance.EditionDescr);
			}
			finally
			{
				SystemForceClassicEditionDisplay.Value = forced;
				BackyardContext.LicenseInstance = null;
			}
		}

		[Fact]
		public void ExiftoolOutputIsParsedIntoFilesGroupsTagsAndValues()
		{
			// Lines starting with ======== open a new file; other lines are group, tag and value
			// separated by tabs, and the trailing summary line is not data.
			const string twoFiles = "======== /images/a.CR2\nExifTool\tExifTool Version Number\t12.57\nEXIF\tISO\t800\n" +
			                        "XMP\tBackyard Camera\tCanon 5D\tMark II\n======== b.jpg\nEXIF\tISO\t1600\n    2 image files read\n";
			// Without a header line, the file name is built from the Directory and File Name tags,
			// giving /images/c.jpg.
			const string oneFile = "File\tFile Name\tc.jpg\r\nFile\tDirectory\t/images\r\nEXIF\tExposure Time\t30\r\n";

			var files = new ExifToolResultProcessor(twoFiles).GetExifFilesFromResults().ToList();
			var single = new ExifToolResultProcessor(oneFile).GetExifFilesFromResults().Single();

			Assert.Equal(new[] { "/images/a.CR2", "b.jpg" }, files.Select(f => f.FileName));
			// The version, ISO and camera lines give three entries; the summary line adds none.
			Assert.Equal(3, files[0].GetAllData().Count());
			Assert.Equal("800", files[0].GetDataForGroup("EXIF").Single().Value);
			var camera = files[0].GetDataForTag("Backyard Camera").Single();
			Assert.Equal("XMP", camera.Group);
			// The value keeps any further tabs after the tag.
			Assert.Equal("Canon 5D\tMark II", camera.Value);
			Assert.Equal("1600", files[1].GetDataForTag("ISO").Single().Value);
			Assert.Equal("/images/c.jpg", single.FileName);
			Assert.Equal("30", single.GetDataForTag("Exposure Time").Single().Value);
		}

		[Fact]
		public void StarHdTurnsEveryPixelGreyWhenRowsArePadded()
		{
			// 24 bpp rows two pixels wide take 6 bytes, padded to a stride of 8.
			using (var bitmap = new Bitmap(2, 3, PixelFormat.Format24bppRgb))
			{
				for (var y = 0; y < 3; y++)
					for (var x = 0; x < 2; x++)
						bitmap.SetPixel(x, y, Color.FromArgb(200, 10, 50));

				// All six pixels are checked, including the last one of each row, which lies just
				// before the padding.
				Assert.True(ImageHelper.StarHD(bitmap, true, 0, 0, false));

				for (var y = 0; y < 3; y++)
					for (var x = 0; x < 2; x++)
						Assert.Equal(Color.FromArgb(197, 197, 197).ToArgb(), bitmap.GetPixel(x, y).ToArgb());
			}
		}

		[Fact]
		public void TelescopeAnglesCarryRoundedSecondsIntoMinutesAndDegrees()
		{
			// Hours are split into hours, minutes and seconds: 10.5 gives 10:30:00.
			Assert.Equal("10:30:00", TelescopePropertyChangedArgs.ConvertToMinutes(10.5));
			// 10.99999 h is 10 h 59 min 59.964 s; the seconds round to 60 and carry into minutes
			// and then hours.
			Assert.Equal("11:00:00", TelescopePropertyChangedArgs.ConvertToMinutes(10.99999));
			// The same carry applies to negative degrees, turning -45°59'59.9964" into -46°00'00".
			Assert.Equal("-46°00'00\"", TelescopePropertyChangedArgs.ConvertToDegrees(-45.999999));
		}

		[Fact]
		public void CaptureFileNameFollowsTheTemplateRules()
		{
			// The template is a global setting, so the original is saved and restored in finally.
			var template = CaptureFileNameTemplate1.Value;
			var image = Path.Combine(Path.GetTempPath(), "IMG_0001.CR2");
			File.WriteAllBytes(image, new byte[0]);
			try
			{
				// Tokens are separated by |, each with the text that follows it.
				CaptureFileNameTemplate1.Value = "<target>_|<frametype>_|<duration>s_|<iso>iso_|<fstop>_|<temperature>_|<filter>_|<fwhm>fwhm_|||";
				// No temperature or filter is supplied, so those tokens stay empty.
				var properties = new List<KeyValuePair<FileNamePropertyEnum, string>>
				{
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Target, "M42"),
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.FrameType, "LIGHT"),
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Tv, "BULB"),
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.BulbDuration, "120.6"),
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Iso, "800"),
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Av, "5.6"),
					new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Fwhm, "2,5"),
				};

				// Bulb frames take the rounded bulb duration, decimal marks become hyphens and the
				// underscores of empty tokens collapse.
				Assert.Equal("M42_LIGHT_121s_800iso_5-6_2-5fwhm.CR2", FileHelper.FileNameCAPTURE(image, properties, true));
			}
			finally
			{
				CaptureFileNameTemplate1.Value = template;
				File.Delete(image);
			}
		}
	}
}
