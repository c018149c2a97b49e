/*
 * Extension methods release a Canon camera's shutter through either a serial cable or EDSDK
 * commands, for single shots, bulb start and stop, and a cable test. Each capture path first
 * raises a virtual mirror lock, waits for the UI lock to clear, then pauses for the shutter delay
 * before choosing cable or SDK release. Both capture methods hold the controller's CameraLockDork
 * for their whole body, and MirrorLockVirtual takes that lock again when lowering the mirror. Bulb
 * state lives in IsBulb: a start call sets it when err is still 0, and a stop call clears it.
 */
using System;
using System.Globalization;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Common;
using ObbeDex.Common.Cable;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using Configurations = ObbeDex.Common.Configurations;

namespace ObbeDex.Camera.Canon210.Extentions
{
	/// <summary>
	/// CameraModelExtentions
	/// </summary>
	public static class CameraModelExtentions
	{
		#region Take Pictures

		/// <summary>
		/// Blocks the calling thread for the configured shutter delay, plus one second when the
		/// mirror is already up; e.g. a 500 ms delay with the mirror up sleeps 1500 ms, and with it
		/// down sleeps 500 ms.
		/// </summary>
		public static void TakePictureMandatoryPauseBeforeShutterRelease(this CameraModel cameramodel)
		{
			int waitTimeInMs = cameramodel.PropertyGet(CameraPropertyEnum.DelayShutterMilliseconds).ConvertToInt32();

			if (cameramodel.IsMirrorUp)
			{
				waitTimeInMs += 1000;
			}

			Thread.Sleep(waitTimeInMs);
		}

