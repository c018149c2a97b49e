/*
 * Registers all fourteen cable provider types with the StructureMap container as named
 * ICableProvider instances: two USB cables and serial ports COM1 through COM12. A log line comes
 * before each registration, so if a step throws, the log shows how far registration got. The
 * constructor does all the work, so creating the registry is enough to register every cable.
 * GetRegisteredProviders reads the resulting entries back as string pairs through
 * RegisteredProviders.
 */
using System.Collections.Generic;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Cable;
using StructureMap.Configuration.DSL;

namespace ObbeDex.CableProviders
{
	/// <summary>
	/// Each cable is registered under "ObbeDex.ICableProvider." plus its DisplayName, for example
	/// "ObbeDex.ICableProvider.Serial COM3". The host looks a cable up by that name, so a
	/// DisplayName must stay unique and must not change while saved selections refer to it. A new
	/// cable needs its own For/Use/Named line here.
	/// </summary>
	public class CableProviderRegistry : Registry
	{
		/// <summary>
		/// Logs a heading and then registers at once, so nothing else has to be called before the
		/// registry is handed to the container.
		/// </summary>
		public CableProviderRegistry()
		{
			Logger.LogInfo("Registration of ObbeDex ICableProvider Implementations");
			Register();
		}

		/// <summary>
		/// Each line builds the name from the type's static DisplayName, so DSUSB2 ends up as
		/// "ObbeDex.ICableProvider.DSUSB2". The log labels are typed separately and do not have to
		/// match.
		/// </summary>
		private void Register()
		{
			Logger.LogInfo("--> DSUSB");
			For<ICableProvider>().Use<DSUSB>().Named("ObbeDex.ICableProvider." + DSUSB.DisplayName);
			Logger.LogInfo("--> DSUSB2");
			For<ICableProvider>().Use<DSUSB2>().Named("ObbeDex.ICableProvider." + DSUSB2.DisplayName);
			Logger.LogInfo("--> COM1");
			For<ICableProvider>().Use<SerialCOM1>().Named("ObbeDex.ICableProvider." + SerialCOM1.DisplayName);
			Logger.LogInfo("--> COM2");
			For<ICableProvider>().Use<SerialCOM2>().Named("ObbeDex.ICableProvider." + SerialCOM2.DisplayName);
			Logger.LogInfo("--> COM3");
			For<ICableProvider>().Use<SerialCOM3>().Named("ObbeDex.ICableProvider." + SerialCOM3.DisplayName);
			Logger.LogInfo("--> COM4");
			For<ICableProvider>().Use<SerialCOM4>().Named("ObbeDex.ICableProvider." + SerialCOM4.DisplayName);
			Logger.LogInfo("--> COM5");
			For<ICableProvider>().Use<SerialCOM5>().Named("ObbeDex.ICableProvider." + SerialCOM5.DisplayName);
			Logger.LogInfo("--> COM6");
			For<ICableProvider>().Use<SerialCOM6>().Named("ObbeDex.ICableProvider." + SerialCOM6.DisplayName);
			Logger.LogInfo("--> COM7");
			For<ICableProvider>().Use<SerialCOM7>().Named("ObbeDex.ICableProvider." + SerialCOM7.DisplayName);
			Logger.LogInfo("--> COM8");
			For<ICableProvider>().Use<SerialCOM8>().Named("ObbeDex.ICableProvider." + SerialCOM8.DisplayName);
			Logger.LogInfo("--> COM9");
			For<ICableProvider>().Use<SerialCOM9>().Named("ObbeDex.ICableProvider." + SerialCOM9.DisplayName);
			Logger.LogInfo("--> COM10");
			For<ICableProvider>().Use<SerialCOM10>().Named("ObbeDex.ICableProvider." + SerialCOM10.DisplayName);
			Logger.LogInfo("--> COM11");
			For<ICableProvider>().Use<SerialCOM11>().Named("ObbeDex.ICableProvider." + SerialCOM11.DisplayName);
			Logger.LogInfo("--> COM12");
			For<ICableProvider>().Use<SerialCOM12>().Named("ObbeDex.ICableProvider." + SerialCOM12.DisplayName);

		}

		/// <summary>
		/// Asks RegisteredProviders for the entries kept under ICableProvider and returns its list
		/// unchanged.
		/// </summary>
		public static List<KeyValuePair<string, string>> GetRegisteredProviders()
		{
			return RegisteredProviders.Get(typeof(ICableProvider));
		}
	}
}
