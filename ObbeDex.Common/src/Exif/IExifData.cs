/*
 * One EXIF entry, exposing its tag name, numeric id and value.
 */
namespace ObbeDex.Common.Exif
{
    public interface IExifData
    {
        string Tag { get; }
        int Id { get; }
        object Value { get; }
    }
}
