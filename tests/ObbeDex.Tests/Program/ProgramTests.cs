/*
 * Drives the real application on background STA threads. Each test starts Main or Start, then
 * polls the open forms and the message bus until the expected windows and modes appear, and uses
 * reflection to reach private members such as the Connect button. PassTheLicenceCheck must run
 * before Start, since it fills the context and registers dependencies. Each test clears the
 * licence in finally so the next one begins without it. TcpApiTests reuses StartUiThread,
 * PassTheLicenceCheck and ClickConnect.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.BackyardEOS;
using ObbeDex.BackyardEOS.Modes;
using ObbeDex.BackyardEOS.SplashScreen;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using Xunit;

namespace ObbeDex.Tests.Program
{
	public class ProgramTests
	{
		internal static Thread StartUiThread(ThreadStart start)
		{
			// Windows Forms needs an STA thread. As a background thread, a window that never
			// closes does not keep the test process alive.
			var thread = new Thread(start) { IsBackground = true };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			return thread;
		}

		private static T WaitFor<T>(Func<T> probe, int seconds = 30) where T : class
		{
			var watch = Stopwatch.StartNew();
			// Polls every 100 ms, so the default 30 seconds allows about 300 probes. It returns
			// null on timeout, which callers turn into a failed NotNull assert.
			while (watch.Elapsed.TotalSeconds < seconds)
			{
				var found = probe();
				if (found != null) return found;
				Thread.Sleep(100);
			}
			return null;
		}

		private static Form OpenForm(Func<Form, bool> match)
		{
			// ToList copies the forms first, because other threads may open or close forms while
			// the list is being filtered.
			return Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(form => form.Visible && match(form));
		}

		private static bool ShowsMode<T>(Form form) where T : Control
		{
			// A mode counts as shown when a control of type T, docked Fill, sits directly inside
			// any control named TopContentPanel (searched recursively) or inside the form itself.
			return form.Controls.Find("TopContentPanel", true).Concat(new Control[] { form })
			           .SelectMany(parent => parent.Controls.OfType<T>()).Any(mode => mode.Dock == DockStyle.Fill);
		}

		/// <summary>
		/// What Main does before Start, with a licence of the given edition in place of the stored one.
		/// </summary>
		internal static void PassTheLicenceCheck(string edition)
		{
			BackyardContext.ApplicationName = ObbeDex.BackyardEOS.Program.ApplicationName;
			BackyardContext.ImageFolderBase = ObbeDex.BackyardEOS.Program.ApplicationName;
			BackyardContext.LicenseInstance = new LicenseInstance { Edition = edition, ExpiryDate = DateTime.MaxValue };
			ObbeDex.Basics.DependencyInjection.Register.Execute();
		}

		internal static void ClickConnect(MainForm main)
		{
			// The private btnConnect field is read by reflection. OnMouseClick then runs on the
			// window's thread through Invoke, raising MouseClick as a left click at (5,5) would.
			var connect = (Control)typeof(MainForm).GetField("btnConnect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
			main.Invoke(new Action(() => typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(connect, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) })));
		}

		[Fact]
		public void MainEndsAtTheLicenceCheckWithoutAKey()
		{
			// With no licence, Main should stop at its check. The test expects a message window
			// titled with the application name and no MainForm.
			BackyardContext.LicenseInstance = null;
			var main = StartUiThread(ObbeDex.BackyardEOS.Program.Main);

			var message = WaitFor(() => OpenForm(form => form.Text == ObbeDex.BackyardEOS.Program.ApplicationName));
			Assert.NotNull(message);
			Assert.Null(OpenForm(form => form is MainForm));
			message.Invoke(new Action(message.Close));

			// Closing the message must let Main return within 10 seconds.
			Assert.True(main.Join(10000));
			Assert.Null(BackyardContext.LicenseInstance);
		}

		[Fact]
		public void StartOpensTheMainWindowInTheDisconnectedModeWithTheEdition()
		{
			PassTheLicenceCheck("U");

			MainForm main = null;
			// The first state change's sender is taken as the main window; the ?? keeps that first
			// one against later messages.
			EventHandler<MessageBusEventArgs<ApplicationStateChangedArgs>> handler = (s, e) => main = main ?? s as MainForm;
			MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved += handler;
			StartUiThread(ObbeDex.BackyardEOS.Program.Start);
			try
			{
				Assert.NotNull(WaitFor(() => main));
				// Edition "U" is expected to show as " - Ultimate" in the title. OnUi reads these
				// properties on the window's own thread.
				Assert.NotNull(WaitFor(() => OnUi(main, () => main.Visible && main.Text.EndsWith(" - Ultimate") && ShowsMode<DisconnectedMode>(main)) ? main : null));
				// The window loads until the splash closes; closing it earlier ends its load with an error box.
				Assert.NotNull(WaitFor(() => OpenForm(form => form is SplashScreenForm) == null ? main : null));

				// BeginInvoke queues the close without blocking the test, which then polls for
				// IsDisposed.
				main.BeginInvoke(new Action(main.Close));
				Assert.NotNull(WaitFor(() => main.IsDisposed ? main : null));
			}
			finally
			{
				MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved -= handler;
				BackyardContext.LicenseInstance = null;
			}
		}

		[Fact]
		public void ConnectReachesTheCaptureModeAndDisconnectReturnsToTheDisconnectedMode()
		{
			// The simulator camera lets Connect succeed without hardware.
			SystemCameraController.Value = "Simulator";
			PassTheLicenceCheck("P");

			var states = new System.Collections.Concurrent.ConcurrentQueue<ApplicationStateEnum>();
			EventHandler<MessageBusEventArgs<ApplicationStateChangedArgs>> handler = (s, e) => states.Enqueue(e.Message.ApplicationState);
			MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved += handler;
			StartUiThread(ObbeDex.BackyardEOS.Program.Start);
			try
			{
				var main = (MainForm)WaitFor(() => OpenForm(form => form is MainForm && OpenForm(splash => splash is SplashScreenForm) == null));
				Assert.NotNull(main);
				ClickConnect(main);
				// The same button is clicked twice: the first click must reach Connected and
				// CaptureMode, the second must return to DisconnectedMode.
				Assert.NotNull(WaitFor(() => states.Contains(ApplicationStateEnum.Connected) && OnUi(main, () => ShowsMode<CaptureMode>(main)) ? main : null));

				ClickConnect(main);
				Assert.NotNull(WaitFor(() => OnUi(main, () => ShowsMode<DisconnectedMode>(main)) ? main : null));
				// Last is the most recent state the handler queued.
				Assert.Equal(ApplicationStateEnum.Disconnected, states.Last());

				main.BeginInvoke(new Action(main.Close));
				Assert.NotNull(WaitFor(() => main.IsDisposed ? main : null));
			}
			finally
			{
				MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved -= handler;
				BackyardContext.LicenseInstance = null;
			}
		}

		/// <summary>
		/// Runs on the window's thread without blocking the test for good when that thread is busy.
		/// </summary>
		private static bool OnUi(Control control, Func<bool> probe)
		{
			var result = control.BeginInvoke(probe);
			// Waits up to 10 seconds. If the window's thread has not run the probe by then, false
			// is returned and WaitFor simply tries again; EndInvoke is reached only after the wait
			// succeeded.
			return result.AsyncWaitHandle.WaitOne(10000) && (bool)control.EndInvoke(result);
		}

	}
}
