/*
 * Filter wheel properties whose changes are reported over the message bus.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    public enum FilterWheelPropertyEnum : uint
    {
        Position,
        Name,
        FilterCount,
        FilterName,
        FocusOffset
    }
}
