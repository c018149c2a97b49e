/*
 * Adds an inclusive integer range test callable as value.Between(min, max).
 */
namespace ObbeDex.Common.Extensions
{
    public static class IntExtensions
    {
        public static bool Between(this int value, int minimum, int maxium)
        {
            // Both limits count as inside, so 5.Between(1, 5) is true.
            return value >= minimum && !(value > maxium);
        }
    }
}
