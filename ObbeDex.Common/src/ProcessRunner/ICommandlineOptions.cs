/*
 * Collects command-line options and renders them into one argument string.
 */
namespace ObbeDex.Common.ProcessRunner
{
    public interface ICommandlineOptions
    {
        void AddOption(ICommandlineOption option);
        string GetCommandlineOptions();
    }
}
