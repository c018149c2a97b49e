/*
 * Makes serial port COM12 available as the cable named "Serial COM12"; all port and shutter
 * handling is inherited from SerialPortTerminal.
 */
using System.EnterpriseServices;
using ObbeDex.Common.Cable;

namespace ObbeDex.CableProviders
{
	internal class SerialCOM12 : SerialPortTerminal, ICableProvider
	{
		public static string DisplayName
		{
			get { return "Serial COM12"; }
		}

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public SerialCOM12() : base(12)
		{
		}
	}
}
