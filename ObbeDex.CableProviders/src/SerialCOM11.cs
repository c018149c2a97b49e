/*
 * Makes serial port COM11 available as the cable named "Serial COM11"; all port and shutter
 * handling is inherited from SerialPortTerminal.
 */
using System.EnterpriseServices;
using ObbeDex.Common.Cable;

namespace ObbeDex.CableProviders
{
	internal class SerialCOM11 : SerialPortTerminal, ICableProvider
	{
		public static string DisplayName
		{
			get { return "Serial COM11"; }
		}

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public SerialCOM11() : base(11)
		{
		}
	}
}
