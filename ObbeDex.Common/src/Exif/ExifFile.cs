/*
 * Holds the EXIF entries gathered for one file in insertion order and answers queries over them.
 * Entries are appended through AddExifData, filtered by group or tag with exact, case-sensitive
 * string equality, and formatted as text for display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ObbeDex.Common.Exif
{
    public class ExifFile : IExifFile
    {
        public string FileName { get; private set; }

        private IList<ExifData> Data { get; set; }


        public ExifFile(string fileName)
        {
            FileName = fileName;
            Data = new List<ExifData>();
        }


        /// <summary>
        /// Returns the same instance so several additions can be chained in one expression.
        /// </summary>
        public ExifFile AddExifData(ExifData data)
        {
            Data.Add(data);
            return this;
        }

        /// <summary>
        /// ToArray takes a snapshot, so later AddExifData calls do not change a sequence already
        /// returned; no match gives an empty array.
        /// </summary>
        public IEnumerable<ExifData> GetDataForGroup(string groupName)
        {
            return
                Data.Where(item => item.Group == groupName)
                    .ToArray();
        }

        public IEnumerable<ExifData> GetDataForTag(string tag)
        {
            return
                Data.Where(item => item.Tag == tag)
                    .ToArray();
        }

        public IEnumerable<ExifData> GetAllData()
        {
            return Data.ToArray();
        }


        /// <summary>
        /// Each line is the tag padded to 30 characters, a colon and the value; longer tags are not
        /// cut, and a null Tag throws on PadRight.
        /// </summary>
        public string GetTagsAsString()
        {
            var sb = new StringBuilder();

            foreach (var tag in Data)
            {
                sb.AppendFormat("{0} : {1}", tag.Tag.PadRight(30), tag.Value)
                  .AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Unlike GetTagsAsString, this also shows each group and the file name, writing N/A when
        /// FileName is null.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("FileName : {0}", FileName ?? "N/A").AppendLine()
              .Append("Tags: ").AppendLine();

            foreach (var tag in Data)
            {
                sb.AppendFormat("[{0}]\t{1}\t: {2}", tag.Group, tag.Tag, tag.Value)
                  .AppendLine();
            }

            return sb.ToString();
        }
    }
}
