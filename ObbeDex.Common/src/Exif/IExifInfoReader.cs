using System.Collections.Generic;

namespace ObbeDex.Common.Exif
{
    /// <summary>
    /// Reads every tag of one file into a list.
    /// </summary>
    public interface IExifInfoReader
    {
        /// <summary>
        /// Read all exif data using exiftool.exe
        /// </summary>
        /// <param name="filePath">filepath</param>
        /// <returns>IList of IExifData</returns>
        IList<IExifData> ReadFromFile(string filePath);
    }
}
