/*
 * Contract for one file's EXIF entry collection: adding entries, filtering them by group or tag,
 * and rendering them as text.
 */
using System.Collections.Generic;

namespace ObbeDex.Common.Exif
{
    /// <summary>
    /// EXIF data read for one file. AddExifData returns the file so calls can be chained.
    /// AddExifData returns the concrete ExifFile rather than this interface, so chained calls work
    /// only against that class; ToString is redeclared so implementers document their own format.
    /// </summary>
    public interface IExifFile
    {
        /// <summary>
        /// File name of file being acted on
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Add exif data to the structure
        /// </summary>
        ExifFile AddExifData(ExifData data);

        /// <summary>
        /// Gets all exif data fpr a specified group
        /// </summary>
        IEnumerable<ExifData> GetDataForGroup(string groupName);

        /// <summary>
        /// Get all exif data for a specified tag
        /// </summary>
        IEnumerable<ExifData> GetDataForTag(string tag);

        /// <summary>
        /// Gets all exif data
        /// </summary>
        IEnumerable<ExifData> GetAllData();

        /// <summary>
        /// Gets all tags as a string
        /// </summary>
        string GetTagsAsString();

        /// <summary>
        /// To string wrapper
        /// </summary>
        string ToString();
    }
}
