namespace ObbeDex.Common.ProcessRunner
{
    /// <summary>
    /// One command line option. Order sorts options, and AllowMultiple says whether it may repeat.
    /// </summary>
    public interface ICommandlineOption
    {
        string OptionName { get; }
        bool AllowMultiple { get; }
        string GetCommandlineValue();

        /// <summary>
        /// to indicate the position of value
        /// </summary>
        int Order { get; }
    }
}
