/*
 * The remote API for third-party programs: a TCP server on this machine (127.0.0.1) at the port of
 * the settings (System.IntegrationTcpPort, 1499 unless changed), started by Program.Start when
 * System.IntegrationTcpEnabled is set and the licence has the IntegrationTcpSocket feature. Each
 * request line goes on the bus as ApiTakePictureArgs or ApiPerformActionArgs; the line the client
 * gets back is what the callback answers. A client may send several requests on one connection;
 * each is answered before the next is read.
 *   TakePicture Tv=1";Iso=800;...   one picture; the values are PictureArgs members by name
 *                                   (Tv, Av, Iso, MirrorLockSeconds, BulbDurationSeconds,
 *                                   ProgressText, SaveTo, Cable, IsTestCable), each optional,
 *                                   separated by ";", numbers with a decimal point
 *   Connect, Disconnect             an ApiActionEnum action
 * Answers: "OK RawFullPath=<raw>;JpgFullPath=<jpg>" for a picture (a path the camera did not
 * deliver is empty), "OK" for an action, or "ERROR <exception type>: <message>", e.g.
 * "ERROR ApiCameraNotConnectedException: No camera connected.  Operation cancelled!".
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.BackyardEOS
{
	public sealed class IntegrationTcpServer : IDisposable
	{
		private readonly TcpListener _listener;

		/// <summary>
		/// Listens from now on; a port already in use is logged and leaves the server off.
		/// </summary>
		public IntegrationTcpServer(int port)
		{
			_listener = new TcpListener(IPAddress.Loopback, port);
			try
			{
				_listener.Start();
			}
			catch (SocketException ex)
			{
				Logger.LogError(ex);
				return;
			}
			new Thread(AcceptClients) { Name = "IntegrationTcpServer", IsBackground = true }.Start();
		}

		public void Dispose()
		{
			_listener.Stop();
		}

		private void AcceptClients()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = _listener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		private static void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
					var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						if (line.Trim().Length > 0)
						{
							writer.WriteLine(Answer(line.Trim()));
						}
					}
				}
				catch (IOException)
				{
					// The client went away.
				}
			}
		}

		/// <summary>
		/// Sends the request on the bus and waits for its callback's answer.
		/// </summary>
		private static string Answer(string request)
		{
			string answer = null;
			var answered = new ManualResetEvent(false);
			Action<string> reply = text =>
				{
					if (Interlocked.CompareExchange(ref answer, text, null) == null) answered.Set();
				};
			try
			{
				var verb = request.Split(' ')[0];
				ApiActionEnum action;
				if (verb.Equals("TakePicture", StringComparison.OrdinalIgnoreCase))
				{
					MessageBus<ApiTakePictureArgs>.Instance.SendMessage(typeof(IntegrationTcpServer), new ApiTakePictureArgs(PictureArgs(request.Substring(verb.Length)),
						(raw, jpg, ex) => reply(ex != null ? Error(ex) : string.Format("OK RawFullPath={0};JpgFullPath={1}", raw, jpg))));
				}
				else if (Enum.TryParse(verb, true, out action) && Enum.IsDefined(typeof(ApiActionEnum), action))
				{
					MessageBus<ApiPerformActionArgs>.Instance.SendMessage(typeof(IntegrationTcpServer), new ApiPerformActionArgs(action,
						ex => reply(ex != null ? Error(ex) : "OK")));
				}
				else
				{
					reply(Error(new ArgumentException("Unknown request: " + verb)));
				}
			}
			catch (Exception ex)
			{
				reply(Error(ex));
			}
			answered.WaitOne();
			return answer;
		}

		private static PictureArgs PictureArgs(string fields)
		{
			string av = "", tv = "", iso = "", progresstext = "", saveto = "", cable = "";
			float mirrorlockseconds = 0f, bulbdurationseconds = 0f;
			var istestcable = false;
			foreach (var field in fields.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				var pair = field.Split(new[] { '=' }, 2);
				var value = pair.Length > 1 ? pair[1].Trim() : "";
				switch (pair[0].Trim().ToLowerInvariant())
				{
					case "av": av = value; break;
					case "tv": tv = value; break;
					case "iso": iso = value; break;
					case "mirrorlockseconds": mirrorlockseconds = float.Parse(value, CultureInfo.InvariantCulture); break;
					case "bulbdurationseconds": bulbdurationseconds = float.Parse(value, CultureInfo.InvariantCulture); break;
					case "progresstext": progresstext = value; break;
					case "saveto": saveto = value; break;
					case "cable": cable = value; break;
					case "istestcable": istestcable = bool.Parse(value); break;
					default: throw new ArgumentException("Unknown picture value: " + pair[0].Trim());
				}
			}
			return new PictureArgs(ImageSourceEnum.Capture, av, tv, iso, mirrorlockseconds, bulbdurationseconds, progresstext, saveto, cable, istestcable);
		}

		private static string Error(Exception exception)
		{
			return "ERROR " + exception.GetType().Name + ": " + exception.Message.Replace("\r", " ").Replace("\n", " ");
		}
	}
}
