/*
 * Message bus argument carrying one TelescopeStateEnum value, fixed at construction because the
 * State setter is private.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TelescopeStateSetArgs : MessageBusBaseArgs
    {
        public TelescopeStateEnum State { get; private set; }
        public TelescopeStateSetArgs(TelescopeStateEnum state)
        {
            State = state;
        }
    }
}
