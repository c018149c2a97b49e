namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All possible FilterWheel states
    /// </summary>
    public enum FilterWheelStateEnum : uint
    {
        /// <summary>
        /// Driver and connection changes of the filter wheel.
        /// </summary>
        Chosen, Connected, Disconnected, Unchosen
    }
}
