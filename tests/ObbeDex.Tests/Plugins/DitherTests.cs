/*
 * Runs dither and connection requests through a Maestro against a local guiding server started by
 * the tests. Perform sends the request on the bus and returns the exception passed to its
 * callback, or null. The dither test records progress messages to check the distances reported
 * while settling and the calm-down step at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Orchestrator;
using ObbeDex.Stubs.Phd;
using Xunit;

namespace ObbeDex.Tests.Plugins
{
	public class DitherTests
	{
		private static Exception Perform(DitherActionEnum action)
		{
			Exception error = null;
			var called = false;
			MessageBus<DitherPerformActionArgs>.Instance.SendMessage(typeof(DitherTests), new DitherPerformActionArgs(action, "127.0.0.1", ex =>
			{
				error = ex;
				called = true;
			}));
			// The callback must already have run when SendMessage returns, so the request is
			// handled synchronously.
			Assert.True(called);
			return error;
		}

		private static void UsePhdOnThisMachine()
		{
			Register.Execute();
			SystemGuiderController.Value = "PHD";
			DitheringHostIP.Value = "127.0.0.1";
		}

		[Fact]
		public void DitherThroughMaestroSettlesAndCalmsDownBeforeTheCallback()
		{
			UsePhdOnThisMachine();
			DitheringAggresiveness.Value = 3;
			// Settling is expected to end once the distance is at or under this 0.3; the last
			// reported distance is checked against it.
			DitheringSettleDitterAt.Value = 0.3;
			DitheringFrequency.Value = 1;
			DitheringCalmDown.Value = 1;
			var progress = new List<ProgressChangedArgs>();
			EventHandler<MessageBusEventArgs<ProgressChangedArgs>> record = (s, e) => progress.Add(e.Message);

			MessageBus<ProgressChangedArgs>.Instance.MessageRecieved += record;
			using (var server = new PhdGuidingServer(PhdGuidingServer.DefaultPort))
			using (new Maestro())
			{
				server.Start();
				MessageBus<DitherChangedArgs>.Instance.SendMessage(this, new DitherChangedArgs(true));
				var started = DateTime.Now;

				// The dither must succeed, and settling plus calm-down must take less than 30 s.
				Assert.Null(Perform(DitherActionEnum.Dither));
				Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(30));
			}
			MessageBus<ProgressChangedArgs>.Instance.MessageRecieved -= record;

			var distances = progress.Where(p => p.Text == SystemText.Progress_Dithering && p.IsTimeSpanSet)
				.Select(p => double.Parse(p.TimeSpan, CultureInfo.CurrentCulture)).ToList();
			Assert.Equal(2.55, distances.First());
			Assert.InRange(distances.Last(), 0, 0.3);
			// The run ends with a calm-down message that shows 0.
			Assert.Equal("0", progress.Last().TimeSpan);
			Assert.Equal(SystemText.Progress_CalmDown, progress.Last().Text);
		}

		[Fact]
		public void TestConnectionSucceedsOnlyWhileTheGuidingServerListens()
		{
			UsePhdOnThisMachine();
			using (new Maestro())
			{
				using (var server = new PhdGuidingServer(PhdGuidingServer.DefaultPort))
				{
					server.Start();
					Assert.Null(Perform(DitherActionEnum.Connection));
				}
				// Once the server is disposed the same request must fail with the
				// unable-to-connect exception.
				Assert.IsType<PHDUnableToEstablishConnectionException>(Perform(DitherActionEnum.Connection));
			}
		}
	}
}
