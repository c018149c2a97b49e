using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All valid actions that telescope support
    /// </summary>
    public enum TelescopeActionEnum : uint
    {
        /// <summary>
        /// Telescope actions, matching the ITelescopeProvider methods.
        /// </summary>
        Choose, Connect, Disconnect, FirePropertyValues,
        Halt, Initialize, ConfigChanged
    }
}
