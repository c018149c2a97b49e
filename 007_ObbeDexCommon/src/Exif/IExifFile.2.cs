using System.Collections.Generic;

namespace ObbeDex.Common.Exif
{
    /// <summary>
    /// EXIF data read for one file. AddExifData returns the file so calls can be chained.
    /// </summary>
    public interface IExifFile
    {
        string FileName { get; }

        ExifFile AddExifData(ExifData data);
        IEnumerable<ExifData> GetDataForGroup(string groupName);
        IEnumerable<ExifData> GetDataForTag(string tag);
        IEnumerable<ExifData> GetAllData();
        string GetTagsAsString();
    }
}
