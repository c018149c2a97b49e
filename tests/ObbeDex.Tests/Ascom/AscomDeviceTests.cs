/*
 * Drives the telescope, focuser and filter wheel through Maestro by sending action, slew and
 * property messages on the shared message bus, and checks the state and property messages the
 * providers publish back. Each test first records the bus traffic it needs, then connects a device
 * by taking the driver name from the last Chosen state message. Motion is judged over time by
 * polling or sleeping, since results arrive asynchronously on other threads. The Recorder
 * snapshots let the test thread read lists that bus handlers are still appending to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Orchestrator;
using Xunit;

namespace ObbeDex.Tests.Ascom
{
	public class AscomDeviceTests
	{
		[Fact]
		public void TelescopeSlewsNorthWhileHeldAndStops()
		{
			Register.Execute();
			var states = Record<TelescopeStateChangedArgs>();
			var declinations = Record<TelescopePropertyChangedArgs>();
			using (new Maestro())
			{
				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Choose, ""));
				var driver = states.Items.Last(m => m.State == TelescopeStateEnum.Chosen).DriverName;
				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Connect, driver));
				Assert.Contains(states.Items, m => m.State == TelescopeStateEnum.Connected);
				// The provider starts from 0 and publishes a declination only when it differs.
				Func<double> declination = () => declinations.Items.Where(m => m.Property == TelescopePropertyEnum.Declination).Select(m => Number(m.NewStringValue)).DefaultIfEmpty(0).Last();
				// The pause lets the provider publish its current declination before the baseline
				// is read.
				Thread.Sleep(600);
				var before = declination();

				// The North slew is sent from its own thread because the test treats that send as
				// held until a Stop arrives; Join then checks that it returned within 2 s of the
				// Stop.
				var held = new Thread(() => Send(new TelescopePerformSlewArgs(TelescopeSlewEnum.North, 50)));
				held.Start();
				Thread.Sleep(1000);
				Send(new TelescopePerformSlewArgs(TelescopeSlewEnum.Stop, 1));
				Assert.True(held.Join(2000));
				Thread.Sleep(600);
				var stopped = declination();
				Thread.Sleep(600);

				// About one second of slewing must have moved the declination by more than half a
				// unit, e.g. 0 to 0.8 passes and 0 to 0.3 fails.
				Assert.True(stopped > before + 0.5, before + " -> " + stopped);
				// A value unchanged after a further 600 ms shows that the slew really stopped and
				// did not just slow down.
				Assert.Equal(stopped, declination());
				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Disconnect));
				// Only the last state is checked, so intermediate states published during
				// disconnect do not matter.
				Assert.Equal(TelescopeStateEnum.Disconnected, states.Items.Last().State);
			}
		}

		[Fact]
		public void TelescopeDisconnectEndsAHeldSlew()
		{
			Register.Execute();
			var states = Record<TelescopeStateChangedArgs>();
			using (new Maestro())
			{
				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Choose, ""));
				var driver = states.Items.Last(m => m.State == TelescopeStateEnum.Chosen).DriverName;
				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Connect, driver));
				// An exception thrown on the worker thread would not fail the test on its own, so
				// it is captured here and asserted after Join.
				Exception error = null;
				var held = new Thread(() =>
				{
					try { Send(new TelescopePerformSlewArgs(TelescopeSlewEnum.North, 50)); }
					catch (Exception ex) { error = ex; }
				}) { IsBackground = true };
				held.Start();
				Thread.Sleep(500);

				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Disconnect));

				Assert.True(held.Join(2000));
				// Disconnect must end the held slew cleanly, not by making the slew send throw.
				Assert.Null(error);
			}
		}

		[Fact]
		public void TelescopeThatCannotBeCreatedEndsDisconnected()
		{
			Register.Execute();
			var states = Record<TelescopeStateChangedArgs>();
			using (new Maestro())
			{
				// Connect is sent without Choose, using a driver name that cannot be created.
				Send(new TelescopePerformActionArgs(TelescopeActionEnum.Connect, "No.Such.Telescope"));

				Assert.DoesNotContain(states.Items, m => m.State == TelescopeStateEnum.Connected);
				Assert.Equal(TelescopeStateEnum.Disconnected, states.Items.Last().State);
			}
		}

		[Fact]
		public void FocuserMovesOutAndBack()
		{
			Register.Execute();
			var states = Record<FocuserStateChangedArgs>();
			var positions = Record<FocuserPropertyChangedArgs>();
			using (new Maestro())
			{
				Send(new FocuserPerformActionArgs(FocuserActionEnum.Choose, ""));
				var driver = states.Items.Last(m => m.State == FocuserStateEnum.Chosen).DriverName;
				Send(new FocuserPerformActionArgs(FocuserActionEnum.Connect, driver));
				Func<string> position = () => positions.Items.LastOrDefault(m => m.Property == FocuserPropertyEnum.Position)?.NewStringValue;
				Thread.Sleep(300);
				// int.Parse throws if no Position has been published yet, so the pause above must
				// cover the first report.
				var start = int.Parse(position());

				// Move is relative: with a start of 5000, +100 gives 5100 and the later -10 gives
				// 5090, hence start + 90.
				Send(new FocuserPropertySetArgs(FocuserPropertyEnum.Move, "100"));
				Assert.True(WaitFor(() => position() == (start + 100).ToString()), position());
				Thread.Sleep(100);
				Send(new FocuserPropertySetArgs(FocuserPropertyEnum.Move, "-10"));

				Assert.True(WaitFor(() => position() == (start + 90).ToString()), position());
				Assert.Contains(positions.Items, m => m.Property == FocuserPropertyEnum.Temperature);
				Send(new FocuserPerformActionArgs(FocuserActionEnum.Disconnect));
				Assert.Equal(FocuserStateEnum.Disconnected, states.Items.Last().State);
			}
		}

		[Fact]
		public void FilterWheelTurnsToSlotThree()
		{
			Register.Execute();
			var states = Record<FilterWheelStateChangedArgs>();
			var properties = Record<FilterWheelPropertyChangedArgs>();
			using (new Maestro())
			{
				Send(new FilterWheelPerformActionArgs(FilterWheelActionEnum.Choose, ""));
				var driver = states.Items.Last(m => m.State == FilterWheelStateEnum.Chosen).DriverName;
				Send(new FilterWheelPerformActionArgs(FilterWheelActionEnum.Connect, driver));
				Assert.Contains(states.Items, m => m.State == FilterWheelStateEnum.Connected);

				Func<FilterWheelPropertyEnum, string> latest = p => properties.Items.LastOrDefault(m => m.Property == p)?.NewStringValue;
				Send(new FilterWheelPropertySetArgs(FilterWheelPropertyEnum.Position, "3"));

				Assert.True(WaitFor(() => latest(FilterWheelPropertyEnum.Position) == "3" && latest(FilterWheelPropertyEnum.FilterName) == "Green"),
				            latest(FilterWheelPropertyEnum.Position) + " " + latest(FilterWheelPropertyEnum.FilterName));
				Send(new FilterWheelPerformActionArgs(FilterWheelActionEnum.Disconnect));
				// Any state other than Connected is accepted after disconnect.
				Assert.NotEqual(FilterWheelStateEnum.Connected, states.Items.Last().State);
			}
		}

		private static void Send<T>(T message) where T : EventArgs
		{
			// Every message is sent with the test class type as its sender.
			MessageBus<T>.Instance.SendMessage(typeof(AscomDeviceTests), message);
		}

		private static double Number(string text)
		{
			// Values are parsed with the current culture, so a decimal comma is read correctly
			// where that culture uses one.
			return double.Parse(text, CultureInfo.CurrentCulture);
		}

		private static bool WaitFor(Func<bool> condition)
		{
			// Polls up to 50 times at 100 ms, about 5 s, then evaluates once more so the caller
			// gets the final outcome.
			for (var i = 0; i < 50 && !condition(); i++)
				Thread.Sleep(100);
			return condition();
		}

		private static Recorder<T> Record<T>() where T : EventArgs
		{
			var recorder = new Recorder<T>();
			// Bus handlers may run on other threads, so every Add takes the list's lock.
			MessageBus<T>.Instance.MessageRecieved += (s, e) => { lock (recorder.Received) recorder.Received.Add(e.Message); };
			return recorder;
		}

		private class Recorder<T>
		{
			public readonly List<T> Received = new List<T>();

			public List<T> Items
			{
				// Returns a copy made under the same lock, so LINQ queries on it are not disturbed
				// by messages arriving meanwhile.
				get { lock (Received) return Received.ToList(); }
			}
		}
	}
}
