namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// This is required for certain camera that can provide high zoom liveview load
    /// at one time. For example, Nikon D800/E series 601x400 at 1X, 15x10 at 5X
    /// </summary>
    public enum LiveviewLockMousePositionEnum
    {
        /// <summary>
        /// Update the content in lock step.
        /// </summary>
        Zoom1X,
        /// <summary>
        /// Update the content in lock step.
        /// </summary>
        Zoom5X
    }
}
