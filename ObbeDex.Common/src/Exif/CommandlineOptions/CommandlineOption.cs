namespace ObbeDex.Common.Exif.CommandlineOptions
{
    /// <summary>
    /// Names of the exiftool command line options, returned by each option's OptionName. Options
    /// that do not allow multiples replace an earlier option of the same name.
    /// </summary>
    public static class CommandlineOption
    {
        public const string ConfigFile = "ConfigFile";
        public const string Constraint = "Constraint";
        public const string ExtensionFilter = "ExtensionFilter";
        public const string FolderToIgnore = "FolderToIgnore";
        public const string OverwriteOriginal = "OverwriteOriginal";
        public const string Recursive = "Recursive";
        public const string SourcePath = "SourcePath";
        public const string TagToExclude = "TagToExclude";
        public const string TagToExtract = "TagToExtract";
        public const string TagToWrite = "TagToWrite";
        public const string TagsFromFile = "TagsFromFile";
        public const string UseTagNames = "UseTagNames";
    }
}
