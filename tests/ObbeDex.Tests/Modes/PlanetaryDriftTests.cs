/*
 * Runs the planetary and drift-align panels against one connected simulator and checks what each
 * recording leaves on disk. RunInPanel docks a panel to start live view, waits for the first
 * frame, runs the action and then waits until the panel sets its idle state again. It returns the
 * states set along the way and parks and disposes the panel. Record fills in target, frames per
 * loop, loops and zoom, then starts recording; the tests count the AVI or JPEG files and their
 * frames in a fresh download folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.BackyardEOS.Modes;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Controls.ABase;
using ObbeDex.Orchestrator;
using Xunit;

namespace ObbeDex.Tests.Modes
{
	/// <summary>
	/// One Maestro for the class: every connect makes a simulator that stays on the bus.
	/// </summary>
	public class PlanetaryDriftTests : IClassFixture<PlanetaryDriftTests.ConnectedSimulator>
	{
		public class ConnectedSimulator : IDisposable
		{
			private readonly Maestro _maestro;

			public ConnectedSimulator()
			{
				BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P" };
				BackyardContext.ImageFolderBase = "ObbeDex";
				Register.Execute();
				SystemCameraController.Value = "Simulator";
				_maestro = new Maestro();
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.Connect, "Simulator"));
				// Asserted straight after the send, so the connect must have finished by the time
				// SendMessage returns.
				Assert.True(_maestro.IsCameraConnected());
			}

			public void Dispose()
			{
				_maestro.Dispose();
			}
		}

		private static string NewLibrary()
		{
			var library = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ObbeDex.Tests", Guid.NewGuid().ToString("N"))).FullName;
			CaptureImageDownloadFolder.Value = library;
			return library;
		}

		/// <summary>
		/// Brings the panel to the front as MainForm does (enabled, then docked) and waits for live
		/// view; runs the action, waits for the panel to set the idle state back, and parks it.
		/// </summary>
		private static List<ApplicationStateEnum> RunInPanel<T>(T panel, ApplicationStateEnum idle, Action<T> action) where T : Control
		{
			var states = new List<ApplicationStateEnum>();
			var live = new ManualResetEventSlim();
			var done = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<CameraLiveviewImageArgs>> frame = (s, e) => live.Set();
			EventHandler<MessageBusEventArgs<ApplicationStateSetArgs>> state = (s, e) =>
			{
				states.Add(e.Message.ApplicationState);
				if (e.Message.ApplicationState == idle) done.Set();
			};
			// Both handlers are attached before docking, so neither the first frame nor the first
			// state change is missed.
			MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved += frame;
			MessageBus<ApplicationStateSetArgs>.Instance.MessageRecieved += state;
			try
			{
				panel.Dock = DockStyle.Fill;
				Assert.True(live.Wait(TimeSpan.FromSeconds(10)));
				action(panel);
				// The run may take up to a minute before the panel returns to the idle state.
				Assert.True(done.Wait(TimeSpan.FromMinutes(1)));
			}
			finally
			{
				MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved -= frame;
				MessageBus<ApplicationStateSetArgs>.Instance.MessageRecieved -= state;
				panel.Dock = DockStyle.None;
				// Each panel is disposed here, so every call to RunInPanel needs a new panel.
				panel.Dispose();
			}
			return states;
		}

		/// <summary>
		/// Puts the number into the text box of the spin editor as a user types it.
		/// </summary>
		private static void TypeNumber(Control spin, int number)
		{
			// The text box sits inside the spin editor's first child control; setting its Text
			// stands in for typing.
			spin.Controls[0].Controls.OfType<TextBox>().Single().Text = number.ToString();
		}

		private static void Record(PlanetaryMode panel, int frames, int loops, bool zoom10x = false)
		{
			((TextEditPlus) panel.Controls.Find("txtTarget", true)[0]).Text = "Jupiter";
			TypeNumber(panel.Controls.Find("spinFrames", true)[0], frames);
			TypeNumber(panel.Controls.Find("spinLoops", true)[0], loops);
			((CheckBoxPlus) panel.Controls.Find("chkZoom10x", true)[0]).IsChecked = zoom10x;
			panel.StartRecording();
		}

		private static string[] WaitForFiles(string folder, string pattern, int count)
		{
			var until = DateTime.Now.AddMinutes(2);
			string[] files;
			// The folder may not exist until the first frame is written, so a missing folder
			// counts as no files. The method gives up after two minutes and returns what it found.
			while ((files = Directory.Exists(folder) ? Directory.GetFiles(folder, pattern, SearchOption.AllDirectories) : new string[0]).Length < count && DateTime.Now < until)
			{
				Thread.Sleep(250);
			}
			return files;
		}

		internal static int FrameCount(string avi)
		{
			// ffprobe decodes the first video stream and prints only the number of frames it read.
			// int.Parse throws if the output is anything other than that number.
			var info = new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=nb_read_frames -of csv=p=0 \"" + avi + "\"")
				{ UseShellExecute = false, RedirectStandardOutput = true };
			using (var process = Process.Start(info))
			{
				var output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return int.Parse(output.Trim());
			}
		}

		/// <summary>
		/// With 10x on each frame is written as PNG data under its .jpg name. VirtualDub is chosen
		/// when vdub.exe and virtualdub.exe are copied into the temp folder, ByteScout otherwise.
		/// </summary>
		[Theory]
		[InlineData(false, false)]
		[InlineData(false, true)]
		[InlineData(true, true)]
		public void ARecordingOf20FramesIn2LoopsGivesOneAviOf10FramesPerLoop(bool virtualDub, bool zoom10x)
		{
			var library = NewLibrary();
			PlanetarySkipAviEncoding.Value = false;
			// Both tool paths are built in every case, so finally can delete them whether or not
			// they were copied.
			var tools = new[] { "vdub.exe", "virtualdub.exe" }.Select(tool => Path.Combine(ObbeDex.Basics.Configurations.TempBaseFolder.Value, tool)).ToList();
			if (virtualDub) tools.ForEach(tool => File.Copy(Path.Combine(Application.StartupPath, Path.GetFileName(tool)), tool, true));

			try
			{
				// 10 frames per loop times 2 loops is the 20 frames in the name; each loop should
				// give one AVI of 10 frames.
				var states = RunInPanel(new PlanetaryMode(), ApplicationStateEnum.PlanetaryMode, panel => Record(panel, 10, 2, zoom10x));

				// Exactly two states are expected: busy recording, then the idle planetary state.
				Assert.Equal(new[] { ApplicationStateEnum.PlanetaryBusyRecording, ApplicationStateEnum.PlanetaryMode }, states.ToArray());
				var avis = WaitForFiles(Path.Combine(library, "PLANETARY"), "*.avi", 2).OrderBy(f => f).ToList();
				Assert.Equal(2, avis.Count);
				Assert.EndsWith("-loop01.avi", avis[0]);
				Assert.StartsWith("Jupiter_", Path.GetFileName(avis[0]));
				// With the paths sorted, loop01 comes first, and each file must decode to 10
				// frames.
				Assert.Equal(new[] { 10, 10 }, avis.Select(FrameCount));
			}
			finally
			{
				// File.Delete does not throw for a missing file, so the uncopied case is fine
				// here.
				tools.ForEach(File.Delete);
			}
		}

		[Fact]
		public void WithAviEncodingSkippedTheFramesAreKeptAndNoAviIsMade()
		{
			var library = NewLibrary();
			PlanetarySkipAviEncoding.Value = true;
			try
			{
				RunInPanel(new PlanetaryMode(), ApplicationStateEnum.PlanetaryMode, panel => Record(panel, 5, 1));

				var frames = WaitForFiles(Path.Combine(library, "PLANETARY"), "*.jpg", 5);
				// One loop of 5 frames keeps 000001.jpg to 000005.jpg under PLANETARY, and no AVI
				// may exist anywhere in the library.
				Assert.Equal(new[] { "000001.jpg", "000002.jpg", "000003.jpg", "000004.jpg", "000005.jpg" }, frames.Select(Path.GetFileName).OrderBy(f => f));
				Assert.Empty(Directory.GetFiles(library, "*.avi", SearchOption.AllDirectories));
			}
			finally
			{
				PlanetarySkipAviEncoding.Value = false;
			}
		}

		/// <summary>
		/// A refused request must leave the running session marked, so the next one is refused too.
		/// </summary>
		[Fact]
		public void EveryRequestSentDuringARecordingIsRefused()
		{
			NewLibrary();
			PlanetarySkipAviEncoding.Value = true;
			var refused = new List<Exception>();
			var sampling = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<ProgressChangedArgs>> progress = (s, e) => { if (e.Message.Text == SystemText.Progress_SamplingFPS) sampling.Set(); };
			MessageBus<ProgressChangedArgs>.Instance.MessageRecieved += progress;
			try
			{
				RunInPanel(new PlanetaryMode(), ApplicationStateEnum.PlanetaryMode, panel =>
				{
					Record(panel, 5, 1);
					// Sampling FPS is reported only once the recording is under way, so the
					// requests below are sent while a session is running.
					Assert.True(sampling.Wait(TimeSpan.FromSeconds(10)));
					for (var request = 0; request < 2; request++)
					{
						var answered = new ManualResetEventSlim();
						MessageBus<PlanetaryPerformRecordingArgs>.Instance.SendMessage(this, new PlanetaryPerformRecordingArgs("Mars", "1/100", "5.6", "100", 640, 480, 5,
							callback: e => { if (e == null) answered.Set(); else refused.Add(e); }));
						Assert.True(answered.Wait(TimeSpan.FromSeconds(3)));
					}
				});

				// Both requests, not only the first, must have been refused because a recording is
				// already in session.
				Assert.Equal(2, refused.OfType<PlanetaryRecordingAlreadyInSessionException>().Count());
			}
			finally
			{
				MessageBus<ProgressChangedArgs>.Instance.MessageRecieved -= progress;
				PlanetarySkipAviEncoding.Value = false;
			}
		}

		[Fact]
		public void ADriftRecordingStacksTheLiveviewFramesIntoTheDriftFile()
		{
			var library = NewLibrary();

			// A 2-second drift recording, passed as the argument to StartRecording.
			var states = RunInPanel(new DriftAlignMode(), ApplicationStateEnum.DriftAlignMode, panel => panel.StartRecording(2));

			Assert.Equal(new[] { ApplicationStateEnum.DriftAlignBusyRecording, ApplicationStateEnum.DriftAlignMode }, states.ToArray());
			// Single requires exactly one file, directly in the library root.
			var drift = Directory.GetFiles(library).Single();
			Assert.Matches(@"^DRIFT_\d{8}-\d\dh\d\dm\d\ds_Duration-2s\.jpg$", Path.GetFileName(drift));
			using (var image = Image.FromFile(drift))
			{
				Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
			}
		}
	}
}
