/*
 * Registers two image converter providers with StructureMap, each under its own name, and logs
 * each registration. The constructor does the registering when the registry is built.
 * GetRegisteredProviders passes the interface type to RegisteredProviders and returns name/value
 * pairs.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap.Configuration.DSL;
using System.Collections.Generic;

namespace ObbeDex.ImageConverterProviders
{
    #region Public Class Definition(s)

    /// <summary>
    /// Registers the image converter providers with StructureMap under their names.
    /// </summary>
    public class ImageConverterRegistry : Registry
    {
        #region Constructor(s)

        public ImageConverterRegistry()
        {
            Logger.LogInfo("Registration of Image Converter Classes");

            RegisterImageConverter();
        }

        #endregion Constructor(s)

        #region Private Methods

        private void RegisterImageConverter()
        {
            // Both providers are registered for the same interface, so the name given here is what
            // tells them apart when an instance is asked for by name.
            For<IImageConverterProvider>()
                .Use<ConvertToTIFF>()
                .Named("ConvertToTIFF");
            Logger.LogInfo("--> ConvertToTIFF was registered");

            // This name must differ from the one above, or the two registrations could not be told
            // apart.
            For<IImageConverterProvider>()
                .Use<ConvertToFITS>()
                .Named("ConvertToFITS");
            Logger.LogInfo("--> ConvertToFITS was registered");
        }

        #endregion Private Methods

        #region Static Method(s)

        /// <summary>
        /// Returns the named registrations for IImageConverterProvider as name/value pairs.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetRegisteredProviders() { return RegisteredProviders.Get(typeof (IImageConverterProvider)); }

        #endregion Static Method(s)
    }

    #endregion Public Class Definition(s)
}
