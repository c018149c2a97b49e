namespace ObbeDex.Common.ProcessRunner
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Collects command line options and joins them into one argument string.
    /// </summary>
    public class CommandlineOptions : ICommandlineOptions
    {
        private readonly List<ICommandlineOption> _options = new List<ICommandlineOption>();

        /// <summary>
        /// An option that does not allow multiples replaces the earlier one of the same name;
        /// the others are kept in the order they were added.
        /// </summary>
        public void AddOption(ICommandlineOption option)
        {
            if (option == null) return;

            if (!option.AllowMultiple)
            {
                _options.RemoveAll(o => o.OptionName == option.OptionName);
            }
            _options.Add(option);
        }

        /// <summary>
        /// Values sorted by Order; options of the same Order keep the order they were added in.
        /// Each value brings its own surrounding spaces.
        /// </summary>
        public string GetCommandlineOptions()
        {
            var sb = new StringBuilder();
            foreach (var option in _options.OrderBy(o => o.Order))
            {
                sb.Append(option.GetCommandlineValue());
            }
            return sb.ToString();
        }
    }
}
