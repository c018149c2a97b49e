namespace ObbeDex.Common.Exif.CommandlineOptions
{
    using ObbeDex.Common.ProcessRunner;

    /// <summary>
    /// Class defines the option to preceed the output with the names of he tags.
    /// Helps reading and identifying metadata in exiftool output.
    /// </summary>
    public class UseTagNameOption : ICommandlineOption
    {
        #region Private properties

        /// <summary>
        /// Gets a value indicating whether [use tag name].
        /// </summary>
        /// <value><c>true</c> if [use tag name]; otherwise, <c>false</c>.</value>
        private bool UseTagName { get; set; }

        #endregion

        #region ICommandlineOption implementation

        /// <summary>
        /// Gets name of the option.
        /// </summary>
        public string OptionName
        {
            // Gives the option's name from CommandlineOption.UseTagNames.
            get { return CommandlineOption.UseTagNames; }
        }

        /// <summary>
        /// Gets the execution order. Used to sort the options along eachother and sequence them in the options. 
        /// </summary>
        /// <value>The order.</value>
        public int Order
        {
            // Options are sorted by this value when the command line is assembled; lower values
            // come earlier.
            get { return 100; }
        }

        /// <summary>
        /// Allows duplicate options in the final OptionsBuilder
        /// </summary>
        /// <value><c>true</c> if [allow multiple]; otherwise, <c>false</c>.</value>
        public bool AllowMultiple
        {
            // Only one instance of this option is kept in the built command line.
            get { return false; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UseTagNameOption"/> class.
        /// </summary>
        /// <param name="useTagName">if set to <c>true</c> [use tag name].</param>
        public UseTagNameOption(bool useTagName)
        {
            this.UseTagName = useTagName;
        }

        #endregion

        /// <summary>
        /// Gets the commandline value.
        /// </summary>
        /// <returns></returns>
        public string GetCommandlineValue()
        {
            // When disabled, the option adds nothing, so it can always be included.
            if (!this.UseTagName)
            {
                return string.Empty;
            }
            // Surrounding spaces keep it apart from neighbouring options when values are joined.
            return " -s ";
        }
    }
}
