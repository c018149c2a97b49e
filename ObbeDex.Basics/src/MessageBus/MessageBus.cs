/*
 * One bus per message type. SendMessage delivers synchronously on the sender's thread to every
 * subscriber; the subscriber list is copied first and no lock is held while handlers run, so a
 * handler may subscribe, unsubscribe or send again from inside its own call.
 */
using System;

namespace ObbeDex.Basics.MessageBus
{
	public class MessageBusBaseArgs : EventArgs
	{
	}

	public class MessageBusEventArgs<T> : EventArgs
	{
		public MessageBusEventArgs(T message)
		{
			Message = message;
		}

		public T Message { get; private set; }
	}

	public sealed class MessageBus<T> where T : EventArgs
	{
		private static readonly MessageBus<T> _instance = new MessageBus<T>();
		private readonly object _sync = new object();
		private EventHandler<MessageBusEventArgs<T>> _handlers;

		private MessageBus()
		{
		}

		public static MessageBus<T> Instance
		{
			get { return _instance; }
		}

		public event EventHandler<MessageBusEventArgs<T>> MessageRecieved
		{
			add { lock (_sync) _handlers += value; }
			remove { lock (_sync) _handlers -= value; }
		}

		public void SendMessage(object sender, T message)
		{
			EventHandler<MessageBusEventArgs<T>> handlers;
			lock (_sync) handlers = _handlers;

			if (handlers != null)
				handlers(sender, new MessageBusEventArgs<T>(message));
		}
	}
}
