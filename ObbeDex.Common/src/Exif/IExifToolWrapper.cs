/*
 * Fluent builder over exiftool. Every member except Clear and GetResults returns the wrapper, so
 * options such as From, WriteTag, ExcludeTag and Recursive chain before Run.
 */
using System.Collections.Generic;
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif
{
    public interface IExifToolWrapper
    {
        void Clear();
        IExifToolWrapper RemoveTag(string name);

        IExifToolWrapper WriteTag(string name, string value);

        IExifToolWrapper WriteTagsFromFile(string source, IEnumerable<string> tags);

        IExifToolWrapper ExtractTag(string tagName);

        IExifToolWrapper ExcludeTag(string tagName);

        IExifToolWrapper From(string path);

        IExifToolWrapper IgnoreFolder(string folder);

        /// <summary>
        /// Accepts any typed ICommandlineOption collection, such as TagsFromFileOption.
        /// </summary>
        IExifToolWrapper Where<T>(IEnumerable<T> filters) where T : ICommandlineOption;

        IExifToolWrapper UseTagName();
        IExifToolWrapper UseTagDescription();

        IExifToolWrapper Recursive(bool value);

        /// <summary>
        /// Executes the configured command; GetResults then supplies the parsed files.
        /// </summary>
        IExifToolWrapper Run();

        IEnumerable<IExifFile> GetResults();

        IExifToolWrapper OverwriteOriginal();

        IExifToolWrapper UseConfigFile(string configFile);
        IExifToolWrapper WorkingDirectory(string workingDirectory);
    }
}
