/*
 * Message-bus payload reporting a changed filter wheel property and its new value as a string.
 * Both are kept in readonly fields set by the constructor, so an instance never changes after
 * being sent.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FilterWheelPropertyChangedArgs : MessageBusBaseArgs
    {
        private readonly string _newstringvalue;
        private readonly FilterWheelPropertyEnum _property;

        public FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum property, string newstringvalue)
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
