/*
 * Controls a camera shutter through a USB cable by calling functions of a native library. Shutter
 * is the entry point. Opening connects the cable, repeats the open command until the reported
 * status says open, and turns the LED green. Closing sends one close command and turns the LED
 * red. Any failure is raised as an Exception carrying the cable's DisplayName.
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
	internal class DSUSB : ContextBoundObject, ICableProvider, IDisposable
	{
		/// <summary>
		/// Static, so every DSUSB instance shares one lock and Shutter calls are serialized across
		/// instances, not just per object.
		/// </summary>
		private static readonly object DorkBulb = new object();

		private const int DSUSB_SHUTTER_OPEN = 2;
		private const int DSUSB_SHUTTER_CLOSED = 1;

		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern bool DSUSB_Open();
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern void DSUSB_Close();
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern bool DSUSB_Reset();
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern bool DSUSB_ShutterOpen();
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern bool DSUSB_ShutterClose();
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern int DSUSB_ShutterStatus(ref int status);
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern bool DSUSB_LEDRed();
		[DllImport("ShoestringDSUSB_DLL.dll")]
		public static extern bool DSUSB_LEDGreen();

		#region ICableProvider Members

		public static string DisplayName
		{
			get { return "DSUSB"; }
		}

		string ICableProvider.DisplayName
		{
			get { return DisplayName; }
		}

		public void Dispose()
		{
			Disconnect();
		}

		/// <summary>
		/// A successful reset counts as connected. Open is tried only when reset fails, and the
		/// cable is reported missing only when both return false.
		/// </summary>
		public void Connect()
		{
			var resetCable = DSUSB_Reset();
			if (!resetCable && !DSUSB_Open())
				throw new Exception(String.Format("{0} cable error: Cable not found!", DisplayName));
			DSUSB_LEDRed();
		}

		public void Disconnect()
		{
			DSUSB_ShutterClose();
			DSUSB_Close();
			DSUSB_LEDRed();
		}

		/// <summary>
		/// The open command's result is ignored and only the status read back decides. With 3
		/// tries, a failing cable costs three commands and 1.5 seconds of sleep, because the loop
		/// also sleeps after the last attempt.
		/// </summary>
		private bool tryShutterOpen(int tries)
		{
			var status = 0;
			for (var i = 1; i <= tries; i++)
			{
				DSUSB_ShutterOpen();
			    DSUSB_ShutterStatus(ref status);
				if (status == DSUSB_SHUTTER_OPEN) return true;
				Thread.Sleep(500);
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
					DSUSB_LEDGreen();
					Logger.LogInfo(String.Format("{0} cable is OPENED!", DisplayName));
				}
				else
				{
					var result = DSUSB_ShutterClose();
					if (!result)
						throw new Exception(String.Format("{0} cable error: Unable to close shutter!", DisplayName));
					DSUSB_LEDRed();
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
