using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    /// <summary>
    /// -r: folders given as source paths are searched with their subfolders.
    /// </summary>
    public class RecursiveOption : ICommandlineOption
    {
        private bool Recursive { get; set; }

        public int Order { get { return 3; } }
        public string OptionName { get { return CommandlineOption.Recursive; } }
        public bool AllowMultiple { get { return false; } }

        public RecursiveOption(bool recursive)
        {
            Recursive = recursive;
        }

        public string GetCommandlineValue()
        {
            // When off, the option adds nothing.
            return Recursive ? " -r " : string.Empty;
        }
    }
}
