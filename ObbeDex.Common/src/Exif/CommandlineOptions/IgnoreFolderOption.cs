/*
 * Builds a command-line fragment that passes one folder after a -i switch, quoting the folder and
 * escaping its embedded double quotes; a null or empty folder yields an empty string instead.
 */
using System;
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    public class IgnoreFolderOption : ICommandlineOption
    {
        #region "Properties"
        private string FolderToIgnre { get; set; }
        #endregion

        public string OptionName 
        { 
            get { return CommandlineOption.FolderToIgnore; } 
        }

        public int Order
        {
            get { return 3; }
        }

        public bool AllowMultiple
        {
            get { return false; }
        }

        public IgnoreFolderOption(string folder)
        {
            FolderToIgnre = folder;
        }

        public string GetCommandlineValue()
        {
            if (!String.IsNullOrEmpty(FolderToIgnre))
            {
                // For the folder C:\a"b this returns  -i "C:\a\"b"  with one space on each side.
                return String.Format(" -i \"{0}\" ", FolderToIgnre.Replace("\"", "\\\""));
            }
            return String.Empty;
        }
    }
}
