/*
 * Builds the exif tool file extension filter argument, which includes or excludes one extension;
 * several of these options may be combined.
 */
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    public class ExtensionFilterOption : ICommandlineOption
    {
        private string Filter { get; set; }
        private bool Exclude { get; set; }

        public int Order { get { return 3; } }
        public string OptionName { get { return CommandlineOption.ExtensionFilter; } }
        public bool AllowMultiple { get { return true; } }

        public ExtensionFilterOption(string extension, bool invert = false)
        {
            Filter = extension;
            Exclude = invert;
        }

        /// <summary>
        /// An empty filter adds nothing; otherwise "CR2" gives " -ext CR2 ", or " --ext CR2 " when
        /// excluded, and the padding spaces keep it apart from neighbouring options.
        /// </summary>
        public string GetCommandlineValue()
        {
            if (string.IsNullOrEmpty(Filter)) return string.Empty;

            if (!Exclude)
            {
                return string.Format(" -ext {0} ", Filter);
            }

            return string.Format(" --ext {0} ", Filter);
        }
    }
}
