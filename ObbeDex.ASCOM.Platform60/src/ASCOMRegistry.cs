/*
 * A StructureMap registry that, when constructed, tries to load the ASCOM DriverAccess 6.0
 * assembly and, if it loads and no newer platform version has been recorded, maps the focuser,
 * telescope and filter wheel provider interfaces to their ASCOM classes. A static version shared
 * by every caller records the highest platform version claimed so far, so the version is claimed
 * before any mapping is added.
 */
using System;
using StructureMap.Configuration.DSL;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Basics.Diagnostics;
using System.Reflection;

namespace ObbeDex.ASCOM.Platform60
{
    public class ASCOMRegistry : Registry
    {
        /// <summary>
        /// Null until a version is claimed; being static, it is shared across all registry
        /// instances.
        /// </summary>
        private static Version LatestASCOMVersion { get; set; }

        public ASCOMRegistry()
        {
            Logger.LogInfo("Registration of ObbeDex.ASCOM.Platform60 Implementations");
            this.RegisterASCOMDevices();
        }

        private void RegisterASCOMDevices()
        {
            Assembly ar = null;
            // Any load failure is swallowed, leaving the assembly null so registration is skipped.
            try
            {
                string s = "ASCOM.DriverAccess, Version=6.0.0.0, Culture=neutral, PublicKeyToken=565de7938946fba7";
                ar = Assembly.Load(s);
            }
            catch (Exception) { }
            if (ar == null)
            {
                Logger.LogInfo("ASCOM platform version 6.0 not found.");
                return;
            }

            if (!RegisterIfLatestASCOMVersion(new Version(6, 0)))
            {
                Logger.LogInfo(string.Format("Newer ASCOM Platform already registered : {0}", GetRegisteredASCOMVersion()));
                return;
            }

            Logger.LogInfo("--> ASCOMFocuser 6.0 registered.");
            this.For<IFocuserProvider>().Use<FocuserASCOM>();
            Logger.LogInfo("--> ASCOMTelescope 6.0 registered.");
            this.For<ITelescopeProvider>().Use<TelescopeASCOM>();
            Logger.LogInfo("--> ASCOMFilterWheel 6.0 registered.");
            this.For<IFilterWheelProvider>().Use<FilterWheelASCOM>();
        }

        /// <summary>
        /// Records and accepts the version only if none is recorded or it is strictly higher; with
        /// 6.0 recorded, 6.0 returns false and 6.1 returns true.
        /// </summary>
        public static bool RegisterIfLatestASCOMVersion(Version ascomVersion)
        {
            if (LatestASCOMVersion == null)
            {
                LatestASCOMVersion = ascomVersion;
                return true;
            }

            if (LatestASCOMVersion.CompareTo(ascomVersion) < 0)
            {
                LatestASCOMVersion = ascomVersion;
                return true;
            }
            return false;
        }

        public static Version GetRegisteredASCOMVersion()
        {
            // Returns 0.0 when no version has been claimed.
            return LatestASCOMVersion ?? new Version(0, 0);
        }

        public static bool IsASCOMPlatformDetected()
        {
            return LatestASCOMVersion != null;
        }
    }
}
