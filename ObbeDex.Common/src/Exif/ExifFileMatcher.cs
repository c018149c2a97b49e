/*
 * Selects files whose metadata satisfies tag conditions by building and running an ExifTool
 * command. Callers set the tool path, add file patterns and add conditions, either directly or by
 * copying reference values out of a sample file, then ask for the matching files or a count. Every
 * query rebuilds a fresh wrapper in RunCommand from the current patterns and conditions, so each
 * call launches the external tool again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ObbeDex.Common.Exif.CommandlineOptions;
using System.IO;

namespace ObbeDex.Common.Exif
{
	public class ExifFileMatcher
	{
		private IExifToolWrapper ExifTool { get; set;}
		private string ExifToolPath { get; set; }
		private IList<string> MatchFilePatterns { get; set; }
		private IList<ExifFileMatchCondition> MatchConditions { get; set; }

		public ExifFileMatcher()
		{
			MatchFilePatterns = new List<string>();
			MatchConditions = new List<ExifFileMatchCondition>();
		}

		public ExifFileMatcher UsingPathToExifTool(string path)
		{
			ExifToolPath = path;
			return this;
		}

		public ExifFileMatcher AddMatchFilePattern(string pattern)
		{
			if (!string.IsNullOrEmpty(pattern))
			{
				MatchFilePatterns.Add(pattern);
			}
			return this;
		}

		public ExifFileMatcher AddMatchCondition(ExifFileMatchCondition condition)
		{
			// Conditions without a TagName are dropped silently, as are nulls.
			if (condition != null && !string.IsNullOrEmpty(condition.TagName))
			{
				MatchConditions.Add(condition);
			}
			return this;
		}

		/// <summary>
		/// Needs UsingPathToExifTool first, since it runs the tool at ExifToolPath. It extracts the
		/// conditions' tags from the reference file and writes each found value into the
		/// condition's Value, mutating the caller's objects. Conditions whose tag is absent from
		/// the file are never added. A condition matching several returned entries is added once
		/// per entry, keeping the last value.
		/// </summary>
		public ExifFileMatcher AddMatchConditionsFromFile(string file, IEnumerable<ExifFileMatchCondition> matchConditions)
		{
			if (string.IsNullOrEmpty(file)) return this;
			if (matchConditions == null || !matchConditions.Any()) return this;
			if (!File.Exists(file)) return this;

			var exifTool = new ExifToolWrapper(ExifToolPath);
			exifTool.From(file);

			foreach (var condition in matchConditions)
			{
				exifTool.ExtractTag(condition.GetTagName());
			}
			
			var results = exifTool.Run().GetResults();

			foreach (var result in results)
			{
				var allExifs = result.GetAllData();
				foreach (var data in allExifs)
				{
					var tag = data;
					// An empty Group on the condition matches the tag in any group.
					foreach (var condition in matchConditions.Where(condition => condition.TagName == tag.Tag &&
													(string.IsNullOrEmpty(condition.Group) || condition.Group == tag.Group)))
					{
						condition.Value = data.Value;
						AddMatchCondition(condition);
					}
				}
			}

			return this;
		}

		public IEnumerable<string> GetMatchingFiles()
		{
			// Without patterns there is nothing to scan, so the tool is not started.
			if (!MatchFilePatterns.Any()) return Enumerable.Empty<string>();

			RunCommand();
			
			var results = ExifTool.GetResults();
			return results.Select(result => result.FileName).ToList();
		}

		public int CountMatchingFiles()
		{
			if (!MatchFilePatterns.Any()) return 0;

			RunCommand();
			
			// Runs the tool again; HasMathingFiles goes through here too.
			return ExifTool.GetResults().Count();
		}

		public bool HasMathingFiles()
		{
			return CountMatchingFiles() > 0;
		}

		private void RunCommand()
		{
			ExifTool = new ExifToolWrapper(ExifToolPath);

			foreach (var pattern in MatchFilePatterns)
			{
				ExifTool.From(pattern);
			}

			foreach (var condition in MatchConditions)
			{
				// Variation turns the condition into an inclusive numeric range. For example,
				// Value "400" and Variation 100 on ISO give "$ISO# >= 300" AND "$ISO# <= 500".
				// int.Parse throws a FormatException if Value is not an integer.
				if (condition.Variation > 0)
				{
					ExifTool.Where(
						Constraint.And(
							Constraint.Is(string.Format("\"${0} >= {1}\"", condition.GetTagName(), (int.Parse(condition.Value) - condition.Variation))), 
							string.Format("\"${0} <= {1}\"", condition.GetTagName(), (int.Parse(condition.Value) + condition.Variation))));
				}
				else
				{
					// Otherwise the value is compared with the condition's operator as a
					// single-quoted string, after escaping so it stays intact inside the quoted
					// expression.
					ExifTool.Where(Constraint.Is(string.Format("\"${0} {1} '{2}'\"", condition.GetTagName(), condition.Operator, EscapeValue(condition.Value))));
				}
			}
			
			ExifTool.Run();
		}

		/// <summary>
		/// Null or empty is returned unchanged. Otherwise it doubles backslashes and escapes single
		/// quotes, then doubles any backslash run before a double quote and escapes that quote. For
		/// example, it's becomes it\'s, and a"b becomes a\"b.
		/// </summary>
		private static string EscapeValue(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;

			var quoted = value.Replace("\\", "\\\\").Replace("'", "\\'");
			return Regex.Replace(quoted, "(\\\\*)\"", m => m.Groups[1].Value + m.Groups[1].Value + "\\\"");
		}
	}
}
