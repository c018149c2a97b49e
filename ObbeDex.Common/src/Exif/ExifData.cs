namespace ObbeDex.Common.Exif
{
    /// <summary>
    /// One entry of exiftool's output: the group it belongs to (e.g. EXIF, File, MakerNotes),
    /// the tag and its value as text.
    /// </summary>
    public class ExifData
    {
        public string Group { get; private set; }
        public string Tag { get; private set; }
        public string Value { get; private set; }

        public ExifData(string group, string tag, string value)
        {
            Group = group;
            Tag = tag;
            Value = value;
        }
    }
}
