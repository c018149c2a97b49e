/*
 * Message-bus payload pairing a filter wheel property with its new value as a string. Both sit in
 * readonly fields behind getter-only properties, so the message cannot change after it is built.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FilterWheelPropertySetArgs : MessageBusBaseArgs
    {
        private readonly string _newstringvalue;

        private readonly FilterWheelPropertyEnum _property;

        public FilterWheelPropertySetArgs(FilterWheelPropertyEnum property, string newstringvalue)
        {
            _newstringvalue = newstringvalue;
            _property = property;
        }

        public FilterWheelPropertyEnum Property
        {
            get { return _property; }
        }

        public string NewStringValue
        {
            get { return _newstringvalue; }
        }
    }
}
