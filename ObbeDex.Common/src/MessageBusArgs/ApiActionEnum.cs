using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All possible camera actions.
    /// </summary>
    public enum ApiActionEnum
    {
        /// <summary>
        /// Connection actions for an API provider.
        /// </summary>
        Connect, Disconnect
    }

}
