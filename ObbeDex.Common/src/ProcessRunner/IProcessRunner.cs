/*
 * Fluent external-process runner. It is configured with path, options, working directory and wait
 * time, and exposes captured Output and Errors after Run.
 */
namespace ObbeDex.Common.ProcessRunner
{
    public interface IProcessRunner
    {
        string Output { get; }
        string Errors { get; }

        IProcessRunner WorkingDirectory(string workingDirectory);

        IProcessRunner UsingPath(string path);
        IProcessRunner WithOptions(string options);

        IProcessRunner Run();
        IProcessRunner WaitTime(int time);
    }
}
