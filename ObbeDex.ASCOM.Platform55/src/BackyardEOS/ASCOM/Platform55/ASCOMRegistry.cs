/*
 * Registers the ASCOM 5.5 focuser, telescope and filter wheel implementations with StructureMap,
 * but only when the ASCOM 5.5 driver-access assembly can be loaded. The constructor runs the
 * registration, which first tries the assembly load and then claims the static platform version.
 * The static version field is shared by every instance of this class and by any code calling the
 * public static methods. Registration happens only if no version has been recorded yet or the
 * recorded one is lower than 5.5.
 */
using System;
using System.Reflection;
using ObbeDex.Basics.Diagnostics;
using StructureMap.Configuration.DSL;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Common.Helpers;
using ObbeDex.ASCOM.Platform55;

namespace BackyardEOS.ASCOM.Platform55
{
    public class ASCOMRegistry : Registry
    {
        /// <summary>
        /// Highest ASCOM platform version claimed so far; null means no platform has been
        /// registered.
        /// </summary>
        private static Version LatestASCOMVersion { get; set; }

        public ASCOMRegistry()
        {
            Logger.LogInfo("Registration of BackyardEOS.ASCOM.Platform55 Implementations");

            // @see : http://www.ascom-standards.org/Help/Developer/html/R_Project_Versioning.htm
            RegisterASCOMFocuser();
        }

        private void RegisterASCOMFocuser()
        {
            Assembly ascomDriverAccess = null;

            try // Version=1.0.5.0 sets Version = 5.5
            {
                // A load failure of any kind is swallowed, so ascomDriverAccess stays null and is
                // treated below as the platform being absent.
                ascomDriverAccess = Assembly.Load("ASCOM.DriverAccess, Version=1.0.5.0, Culture=neutral, PublicKeyToken=565de7938946fba7");
            }
            catch (Exception)
            {
              
            }

            if (ascomDriverAccess == null)
            {
                Logger.LogInfo("ASCOM platform version 5.5 not found.");
                return;
            }

            // Registration proceeds only if 5.5 becomes the recorded version; an equal or higher
            // recorded version makes this registration skip.
            if (!RegisterIfLatestASCOMVersion(new Version(5,5)))
            {
                Logger.LogInfo(string.Format("Newer ASCOM Platform already registered : {0}", GetRegisteredASCOMVersion()));
                return;
            }

            Logger.LogInfo("--> ASCOMFocuser 5.5 registered.");
            For<IFocuserProvider>().Use<FocuserASCOM>();

            Logger.LogInfo("--> ASCOMTelescope 5.5 registered.");
            For<ITelescopeProvider>().Use<TelescopeASCOM>();

            Logger.LogInfo("--> ASCOMFilterWheel 5.5 registered.");
            For<IFilterWheelProvider>().Use<FilterWheelASCOM>();           
        }

        /// <summary>
        /// Records ascomVersion and returns true when nothing is recorded or the recorded version
        /// is strictly lower. For example, with 6.0 recorded, passing 5.5 returns false, and
        /// passing 5.5 again after 5.5 also returns false.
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
            // Yields 0.0 when no platform has been registered.
            return LatestASCOMVersion ?? new Version(0, 0);
        }

        public static bool IsASCOMPlatformDetected()
        {
            return LatestASCOMVersion != null;
        }
    }
}
