/*
 * Reads and writes image EXIF as key/value pairs through exiftool. Keys are the tag descriptions
 * exiftool prints ("Exposure Time"); a key is written under the same words without spaces
 * ("ExposureTime"). The program's own "Backyard ..." keys are XMP tags that exiftool only knows
 * from a config file; WriteExifData writes that file into the temp folder, and
 * ExifConfigFileDelete removes it at start-up so it is made again for the keys of this run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Exif;

namespace ObbeDex.Common.Helpers
{
    public static class ExifHelper
    {
        private const string BackyardPrefix = "Backyard";

        /// <summary>
        /// One EXIF entry as key (tag description) and text value.
        /// </summary>
        public class ExifData
        {
            public string Key { get; private set; }
            public string Value { get; private set; }

            public ExifData(string key, string value)
            {
                Key = key;
                Value = value;
            }
        }

        private static string ConfigFile
        {
            get { return Path.Combine(TempBaseFolder.Value, "ExifTool_config"); }
        }

        /// <summary>
        /// A null value is stored as an empty string.
        /// </summary>
        public static ExifData CreateExifData(string key, string value)
        {
            return new ExifData(key, value ?? string.Empty);
        }

        /// <summary>
        /// Every tag of the file, in exiftool's order; the group is dropped.
        /// </summary>
        public static List<ExifData> GetExifData(string file)
        {
            var exiftool = new ExifToolWrapper();
            if (File.Exists(ConfigFile))
            {
                exiftool.UseConfigFile(Quote(ConfigFile));
            }

            return exiftool.From(file).Run().GetResults()
                .SelectMany(result => result.GetAllData())
                .Select(data => new ExifData(data.Tag, data.Value))
                .ToList();
        }

        /// <summary>
        /// Writes every entry into the file itself (no backup copy is kept).
        /// </summary>
        public static void WriteExifData(List<ExifData> data, string file)
        {
            if (data == null || data.Count == 0) return;

            WriteConfigFile(data);

            var exiftool = new ExifToolWrapper()
                .UseConfigFile(Quote(ConfigFile))
                .OverwriteOriginal();
            data.ForEach(item => exiftool.WriteTag(TagName(item.Key), item.Value));
            exiftool.From(file).Run();
        }

        public static void ExifConfigFileDelete()
        {
            try
            {
                if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Value of the first entry whose key matches, ignoring case; an empty string when none
        /// does.
        /// </summary>
        public static string GetValue(List<ExifData> data, string key)
        {
            var found = data.Find(item => item.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase));
            return found == null ? string.Empty : found.Value;
        }

        /// <summary>
        /// Sensor temperature the camera recorded, e.g. "23 C".
        /// </summary>
        public static string GetTemperature(List<ExifData> data)
        {
            return GetValue(data, "Camera Temperature");
        }

        /// <summary>
        /// The bulb duration when the camera recorded one, otherwise the exposure time.
        /// </summary>
        public static string GetExposureDuration(List<ExifData> data)
        {
            var bulb = GetValue(data, "Bulb Duration");
            return (bulb.Length > 0 && bulb != "0") ? bulb : GetValue(data, "Exposure Time");
        }

        /// <summary>
        /// The f-number, or the aperture value when no f-number was recorded.
        /// </summary>
        public static string GetFstop(List<ExifData> data)
        {
            var fnumber = GetValue(data, "F Number");
            return fnumber.Length > 0 ? fnumber : GetValue(data, "Aperture Value");
        }

        /// <summary>
        /// Only the program's own "Backyard ..." entries.
        /// </summary>
        public static List<ExifData> GetExifDataBackyard(List<ExifData> data)
        {
            return data.FindAll(item => item.Key.StartsWith(BackyardPrefix, StringComparison.InvariantCultureIgnoreCase));
        }

        private static string TagName(string key)
        {
            return new string(key.Where(char.IsLetterOrDigit).ToArray());
        }

        private static string Quote(string path)
        {
            return string.Format("\"{0}\"", path);
        }

        /// <summary>
        /// Declares each "Backyard ..." key as a writable XMP text tag, described by the key so it
        /// reads back under the same name. The file is rewritten only when its text changes.
        /// </summary>
        private static void WriteConfigFile(List<ExifData> data)
        {
            var sb = new StringBuilder();
            sb.AppendLine("%Image::ExifTool::UserDefined = (");
            sb.AppendLine("    'Image::ExifTool::XMP::Main' => {");
            sb.AppendLine("        backyard => { SubDirectory => { TagTable => 'Image::ExifTool::UserDefined::backyard' } },");
            sb.AppendLine("    },");
            sb.AppendLine(");");
            sb.AppendLine("%Image::ExifTool::UserDefined::backyard = (");
            sb.AppendLine("    GROUPS => { 0 => 'XMP', 1 => 'XMP-backyard', 2 => 'Image' },");
            sb.AppendLine("    NAMESPACE => { 'backyard' => 'http://ns.obbedex.local/backyard/1.0/' },");
            sb.AppendLine("    WRITABLE => 'string',");
            foreach (var key in data.Select(item => item.Key).Where(key => key.StartsWith(BackyardPrefix)).Distinct())
            {
                sb.AppendFormat("    {0} => {{ Description => '{1}' }},", TagName(key), key.Replace("'", "")).AppendLine();
            }
            sb.AppendLine(");");
            sb.AppendLine("1;");

            var text = sb.ToString();
            if (File.Exists(ConfigFile) && File.ReadAllText(ConfigFile) == text) return;

            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            File.WriteAllText(ConfigFile, text);
        }
    }
}
