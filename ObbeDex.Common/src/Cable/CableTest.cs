/*
 * Presses the cable's shutter for 1888 ms, blocking the calling thread, and with mirrorlock
 * presses again after another 1888 ms; a null cable is ignored and exceptions are logged.
 */
using System;
using System.Threading;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Common.Cable
{
	public class CableTest
	{
		public static void Execute(ICableProvider cable, bool mirrorlock)
		{
			if (cable == null) return;
			try
			{
				cable.Shutter(true);
				Thread.Sleep(1888);
				cable.Shutter(false);
				if (!mirrorlock) return;
				Thread.Sleep(1888);
				cable.Shutter(true);
				Thread.Sleep(1888);
				cable.Shutter(false);
			}
			catch (Exception ex)
			{
				Logger.LogUI(ex);
			}
		}
	}
}
