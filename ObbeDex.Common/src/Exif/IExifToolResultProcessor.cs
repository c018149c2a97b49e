/*
 * Turns collected exiftool output into a sequence of IExifFile results.
 */
using System.Collections.Generic;

namespace ObbeDex.Common.Exif
{
    public interface IExifToolResultProcessor
    {
        IEnumerable<IExifFile> GetExifFilesFromResults();
    }
}
