using System;
using System.IO;
using System.Threading;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Orchestrator;
using Xunit;

namespace ObbeDex.Tests.Plugins
{
	public class SimulatorTests
	{
		[Fact]
		public void SimulatorConnectsAndTakesAPictureThroughMaestroIntoTheTempDownloadFolder()
		{
			Register.Execute();
			SystemCameraController.Value = "Simulator";
			string connectedName = null;
			string jpg = null;
			Exception error = null;
			var done = new ManualResetEventSlim();
			EventHandler<MessageBusEventArgs<CameraStateChangedArgs>> state = (s, e) =>
			{
				if (s is Maestro && e.Message.State == CameraStateEnum.Connected) connectedName = e.Message.Name;
			};

			MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved += state;
			using (new Maestro())
			{
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.Connect, "Simulator"));
				MessageBus<CameraTakePictureArgs>.Instance.SendMessage(this, new CameraTakePictureArgs(
					new PictureArgs(ImageSourceEnum.Capture, bulbdurationseconds: 1),
					(raw, j, ex, completed, seconds) =>
					{
						if (completed) done.Set();
						else { jpg = j; error = ex; }
					}));
				Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
			}
			MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved -= state;

			Assert.Equal("Simulator", connectedName);
			Assert.Null(error);
			Assert.Equal(TempDownloadFolder.Value, Path.GetDirectoryName(jpg));
			Assert.StartsWith("Simulator_", Path.GetFileName(jpg));
			var bytes = File.ReadAllBytes(jpg);
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { bytes[0], bytes[1] });
		}
	}
}
