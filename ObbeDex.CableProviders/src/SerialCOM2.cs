/*
 * Makes serial port COM2 available as the cable named "Serial COM2"; all port and shutter handling
 * comes from SerialPortTerminal.
 */
using System.EnterpriseServices;
using ObbeDex.Common.Cable;

namespace ObbeDex.CableProviders
{
	internal class SerialCOM2 : SerialPortTerminal, ICableProvider
	{
		public static string DisplayName
		{
			get { return "Serial COM2"; }
		}

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public SerialCOM2() : base(2)
		{
		}
	}
}
