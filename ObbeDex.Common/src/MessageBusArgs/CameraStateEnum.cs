using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All possible camera states
    /// </summary>
    public enum CameraStateEnum : uint
    {
        /// <summary>
        /// Camera lifecycle events sent over the message bus.
        /// </summary>
        Added,
        Connected,
        Disconnected,
        Disconnecting,
        Removed,
        ShutdownEminate
    }
}
