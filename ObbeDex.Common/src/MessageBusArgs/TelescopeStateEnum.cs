namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Different flags that can be monitored and communicated by MessageBus
    /// </summary>
    public enum TelescopeStateEnum : uint
    {
        /// <summary>
        /// Driver and connection changes of the telescope.
        /// </summary>
        Chosen,
        Connected, Disconnected
    }
}
