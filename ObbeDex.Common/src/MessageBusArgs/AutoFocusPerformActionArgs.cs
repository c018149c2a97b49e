/*
 * Message bus payload for an autofocus action with a target point and a callback that receives an
 * exception or null.
 */
using System;
using System.Drawing;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class AutoFocusPerformActionArgs : MessageBusBaseArgs
    {
        public AutoFocusActionEnum Action { get; private set; }
        public AutoFocusCallback Callback { get; private set; }

        /// <summary>
        /// Holds the point in the string form produced by Serializer; the Point getter runs
        /// Deserializer on every access.
        /// </summary>
        string _point;
        public Point Point
        {
            get { return Deserializer<Point>.Execute(_point); }
            private set { _point = Serializer<Point>.Execute(value); }
        }

        public AutoFocusPerformActionArgs(AutoFocusActionEnum action,
                                          Point point,
                                          AutoFocusCallback callback)
            : base()
        {
            Action = action;
            Point = point;
            Callback = callback;
        }

        public void InvokeCallback(Exception exception = null)
        {
            // A null callback makes this a no-op.
            if (Callback == null) return;
            Callback(exception);
        }
    }
}
