/*
 * Message bus payload asking for an API action, with an optional callback that receives an
 * exception or null.
 */
using System;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ApiPerformActionArgs: MessageBusBaseArgs
    {
        public ApiActionEnum Action { get; private set; }
        public ApiPerformActionCallback Callback { get; private set; }
        
        public ApiPerformActionArgs(ApiActionEnum action, ApiPerformActionCallback callback=null)
        {
            Action = action;
            Callback = callback;

        }
        /// <summary>
        /// Does nothing when no callback was given.
        /// </summary>
        public void InvokeCallback(Exception exception = null)
        {
            if (Callback == null) return;

            Callback(exception);
        }
    }
}
