/*
 * Message bus payload that carries one focuser state. The constructor stores it in a readonly
 * field, so it cannot change after the message is created.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class FocuserStateSetArgs : MessageBusBaseArgs
    {
        public FocuserStateSetArgs(FocuserStateEnum state)
        {
            _state = state;
        }
        //-------------------------------------------------------
        private readonly FocuserStateEnum  _state;
        //-------------------------------------------------------

        #region Properties

        public FocuserStateEnum State
        {
            get { return _state; }
        }

        #endregion
    }
}
