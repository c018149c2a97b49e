namespace ObbeDex.Common.Configurations
{
    using System;

    using ObbeDex.Common.Security;

    /// <summary>
    /// Global variables for Backyard applications
    /// </summary>
    public sealed class BackyardContext
    {
        /// <summary>
        /// Message displayed when ApplicationName is null or empty
        /// </summary>
        private const string Message = "ApplicationContext argument error";

        /// <summary>
        /// ApplicationName value store
        /// </summary>
        private static string _applicationName;

        /// <summary>
        /// Image folder store
        /// </summary>
        private static string _imagefolderbase;

        #region properties

        /// <summary>
        /// Gets the license instance.
        /// </summary>
        /// <value>The license instance.</value>
        public static LicenseInstance LicenseInstance { get; internal set; }

        /// <summary>
        /// Gets or sets the name of the Backyard application from where the licensing information will be retrieved
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                // Reading before a non-blank value is set throws instead of returning null.
                if (string.IsNullOrWhiteSpace(_applicationName))
                {
                    throw new ArgumentException(Message, "ApplicationName");
                }

                return _applicationName;
            }

            set
            {
                // Any value is stored as given; blank values are only rejected when read.
                _applicationName = value;
            }
        }

        /// <summary>
        /// Gets or sets the image folder.
        /// </summary>
        public static string ImageFolderBase
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_imagefolderbase))
                {
                    // Same rule as ApplicationName: null or whitespace throws when read.
                    throw new ArgumentException(Message, "ImageFolderBase");
                }

                return _imagefolderbase;
            }

            set
            {
                _imagefolderbase = value;
            }
        }

        #endregion
    }
}
