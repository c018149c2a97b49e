/*
 * Supplies one source path as a command-line option, wrapping it in quotes so a path containing
 * spaces stays a single argument.
 */
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    public class SourcePathOption : ICommandlineOption
    {
        private string SourcePath { get; set; }

        public string OptionName
        {
            get { return CommandlineOption.SourcePath; }
        }

        public int Order
        {
            get { return 999; }
        }

        public bool AllowMultiple
        {
            get { return true; }
        }


        public SourcePathOption(string path)
        {
            SourcePath = path;
        }


        /// <summary>
        /// For img 1.jpg this yields a space, a quote, img 1.jpg, a quote and a space; a null or
        /// empty path yields an empty string, so nothing is added.
        /// </summary>
        public string GetCommandlineValue()
        {
            return (!string.IsNullOrEmpty(SourcePath))
                       ? string.Format(" \"{0}\" ", SourcePath)
                       : string.Empty;
        }
    }
}
