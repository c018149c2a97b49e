/*
 * Registers the two image loaders with StructureMap as named implementations of
 * IImageLoaderProvider and logs each extension each one handles. It also passes through
 * RegisteredProviders' list for that interface.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap.Configuration.DSL;

namespace ObbeDex.ImageLoaderProviders
{
    public class ImageLoaderRegistry: Registry
    {
        public ImageLoaderRegistry()
        {
            // The registrations run in the constructor, so they happen when StructureMap builds
            // this Registry.
            Logger.LogInfo("Registration of Image Loader Classes");
            RegisterImageConverter();
        }

        private void RegisterImageConverter()
        {
            // Each provider is registered under its class name, so it can be resolved by name.
            // JpgProvider is registered first, then CanonRawProvider.
            For<IImageLoaderProvider>().Use<JpgProvider>().Named(nameof(JpgProvider));
            // The extension lists come from the static properties, so this logging needs no
            // provider instance.
            foreach (string extension in JpgProvider.Extensions)
            {
                Logger.LogInfo("--> " + extension + " image loader provider was registered (JpgProvider)");
            }

            For<IImageLoaderProvider>().Use<CanonRawProvider>().Named(nameof(CanonRawProvider));
            foreach (string extension in CanonRawProvider.Extensions)
            {
                Logger.LogInfo("--> " + extension + " image loader provider was registered (CanonRawProvider)");
            }

        }

        public static List<KeyValuePair<string, string>> GetRegisteredProviders()
        {
            // Delegates to RegisteredProviders for the IImageLoaderProvider type and returns its
            // list unchanged.
            return RegisteredProviders.Get(typeof(IImageLoaderProvider));
        }
    }
}
