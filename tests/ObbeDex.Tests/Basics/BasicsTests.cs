/*
 * Checks two basic services: the singleton message bus delivers each message synchronously to all
 * subscribers, including messages sent from inside a handler, and the setting manager stores,
 * reloads and announces values. Handlers are attached to the process-wide bus only for the
 * duration of each send and removed in finally blocks.
 */
using System.Collections.Generic;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.MessageBus;
using Xunit;

namespace ObbeDex.Tests.Basics
{
	public class BusTestArgs : MessageBusBaseArgs
	{
		/// <summary>
		/// Depth tells the outer message apart from the one re-sent by the first handler.
		/// </summary>
		public int Depth;
	}

	public class BasicsTests
	{
		[Fact]
		public void BusDeliversToEverySubscriberAndAllowsSendingFromAHandler()
		{
			var seen = new List<string>();
			System.EventHandler<MessageBusEventArgs<BusTestArgs>> first = (s, e) =>
			{
				seen.Add("first" + e.Message.Depth);
				if (e.Message.Depth == 0)
					MessageBus<BusTestArgs>.Instance.SendMessage(this, new BusTestArgs { Depth = 1 });
			};
			System.EventHandler<MessageBusEventArgs<BusTestArgs>> second = (s, e) => seen.Add("second" + e.Message.Depth);
			MessageBus<BusTestArgs>.Instance.MessageRecieved += first;
			MessageBus<BusTestArgs>.Instance.MessageRecieved += second;
			try
			{
				MessageBus<BusTestArgs>.Instance.SendMessage(this, new BusTestArgs());
			}
			finally
			{
				MessageBus<BusTestArgs>.Instance.MessageRecieved -= first;
				MessageBus<BusTestArgs>.Instance.MessageRecieved -= second;
			}

			// The nested message reaches both subscribers before the second subscriber sees the
			// outer one, so delivery is synchronous and depth-first.
			Assert.Equal(new[] { "first0", "first1", "second1", "second0" }, seen);
		}

		[Fact]
		public void SettingSurvivesAReloadAndAnnouncesItsChange()
		{
			SettingChangedArgs announced = null;
			System.EventHandler<MessageBusEventArgs<SettingChangedArgs>> handler = (s, e) => announced = e.Message;
			MessageBus<SettingChangedArgs>.Instance.MessageRecieved += handler;
			try
			{
				SettingManager.SetKeyValue("Test.Number", 2.5);
			}
			finally
			{
				MessageBus<SettingChangedArgs>.Instance.MessageRecieved -= handler;
			}
			// Reloading from storage shows the value was persisted, not just cached.
			SettingManager.Load();

			Assert.Equal(2.5, SettingManager.GetKeyValue("Test.Number", 0.0));
			Assert.Equal("Test.Number", announced.ConfigKey);
			Assert.Equal("2.5", announced.NewStringValue);
			// A missing key yields the supplied default, 7.
			Assert.Equal(7, SettingManager.GetKeyValue("Test.Missing", 7));
			SettingManager.RemoveKey("Test.Number");
		}
	}
}
