using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Cable;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.ImageLoader;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Orchestrator;
using Xunit;

namespace ObbeDex.Tests.Canon
{
	/// <summary>
	/// One session with the Canon controller (ObbeDex.Camera.Canon210) through Maestro, against the EDSDK stand-in:
	/// choose and connect the "Canon" controller, set the ISO, take a 1" picture, then a 1 s bulb
	/// through the DSUSB shutter cable.
	/// </summary>
	public class CanonSession : IDisposable
	{
		public string ConnectedName;
		public string Iso;
		public System.Collections.Generic.List<string> QualityLabels;
		public string Raw;
		public string Jpg;
		public string CableRaw;
		public string CableJpg;
		public Exception Error;

		public CanonSession()
		{
			BackyardContext.ImageFolderBase = "ObbeDex";
			Register.Execute();
			SystemCameraController.Value = "Canon";
			var connected = new ManualResetEventSlim();
			var isoSet = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<CameraStateChangedArgs>> state = (s, e) =>
			{
				if (s is Maestro && e.Message.State == CameraStateEnum.Connected)
				{
					ConnectedName = e.Message.Name;
					connected.Set();
				}
			};
			EventHandler<MessageBusEventArgs<CameraPropertyChangedArgs>> property = (s, e) =>
			{
				if (e.Message.Property == CameraPropertyEnum.ImageQuality && e.Message.Values.Any()) QualityLabels = e.Message.Values;
				if (e.Message.Property != CameraPropertyEnum.Iso || e.Message.NewStringValue != "1600") return;
				Iso = e.Message.NewStringValue;
				isoSet.Set();
			};

			MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved += state;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += property;
			using (new Maestro())
			{
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.Choose, "Canon"));
				connected.Wait(TimeSpan.FromSeconds(30));
				MessageBus<CameraPropertySetArgs>.Instance.SendMessage(this, new CameraPropertySetArgs(CameraPropertyEnum.Iso, "1600"));
				isoSet.Wait(TimeSpan.FromSeconds(10));
				Take(new PictureArgs(ImageSourceEnum.Capture, tv: "1\"", iso: "1600"), out Raw, out Jpg);
				var dsusb = CaptureCable.Items.Single(item => item.Value == "DSUSB").Key;
				Take(new PictureArgs(ImageSourceEnum.Capture, tv: "BULB", iso: "1600", bulbdurationseconds: 1, cable: dsusb), out CableRaw, out CableJpg);
				CableShutter.CableDisconnect();
			}
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= property;
			MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved -= state;
		}

		private void Take(PictureArgs picture, out string rawName, out string jpgName)
		{
			string raw = null, jpg = null;
			var done = new ManualResetEventSlim();
			MessageBus<CameraTakePictureArgs>.Instance.SendMessage(this, new CameraTakePictureArgs(picture, (r, j, ex, completed, seconds) =>
			{
				if (completed) done.Set();
				else { raw = r; jpg = j; Error = Error ?? ex; }
			}));
			done.Wait(TimeSpan.FromSeconds(60));
			rawName = raw;
			jpgName = jpg;
		}

		public string Downloaded(string name)
		{
			return Path.Combine(TempDownloadFolder.Value, name);
		}

		public void Dispose()
		{
			foreach (var name in new[] { Raw, Jpg, CableRaw, CableJpg })
				if (!string.IsNullOrEmpty(name)) File.Delete(Downloaded(name));
		}
	}

	public class CanonTests : IClassFixture<CanonSession>
	{
		private readonly CanonSession _session;

		public CanonTests(CanonSession session)
		{
			_session = session;
		}

		[Fact]
		public void CanonControllerConnectsSetsTheIsoAndTakesAPictureThroughMaestro()
		{
			Assert.Equal("Canon EOS 6D", _session.ConnectedName);
			Assert.Equal("1600", _session.Iso);
			Assert.Null(_session.Error);
			var raw = File.ReadAllBytes(_session.Downloaded(_session.Raw));
			var jpg = File.ReadAllBytes(_session.Downloaded(_session.Jpg));
			Assert.Equal("II*", Encoding.ASCII.GetString(raw, 0, 3));
			Assert.Equal(".CR2", Path.GetExtension(_session.Raw));
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpg[0], jpg[1] });
		}

		[Fact]
		public void ABulbReleasedThroughTheDsusbCableIsDownloaded()
		{
			Assert.Null(_session.Error);
			Assert.Equal(".CR2", Path.GetExtension(_session.CableRaw));
			Assert.True(File.Exists(_session.Downloaded(_session.CableRaw)));
		}

		[Fact]
		public void ImageQualityLabelsMarkOnlyTheRawPlusJpegModes()
		{
			Assert.Contains("IMAGE_RLF+", _session.QualityLabels);
			Assert.Contains("IMAGE_LF", _session.QualityLabels);
			Assert.Contains("IMAGE_RAW", _session.QualityLabels);
		}

		[Fact]
		public void ImageLoaderLoadsTheCanonRawFileAndKeepsTheAspectOfATallImage()
		{
			var bitmap = ImageLoader.Load(_session.Downloaded(_session.Raw));

			Assert.Equal(255, bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2).A);

			var portrait = _session.Downloaded("portrait.jpg");
			using (var image = new Bitmap(2000, 3000)) image.Save(portrait, ImageFormat.Jpeg);
			using (var loaded = ImageLoader.Load(portrait)) Assert.Equal(new Size(1730, 2596), loaded.Size);
			File.Delete(portrait);
		}
	}
}
