/*
 * Drives a camera shutter through a second USB cable model via its own native library, following
 * the same connect, shutter and LED steps as DSUSB. The difference is in closing: Shutter repeats
 * the close command up to three times and trusts the status read back instead of the command's
 * return value. Both directions hold a static lock for their whole run and raise an Exception
 * naming the cable on failure.
 */
using System;
using System.EnterpriseServices;
using System.Threading;
using System.Runtime.InteropServices;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Cable;

namespace ObbeDex.CableProviders
{
	[Synchronization(SynchronizationOption.Required)]
	internal class DSUSB2 : ContextBoundObject, ICableProvider, IDisposable
	{
		private const int DSUSB2ShutterOpen = 2;
		private const int DSUSB2ShutterClosed = 1;

		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern bool DSUSB2_Open();
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern void DSUSB2_Close();
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern bool DSUSB2_Reset();
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern bool DSUSB2_ShutterOpen();
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern bool DSUSB2_ShutterClose();
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern int DSUSB2_ShutterStatus(ref int status);
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern bool DSUSB2_LEDRed();
		[DllImport("ShoestringDSUSB2_DLL.dll")]
		public static extern bool DSUSB2_LEDGreen();

		#region ICableProvider Members

		public static string DisplayName
		{
			get { return "DSUSB2"; }
		}

		/// <summary>
		/// This lock is separate from DSUSB's lock, so a DSUSB and a DSUSB2 can operate their
		/// shutters at the same time.
		/// </summary>
		private static readonly object DorkBulb = new object();

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public void Dispose()
		{
			Disconnect();
		}

		/// <summary>
		/// Open is tried only when reset fails, and a successful reset alone counts as connected.
		/// </summary>
		public void Connect()
		{
			var resetCable = DSUSB2_Reset();
			if (!resetCable && !DSUSB2_Open())
				throw new Exception(String.Format("{0} cable error: Cable not found!", DisplayName));
			DSUSB2_LEDRed();
		}

		public void Disconnect()
		{
			DSUSB2_ShutterClose();
			DSUSB2_Close();
			DSUSB2_LEDRed();
		}

		private bool tryShutterOpen(int tries)
		{
			var status = 0;
			for (var i = 1; i <= tries; i++)
			{
				DSUSB2_ShutterOpen();
				DSUSB2_ShutterStatus(ref status);
				if (status == DSUSB2ShutterOpen) return true;
				Thread.Sleep(500);
			}
			return false;
		}

		/// <summary>
		/// Any status other than the open value 2 counts as closed, including 0, the value status
		/// starts at. Three failed attempts cost 0.3 seconds of sleep.
		/// </summary>
		private bool tryShutterClose(int tries)
		{
			var status = 0;
			for (var i = 1; i <= tries; i++)
			{
				DSUSB2_ShutterClose();
				DSUSB2_ShutterStatus(ref status);
				if (status != DSUSB2ShutterOpen) return true;
				Thread.Sleep(100);
			}
			return false;
		}

		public void Shutter(bool open)
		{
			Monitor.Enter(DorkBulb);
			try
			{
				if (open)
				{
					Connect();
					if (!tryShutterOpen(3))
						throw new Exception(String.Format("{0} cable error: Unable to open shutter!", DisplayName));
					DSUSB2_LEDGreen();
					Logger.LogInfo(String.Format("{0} cable is OPENED!", DisplayName));
				}
				else
				{
					var result = tryShutterClose(3);
					if (!result)
						throw new Exception(String.Format("{0} cable error: Unable to close shutter!", DisplayName));
					DSUSB2_LEDRed();
					Logger.LogInfo(String.Format("{0} cable is CLOSED!", DisplayName));
				}
			}
			finally
			{
				Monitor.Exit(DorkBulb);
			}
		}

		#endregion
	}
}
