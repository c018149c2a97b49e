using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Seconds left in the running bulb exposure, sent while the shutter is open.
    /// </summary>
    public class CameraBulbSecondsRemainingChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        public CameraBulbSecondsRemainingChangedArgs(int seconds)
        {
            Seconds = seconds;
        }

        #endregion

        #region Properties

        public int Seconds { get; private set; }

        #endregion
    }
}
