/*
 * Message-bus payload carrying a focuser's new state and, optionally, a driver name; both are set
 * only at construction.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FocuserStateChangedArgs : MessageBusBaseArgs
    {
        public string DriverName { get; private set; }
        public FocuserStateEnum State { get; private set; }
        
        /// <summary>
        /// Omitting drivername leaves DriverName empty rather than null.
        /// </summary>
        public FocuserStateChangedArgs(FocuserStateEnum state, string drivername="")
        {
            State = state;
            DriverName = drivername;
        }
    }
}
