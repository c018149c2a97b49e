/*
 * Suspend is 0 and Resume is 1, as int values.
 */
namespace ObbeDex.Common
{
    public enum SuspendStateEnum : int
    {
        Suspend, Resume
    }
}
