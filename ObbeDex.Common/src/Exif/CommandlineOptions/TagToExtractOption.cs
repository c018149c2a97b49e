/*
 * Builds the metadata tool argument that extracts (or, after -tagsFromFile, copies) one tag,
 * e.g. tag "ISO" gives " -ISO ", padded with a space on both sides.
 */
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions {
    public class TagToExtractOption : ICommandlineOption {
        private string TagToExtract { get; set; }

        #region ICommandlineOption Implementation

        public string OptionName {
            get {
                return CommandlineOption.TagToExtract;
            }
        }

        /// <summary>
        /// Same order as -tagsFromFile, so a copied tag stays right after its source file.
        /// </summary>
        public int Order {
            get {
                return 10;
            }
        }

        public bool AllowMultiple {
            get {
                return true;
            }
        }

        public TagToExtractOption(string tag) {
            TagToExtract = tag;
        }

        public string GetCommandlineValue() {
            // A null or empty tag yields an empty string, so no bare "-" is ever emitted.
            if(!string.IsNullOrEmpty(TagToExtract)) {
                return string.Format(" -{0} ", TagToExtract);
            }

            return string.Empty;
        }
        #endregion
    }
}
