/*
 * Message-bus payload naming a focuser action and, optionally, a driver; both are readonly
 * after construction.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FocuserPerformActionArgs : MessageBusBaseArgs
    {
        private readonly FocuserActionEnum _action;

        private readonly string _drivername;

        /// <summary>
        /// drivername defaults to an empty string, so callers that pass only an action get an empty
        /// DriverName rather than null.
        /// </summary>
        public FocuserPerformActionArgs(FocuserActionEnum action,
                                        string drivername = "")
        {
            _action = action;
            _drivername = drivername;
        }

        public FocuserActionEnum Action
        {
            get { return _action; }
        }

        public string DriverName
        {
            get { return _drivername; }
        }
    }
}
