using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.DependencyInjection;
using StructureMap.Configuration.DSL;

namespace ObbeDex.FocusMetricProviders
{
    public class FocusMetricRegistry : Registry
    {
        public FocusMetricRegistry()
        {
            Logger.LogInfo("Registration of Focus Metric Algorithm Classes");
            RegisterFocusMetric();
        }

        /// <summary>
        /// Each provider is registered under the same interface and told apart by its name, for
        /// example "ObbeDex.IFocusMetric.FWHM". The suffix comes from each class's static Name, so
        /// renaming that string changes the lookup key.
        /// </summary>
        private void RegisterFocusMetric()
        {
            For<Common.ProviderInterfaces.IFocusMetricProvider>()
                .Use<FocusMetricFWHM>()
                .Named("ObbeDex.IFocusMetric." + FocusMetricFWHM.Name);
            Logger.LogInfo("--> Full Width Half Maximum was registered");

            For<Common.ProviderInterfaces.IFocusMetricProvider>()
                .Use<FocusMetricHFD>()
                .Named("ObbeDex.IFocusMetric." + FocusMetricHFD.Name);
            Logger.LogInfo("--> Half Flux Diameter was registered");

            For<Common.ProviderInterfaces.IFocusMetricProvider>()
                .Use<FocusMericStdev>()
                .Named("ObbeDex.IFocusMetric." + FocusMericStdev.Name);
            Logger.LogInfo("--> Standard Deviation was registered");
        }

        /// <summary>
        /// Lists the providers registered for the focus metric interface, as key/value string
        /// pairs.
        /// </summary>
        public static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>
            GetRegisteredProviders()
        {
            return RegisteredProviders.Get(typeof (Common.ProviderInterfaces.IFocusMetricProvider));
        }
    }
}
