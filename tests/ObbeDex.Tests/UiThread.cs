using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace ObbeDex.Tests
{
	/// <summary>Runs test code on a UI (STA) thread of its own and rethrows what it threw.</summary>
	internal static class UiThread
	{
		internal static void Run(Action action)
		{
			Exception error = null;
			var thread = new Thread(() =>
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					error = ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
		}
	}
}
