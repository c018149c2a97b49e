using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.BackyardEOS.Modes;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Orchestrator;
using Xunit;

namespace ObbeDex.Tests.Modes
{
	/// <summary>One Maestro with the simulator connected, shared by the tests of the class.</summary>
	public class SimulatorMaestroFixture : IDisposable
	{
		public readonly Maestro Maestro;

		public SimulatorMaestroFixture()
		{
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = "P" };
			Register.Execute();
			SystemCameraController.Value = "Simulator";
			Maestro = new Maestro();
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.Connect, "Simulator"));
		}

		public void Dispose()
		{
			Maestro.Dispose();
		}
	}

	public class FrameFocusModeTests : IClassFixture<SimulatorMaestroFixture>
	{
		/// <summary>Shows the panel the way MainForm activates it, on a UI thread of its own, and parks it afterwards.</summary>
		private static void WithPanel(Action<FrameFocusMode> action)
		{
			UiThread.Run(() =>
			{
				using (var form = new Form { Location = new System.Drawing.Point(-4000, -4000), StartPosition = FormStartPosition.Manual })
				{
					var panel = new FrameFocusMode { WidthControls = 345 };
					form.Controls.Add(panel);
					form.Show();
					panel.Dock = DockStyle.Fill;
					try
					{
						action(panel);
					}
					finally
					{
						panel.KeepLiveviewAlive = false;
						panel.Dock = DockStyle.None;
					}
				}
			});
		}

		private static bool PumpUntil(Func<bool> condition, int seconds)
		{
			var watch = Stopwatch.StartNew();
			while (!condition())
			{
				if (watch.Elapsed.TotalSeconds > seconds) return false;
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return true;
		}

		private static void Press(Control button)
		{
			var args = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
			foreach (var name in new[] { "OnMouseDown", "OnMouseClick" })
				typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { args });
		}

		[Fact]
		public void LiveviewFramesReachThePanelAndStopWhenItIsParkedWithoutKeepAlive()
		{
			WithPanel(panel =>
			{
				Assert.True(PumpUntil(() => panel.pictureBoxLiveview.Image != null, 30), "no live-view frame shown");
				var first = panel.pictureBoxLiveview.Image;
				Assert.True(PumpUntil(() => !ReferenceEquals(first, panel.pictureBoxLiveview.Image), 10), "frames do not follow");

				panel.KeepLiveviewAlive = false;
				panel.Dock = DockStyle.None;
				PumpUntil(() => false, 1);
				var frames = 0;
				EventHandler<MessageBusEventArgs<CameraLiveviewImageArgs>> counted = (s, e) => frames++;
				MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved += counted;
				PumpUntil(() => false, 1);
				MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved -= counted;
				Assert.Equal(0, frames);
			});
		}

		[Fact]
		public void SnapIsWrittenIntoTheCaptureFolder()
		{
			BackyardContext.ImageFolderBase = "ObbeDex";
			var saveSnap = LiveviewSaveSnap.Value;
			var library = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ObbeDex.Tests", Guid.NewGuid().ToString("N"))).FullName;
			LiveviewSaveSnap.Value = true;
			CaptureImageDownloadFolder.Value = library;
			try
			{
				WithPanel(panel =>
				{
					Press(panel.btnSnap);
					Assert.True(PumpUntil(() => Directory.GetFiles(library, "SNAP_*.JPG", SearchOption.AllDirectories).Length > 0, 60), "no snap in " + library);
				});
			}
			finally
			{
				LiveviewSaveSnap.Value = saveSnap;
			}
		}

		/// <summary>
		/// Runs in a test process of its own (tests/run) and measures before any error sound plays:
		/// Mono's sound player, with no audio device, keeps a processor busy after each sound.
		/// </summary>
		[Fact]
		public void AutofocusWaitsIdlyWhileNoFrameComesAndNeedsAFocuser()
		{
			string driver = null;
			EventHandler<MessageBusEventArgs<FocuserStateChangedArgs>> chosen = (s, e) => { if (e.Message.State == FocuserStateEnum.Chosen) driver = e.Message.DriverName; };
			MessageBus<FocuserStateChangedArgs>.Instance.MessageRecieved += chosen;
			MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(FocuserActionEnum.Choose, ""));
			MessageBus<FocuserStateChangedArgs>.Instance.MessageRecieved -= chosen;
			MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(FocuserActionEnum.Connect, driver));
			try
			{
				WithPanel(panel =>
				{
					// With live view off no frame comes, and the run waits for one until aborted.
					MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewOff));
					Press(panel.btnAutoFocus);
					var cpu = Process.GetCurrentProcess().TotalProcessorTime;
					PumpUntil(() => false, 2);
					var used = Process.GetCurrentProcess().TotalProcessorTime - cpu;
					MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
					Assert.True(PumpUntil(() => panel.btnAutoFocus.Enabled, 10), "the abort does not end the run");
					Assert.True(used.TotalMilliseconds < 1000, used + " of processor time in 2 s");
				});
			}
			finally
			{
				MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(false));
				MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(FocuserActionEnum.Disconnect));
			}

			WithPanel(panel =>
			{
				Press(panel.btnAutoFocus);
				Assert.True(PumpUntil(() => panel.labelStatus.Text.Length > 0, 10), "no answer");
				Assert.Equal(new FocuserNotFoundException().Message, panel.labelStatus.Text);
			});
		}
	}
}
