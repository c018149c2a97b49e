/*
 * Opens and closes the shutter through the cable chosen by its DSUSB entry, then checks the state
 * that the DSUSB library reports after each call, and finally that disconnecting clears the cable.
 */
using System.Linq;
using System.Runtime.InteropServices;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common.Cable;
using ObbeDex.Common.Configurations;
using Xunit;

namespace ObbeDex.Tests.Plugins
{
	public class CableTests
	{
		// The shutter state as the DSUSB library (here its stand-in) reports it: 2 open, 1 closed.
		[DllImport("ShoestringDSUSB_DLL.dll")]
		private static extern int DSUSB_ShutterStatus(ref int status);

		private static int ShutterStatus()
		{
			var status = 0;
			DSUSB_ShutterStatus(ref status);
			return status;
		}

		[Fact]
		public void CableShutterOpensThenClosesTheDsusbCable()
		{
			Register.Execute();
			// The cable list maps keys to display values; the key of the DSUSB entry is what
			// CableInit takes.
			var dsusb = CaptureCable.Items.Single(item => item.Value == "DSUSB").Key;

			CableShutter.CableInit(dsusb);
			try
			{
				CableShutter.Cable.Shutter(true);
				Assert.Equal(2, ShutterStatus());
				CableShutter.Cable.Shutter(false);
				Assert.Equal(1, ShutterStatus());
			}
			finally
			{
				CableShutter.CableDisconnect();
			}
			// After CableDisconnect, no cable remains set.
			Assert.Null(CableShutter.Cable);
		}
	}
}
