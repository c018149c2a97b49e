/*
 * Registers the PHD dither provider with StructureMap under its display name and lists the
 * registered dither providers. Constructing the registry logs the step and performs the
 * registration.
 */
#region

using System.Collections.Generic;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.ProviderInterfaces;
using StructureMap.Configuration.DSL;

#endregion

namespace ObbeDex.DitherProviders
{
    public class DitherProviderRegistry : Registry
    {
        public DitherProviderRegistry()
        {
            Logger.LogInfo("Registration of ObbeDex IDitherProvider Implementations");
            Register();
        }

        #region

        private void Register()
        {
            Logger.LogInfo("--> PHD");
            // Named by PushHereDummyProvider.DisplayName, so the provider can be resolved by that
            // name.
            For<IDitherProvider>().Use<PushHereDummyProvider>().Named(PushHereDummyProvider.DisplayName);
        }

        /// <summary>
        /// Delegates to RegisteredProviders for the IDitherProvider type.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetRegisteredProviders()
        {
            return RegisteredProviders.Get(typeof (IDitherProvider));
        }

        #endregion
    }
}
