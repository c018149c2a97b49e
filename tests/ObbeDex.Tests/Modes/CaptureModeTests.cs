/*
 * Drives the real main window end to end against the simulated camera: a class fixture starts the
 * form on its own message loop, connects once and is shared by every test. The tests fill in the
 * capture panel's plan and press its start button. They then watch the application-state and
 * camera messages on the bus and check the image files left in a fresh download folder. Every
 * touch of a control goes through OnUi, so it runs on the window's thread and this test thread
 * waits for it. Settings are static and shared, so each test points the download folder at a new
 * directory before it starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.BackyardEOS;
using ObbeDex.BackyardEOS.Modes;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Controls;
using ObbeDex.Controls.Capture;
using ObbeDex.Controls.Thumbnail;
using Xunit;

namespace ObbeDex.Tests.Modes
{
	/// <summary>
	/// The main window on a UI thread of its own, connected to the simulated camera through its
	/// Connect button once for the whole class.
	/// </summary>
	public sealed class CaptureModeFixture : IDisposable
	{
		public readonly MainForm Form;

		public CaptureModeFixture()
		{
			// Settings are written before the window exists so that it is built with them: the
			// simulator as camera, no abort delay, dithering off and no subfolder under the
			// download folder.
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P", ExpiryDate = DateTime.MaxValue };
			BackyardContext.ApplicationName = ObbeDex.BackyardEOS.Program.ApplicationName;
			BackyardContext.ImageFolderBase = ObbeDex.BackyardEOS.Program.ApplicationName;
			Register.Execute();
			SystemCameraController.Value = "Simulator";
			SystemAbortDelay.Value = 0;
			DitheringOnAtStartup.Value = false;
			CaptureImageSubFolder.Value = "NONE";
			// With this template and the plan that EnterPlan writes, the first test expects names
			// such as M42_LIGHT_1s_1600iso_ followed by six digits and .JPG.
			CaptureFileNameTemplate1.Value = "<target>_|<frametype>_|<duration>s_|<iso>iso_|||||||<sequence>";

			var connected = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<ApplicationStateChangedArgs>> state = (s, e) =>
			{
				if (e.Message.ApplicationState == ApplicationStateEnum.Connected) connected.Set();
			};
			var shown = new ManualResetEventSlim();
			MainForm form = null;
			// Application.Run blocks until the form closes, so the window gets a background thread
			// of its own, which cannot keep the test process alive.
			new Thread(() =>
			{
				form = new MainForm();
				form.Shown += (s, e) => shown.Set();
				Application.Run(form);
			}) { IsBackground = true }.Start();
			// Form is assigned on the other thread; waiting for Shown guarantees it is set and the
			// window can accept Invoke calls.
			Assert.True(shown.Wait(TimeSpan.FromSeconds(60)));
			Form = form;

			// The handler is attached before the click so that the Connected state caused by the
			// click cannot be missed.
			MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved += state;
			Click("btnConnect");
			Assert.True(connected.Wait(TimeSpan.FromSeconds(30)));
			MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved -= state;
		}

		public CaptureMode Panel
		{
			// Find searches all nested controls, and Single throws when the name matches no
			// control or more than one.
			get { return (CaptureMode)Form.Controls.Find("_captureMode", true).Single(); }
		}

		public void OnUi(Action action)
		{
			// Invoke is synchronous, so the caller waits for the action, and an exception thrown
			// on the UI thread comes back to the test.
			Form.Invoke(action);
		}

		/// <summary>
		/// A mouse click on the named button of the window's toolbar, or of the capture panel.
		/// </summary>
		public void Click(string name, bool inPanel = false)
		{
			OnUi(() =>
			{
				// Toolbar buttons are private fields of MainForm and are read by reflection; panel
				// buttons are found by control name.
				var control = inPanel ? Panel.Controls.Find(name, true).Single()
				                      : (Control)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
				// OnMouseClick is protected, so it is called by reflection with a left click at
				// (5, 5), which raises the same handlers a real click does.
				typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
				               .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
			});
		}

		public void Dispose()
		{
			// Waits up to 60 s for the download queue to empty so that files still in progress are
			// not cut off. Closing the form ends Application.Run and its thread.
			var until = DateTime.Now.AddSeconds(60);
			while (Form.TotalQueueItems > 0 && DateTime.Now < until) Thread.Sleep(100);
			OnUi(Form.Close);
		}
	}

	public class CaptureModeTests : IClassFixture<CaptureModeFixture>
	{
		/// <summary>
		/// Shared with every test in the class: the window and its connection live for the whole
		/// run of the class.
		/// </summary>
		private readonly CaptureModeFixture _window;

		public CaptureModeTests(CaptureModeFixture window)
		{
			_window = window;
		}

		/// <summary>
		/// What a user enters in the plan editor: the target and the first exposure row.
		/// </summary>
		private void EnterPlan(string target, int frames)
		{
			_window.OnUi(() =>
			{
				_window.Panel.Controls.Find("txtTargetName", true).Single().Text = target;
				// Every row is reset first so that rows left over from an earlier test do not add
				// exposures; only the first row is then filled in.
				var rows = _window.Panel.Controls.Find("planItemDslrEx1", true).OfType<PlanItemDslrEx>().Single().List25PlanItems;
				rows.ForEach(row => row.ResetDefault());
				rows[0].PlanExposures = frames;
				rows[0].PlanTv = "BULB";
				rows[0].PlanDuration = 1;
				rows[0].PlanIso = "1600";
			});
		}

		/// <summary>
		/// Clicks the panel's start button and returns the main window's states until it is idle
		/// again.
		/// </summary>
		private List<ApplicationStateEnum> Start()
		{
			var states = new List<ApplicationStateEnum>();
			var ended = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<ApplicationStateChangedArgs>> state = (s, e) =>
			{
				states.Add(e.Message.ApplicationState);
				// Connected is the state the window falls back to when a run ends, so it marks the
				// end of the plan.
				if (e.Message.ApplicationState == ApplicationStateEnum.Connected) ended.Set();
			};
			MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved += state;
			try
			{
				_window.Click("btnStart", true);
				// The handler stays attached only for this run; finally removes it even when the
				// wait times out.
				Assert.True(ended.Wait(TimeSpan.FromSeconds(60)));
			}
			finally
			{
				MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved -= state;
			}
			return states;
		}

		private static string NewLibrary()
		{
			// A new GUID-named folder per call, so files from other tests never count toward
			// WaitForFiles.
			var library = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ObbeDex.Tests", Guid.NewGuid().ToString("N"))).FullName;
			CaptureImageDownloadFolder.Value = library;
			return library;
		}

		/// <summary>
		/// Names of the library's files once the download queue has moved the expected number.
		/// </summary>
		private static string[] WaitForFiles(string library, int count)
		{
			var until = DateTime.Now.AddSeconds(60);
			while (Directory.GetFiles(library).Length < count && DateTime.Now < until) Thread.Sleep(100);
			// After the count is reached the method waits another half second, so that a late
			// extra file is also seen and fails an exact count.
			Thread.Sleep(500);
			return Directory.GetFiles(library).Select(Path.GetFileName).ToArray();
		}

		private int Thumbnails()
		{
			var count = 0;
			// Counted on the UI thread; the strip keeps thumbnails from earlier tests in the
			// class, so callers compare before and after.
			_window.OnUi(() => count = _window.Panel.Controls.Find("thumbnailStripControl1", true).Single().GetAllChildControls(typeof(ThumbnailControl)).Count());
			return count;
		}

		[Fact]
		public void ALightPlanOfThreeFramesEndsAsThreeImagesNamedByTheTemplate()
		{
			var library = NewLibrary();
			var thumbnails = Thumbnails();
			EnterPlan("M42", 3);

			// A plan of three frames should raise exactly two states: Capturing, then Connected at
			// the end.
			Assert.Equal("Capturing Connected", string.Join(" ", Start()));

			var files = WaitForFiles(library, 3);
			Assert.Equal(3, files.Length);
			Assert.All(files, f => Assert.Matches(new Regex(@"^M42_LIGHT_1s_1600iso_\d{6}\.JPG$"), f));
			Assert.Equal(thumbnails + 3, Thumbnails());
		}

		[Fact]
		public void AnEmptyPlanIsRefusedWithThePlanEmptyMessage()
		{
			var logged = new List<string>();
			var pictures = 0;
			Action<string> log = logged.Add;
			EventHandler<MessageBusEventArgs<CameraTakePictureArgs>> taken = (s, e) => pictures++;
			// Zero exposures in the first row, with every other row reset, leaves the plan without
			// frames.
			EnterPlan("M42", 0);
			Logger.LineLoggedToUI += log;
			MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved += taken;
			try
			{
				_window.Click("btnStart", true);
				var until = DateTime.Now.AddSeconds(10);
				while (!logged.Any(l => l.Contains(SystemText.Error_PlanEmpty)) && DateTime.Now < until) Thread.Sleep(50);
			}
			finally
			{
				Logger.LineLoggedToUI -= log;
				MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved -= taken;
			}

			Assert.Contains(logged, l => l.Contains(SystemText.Error_PlanEmpty));
			// Besides the logged message, no take-picture request may reach the bus.
			Assert.Equal(0, pictures);
		}

		[Fact]
		public void AbortDuringTheSecondFrameStopsThePlan()
		{
			var library = NewLibrary();
			var pictures = 0;
			EventHandler<MessageBusEventArgs<CameraTakePictureArgs>> taken = (s, e) =>
			{
				// Interlocked keeps the count exact if handlers run on different threads. On the
				// second picture the abort is posted with BeginInvoke, so the bus handler does not
				// block on the UI thread.
				if (Interlocked.Increment(ref pictures) == 2)
					_window.Form.BeginInvoke((Action)(() =>
						typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
						               .Invoke(typeof(MainForm).GetField("btnAbort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_window.Form), new object[] { EventArgs.Empty })));
			};
			EnterPlan("M31", 4);
			MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved += taken;
			try
			{
				Start();
			}
			finally
			{
				MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved -= taken;
			}

			// Of the four frames planned, only the two started before the abort are taken and
			// downloaded.
			Assert.Equal(2, pictures);
			Assert.Equal(2, WaitForFiles(library, 2).Length);
		}
	}
}
