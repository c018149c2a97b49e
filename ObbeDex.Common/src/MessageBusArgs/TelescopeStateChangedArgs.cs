/*
 * Message bus payload reporting a telescope state change, with the driver name defaulting to an
 * empty string when not given.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TelescopeStateChangedArgs : MessageBusBaseArgs
    {
        public string DriverName { get; private set; }
        public TelescopeStateEnum State { get; private set; }
        
        public TelescopeStateChangedArgs(TelescopeStateEnum state, string drivername="")
        {
            State = state;
            DriverName = drivername;
        }
    }
}
