/*
 * StructureMap registry that registers each skin implementation of ISkinPlus under a string name
 * and lists the available skins for selection. Registration runs in the constructor, and
 * GetRegisteredProviders later resolves each named instance from ObjectFactory, so it relies on
 * these registrations being in the container.
 */
using System;
using System.Collections.Generic;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.Diagnostics;
using StructureMap;
using StructureMap.Configuration.DSL;

namespace ObbeDex.Common.Skins
{
    public class SkinPlusRegistry : Registry
    {
        /// <summary>
        /// Names of the red and white skins, public so other code can resolve them by key.
        /// </summary>
        public const string NightVisionKey = "Red";
        public const string DaylightDefaultKey = "White";

        public SkinPlusRegistry()
        {
            Logger.LogInfo("Registration of ObbeDex.ISkinPlus Implementations");
            Register();
        }

        private void Register()
        {
            Logger.LogInfo("--> Red (default)");
            // Each name given here is the key later passed to GetNamedInstance.
            For<ISkinPlus>().Use<SkinPlusRed>().Named(NightVisionKey);

            Logger.LogInfo("--> White");
            For<ISkinPlus>().Use<SkinPlusWhite>().Named(DaylightDefaultKey);

            Logger.LogInfo("--> Green");
            For<ISkinPlus>().Use<SkinPlusGreen>().Named("Green");

            Logger.LogInfo("--> Aquamarine");
            For<ISkinPlus>().Use<SkinPlusAquamarine>().Named("Aquamarine");

            Logger.LogInfo("--> Silver");
            For<ISkinPlus>().Use<SkinPlusSilver>().Named("Silver");

            Logger.LogInfo("--> Khaki");
            For<ISkinPlus>().Use<SkinPlusKhaki>().Named("Khaki");

            Logger.LogInfo("--> LightSteelBlue");
            For<ISkinPlus>().Use<SkinPlusLightSteelBlue>().Named("LightSteelBlue");

			Logger.LogInfo("--> Yellow");
			For<ISkinPlus>().Use<SkinPlusYellow>().Named("Yellow");

			Logger.LogInfo("--> LightPink");
			For<ISkinPlus>().Use<SkinPlusLightPink>().Named("LightPink");

			Logger.LogInfo("--> Pink");
			For<ISkinPlus>().Use<SkinPlusPink>().Named("Pink");
        }

        /// <summary>
        /// Resolves every registered name and returns name and display name pairs, leaving out the
        /// red skin; a skin that fails to resolve is logged and skipped, so one failure does not
        /// empty the list.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetRegisteredProviders()
        {
            var result = new List<KeyValuePair<string, string>>();

            foreach (var pair in RegisteredProviders.Get(typeof(ISkinPlus)))
            {
                try
                {
                    var plan = ObjectFactory.GetNamedInstance<ISkinPlus>(pair.Key);
                    if (plan is SkinPlusRed) continue;

                    result.Add(new KeyValuePair<string, string>(pair.Key, plan.Name));
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }

            return result;
        }
    }
}
