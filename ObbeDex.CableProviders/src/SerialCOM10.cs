/*
 * Makes serial port COM10 available as the cable named "Serial COM10"; all port and shutter
 * handling is inherited from SerialPortTerminal.
 */
using System.EnterpriseServices;
using ObbeDex.Common.Cable;

namespace ObbeDex.CableProviders
{
	internal class SerialCOM10 : SerialPortTerminal, ICableProvider
	{
		public static string DisplayName
		{
			get { return "Serial COM10"; }
		}

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public SerialCOM10() : base(10)
		{
		}
	}
}
