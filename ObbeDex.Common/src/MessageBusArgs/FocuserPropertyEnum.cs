namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// This must sync with interface of IFocuserProvider and FileName Provider
    /// </summary>
    public enum FocuserPropertyEnum : uint
    {
        /// <summary>
        /// Position and temperature are sent as text through the message bus.
        /// </summary>
        Position,
        Temperature,
        IsAbsolute,
        Move
    }
}
