/*
 * Builds the metadata tool argument that excludes one tag, e.g. tag "Comment" gives " --Comment ",
 * padded with a space on both sides.
 */
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions {
    public class TagToExcludeOption : ICommandlineOption {
        private string TagToExclude { get; set; }

        #region ICommandlineOption Implementation

        public string OptionName {
            get {
                return CommandlineOption.TagToExclude;
            }
        }

        public int Order {
            get {
                return 10;
            }
        }

        /// <summary>
        /// Several of these options may be given, one per excluded tag.
        /// </summary>
        public bool AllowMultiple {
            get {
                return true;
            }
        }

        public TagToExcludeOption(string tag) {
            TagToExclude = tag;
        }

        public string GetCommandlineValue() {
            // A null or empty tag yields an empty string, so no bare "--" is ever emitted.
            if(!string.IsNullOrEmpty(TagToExclude)) {
                return string.Format(" --{0} ", TagToExclude);
            }

            return string.Empty;
        }
        #endregion
    }
}
