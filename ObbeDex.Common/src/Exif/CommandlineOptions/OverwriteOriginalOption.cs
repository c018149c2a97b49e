using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    /// <summary>
    /// -overwrite_original: written tags replace the file itself, with no "_original" backup.
    /// </summary>
    public class OverwriteOriginalOption : ICommandlineOption
    {
        public int Order { get { return 1; } }
        public string OptionName { get { return CommandlineOption.OverwriteOriginal; } }
        public bool AllowMultiple { get { return false; } }

        public string GetCommandlineValue()
        {
            return " -overwrite_original ";
        }
    }
}
