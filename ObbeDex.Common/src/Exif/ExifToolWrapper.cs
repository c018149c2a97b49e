/*
 * Assembles an ExifTool command line as an ordered list of option objects through chained calls,
 * then runs it and exposes the parsed per-file results. Builder methods only append options;
 * nothing executes until Run, which passes the accumulated options, tool path and working
 * directory to a runner. GetResults reads from the runner created by the latest Run, and Clear
 * drops both options and runner so the instance can be reused.
 */
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif
{
	public class ExifToolWrapper : IExifToolWrapper
	{
		private string ToolPath { get; set; }
		/// <summary>
		/// Options accumulate in the order the builder methods are called, and that order is what
		/// Run passes on.
		/// </summary>
		private ProcessRunner.CommandlineOptions CommandlineOptions { get; set; }
		private IProcessRunner Runner { get; set; }
		private string WorkDirectory { get; set; }

		public ExifToolWrapper()
		{
			CommandlineOptions = new ProcessRunner.CommandlineOptions();
		}

		public ExifToolWrapper(string path): this()
		{
			ToolPath = path;
		}

		public void Clear()
		{
			CommandlineOptions = new ProcessRunner.CommandlineOptions();
			Runner = null;
		}

		/// <summary>
		/// Removal is expressed as a write of the tag with a null value.
		/// </summary>
		public IExifToolWrapper RemoveTag(string name)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.TagToWriteOption(name, null));
			return this;
		}

		public IExifToolWrapper OverwriteOriginal()
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.OverwriteOriginalOption());
			return this;
		}


		public IExifToolWrapper WriteTag(string name, string value)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.TagToWriteOption(name, value));
			return this;
		}


		/// <summary>
		/// The source option comes first, followed by one extract option per tag. With null or no
		/// tags, only the source option is appended.
		/// </summary>
		public IExifToolWrapper WriteTagsFromFile(string source, IEnumerable<string> tags)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.TagsFromFileOption(source));

			if (tags != null && tags.Any())
			{
				foreach (var tag in tags)
				{
					CommandlineOptions.AddOption(new Exif.CommandlineOptions.TagToExtractOption(tag));
				}
			}

			return this;
		}

		public IExifToolWrapper ExtractTag(string tagName)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.TagToExtractOption(tagName));
			return this;
		}

		public IExifToolWrapper ExcludeTag(string tagName)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.TagToExcludeOption(tagName));
			return this;
		}

		public IExifToolWrapper From(string path)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.SourcePathOption(path));
			return this;
		}

		public IExifToolWrapper IgnoreFolder(string folder)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.IgnoreFolderOption(folder));
			return this;
		}

		/// <summary>
		/// A null or empty filter set is a no-op; otherwise filters are appended unchanged in
		/// enumeration order.
		/// </summary>
		public IExifToolWrapper Where<T>(IEnumerable<T> filters) where T : ICommandlineOption
		{
			if (filters == null || !filters.Any()) return this;

			foreach (var filter in filters)
			{
				CommandlineOptions.AddOption(filter);
			}

			return this;
		}

		public IExifToolWrapper UseTagName()
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.UseTagNameOption(true));
			return this;
		}

		/// <summary>
		/// Uses the same option type as UseTagName with false, so calling both appends two
		/// conflicting options.
		/// </summary>
		public IExifToolWrapper UseTagDescription()
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.UseTagNameOption(false));
			return this;
		}

		/// <summary>
		/// Not a command-line option: it is kept aside and applied only when Run builds the runner.
		/// </summary>
		public IExifToolWrapper WorkingDirectory(string workingDirectory)
		{
			WorkDirectory = workingDirectory;
			return this;
		}

		public IExifToolWrapper Recursive(bool value)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.RecursiveOption(value));
			return this;
		}

		public IExifToolWrapper UseConfigFile(string configFile)
		{
			CommandlineOptions.AddOption(new Exif.CommandlineOptions.ConfigFileOption(configFile));
			return this;
		}

		/// <summary>
		/// Options are not cleared after running, so a second Run repeats the whole accumulated
		/// command plus anything added since, and replaces the previous runner.
		/// </summary>
		public IExifToolWrapper Run()
		{
			var options = CommandlineOptions.GetCommandlineOptions();

			Runner = new ExifToolRunner()
				.WorkingDirectory(WorkDirectory)
				.UsingPath(ToolPath)
				.WithOptions(options)
				.Run();
			
			return this;
		}

		public IEnumerable<IExifFile> GetResults()
		{
			// Before any Run, or after Clear, there are no results rather than an error.
			if (Runner == null) return Enumerable.Empty<IExifFile>();
			
			return Runner.GetExifFilesFromResult();
		}
	}
}
