/*
 * Message bus payload for a dither action, with a host string that defaults to empty and an
 * optional callback.
 */
using System;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class DitherPerformActionArgs : MessageBusBaseArgs
    {
        public DitherActionEnum Action { get; private set; }
        public DitherCallback Callback { get; private set; }
	    public string Host { get; private set; }

        public DitherPerformActionArgs(DitherActionEnum action, string host="", DitherCallback callback=null)
            : base()
        {
            Action = action;
			Host = host;
			Callback = callback;
        }

        /// <summary>
        /// Passes the exception, null by default, to the callback when one was given.
        /// </summary>
        public void InvokeCallback(Exception ex = null)
        {
            if (Callback != null)
            {
                Callback(ex);
            }
        }
    }
}
