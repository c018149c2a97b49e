/*
 * Message bus payload carrying a filter wheel state; the readonly field fixes it at construction.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FilterWheelStateSetArgs : MessageBusBaseArgs
    {
        readonly FilterWheelStateEnum _state;

        public FilterWheelStateSetArgs(FilterWheelStateEnum state)
            : base()
        {
            _state = state;
        }

        public FilterWheelStateEnum State { get { return _state; } }
    }
}
