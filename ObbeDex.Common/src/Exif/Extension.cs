/*
 * Builds lists of extension filter options for the external metadata tool with a small fluent
 * syntax, and turns a finished process run into metadata file objects. Is and IsNot start a list
 * with one plain or one inverted filter. Or appends a plain filter and And appends an inverted
 * one, so IsNot("tmp").And("bak") yields two inverted filters. Given null, Or and And create a new
 * list; otherwise they add to the list they were given and return that same list.
 */
using System.Collections.Generic;
using ObbeDex.Common.Exif.CommandlineOptions;
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif {
    public static class Extension {
        #region ExclusionFilter

        public static IList<ExtensionFilterOption> Is(string extension) {
            return new List<ExtensionFilterOption>() {
                new ExtensionFilterOption(extension: extension),
            };
        }

        public static IList<ExtensionFilterOption> Or(this IList<ExtensionFilterOption> filters, string extension) {
            if(filters == null) {
                filters = new List<ExtensionFilterOption>();
            }

            filters.Add(new ExtensionFilterOption(extension: extension));

            return filters;
        }

        public static IList<ExtensionFilterOption> IsNot(string extension) {
            return new List<ExtensionFilterOption>() {
                new ExtensionFilterOption(extension: extension, invert: true),
            };
        }

        public static IList<ExtensionFilterOption> And(this IList<ExtensionFilterOption> filters, string extension) {
            if(filters == null) {
                filters = new List<ExtensionFilterOption>();
            }

            filters.Add(new ExtensionFilterOption(extension: extension, invert: true));

            return filters;
        }
        #endregion

        /// <summary>
        /// Parses whatever runner.Output holds at the time of the call, so the process must have
        /// run first.
        /// </summary>
        public static IEnumerable<IExifFile> GetExifFilesFromResult(this IProcessRunner runner) {
            ExifToolResultProcessor resultprocessor = new ExifToolResultProcessor(runner.Output);
            return resultprocessor.GetExifFilesFromResults();
        } 
    }
}
