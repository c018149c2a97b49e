using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Payload asking a weather provider whether to perform a read. The value is fixed at
    /// construction, so a published message cannot be altered by receivers.
    /// </summary>
    public class WeatherProviderPerformReadArgs : MessageBusBaseArgs
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WeatherProviderPerformReadArgs" /> class. 
        /// </summary>
        public WeatherProviderPerformReadArgs(bool read)
        {
            Read = read;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets whether a read shall be performed.
        /// </summary>
        /// <value>The read.</value>
        public bool Read { get; private set; }
        #endregion
    }
}
