/*
 * Message-bus payload pairing a telescope property with its new value as a string; both are set
 * once in the constructor and read-only afterward.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TelescopePropertySetArgs : MessageBusBaseArgs
    {
        public string NewStringValue { get; private set; }

        public TelescopePropertyEnum Property { get; private set; }

        public TelescopePropertySetArgs(TelescopePropertyEnum property, string newstringvalue)
        {
            NewStringValue = newstringvalue;
            Property = property;
        }
    }
}
