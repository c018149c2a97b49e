using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All focus action relative to AutoFocus
    /// </summary>
    public enum AutoFocusActionEnum : uint
    {
        /// <summary>
        /// Only one autofocus action exists so far.
        /// </summary>
        Liveview
    }
}
