namespace ObbeDex.Common.ProcessRunner
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    using Basics.Diagnostics;

    /// <summary>
    /// Base process runner handler. This class deals with all the internal work of running an external command line process.
    /// <para/>
    /// For more information on processes and same code samples, read http://msdn.microsoft.com/en-us/library/6whkk5b8.aspx
    /// </summary>
    public abstract class BaseProcessRunner : IProcessRunner
    {
        /// <summary>
        /// Run tries the command up to four times in all: the first run plus three retries.
        /// </summary>
        private const int MaxRunCommandRetryCount = 3;

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        protected BaseProcessRunner()
        {
            // Default time, in ms, given to the process in WaitForExit before the output threads
            // are joined.
            this.Wait = 5000;
        }

        #endregion

        #region Internal properties

        /// <summary>
        /// Gets a reference to the running process
        /// </summary>
        private Process _activeProcess;
        /// <summary>
        /// Gets or sets a extra timeout for processing
        /// </summary>
        private int Wait { get; set; }

        /// <summary>
        /// Gets the working directory
        /// </summary>
        private string WorkDirectory { get; set; }
        /// <summary>
        /// Gets the command line options
        /// </summary>
        private string Options { get; set; }
        /// <summary>
        /// Gets a reference to the process StandardOut result
        /// </summary>
        public string Output { get; private set; }
        /// <summary>
        /// Gets a reference to the process Error result
        /// </summary>
        public string Errors { get; private set; }

        /// <summary>
        /// Stays null until first read, when it falls back to this assembly's folder; UsingPath can
        /// replace it.
        /// </summary>
        private string _toolPath;
        /// <summary>
        /// Gets the path of the processors install folder.
        /// </summary>
        protected string ToolPath
        {
            get
            {
                // The default is resolved lazily and cached, so a later UsingPath still overrides
                // it.
                if (_toolPath == null)
                {
                    var dir = Assembly.GetExecutingAssembly().Location;
                    dir = Path.GetDirectoryName(dir);
                    _toolPath = dir;
                }
                return _toolPath;
            }
            set
            {
                _toolPath = value;
            }
        }
        /// <summary>
        /// Gets the name of the executeable for this processor. eg: exiftool.exe
        /// </summary>
        public abstract string ExecutableName { get; }

        #endregion

        #region IProcessRunner implementation

        /// <summary>
        /// Define the path to the working directory for the command. Use this only for relative paths 
        /// </summary>
        /// <param name="workingDirectory">Local path</param>
        /// <returns>Reference to this instance</returns>
        public IProcessRunner WorkingDirectory(string workingDirectory)
        {
            // Only applied when non-empty; otherwise the child process inherits the current
            // working directory.
            this.WorkDirectory = workingDirectory;
            return this;
        }

        /// <summary>
        /// The path where the ProcessorRunner executable file can be found. ALways use full paths.
        /// </summary>
        /// <param name="path">Path to the ProcessorRunner executable file</param>
        /// <returns>Reference to this instance</returns>
         public IProcessRunner UsingPath(string path)
        {
            this.ToolPath = path;
            return this;
        }

        /// <summary>
        /// Define the parameters for command line processor
        /// </summary>
        /// <param name="options">
        /// Command line parameters for processor execution. 
        /// <para/>
        /// Once the command is executed the options entered here are injected where you enter the %OPTIONS% parameter.
        /// </param>
        /// <returns>Reference to this instance</returns>
        public IProcessRunner WithOptions(string options)
        {
            this.Options = options;
            return this;
        }

        /// <summary>
        /// Set an extra delay time, in ms, for the process running to intialize and execute
        /// </summary>
        /// <param name="time">Extra ms to wait for execution</param>
        /// <returns>Reference to the current process instance</returns>
        public IProcessRunner WaitTime(int time)
        {
            // Replaces the default of 5000 ms rather than adding to it.
            this.Wait = time;
            return this;
        }

        /// <summary>
        /// Runs the command specified with the given parameters
        /// </summary>
        /// <returns>Reference to the current process call</returns>
        public IProcessRunner Run()
        {
            // ToolPath and ExecutableName are combined here, so ToolPath must be a folder, not the
            // executable itself.
            var Commandline = Path.Combine(this.ToolPath, this.ExecutableName);
            if (!File.Exists(Commandline))
            {
                throw new InvalidOperationException(string.Format("Unable to execute {0}. Cannot be found at : {1}", ExecutableName, this.ToolPath));
            }

            // The loop condition post-increments, so retry is 0 on the first pass and reaches 3 on
            // the last of four passes.
            var retry = 0;
            do
            {
                if (retry > 0)
                {
                    Logger.LogInfo(string.Format("{0} attempt # {1}", this.ExecutableName, retry));
                }

                // RunCommand clears Errors at its start, so each attempt is judged only on its own
                // error output.
                RunCommand(Commandline, this.Options);
                if (string.IsNullOrEmpty(Errors))
                {
                    // An empty error stream counts as success, whatever the exit code was.
                    break;
                }
            }
            while (retry++ < MaxRunCommandRetryCount);
            // Errors left after the last attempt go to OnErrors once. In ExifToolRunner this
            // throws.
            if (!string.IsNullOrEmpty(Errors))
            {
                OnErrors();
            }
            return this;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Handles the Errors. Default implementation logs the Errors string.
        /// If overriden in a inherited class, call base method too.
        /// </summary>
        protected virtual void OnErrors()
        {
            Logger.LogError(Errors);
        }

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <param name="cmd">The command.</param>
        /// <param name="options">The options.</param>
        protected virtual void RunCommand(string cmd, string options)
        {
            // Cleared first so errors from an earlier attempt cannot mark this attempt as failed.
            this.Errors = null;
            this.Output = null;

 
            // Implicit options are appended straight after the caller's options, so each side
            // should bring its own spaces.
            ProcessStartInfo ps = new ProcessStartInfo(cmd, options + GetImplicitOptions())
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // A null or empty value leaves the working directory unset.
            if (!string.IsNullOrEmpty(this.WorkDirectory))
            {
                ps.WorkingDirectory = WorkDirectory;
            }

            try
            {
                // Stored in a field so the reader threads can reach the streams. The finally block
                // sets it back to null.
                _activeProcess = Process.Start(ps);
                using (Process p = _activeProcess)
                {
                    // Get the threads prepared for threading
                    var errorThread = new Thread(ThreadReadStandardError) { IsBackground = true };
                    // Both streams are drained on separate threads, so a full stdout or stderr
                    // buffer cannot stall the child while we wait.
                    var stdThread = new Thread(ThreadReadStandardOut) { IsBackground = true };

                    // Start up the threads first
                    if (ps.RedirectStandardError)
                    {
                        errorThread.Start();
                    }
                    if (ps.RedirectStandardOutput)
                    {
                        stdThread.Start();
                    }

                    // Waits at most Wait ms. A process still running after that is killed below.
                    _activeProcess.WaitForExit(this.Wait);

                    // When done, join each thread so we know when to close the stdout and stderr
                    errorThread.Join(new TimeSpan(0, 0, 5));
                    // Each join is capped at 5 seconds, so a reader blocked on an open pipe cannot
                    // hold up Run.
                    stdThread.Join(new TimeSpan(0, 0, 5));

                    // Kill runs only when there were errors or the process is still running after
                    // the wait.
                    if (string.IsNullOrEmpty(this.Errors) && _activeProcess.HasExited)
                    {
                        // Process already exited
                        return;
                    }

                    // We are done, Flush is done and mom too. kill the stream reader...
                    Logger.LogInfo(string.Format("{0} - Process killed.", this.ExecutableName));
                    _activeProcess.Kill();
                    // Let both readers finish before this attempt ends, so they cannot write into the next one.
                    errorThread.Join();
                    stdThread.Join();
                    if (string.IsNullOrEmpty(this.Errors))
                    {
                        this.Errors = string.Format("{0} did not exit within {1} ms.", this.ExecutableName, this.Wait);
                    }
                }
            }
            catch (Exception ex)
            {
                // Appends to any stream error already captured rather than replacing it, separated
                // by " | ".
                this.Errors = string.IsNullOrEmpty(this.Errors) ? ex.Message : (this.Errors + " | " + ex.Message);
                Logger.LogError(ex);
            }
            finally
            {
                _activeProcess = null;
            }
        }

        /// <summary>
        /// Subclasses return extra arguments that are always added after the caller's options.
        /// Empty by default.
        /// </summary>
        protected virtual string GetImplicitOptions()
        {
            return string.Empty;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Thread used to read the Error stream
        /// </summary>
        void ThreadReadStandardError()
        {
            try
            {
                // Can be null if the field has already been cleared in the finally block.
                if (_activeProcess == null) return;
                if (_activeProcess.StandardError.EndOfStream)
                {
                    return;
                }
                this.Errors = _activeProcess.StandardError.ReadToEnd();
                if (!string.IsNullOrEmpty(this.Errors))
                {
                    Logger.LogInfo(string.Format("Error running {0} : {1}", ExecutableName, Errors));
                }
            }
            catch (Exception e)
            {
                // A read failure is recorded as an error, so Run treats the attempt as failed and
                // retries.
                this.Errors = e.Message;
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Thread used to read the StandardOut stream
        /// </summary>
        void ThreadReadStandardOut()
        {
            try
            {
                if (_activeProcess == null) return;
                if (_activeProcess.StandardOutput.EndOfStream)
                {
                    return;
                }
                // ReadToEnd blocks until the child closes stdout.
                Output = _activeProcess.StandardOutput.ReadToEnd();
            }
            catch (Exception e)
            {
                this.Errors = e.Message;
                Logger.LogError(e);
            }
        }

        #endregion
    }
}
