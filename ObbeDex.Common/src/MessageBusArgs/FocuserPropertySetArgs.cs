// * Update log
// @027   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Carries a request to set one focuser property, with the new value passed as text.
    /// </summary>
    public class FocuserPropertySetArgs : MessageBusBaseArgs
    {
        /// <summary>
        /// Readonly backing fields, assigned only in the constructor, keep the message unchanged
        /// after it is built; the properties only read them.
        /// </summary>
        private readonly string _newstringvalue;
        private readonly FocuserPropertyEnum _property;

        public FocuserPropertySetArgs(FocuserPropertyEnum property, string newstringvalue) {
            _newstringvalue = newstringvalue;
            _property = property;
        }

        public FocuserPropertyEnum Property
        {
            get { return _property; }
        }

        public string NewStringValue
        {
            get { return _newstringvalue; }
        }
    }
}
