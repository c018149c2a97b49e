/*
 * Describes one metadata tag condition used to select files. A new condition compares with "=="
 * and has no group, variation or value.
 */
namespace ObbeDex.Common.Exif
{
	public class ExifFileMatchCondition
	{
		public string TagName { get; set; }
		public string Group { get; set; }
		public int Variation { get; set; }
		public string Value { get; set; }
		public bool UseRawValue { get; set; }
		public string Operator { get; set; }

		public ExifFileMatchCondition()
		{
			TagName = null;
			Group = null;
			Variation = 0;
			Value = null;
			UseRawValue = false;
			Operator = "==";
		}

		/// <summary>
		/// Builds the ExifTool tag reference, e.g. Group "EXIF", TagName "ISO", Variation 100 gives
		/// "EXIF:ISO#". The "#" suffix asks ExifTool for the unconverted value, which the numeric
		/// range comparison relies on.
		/// </summary>
		public string GetTagName()
		{
			string tagname = TagName;
			if (!string.IsNullOrEmpty(Group))
			{
				tagname = Group + ":" + tagname;
			}
			if (Variation > 0 || UseRawValue)
			{
				tagname += "#";
			}
			return tagname;
		}
	}
}
