/*
 * Sends one downloaded JPEG through the download queue of a fresh Maestro. It then checks that the
 * image is renamed by the template, moved into a target and date subfolder, tagged and removed
 * from the temp download folder. The callback records the final path and any error and releases
 * the wait. The template and subfolder settings are restored before the assertions, so a failed
 * check does not leave them set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Orchestrator;
using Xunit;

namespace ObbeDex.Tests.Orchestrator
{
	public class DownloadQueueTests
	{
		[Fact]
		public void DownloadedImageIsRenamedByTheTemplateMovedAndTagged()
		{
			BackyardContext.ImageFolderBase = "ObbeDex";
			Register.Execute();
			var library = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ObbeDex.Tests", Guid.NewGuid().ToString("N"))).FullName;
			CaptureImageDownloadFolder.Value = library;
			CaptureImageSubFolder.Value = "TARGET-DATE";
			CaptureFileNameTemplate1.Value = "<target>_|<frametype>_|<duration>s_|<iso>iso_|||||||<sequence>";
			// The sequence the queue should use is computed ahead from the current counter: for
			// example, a counter of 41 gives 000042. The modulo wraps a counter of 999999 back to
			// 000001.
			var sequence = string.Format("{0:000000}", CaptureSequenceNumber.Value % 999999 + 1);
			var downloaded = Path.Combine(TempDownloadFolder.Value, "IMG_0001.JPG");
			using (var bitmap = new Bitmap(64, 48))
				bitmap.Save(downloaded, ImageFormat.Jpeg);
			var properties = new List<KeyValuePair<FileNamePropertyEnum, string>>
			{
				new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Target, "M42"),
				new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.FrameType, "LIGHT"),
				new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Tv, "BULB"),
				new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.BulbDuration, "120"),
				new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Iso, "800"),
			};
			var queueCounts = new List<int>();
			EventHandler<MessageBusEventArgs<CameraImageDownloadQueueCountChangedArgs>> counted = (s, e) => queueCounts.Add(e.Message.Count);
			string jpg = null;
			Exception error = null;
			var done = new ManualResetEventSlim();

			MessageBus<CameraImageDownloadQueueCountChangedArgs>.Instance.MessageRecieved += counted;
			using (new Maestro())
			{
				// The callback hands back the final path and an exception, which is null on
				// success; done releases the wait below.
				MessageBus<CameraImageDownloadProcessorArgs>.Instance.SendMessage(this, new CameraImageDownloadProcessorArgs(ImageSourceEnum.Capture, "", downloaded, false, properties,
					(r, j, ex) => { jpg = j; error = ex; done.Set(); }));
				Assert.True(done.Wait(TimeSpan.FromMinutes(2)));
			}
			MessageBus<CameraImageDownloadQueueCountChangedArgs>.Instance.MessageRecieved -= counted;
			CaptureImageSubFolder.Value = "NONE";
			CaptureFileNameTemplate1.Value = FileHelper.DEFAULT_TEMPLATE;

			Assert.Null(error);
			// The folder date is taken six hours earlier, so an image downloaded at 03:00 is filed
			// under the previous day's date.
			var night = DateTime.Now.AddHours(-6).ToString("yyyy-MM-dd");
			// The TARGET-DATE subfolder yields library/M42/date, and the template builds the name
			// from the BulbDuration and Iso properties.
			Assert.Equal(Path.Combine(library, "M42", night, "M42_LIGHT_120s_800iso_" + sequence + ".JPG"), jpg);
			Assert.True(File.Exists(jpg));
			Assert.False(File.Exists(downloaded));
			var tags = ExifHelper.GetExifData(jpg);
			Assert.Equal("M42", ExifHelper.GetValue(tags, "Backyard Capture Target"));
			Assert.Equal("120", ExifHelper.GetValue(tags, "Backyard Capture Duration"));
			Assert.Equal("800", ExifHelper.GetValue(tags, "Backyard Capture ISO"));
			// The first queue count sent is 1, for the one image enqueued.
			Assert.Equal(1, queueCounts[0]);
		}
	}
}
