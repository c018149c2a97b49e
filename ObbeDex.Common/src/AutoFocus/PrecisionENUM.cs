namespace ObbeDex.Common.AutoFocus
{
    /// <summary>
    /// Values start at 1, so 0 is not a defined precision.
    /// </summary>
    public enum PrecisionENUM : uint
    {
        /// <summary>
        /// More steps sizes and bigger average moves.
        /// </summary>
        Coarse = 1,
        Regular = 2,
        /// <summary>
        /// Less step sizes with relatively short average moves.
        /// </summary>
        Fine = 3
    }
}