		/// <summary>
		/// Starts (start true) or ends (start false) a bulb exposure and returns DateTime.Now read
		/// after the locked body finishes, so callers get the moment each command returned.
		/// </summary>
		internal static DateTime TakePictureSdkBulb(this CameraModel cameramodel, bool start, float mirrorlockseconds)
		{
			DateTime result;

			lock (cameramodel.Controller.CameraLockDork)
			{
				try
				{
					uint err = 0;
					if (start)
					{
						cameramodel.MirrorLockVirtual(true, mirrorlockseconds);

						// block gui until un-lock
						cameramodel.Controller.DoWaitForUiToUnLock();

						// critical pause before taking shot
						cameramodel.TakePictureMandatoryPauseBeforeShutterRelease();

						// A forced cable is used only while the mirror is down; the next branch
						// also uses the cable unless the model ignores cables, the mirror is up,
						// or the model can use cable mirror lock while that property is off.
						if (Configurations.CaptureCableForceUse.Value && !cameramodel.IsMirrorUp)
						{
							cameramodel.DoCableShutter(mirrorlockseconds);
						}
						else if (!cameramodel.IsSupport(CameraIsSupportEnum.IgnoreCable) && !cameramodel.IsMirrorUp && (!cameramodel.IsSupport(CameraIsSupportEnum.CanUseCableMirrorLock) || cameramodel.IsPropertyOn(CameraPropertyEnum.CableMirrorLock)))
						{
							cameramodel.DoCableShutter(mirrorlockseconds);
						}
						else
						{
							try
							{
								// Release type 0 sends command 2 with no parameter; other types
								// send command 4 with the parameter built below.
								if (cameramodel.TypeOfRelease == 0)
								{
									err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000002, 0), "EDSDK.EdsSendCommand(CameraRef, 2, 0)");
								}
								else
								{
									int inParam = 0x00000003; //  V_PickFocusPoint
									// inParam starts at 0x3 and gains 0x10000 unless the AE mode
									// is A-DEP, compared ignoring case; for AE mode M this gives
									// 0x10003, logged as 65539.
									if (!cameramodel.Properties.Property(CameraPropertyEnum.AeMode).Value.Equals("A-DEP", StringComparison.InvariantCultureIgnoreCase))
									{
										inParam |= 0x00010000; // V_Photo_Shoot
									}

									// With cable mirror lock on and the mirror down, command 4 is
									// sent, held 888 ms, cleared with 0, the spin wait runs, then
									// command 4 is sent again; err keeps the last call's result.
									if (cameramodel.Properties.Property(CameraPropertyEnum.CableMirrorLock).IsOn() && !cameramodel.IsMirrorUp)
									{
										err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, inParam), "EDSDK.EdsSendCommand(cameraRef, 4, " + inParam.ToString(CultureInfo.InvariantCulture) + ")");
										Thread.Sleep(888);
										err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, 0), "EDSDK.EdsSendCommand(cameraRef, 4, 0)");
										cameramodel.DoSpinMirrorLock(mirrorlockseconds);
										err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, inParam), "EDSDK.EdsSendCommand(cameraRef, 4, " + inParam.ToString(CultureInfo.InvariantCulture) + ")");
									}
									else
									{
										err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, inParam), "EDSDK.EdsSendCommand(cameraRef, 4, " + inParam.ToString(CultureInfo.InvariantCulture) + ")");
									}
								}
							}
							catch (CameraCaptureException e)
							{
								// A CameraCaptureException becomes err = uint.MaxValue, so this
								// call does not set IsBulb; any other exception is rethrown after
								// a debug line.
								Logger.LogDebug("Device ERROR 44313 trying to start BULB sequence");
								Logger.LogError(e);
								err = uint.MaxValue;
							}
							catch (Exception)
							{
								Logger.LogDebug("Device Busy trying to start BULB sequence");
								throw;
							}
						}

						// Set cameramodel strike operation BULB active
						if (err == 0)
						{
							cameramodel.IsBulb = true;
						}

					}
					else
					{
						// Set strike operation BULB Passive
						if (cameramodel.IsBulb)
						{
							// block gui until un-lock
							cameramodel.Controller.DoWaitForUiToUnLock();

							// The stop path runs only while a bulb is active and picks cable or
							// SDK release with the same conditions as the start path.
							if (Configurations.CaptureCableForceUse.Value && !cameramodel.IsMirrorUp)
							{
								if (CableShutter.Cable != null)
								{
									CableShutter.Cable.Shutter(false);
								}
								else
								{
									// Throwing here skips the IsBulb reset below, so the finally
									// block does not lower the virtual mirror.
									throw new CameraSerialCableRequiredForBulbException();
								}
							}
							else if (!cameramodel.IsSupport(CameraIsSupportEnum.IgnoreCable) && !cameramodel.IsMirrorUp && (!cameramodel.IsSupport(CameraIsSupportEnum.CanUseCableMirrorLock) || cameramodel.IsPropertyOn(CameraPropertyEnum.CableMirrorLock)))
							{
								if (CableShutter.Cable != null)
								{
									CableShutter.Cable.Shutter(false);
								}
								else
								{
									throw new CameraSerialCableRequiredForBulbException();
								}
							}
							else
							{
								// Type 0 ends the exposure with command 3; other types clear
								// command 4 with a parameter of 0.
								if (cameramodel.TypeOfRelease == 0)
								{
									cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000003, 0), "EDSDK.EdsSendCommand(CameraRef, 3, 0)");
								}
								else
								{
									cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, 0), "EDSDK.EdsSendCommand(cameraRef, 4, 0)");
								}
							}
						}

						// Reached even when no bulb was active, so a stop call that throws nothing
						// always leaves IsBulb false.
						cameramodel.IsBulb = false;
					}
				}
				finally
				{
					// The virtual mirror is lowered whenever no bulb is running, including after a
					// failed start, while a start that set IsBulb keeps it up for the exposure.
					if (!cameramodel.IsBulb)
					{
						cameramodel.MirrorLockVirtual(false, 0);
					}
				}

				result = DateTime.Now;
			}

			return result;
		}
		
		/// <summary>
		/// Takes a single shot and returns the last SDK result; the cable branches leave it at 0.
		/// </summary>
		internal static uint TakePictureSdk(this CameraModel cameramodel, float mirrorlockseconds)
		{
			uint err;

			lock (cameramodel.Controller.CameraLockDork)
			{
				err = 0;

				cameramodel.MirrorLockVirtual(true, mirrorlockseconds);

				// block gui until un-lock
				cameramodel.Controller.DoWaitForUiToUnLock();

				// critical pause before taking shot
				cameramodel.TakePictureMandatoryPauseBeforeShutterRelease();

				// Unlike the bulb path, the second cable branch requires CableMirrorLock to be on
				// and does not check CanUseCableMirrorLock.
				if (Configurations.CaptureCableForceUse.Value && !cameramodel.IsMirrorUp)
				{
					cameramodel.DoCableShutter(mirrorlockseconds);
				}
				else if (!cameramodel.IsSupport(CameraIsSupportEnum.IgnoreCable) && !cameramodel.IsMirrorUp && cameramodel.IsPropertyOn(CameraPropertyEnum.CableMirrorLock))
				{
					cameramodel.DoCableShutter(mirrorlockseconds);
				}
				else if (cameramodel.TypeOfRelease == 0)
				{
					// This send sits outside the catch blocks below, so its exceptions go straight
					// to the caller.
					err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000000, 0), "EDSDK.EdsSendCommand(CameraRef, 0, 0)");
				}
				else
				{
					try
					{
						int inParam = 0x00000003; //  V_PickFocusPoint
						if (!cameramodel.Properties.Property(CameraPropertyEnum.AeMode).Value.Equals("A-DEP", StringComparison.InvariantCultureIgnoreCase))
						{
							inParam |= 0x00010000; // V_Photo_Shoot
						}

						try
						{
							if (cameramodel.Properties.Property(CameraPropertyEnum.CableMirrorLock).IsOn() && !cameramodel.IsMirrorUp)
							{
								err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, inParam), "EDSDK.EdsSendCommand(cameraRef, 4, " + inParam.ToString(CultureInfo.InvariantCulture) + ")");
								Thread.Sleep(888);
								err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, 0), "EDSDK.EdsSendCommand(cameraRef, 4, 0)");
								cameramodel.DoSpinMirrorLock(mirrorlockseconds);
								err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, inParam), "EDSDK.EdsSendCommand(cameraRef, 4, " + inParam.ToString(CultureInfo.InvariantCulture) + ")");
							}
							else
							{
								err = cameramodel.Controller.RunAndThrow(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, inParam), "EDSDK.EdsSendCommand(CameraRef, 4, " + inParam.ToString(CultureInfo.InvariantCulture) + ")");
							}
						}
						finally
						{
							// This finally always clears command 4 with 0 through RunAndLog, even
							// when a send above threw.
							cameramodel.Controller.RunAndLog(() => EDSDK.EdsSendCommand(cameramodel.CameraRef, 0x00000004, 0), "EDSDK.EdsSendCommand(CameraRef, 4, 0)");
						}
					}
					catch (CameraCaptureException e)
					{
						// A CameraCaptureException is swallowed, and the returned err is whatever
						// was last assigned; it is 0 if the first send failed.
						Logger.LogDebug("Device ERROR 44313 trying to start picture sequence");
						Logger.LogError(e);
					}
					catch (Exception)
					{
						Logger.LogDebug("Device Busy trying to start picture sequence");
						throw;
					}
				}
			}

			return err;
		}

		/// <summary>
		/// Sets single drive mode and saving to card under a UI lock, logging a failure there
		/// instead of propagating it. It then initializes the named cable and runs the cable test,
		/// sending progress messages before init, after init and after the test.
		/// </summary>
		public static void TakePictureTestCable(this CameraModel cameramodel, string cable)
		{
			try
			{
				cameramodel.Controller.UILock();

				cameramodel.PropertySet(CameraPropertyEnum.DriveMode, SystemText.Value_DriveModeSingle);
				cameramodel.PropertySet(CameraPropertyEnum.SaveTo, "CARD");
			}
			catch (Exception e)
			{
				Logger.LogUI(e.Message);
				Logger.LogError(e);
			}
			finally
			{
				cameramodel.Controller.UIUnLock();
			}

			MessageBus<ProgressChangedArgs>.Instance.SendMessage(cameramodel, new ProgressChangedArgs { Text = SystemText.Progress_BulbCableInit, TimeSpan = "" });
			CableShutter.CableInit(cable);
			MessageBus<ProgressChangedArgs>.Instance.SendMessage(cameramodel, new ProgressChangedArgs { Text = SystemText.Progress_CableActive, TimeSpan = "0" });
			CableTest.Execute(CableShutter.Cable, cameramodel.IsPropertyOn(CameraPropertyEnum.CableMirrorLock));
			MessageBus<ProgressChangedArgs>.Instance.SendMessage(cameramodel, new ProgressChangedArgs { TimeSpan = "1" });
		}

		/// <summary>
		/// Raises (start true) or lowers the mirror over USB, but only when the configuration
		/// enables virtual mirror lock and the model supports mirror lock over USB.
		/// </summary>
		public static void MirrorLockVirtual(this CameraModel cameramodel, bool start, float mirrorlockseconds)
		{
			if (!Configurations.CaptureVirtualMirrorLock.Value)
			{
				return;
			}

			if (!cameramodel.IsSupport(CameraIsSupportEnum.MirrorLockOverUsb))
			{
				return;
			}

			if (start)
			{
				if (!cameramodel.ShouldDoVirtualMirrorLock(mirrorlockseconds))
				{
					return;
				}

				if (CableShutter.Cable != null && cameramodel.IsPropertyOn(CameraPropertyEnum.CableMirrorLock))
				{
					// handled in shutter, is PropertyCableMirrorLock
					return;
				}

				if (cameramodel.IsMirrorUp)
				{
					return;
				}

				// After this check the flip runs when cable mirror lock is on without a cable, or
				// when a positive lock time is given; e.g. cable mirror lock on, no cable and 0
				// seconds flips the mirror and then takes the fixed one-second wait below.
				if (!cameramodel.IsPropertyOn(CameraPropertyEnum.CableMirrorLock) && mirrorlockseconds <= 0)
				{
					// old method
					return;
				}

				// The loop makes exactly one MirrorFlip(true) call followed by a 100 ms pause
				// before IsMirrorUp is checked.
				for (int i = 0; i < 1; i++)
				{
					cameramodel.MirrorFlip(true);
					Thread.Sleep(100);
				}

				// If the flip did not raise the mirror, the method returns without a message.
				if (cameramodel.IsMirrorUp)
				{
					Logger.LogUI(SystemText.Text_VirtualMirrorLockActivated);
					// Lock times under one second get a fixed 1000 ms wait with a progress
					// message; e.g. 0.5 s waits 1 s, while 3 s hands the wait to DoSpinMirrorLock.
					if (mirrorlockseconds < 1)
					{
						MessageBus<ProgressChangedArgs>.Instance.SendMessage(cameramodel, new ProgressChangedArgs { Text = SystemText.Progress_Mirror, TimeSpan = "1" });
						Thread.Sleep(1000);
					}
					else
					{
						cameramodel.DoSpinMirrorLock(mirrorlockseconds);
					}

					MessageBus<ProgressChangedArgs>.Instance.SendMessage(cameramodel, new ProgressChangedArgs { TimeSpan = "0" });
					return;
				}
			}
			else
			{
				if (cameramodel.IsLiveview)
				{
					// Already handled in stopping live view
					return;
				}

				if (!cameramodel.IsMirrorUp)
				{
					return;
				}

				// C# locks are re-entrant, so taking CameraLockDork here from inside the capture
				// methods' locked region on the same thread does not block.
				lock (cameramodel.Controller.CameraLockDork)
				{
					// MirrorFlip(false) repeats every 200 ms for the full five seconds whatever
					// IsMirrorUp reports, about 25 calls when each flip returns quickly; the
					// mirror state is checked only afterwards.
					DateTime until = DateTime.Now.AddMilliseconds(5000);
					while (DateTime.Now <= until)
					{
						cameramodel.MirrorFlip(false);
						Thread.Sleep(200);
					}
				}

				if (cameramodel.IsMirrorUp)
				{
					Logger.LogDebug("Unable to flip virtual mirror down");
				}
			}
		}
		#endregion
	}
}
