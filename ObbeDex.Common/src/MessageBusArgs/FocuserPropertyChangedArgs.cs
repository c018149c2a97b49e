/*
 * Message bus payload that says which focuser property changed and gives its new value as a
 * string. The constructor stores both in readonly fields that getter-only properties expose.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FocuserPropertyChangedArgs : MessageBusBaseArgs
    {
        public FocuserPropertyChangedArgs(FocuserPropertyEnum property, string newstringvalue)
        {
            _newstringvalue = newstringvalue;
            _property       = property;
        }
        //-------------------------------------------------------
        private readonly string               _newstringvalue;
        private readonly FocuserPropertyEnum  _property;
        //-------------------------------------------------------

        #region Properties

        public FocuserPropertyEnum Property
        {
            get { return _property; }
        }

        /// <summary>
        /// The value is passed through as given, so a null argument reaches readers as null.
        /// </summary>
        public string NewStringValue
        {
            get { return _newstringvalue; }
        }

        #endregion
    }
}
