/*
 * Builds the exiftool -tagsFromFile argument for one source path. It sorts at position 10 and may
 * appear several times.
 */
using System;
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    public class TagsFromFileOption : ICommandlineOption
    {
        private string Path { get; set; }

        #region ICommandlineOption Members

        public string OptionName
        {
            get { return CommandlineOption.TagsFromFile; }
        }

        public int Order
        {
            // Position used when options are ordered into the command line.
            get { return 10; }
        }


        public bool AllowMultiple
        {
            get { return true; }
        }

        #endregion

        public TagsFromFileOption(string path)
        {
            Path = path;
        }

        #region ICommandlineOption Members

        public string GetCommandlineValue()
        {
            if (!String.IsNullOrEmpty(Path))
            {
                // Example: path C:\a.jpg gives ` -tagsFromFile "C:\a.jpg" `; the surrounding
                // spaces separate it from neighboring options.
                return String.Format(" -tagsFromFile \"{0}\" ", Path);
            }
            // A null or empty path contributes nothing to the command line.
            return String.Empty;
        }

        #endregion
    }
}
