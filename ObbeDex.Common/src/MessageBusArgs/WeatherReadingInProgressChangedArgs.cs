using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Sent with true when a weather sensor read starts and with false when it ends, so camera
    /// code can hold back its own USB work meanwhile.
    /// </summary>
    public class WeatherReadingInProgressChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        public WeatherReadingInProgressChangedArgs(bool isreading)
        {
            IsReading = isreading;
        }

        #endregion

        #region Properties

        public bool IsReading { get; private set; }

        #endregion
    }
}
