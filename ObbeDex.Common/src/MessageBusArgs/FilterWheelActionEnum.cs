using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All possible FilterWheel actions
    /// </summary>
    public enum FilterWheelActionEnum : uint
    {
        /// <summary>
        /// Filter wheel actions, matching the IFilterWheelProvider methods.
        /// </summary>
        Choose, Connect, Disconnect, GetStatus
    }
}
