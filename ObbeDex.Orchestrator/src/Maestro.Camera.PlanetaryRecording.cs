/*
 * Handles a planetary recording request from the message bus on a thread-pool thread, so the
 * caller is not blocked. The camera must be connected and support live view in its current dial
 * mode, and only one session may run at a time. A shared lock around the IsPlanetaryRecording
 * check-and-set enforces that single session. The request's callback receives any exception, and
 * finally always calls it with null.
 */
using System;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Basics.Reminders;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Orchestrator.Processors;
using System.Threading;

namespace ObbeDex.Orchestrator
{
	/// <summary>
	/// Planetary Perform Recording
	/// </summary>
	internal static class MaestroPlanetaryExtensions
	{
		/// <summary>
		/// Static, so the check-and-set is serialised across all Maestro instances and every call.
		/// </summary>
		private static readonly object PlanetaryRecordingLock = new object();

		internal static void PlanetaryPerformRecording(this Maestro maestro, object sender, MessageBusEventArgs<PlanetaryPerformRecordingArgs> messageBusEventArgs)
		{
			// All checks and the recording run on the worker; exceptions from them reach the
			// callback, not the bus sender.
			ThreadPool.QueueUserWorkItem(
				state =>
				{
					bool started = false;
					try
					{
						if(maestro.IsCameraConnected() == false) throw new CameraNotFoundException();
						if(maestro.CameraProvider.IsSupport(CameraIsSupportEnum.CameraLiveviewWhereInDialMode) == false) throw new CameraNotInDialModeWhereLiveviewIsPossibleException();
						// Test and set happen under one lock, so two requests arriving together
						// cannot both see the flag clear.
						lock(PlanetaryRecordingLock)
						{
							if(maestro.IsPlanetaryRecording) throw new PlanetaryRecordingAlreadyInSessionException();

							maestro.IsPlanetaryRecording = true;
							started = true;
						}
						// Blocks this worker until every loop finishes, an abort occurs, or an
						// exception propagates.
						PlanetaryRecordingProcessor.Instance.Execute(maestro, messageBusEventArgs.Message);
					}
					catch(Exception e)
					{
						// After a failure the callback receives the exception here and then null
						// from finally; after success it receives only null.
						messageBusEventArgs.Message.Callback(e);
					}
					finally
					{
						// Cleared in finally only by the session that set it, so a rejected
						// request leaves a running session's flag intact.
						if(started) maestro.IsPlanetaryRecording = false;
						messageBusEventArgs.Message.Callback(null);
					}
				});
		}
	}
}
