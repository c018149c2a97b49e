/*
 * Starts the application with its TCP integration listening on a free loopback port. It sends
 * TakePicture requests as single text lines and checks the one-line replies before and after
 * connecting the simulator camera. It reuses ProgramTests' licence check, UI thread and Connect
 * click. The finally disables the integration and puts back the user's port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.BackyardEOS;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using Xunit;

namespace ObbeDex.Tests.Program
{
	public class TcpApiTests
	{
		private static string Ask(int port, string request)
		{
			// One request per connection. The reply is read up to its newline, waiting at most 60
			// seconds.
			using (var client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 60000 })
			{
				var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
				writer.WriteLine(request);
				return new StreamReader(client.GetStream()).ReadLine();
			}
		}

		[Fact]
		public void AClientGetsTheFramesPathWhenConnectedAndTheNotConnectedErrorOtherwise()
		{
			SystemCameraController.Value = "Simulator";
			ProgramTests.PassTheLicenceCheck("P");
			// Port 0 asks the OS for a free port. The listener is stopped again so the application
			// can bind that port.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			var port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();

			var connected = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<ApplicationStateChangedArgs>> handler = (s, e) =>
			{
				if (e.Message.ApplicationState == ApplicationStateEnum.Connected) connected.Set();
			};
			MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved += handler;
			SystemForceClassicEditionDisplay.Value = false;
			var userport = SystemIntegrationTcpPort.Value;
			SystemIntegrationTcpPort.Value = port;
			SystemIntegrationTcpEnabled.Value = true;
			ProgramTests.StartUiThread(ObbeDex.BackyardEOS.Program.Start);
			try
			{
				var watch = Stopwatch.StartNew();
				MainForm main = null;
				while (main == null && watch.Elapsed.TotalSeconds < 60)
				{
					Thread.Sleep(100);
					// Opacity >= 1 waits until the main window is fully shown, not just created.
					main = Application.OpenForms.OfType<MainForm>().FirstOrDefault(form => form.Visible && form.Opacity >= 1);
				}
				Assert.NotNull(main);
				// The requests below still expect answers after this setting is cleared.
				SystemIntegrationTcpEnabled.Value = false;

				// Before connecting, the reply must carry the not-connected exception name after
				// "ERROR".
				Assert.StartsWith("ERROR ApiCameraNotConnectedException: ", Ask(port, "TakePicture Tv=1\";Iso=800"));

				ProgramTests.ClickConnect(main);
				Assert.True(connected.Wait(30000));

				var answer = Ask(port, "TakePicture Tv=1\";Iso=800");
				Assert.StartsWith("OK RawFullPath=;JpgFullPath=", answer);
				// The 12 characters of "JpgFullPath=" are skipped, and the remaining path must
				// name an existing file.
				Assert.True(File.Exists(answer.Substring(answer.IndexOf("JpgFullPath=") + 12)), answer);

				var until = DateTime.Now.AddSeconds(60);
				while (main.TotalQueueItems > 0 && DateTime.Now < until) Thread.Sleep(100);
				main.BeginInvoke(new Action(main.Close));
				until = DateTime.Now.AddSeconds(30);
				while (!main.IsDisposed && DateTime.Now < until) Thread.Sleep(100);
				Assert.True(main.IsDisposed);
			}
			finally
			{
				SystemIntegrationTcpEnabled.Value = false;
				SystemIntegrationTcpPort.Value = userport;
				MessageBus<ApplicationStateChangedArgs>.Instance.MessageRecieved -= handler;
				BackyardContext.LicenseInstance = null;
			}
		}
	}
}
