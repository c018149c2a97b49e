using System;
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    public class TagToWriteOption : ICommandlineOption
    {
        private string TagToWrite { get; set; }
        private string ValueToWrite { get; set; }

        public string OptionName
        {
            get { return CommandlineOption.TagToWrite; }
        }

        public int Order
        {
            get { return 10; }
        }

        public bool AllowMultiple
        {
            get { return true; }
        }

        public TagToWriteOption(string tag, string value)
        {
            TagToWrite = tag;
            ValueToWrite = (value == null) ? string.Empty : value;
        }

        public string GetCommandlineValue()
        {
            if (!string.IsNullOrEmpty(TagToWrite))
            {
                // Quoted as a whole so the tag/value pair stays one argument, e.g. tag Artist,
                // value "John Doe" gives -"Artist=John Doe".
                return string.Format(" -\"{0}={1}\" ", TagToWrite, GetFormattedValueToWrite());
            }

            // With no tag, the option becomes -all= instead.
            return string.Format(" -all= ");
        }

        private string GetFormattedValueToWrite()
        {
            if (!string.IsNullOrEmpty(ValueToWrite.Trim()))
            {
                // Passed through unchanged: the surrounding double quotes already keep a value
                // with spaces in one argument, and exiftool would store added quotes as text.
                return ValueToWrite;
            }

            // A blank or whitespace-only value is written as a single space.
            return " ";
        }
    }
}
