/*
 * Message bus payload that reports a filter wheel state with an optional driver name. The
 * constructor stores both in readonly fields, and getter-only properties expose them.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FilterWheelStateChangedArgs : MessageBusBaseArgs
    {
        /// <summary>
        /// If drivername is omitted, DriverName is an empty string rather than null.
        /// </summary>
        public FilterWheelStateChangedArgs(FilterWheelStateEnum state, string drivername = "")
        {
            _state      = state;
            _drivername = drivername;
        }
        //-------------------------------------------------------
        private readonly string _drivername;
        private readonly FilterWheelStateEnum _state;
        //-------------------------------------------------------

        #region Properties

        public FilterWheelStateEnum State
        {
            get { return _state; }
        }
        public string DriverName
        {
            get { return _drivername; }
        }

        #endregion
    }
}
