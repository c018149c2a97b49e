/*
 * Defines two message bus payloads: a named liveview focus metric value, and a camera action with
 * an optional text parameter. Both get their values only from their constructors, so they cannot
 * be changed after creation.
 */
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Exceptions;

namespace ObbeDex.Common.MessageBusArgs
{
	public class LiveviewFocusMetricChangedArgs : MessageBusBaseArgs
	{
		public string Name { get; private set; }

		public double FocusMetricValue { get; private set; }

		public LiveviewFocusMetricChangedArgs(string name, double focusmetricvalue)
		{
			Name = name;
			FocusMetricValue = focusmetricvalue;
		}
	}

	public class CameraPerformActionArgs : MessageBusBaseArgs
	{
		public CameraActionEnum Action { get; private set; }
		public string Param { get; private set; }

		/// <summary>
		/// When no parameter is passed, Param is an empty string rather than null.
		/// </summary>
		public CameraPerformActionArgs(CameraActionEnum action, string param="")
		{
			Action = action;
			Param = param;
			// LensDriveToFocus is not logged, so every other action leaves one info line each time it is
			// created.
			if (!action.Equals(CameraActionEnum.LensDriveToFocus))
				Logger.LogInfo(string.Format("Camera action fired: '{0}'", action));
		}
	}
}
