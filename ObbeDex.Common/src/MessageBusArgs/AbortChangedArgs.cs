/*
 * Message bus payload that carries one abort flag, set by the constructor and read-only to other
 * classes.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class AbortChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        public AbortChangedArgs(bool abort)
        {
            Abort = abort;
        }

        #endregion

        #region Properties

        public bool Abort { get; private set; }

        #endregion
    }
}
