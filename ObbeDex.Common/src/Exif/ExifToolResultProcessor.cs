/*
 * Parses the text exiftool prints with -G -t: one "group<TAB>tag<TAB>value" line per tag. With
 * several files each file's lines follow a "======== path" line; a single file has no such line,
 * so its name is taken from its File:Directory and File:FileName tags. Summary lines such as
 * "    2 image files read" are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObbeDex.Common.Exif
{
    public class ExifToolResultProcessor : IExifToolResultProcessor
    {
        private const string FileHeader = "======== ";

        private string ToolOutput { get; set; }

        public ExifToolResultProcessor(string toolOutput)
        {
            ToolOutput = toolOutput;
        }

        /// <summary>
        /// No output gives an empty sequence.
        /// </summary>
        public IEnumerable<IExifFile> GetExifFilesFromResults()
        {
            var files = new List<IExifFile>();
            if (string.IsNullOrEmpty(ToolOutput)) return files;

            ExifFile current = null;
            List<ExifData> headerless = null;

            foreach (var line in ToolOutput.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
            {
                if (line.StartsWith(FileHeader))
                {
                    current = new ExifFile(line.Substring(FileHeader.Length).Trim());
                    files.Add(current);
                    continue;
                }

                var parts = line.Split(new[] { '\t' }, 3);
                if (parts.Length < 3) continue;

                var data = new ExifData(parts[0], parts[1], parts[2]);
                if (current != null)
                {
                    current.AddExifData(data);
                }
                else
                {
                    (headerless ?? (headerless = new List<ExifData>())).Add(data);
                }
            }

            if (headerless != null)
            {
                var file = new ExifFile(GetFileName(headerless));
                headerless.ForEach(data => file.AddExifData(data));
                files.Insert(0, file);
            }

            return files;
        }

        /// <summary>
        /// Tag names (-s) or descriptions are both understood; "." as the directory is left out.
        /// </summary>
        private static string GetFileName(IList<ExifData> data)
        {
            var name = FindFileTag(data, "FileName", "File Name");
            var directory = FindFileTag(data, "Directory", "Directory");
            if (string.IsNullOrEmpty(directory) || directory == ".") return name;

            return directory + "/" + name;
        }

        private static string FindFileTag(IList<ExifData> data, string tagName, string tagDescription)
        {
            var found = data.FirstOrDefault(d => d.Group == "File" && (d.Tag == tagName || d.Tag == tagDescription));
            return found == null ? null : found.Value;
        }
    }
}
