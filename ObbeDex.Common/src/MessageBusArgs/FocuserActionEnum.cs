namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All possible Focuser actions.
    /// </summary>
    public enum FocuserActionEnum : uint
    {
        /// <summary>
        /// Focuser actions, matching the IFocuserProvider methods.
        /// </summary>
        Choose, Connect, Disconnect, FirePropertyValues, Halt, ResetRelativePosition, IsAbsolute
    }
}
