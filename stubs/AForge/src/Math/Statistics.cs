/*
 * Stand-in for the AForge.NET math library: Statistics.StdDev of a histogram, as
 * AforgeWrapper.StdDev hands it one (index = value, element = how many times it occurs).
 */
namespace AForge.Math
{
    public static class Statistics
    {
        /// <summary>
        /// Standard deviation of the values the histogram counts; 0 for an empty histogram.
        /// </summary>
        public static double StdDev(int[] values)
        {
            long total = 0;
            double sum = 0;
            for (int i = 0; i < values.Length; i++)
            {
                total += values[i];
                sum += (double) i * values[i];
            }
            if (total == 0)
            {
                return 0;
            }
            double mean = sum / total;
            double squares = 0;
            for (int i = 0; i < values.Length; i++)
            {
                squares += values[i] * (i - mean) * (i - mean);
            }
            return System.Math.Sqrt(squares / total);
        }
    }
}
