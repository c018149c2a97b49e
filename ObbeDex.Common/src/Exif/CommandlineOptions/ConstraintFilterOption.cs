using ObbeDex.Common.ProcessRunner;

namespace ObbeDex.Common.Exif.CommandlineOptions
{
    /// <summary>
    /// -if EXPR: only files for which the expression holds are processed. Several of them must
    /// all hold. The expression is passed as given, so callers bring its quotes.
    /// </summary>
    public class ConstraintFilterOption : ICommandlineOption
    {
        private string Constraint { get; set; }

        public int Order { get { return 3; } }
        public string OptionName { get { return CommandlineOption.Constraint; } }
        public bool AllowMultiple { get { return true; } }

        public ConstraintFilterOption(string constraint)
        {
            Constraint = constraint;
        }

        public string GetCommandlineValue()
        {
            // A null or empty constraint adds nothing to the command line.
            if (string.IsNullOrEmpty(Constraint)) return string.Empty;

            return string.Format(" -if {0} ", Constraint);
        }
    }
}
