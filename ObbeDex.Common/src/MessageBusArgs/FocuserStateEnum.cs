namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Different flags that can be monitored and communicated by MessageBus
    /// </summary>
    public enum FocuserStateEnum : uint
    {
        /// <summary>
        /// Driver and connection changes of the focuser.
        /// </summary>
        Chosen, Connected, Disconnected
    }
}
