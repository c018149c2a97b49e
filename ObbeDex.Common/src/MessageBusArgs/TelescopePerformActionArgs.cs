/*
 * Message-bus payload naming a telescope action and, optionally, a driver; both are readonly
 * after construction.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TelescopePerformActionArgs : MessageBusBaseArgs
    {
        private readonly TelescopeActionEnum _action;

        private readonly string _drivername;

        /// <summary>
        /// drivername defaults to an empty string, so callers that pass only an action get an empty
        /// DriverName rather than null.
        /// </summary>
        public TelescopePerformActionArgs(TelescopeActionEnum action,
                                          string drivername = "")
        {
            _action = action;
            _drivername = drivername;
        }

        public TelescopeActionEnum Action
        {
            get { return _action; }
        }

        public string DriverName
        {
            get { return _drivername; }
        }
    }
}
