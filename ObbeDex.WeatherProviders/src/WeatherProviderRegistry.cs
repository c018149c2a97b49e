/*
 * Registers each weather source with StructureMap as a named implementation of IWeatherProvider,
 * logging each step. The TEMPerHUMv1 sensor is added only if Net35Framework finds a 3.5 entry
 * under the 32-bit .NET setup registry key; the other three sources are always registered.
 * GetRegisteredProviders passes the lookup of registered names to RegisteredProviders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Controls.StandAlone.Weather;
using Microsoft.Win32;
using StructureMap.Configuration.DSL;

namespace ObbeDex.WeatherProviders
{
    public class WeatherProviderRegistry : StructureMap.Configuration.DSL.Registry
    {
        public WeatherProviderRegistry()
        {
            Logger.LogInfo("Registration of ObbeDex IWeatherProvider Implementations");

            Register();
        }

        private void Register()
        {
            if (Net35Framework())
            {
                Logger.LogInfo("--> TEMPerHUMv1");
                // Distinct names let each mapping be fetched by name from the container.
                For<WeatherProviders.IWeatherProvider>().Use<WeatherTEMPerHUMv1>().Named("ObbeDex.IWeatherProvider.TEMPerHUMv1");
            }

            Logger.LogInfo("--> TEMPerHUMv2");
            For<WeatherProviders.IWeatherProvider>().Use<WeatherTEMPerHUMv2>().Named("ObbeDex.IWeatherProvider.TEMPerHUMv2");

            Logger.LogInfo("--> TextFile");
            For<WeatherProviders.IWeatherProvider>().Use<WeatherTextFile>().Named("ObbeDex.IWeatherProvider.TextFile");

            Logger.LogInfo("--> Yahoo");
            For<WeatherProviders.IWeatherProvider>().Use<WeatherYahoo>().Named("ObbeDex.IWeatherProvider.Yahoo");
        }

        public static List<KeyValuePair<string, string>> GetRegisteredProviders()
        {
            return RegisteredProviders.Get(typeof(IWeatherProvider));
        }

        /// <summary>
        /// Walks every key under NDP whose name starts with v and builds text entries of key name,
        /// Version and SP joined by two spaces; only whether some entry begins with v3.5 decides
        /// the result.
        /// </summary>
        static bool Net35Framework()
        {
            List<string> tmpList = new List<string>();

            // RegistryView.Registry32 reads the 32-bit view of HKLM, so on 64-bit Windows the key
            // comes from the WOW6432Node branch.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                // Absent where no .NET Framework setup wrote it (Mono): no 3.5 entry.
                if (ndpKey == null) return false;

                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {

                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string name = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();
                        // A version key without Install is listed as it is; a key with Install is
                        // listed only when Install is 1 and an SP value exists. Example: v3.5 with
                        // a Version value, Install 1 and SP 1 gives 'v3.5  <version>  SP1', which
                        // makes the method return true.
                        if (install == "") 
                        {
                            tmpList.Add(versionKeyName + "  " + name);
                        }
                        else
                        {
                            if (sp != "" && install == "1")
                            {
                                tmpList.Add(versionKeyName + "  " + name + "  SP" + sp);
                            }
                        }

                        // A key that carries its own Version value is skipped past, so its subkeys
                        // are not scanned.
                        if (name != "")
                        {
                            versionKey.Dispose();
                            continue;
                        }
                        // Subkey entries start with two spaces unless Install is missing, so only
                        // the unprefixed ones, named after the parent, can match v3.5. When a
                        // subkey has no Version, sp carries over from the parent or an earlier
                        // subkey.
                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            name = (string)subKey.GetValue("Version", "");
                            if (name != "")
                            {
                                sp = subKey.GetValue("SP", "").ToString();
                            }
                            install = subKey.GetValue("Install", "").ToString();
                            if (install == "")
                            {
                                tmpList.Add(versionKeyName + "  " + name);
                            }
                            else
                            {
                                if (sp != "" && install == "1")
                                {
                                    tmpList.Add("  " + subKeyName + "  " + name + "  SP" + sp);
                                }
                                else if (install == "1")
                                {
                                    tmpList.Add("  " + subKeyName + "  " + name);
                                }
                            }

                            subKey.Dispose();
                        }
                        versionKey.Dispose();
                    }
                }
            }

            // Returns true if any entry begins with v3.5 in any letter case; an empty list gives
            // false.
            return tmpList.Any(q => q.StartsWith("v3.5", StringComparison.InvariantCultureIgnoreCase));

        }

    }
}
