using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Pause flag is set once at construction; a false value (resume) is also published.
    /// </summary>
    public class PauseChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        public PauseChangedArgs(bool pause)
        {
            Pause = pause;
        }

        #endregion

        #region Properties

        public bool Pause { get; private set; }

        #endregion
    }
}
