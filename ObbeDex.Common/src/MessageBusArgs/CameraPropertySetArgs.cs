/*
 * Message-bus payload pairing a camera property with its new value as a string; both are set once
 * in the constructor and cannot be changed afterward.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class CameraPropertySetArgs : MessageBusBaseArgs
    {
        public CameraPropertyEnum Property { get; private set; }

        public string NewStringValue { get; private set; }

        public CameraPropertySetArgs(CameraPropertyEnum property, string newstringvalue)
        {
            Property = property;
            NewStringValue = newstringvalue;
        }
    }
}
