/*
 * Makes serial port COM1 available as the cable named "Serial COM1"; all port and shutter handling
 * comes from SerialPortTerminal.
 */
using System.EnterpriseServices;
using ObbeDex.Common.Cable;

namespace ObbeDex.CableProviders
{
	internal class SerialCOM1 : SerialPortTerminal, ICableProvider
	{
		public static string DisplayName
		{
			get { return "Serial COM1"; }
		}

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public SerialCOM1() : base(1)
		{
		}
	}
}
