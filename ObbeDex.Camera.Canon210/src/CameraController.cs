/*
 * Wraps the EDSDK camera library behind ICameraProvider. InitializeController starts or ends the
 * SDK, Choose picks a port from the enumerated devices, Connect opens a session on that port and
 * builds a model-specific CameraModel, and Disconnect tears that down and posts a removal message
 * on the message bus. Every SDK call goes through Run, RunAndLog or RunAndThrow. These hold the
 * per-instance camera lock, retry while the device reports busy, and for legacy models wrap the
 * call in a counted UI lock on the camera body. Connection state is the pair _cameraRef and
 * _cameramodel, and the property and live-view accessors return empty results when no model is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.EnterpriseServices;
using System.Globalization;
using System.Linq;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Camera.Canon210.CameraModels;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Camera.Canon210.Extentions;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Common.Security;
using ObbeDex.Controls;

namespace ObbeDex.Camera.Canon210
{
    /// <summary>
    /// Synchronization Required together with ContextBoundObject makes the runtime serialize calls
    /// that enter this object's context, on top of the explicit locks below.
    /// </summary>
    [Synchronization(SynchronizationOption.Required)]
    public class CameraController : ContextBoundObject, ICameraProvider, IDisposable
    {
        /// <summary>
        /// Per-instance monitor taken by every Run helper and by device enumeration. C# lock is
        /// reentrant, so RunBusy inside Run, and helpers nested on the same thread, take it again
        /// without blocking.
        /// </summary>
        private readonly object _cameraLockDork;
        /// <summary>
        /// Static, so the UI lock depth of every controller instance is guarded by one shared
        /// monitor.
        /// </summary>
        private static readonly object UilockDork = new object();
        /// <summary>
        /// Native reference of the connected camera. IntPtr.Zero means no camera, and IsConnected
        /// also requires a model.
        /// </summary>
        private IntPtr _cameraRef;
        private CameraModel _cameramodel;
        private DateTime _isDueDownloadPropertiesDateTime;

        /// <summary>
        /// Kept in a field so the delegate handed to EdsSetCameraAddedHandler stays referenced
        /// while native code may call it. It is cleared only after the SDK is terminated.
        /// </summary>
        private EDSDK.EdsCameraAddedHandler _cameraAddedDelegate;
        /// <summary>
        /// Starts as a zero pointer, because new IntPtr() equals IntPtr.Zero.
        /// </summary>
        internal IntPtr LastImageDownload;
        /// <summary>
        /// Nesting depth of the camera UI lock, guarded by UilockDork. It is 0 when unlocked and 1
        /// after a successful UILock, grows with nested UILock calls and shrinks with UIUnLock.
        /// </summary>
        private int _lock;

        public static string Provider
        {
            get { return "Canon210"; }
        }

        string ICameraProvider.Provider
        {
            get { return Provider; }
        }

        #region helper methods

        internal object CameraLockDork
        {
            get { return _cameraLockDork; }
        }

        public bool  IsSdkInitialized { get; set; }

        /// <summary>
        /// Runs one SDK call under the camera lock and the UI lock. With tryonce the call is made
        /// exactly once; otherwise RunBusy retries while the camera is busy. The raw error code is
        /// returned without logging or throwing, and the UI lock is released even if the call
        /// throws.
        /// </summary>
        internal uint Run(Func<uint> function, bool tryonce = false)
        {
            lock (_cameraLockDork)
            {
                try
                {
                    UILock();
                    if (tryonce) return function();
                    return RunBusy(function);
                }
                finally
                {
                    UIUnLock();
                }
            }
        }

        /// <summary>
        /// Calls function until it returns something other than EDS_ERR_DEVICE_BUSY or the deadline
        /// passes, sleeping 333 ms between tries. With the default 15000 ms that is about 45 tries
        /// at most. The deadline lies in the future when the loop starts, so the function runs at
        /// least once. The last code, which may still be busy, is returned.
        /// </summary>
        private uint RunBusy(Func<uint> function, int milliseconds = 15000)
        {
            lock (_cameraLockDork)
            {
                uint err = 0;
                var tries = 0;
                var end = DateTime.Now.AddMilliseconds(milliseconds);

                while (DateTime.Now <= end)
                {
                    tries++;
                    err = function();
                    if (!err.Equals((uint)ErrorCodeENUM.EDS_ERR_DEVICE_BUSY)) break;

                    Logger.LogDebug(String.Format("BUSY try {0}", tries));
                    Thread.Sleep(333);
                }
                return err;
            }
        }

        /// <summary>
        /// Same retry path as Run, but it logs the call and logs any non-OK result as a warning
        /// instead of throwing. The code is returned so callers can ignore it or inspect it.
        /// </summary>
        internal uint RunAndLog(Func<uint> function, string info)
        {
            lock (_cameraLockDork)
            {
                try
                {
                    UILock();

                    Logger.LogInfo(String.Format("Running: {0}", info));
                    var result = RunBusy(function);
                    if (result != EDSDK.EDS_ERR_OK)
                    {
                        var err = (ErrorCodeENUM) result;
                        // EDS_ERR_OBJECT_NOTREADY is logged like any other warning but adds a 10
                        // ms pause before returning.
                        if (err == ErrorCodeENUM.EDS_ERR_OBJECT_NOTREADY)
                        {
                            Logger.LogInfo(String.Format("WARNING {0} : {1} ", (ErrorCodeENUM) result, info));
                            Thread.Sleep(10);
                        }
                        else
                        {
                            Logger.LogInfo(String.Format("WARNING {0} : {1} ", (ErrorCodeENUM) result, info));
                        }
                    }
                    return result;
                }
                finally
                {
                    UIUnLock();
                }
            }
        }

        /// <summary>
        /// Retries through RunBusy and turns every non-OK code into an exception. The autofocus
        /// failure code becomes CameraNotAbleToFocusException, code 44313 becomes
        /// CameraCaptureException carrying that code, and anything else becomes a plain Exception
        /// naming the error and info. On success it returns EDS_ERR_OK.
        /// </summary>
        internal uint RunAndThrow(Func<uint> function, string info)
        {
            lock (_cameraLockDork)
            {
                try
                {
                    UILock();

                    Logger.LogInfo(String.Format("Running: {0}", info));
                    var result = RunBusy(function);
                    if (result != EDSDK.EDS_ERR_OK)
                    {
                        if (result.Equals((uint)ErrorCodeENUM.EDS_ERR_TAKE_PICTURE_AF_NG))
                            throw new CameraNotAbleToFocusException();
                        if (result.Equals(44313u))
                            throw new CameraCaptureException(result);
                        throw new Exception(String.Format("ERROR {0} : {1} ", (ErrorCodeENUM) result, info));
                    }
                    return result;
                }
                finally
                {
                    UIUnLock();
                }
            }
        }

        /// <summary>
        /// Acts only for connected legacy models and returns at once otherwise. It polls _lock
        /// every 100 ms for up to 100 tries, about 10 s, and returns as soon as the depth is 0. If
        /// the depth never reaches 0 and force is set, it sends a forced UIUnLock that ignores the
        /// nesting depth.
        /// </summary>
        internal void DoWaitForUiToUnLock(bool force = false)
        {
            if (IsConnected())
                if (CameraModel!=null)
                    if (CameraModel.IsLegacy)
                    {
                        for (var tries = 100; tries> 0; tries--)
                        {
                            // The depth is read under UilockDork so it is never seen half-updated
                            // by UILock or UIUnLock. The sleep is outside the lock so those
                            // methods can proceed meanwhile.
                            lock (UilockDork)
                            {
                                if (_lock == 0)
                                    return;
                            }
                            Thread.Sleep(100);
                        }

                        if (force)
                            UIUnLock(true);
                    }
        }

        /// <summary>
        /// Acts only for connected legacy models. The first caller sends CameraState_UILock and
        /// sets the depth to 1 if the command succeeds; later callers only increment the depth. If
        /// the command fails, _lock stays 0, so the matching UIUnLock still sends an unlock command
        /// and resets the depth to 0.
        /// </summary>
        internal void UILock()
        {
            if (IsConnected())
                if (CameraModel!=null)
                    if (CameraModel.IsLegacy)
                        lock (UilockDork)
                            {
                                if (_lock > 0)
                                {
                                    _lock += 1;
                                    return;
                                }

                                // The 33 ms pauses before and after the command run while
                                // UilockDork is held, so a first-time lock costs at least 66 ms
                                // and blocks other lock or unlock callers for that time.
                                Thread.Sleep(33);

                                uint err;

                                Logger.LogInfo("Running: EDSDK.EdsSendStatusCommand(cameraRef, EDSDK.CameraState_UILock, 0)");
                                err = EDSDK.EdsSendStatusCommand(CameraRef, EDSDK.CameraState_UILock, 0);
                                if (err == EDSDK.EDS_ERR_OK)
                                {
                                    Logger.LogInfo("Success: EDSDK.EdsSendStatusCommand(this.cameraRef, EDSDK.CameraState_UILock, 0)");
                                    _lock = 1;
                                }
                                else
                                    Logger.LogInfo(String.Format("ERROR: EDSDK.EdsSendStatusCommand(this.cameraRef, EDSDK.CameraState_UILock, 0) = {0}", err));

                                Thread.Sleep(33);
                            }
        }

        internal void UIUnLock()
        {
            UIUnLock(false);
        }

        /// <summary>
        /// While more than one holder remains and force is not set, it only decrements the depth;
        /// for example, depth 3 becomes 2 with no camera command. At depth 1 or 0, or when forced,
        /// it sends CameraState_UIUnLock up to 10 times, 100 ms apart, stopping at the first
        /// success.
        /// </summary>
        internal void UIUnLock(bool force)
        {
            if (IsConnected())
                if (CameraModel!=null)
                    if (CameraModel.IsLegacy)
                        lock (UilockDork)
                            {
                                if (_lock > 1 && !force)
                                {
                                    _lock -= 1;
                                    return;
                                }

                                if (force)
                                {
                                    Logger.LogInfo("WARNING: Forcing UIUnLock");
                                }

                                Thread.Sleep(33);

                                for (var i = 1; i <= 10; i++)
                                {
                                    uint err;

                                    Logger.LogInfo("Running: EDSDK.EdsSendStatusCommand(cameraRef, EDSDK.CameraState_UIUnLock, 0)");
                                    err = EDSDK.EdsSendStatusCommand(CameraRef, EDSDK.CameraState_UIUnLock, 0);
                                    if (err == EDSDK.EDS_ERR_OK)
                                    {
                                        Logger.LogInfo(String.Format("Success: CameraState_UIUnLock on try ({0})", i));

                                        Logger.LogInfo("Success: EDSDK.EdsSendStatusCommand(this.cameraRef, EDSDK.CameraState_UIUnLock, 0)");
                                        break;
                                    }
                                    Logger.LogInfo(String.Format("WARNING: CameraState_UIUnLock try ({0}), err({1})", i, err));

                                    Logger.LogInfo(string.Format("ERROR: EDSDK.EdsSendStatusCommand(this.cameraRef, EDSDK.CameraState_UIUnLock, 0) = {0}", err));
                                    Thread.Sleep(100);
                                }

                                Thread.Sleep(33);

                                // The depth is set to 0 whether or not any of the ten tries
                                // succeeded, so later UILock calls start a fresh lock.
                                _lock = 0;
                            }
        }

        #endregion


        /// <summary>
        /// Leaves the controller disconnected: no camera ref, no model and SDK not marked
        /// initialized.
        /// </summary>
        public CameraController()
        {
            _cameraLockDork = new object();

            _cameraRef = IntPtr.Zero;

            _isDueDownloadPropertiesDateTime = DateTime.MaxValue;

            LastImageDownload = new IntPtr();
        }

        /// <summary>
        /// Shuts down through InitializeController(false, false), which disconnects first.
        /// Exceptions are logged and swallowed so Dispose itself does not throw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                InitializeController(false, false);  //Disconnect Camera and Terminate the SDK when this class is destroyed
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
            }
        }

        /// <summary>
        /// With on set, it initializes the SDK once; a repeat call returns while IsSdkInitialized
        /// is true. Unless silent, it also registers the camera-added callback and reports to the
        /// UI. With on cleared, it disconnects any camera, terminates the SDK and drops the
        /// callback. Failures are logged and rethrown, and IsSdkInitialized changes only after the
        /// SDK calls succeed.
        /// </summary>
        public void InitializeController(bool on, bool silent)
        {
            if (on)
            {
                if (this.IsSdkInitialized)
                    return;

                try
                {
                    _cameraAddedDelegate = OnCameraAddedHandler;

                    Func<uint> action = null;

                    // Initialize the Canon Digital Camera API
                    RunAndThrow(EDSDK.EdsInitializeSDK, "EDSDK.EdsInitializeSDK()");

                     // Subscribe to the CameraAdded event, so we know if cameras are plugged in while we are running
                    if (silent == false)
                    {
                        if (action == null)
                            action = () => EDSDK.EdsSetCameraAddedHandler(_cameraAddedDelegate, IntPtr.Zero);

                        RunAndThrow(action, "EDSDK.EdsSetCameraAddedHandler(_cameraAddedDelegate, IntPtr.Zero)");
                        Logger.LogUI(string.Format("Canon drivers '{0}' initialized.", Provider + "\\"));
                    }
                    this.IsSdkInitialized = true;
                }
                catch (DllNotFoundException dllNotFoundException)
                {
                    Logger.LogUI("Canon drivers not found ERROR! Try re-installing the application.");
                    Logger.LogError(dllNotFoundException);
                    throw;
                }
                catch (Exception exception)
                {
                    Logger.LogUI("EdsInitializeSDK() ERROR!");
                    Logger.LogError(exception);
                    throw;
                }
            }
            else
            {
                if (this.IsSdkInitialized == false)
                    return;
                try
                {
                    // If anything in this block throws, IsSdkInitialized stays true, so a later
                    // call with on cleared tries the shutdown again.
                    Disconnect(); // Disconnect the camera first

                    // Terminate use of the Canon Digital Camera API
                    RunAndThrow(EDSDK.EdsTerminateSDK, "EDSDK.EdsTerminateSDK()");

                    _cameraAddedDelegate = null;
                    this.IsSdkInitialized = false;
                }
                catch (Exception exception)
                {
                    Logger.LogUI("EdsTerminateSDK() ERROR!");
                    Logger.LogError(exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the port name of the camera to use. That is the only device if there is one, the
        /// first device when Features denies GeneralDualCameraSupport, or else the device picked in
        /// CameraSelector. No devices, a dialog not accepted or a selection with a null port all
        /// end in CameraNotFoundException.
        /// </summary>
        public string Choose(string drivername)
        {
            // Only description and port pairs come back; GetCameraDevices has already released the
            // native device refs.
            var devices = GetCameraDevices();
            if (devices.Any())
            {
                // if just one device detected then connect to that device
                if (devices.Count == 1)
                    return devices[0].Value;

                // without camera selector access connect to the first device
                if (!Features.HasAccess(Feature.GeneralDualCameraSupport))
                    return devices[0].Value;

                using (var frm = new CameraSelector())
                {
                    frm.SetAvailableDevices(devices);

                    frm.ShowDialog();
                    if (frm.Accept)
                    {
                        if (frm.SelectedDevice.Value != null)
                            return frm.SelectedDevice.Value;
                    }
                }
            }
            throw new CameraNotFoundException();
        }

        /// <summary>
        /// Throws EOSUtilityRunningException when ProcessHelper.IsEosUtilityRunning reports true,
        /// then drops any current connection. It finds the device whose port matches usbport,
        /// ignoring case, keeps its ref and builds the model through CameraInstance.Get. It then
        /// opens the session, hooks events, downloads properties and logs them, in that order. On
        /// any failure it calls Disconnect and rethrows.
        /// </summary>
        public void Connect(string usbport)
        {
            if (ProcessHelper.IsEosUtilityRunning())
                throw new EOSUtilityRunningException();

            Disconnect();

            try
            {
                var camera = GetCameraDeviceFromCameraPort(usbport);
                var deviceInfo = camera.Value;
                _cameraRef = camera.Key;
                
                _cameramodel = CameraInstance.Get(this, deviceInfo);  // Create the camera proxy
                Logger.LogInfo(String.Format("Camera '{0}' is connected; model '{1}', protocol '{2}'.", deviceInfo.szDeviceDescription, this.CameraModel.PropertyGet(CameraPropertyEnum.CameraName), deviceInfo.DeviceSubType + 1));
                Logger.LogInfo(String.Format("Port '{0}'", deviceInfo.szPortName));
                Func<uint> action = null;
                Func<uint> action1 = null;

                if (action == null)
                    action = () => EDSDK.EdsOpenSession(_cameraRef);
                RunAndThrow(action, "EDSDK.EdsOpenSession(_cameraRef)");


                if (action1 == null)
                    action1 = () => EDSDK.EdsSetPropertyData(CameraRef, 16777216u, 8929, 4, 3155u);
                // Run does not throw, and its result is ignored, so a camera that rejects this
                // property still connects.
                Run(action1);

                this.CameraModel.HookCameraEventHandlers(true);     // Hook the action to handle camera events
                this.CameraModel.DownloadCameraProperties();        // Download all camera properties into memory
                this.CameraModel.LogCameraProperties();

                // The shutter count is shown only when the model returns something other than the
                // not-supported message.
                if (!this.PropertyGet(CameraPropertyEnum.ShutterCounter).Equals(SystemText.Message_NotSupported))
                    Logger.LogUI(SystemText.Format_ShutterCounter.SafeFormat(this.PropertyGet(CameraPropertyEnum.ShutterCounter)));

                try
                {
                    // A failure to set DpofSupportEvent is logged and does not abort the
                    // connection.
                    this.CameraModel.PropertySet(CameraPropertyEnum.DpofSupportEvent, "PC", false);
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            catch (Exception)
            {
                Disconnect();
                throw;
            }
        }

        /// <summary>
        /// Does nothing without a model. Otherwise it reads ModelxD before teardown for the removal
        /// message, turns off bulb shooting and live view with errors only logged, stops and
        /// unhooks property events, and resets the cached properties. It then closes the session
        /// and releases the ref, disposes the model and posts a Removed CameraStateChangedArgs.
        /// </summary>
        public void Disconnect()
        {
            if (CameraModel == null)
                return;

            var cameraSerial = this.PropertyGet(CameraPropertyEnum.ModelxD);

            try
            {
                this.CameraModel.TakePictureSdkBulb(false, 0f); // turn off bulb shooting before the camera reference is released
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
            }

            try
            {
                this.CameraModel.Liveview(false); // live view may still be on when disconnecting
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
            }


            this.CameraModel.PropertyDisconnectFireChangedEvent();                // Stop sending events even if unhooked
            this.CameraModel.HookCameraEventHandlers(false);        // Unhook the action to handle camera events
            this.CameraModel.ResetCameraPropertiesToStartupValues();    // Then reset camera properties in memory to the default or not allowed values
            
            // IsConnected is still true here, so for legacy models RunAndLog still wraps the close
            // and release in UILock and UIUnLock. RunAndLog only logs SDK errors, so teardown
            // continues past a failed close.
            RunAndLog(() => EDSDK.EdsCloseSession(_cameraRef), "EDSDK.EdsCloseSession(_cameraRef)");
            RunAndLog(() => EDSDK.EdsRelease(_cameraRef), "EDSDK.EdsRelease(_cameraRef)");
            
            // From here IsConnected is false, so the UI lock helpers skip the camera for any later
            // calls.
            _cameraRef = IntPtr.Zero;
            _cameramodel.Dispose();
            _cameramodel = null;

            Logger.LogInfo("CAMERA IS DISCONNECTED!");

            // Posted only after the ref and model are cleared, so listeners see the controller
            // already disconnected.
            MessageBus<CameraStateChangedArgs>.Instance.SendMessage(this,
                    new CameraStateChangedArgs(CameraStateEnum.Removed, cameraSerial));
        }

        /// <summary>
        /// Enumerates cameras, copies each description and port into a pair, then releases every
        /// native device ref. The result is empty when no camera is attached, and two cameras of
        /// one model share a description but differ in port.
        /// </summary>
        public List<KeyValuePair<string, string>> GetCameraDevices()
        {
            var deviceList = GetCameraDeviceList().ToList();
            var result =
                deviceList.Select(
                    device => new KeyValuePair<string, string>(device.Value.szDeviceDescription, device.Value.szPortName)).ToList();
            foreach (var device in deviceList)
                ReleaseDevice(device.Key);
            return result;
        }

        private void ReleaseDevice(IntPtr deviceRef)
        {
            RunAndLog(() => EDSDK.EdsRelease(deviceRef), "EDSDK.EdsRelease(deviceRef)");
        }

        /// <summary>
        /// Port comparison ignores case and culture. The port string becomes the message of the
        /// inner exception when no device matches.
        /// </summary>
        private KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo> GetCameraDeviceFromCameraPort(string usbport)
        {
            return FindCameraDevice(device => device.szPortName.Equals(usbport, StringComparison.InvariantCultureIgnoreCase), usbport);
        }

        /// <summary>
        /// Matches both description (Key) and port (Value), ignoring case, so identical models on
        /// different ports stay distinct.
        /// </summary>
        private KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo> GetCameraDeviceFromCameraPort(KeyValuePair<string, string> cameraport)
        {
            return FindCameraDevice(device => device.szDeviceDescription.Equals(cameraport.Key, StringComparison.InvariantCultureIgnoreCase)
                                              && device.szPortName.Equals(cameraport.Value, StringComparison.InvariantCultureIgnoreCase), cameraport.Key);
        }

        /// <summary>
        /// Keeps the first device that matches and releases the references of all the others.
        /// </summary>
        private KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo> FindCameraDevice(Func<EDSDK.EdsDeviceInfo, bool> matches, string missing)
        {
            var found = false;
            var result = default(KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo>);
            foreach (var device in GetCameraDeviceList())
            {
                // Once a match is found, any later matching device falls into the else branch and
                // is released like the rest.
                if (!found && matches(device.Value))
                {
                    result = device;
                    found = true;
                }
                else
                    ReleaseDevice(device.Key);
            }
            if (found)
                return result;
            // The port or description that was looked for travels as the inner exception's
            // message.
            throw new CameraNotFoundException(new Exception(missing));
        }


        /// <summary>
        /// Each index is fetched and its info read under the camera lock. The camera list reference
        /// is released before returning; callers release the device references they do not keep.
        /// </summary>
        private IEnumerable<KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo>> GetCameraDeviceList()
        {
            lock (_cameraLockDork)
            {
                var deviceList = new List<KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo>>();
                // The out arguments are written through locals captured by the lambdas below, so
                // cameraListRef, cameraCount, cameraRef and deviceInfo hold the SDK's results
                // after each RunAndThrow returns.
                var cameraListRef = IntPtr.Zero;
                var cameraRef = IntPtr.Zero;
                var deviceInfo = new EDSDK.EdsDeviceInfo();
                var cameraCount = 0;

                // get list

                RunAndThrow(() => EDSDK.EdsGetCameraList(out cameraListRef), "EDSDK.EdsGetCameraList(out cameraListRef)");

                try
                {
                    // get counts

                    RunAndThrow(() => EDSDK.EdsGetChildCount(cameraListRef, out cameraCount), "EDSDK.EdsGetChildCount(cameraListRef, out cameraCount)");

                    // add camera to list

                    if (cameraCount > 0)
                    {
                        // cameraRef and deviceInfo are reused on every pass. The pair copies their
                        // current values, and IntPtr is a value type, so each entry keeps its own
                        // device ref.
                        for (var i = 0; i < cameraCount; i++)
                        {
                            RunAndThrow(() => EDSDK.EdsGetChildAtIndex(cameraListRef, i, out cameraRef), "EDSDK.EdsGetChildAtIndex(cameraListRef, " + i.ToString(CultureInfo.InvariantCulture) + ", out mCameraRef)");
                            RunAndThrow(() => EDSDK.EdsGetDeviceInfo(cameraRef, out deviceInfo), "EDSDK.EdsGetDeviceInfo(mCameraRef, out mDeviceInfo)");
                            deviceList.Add(new KeyValuePair<IntPtr, EDSDK.EdsDeviceInfo>(cameraRef, deviceInfo));
                        }
                    }
                }
                finally
                {
                    // Runs even when counting or reading a child throws, so the list ref is
                    // released once it was fetched. A failed release is only logged.
                    if (cameraListRef != IntPtr.Zero)
                        RunAndLog(() => EDSDK.EdsRelease(cameraListRef), "EDSDK.EdsRelease(cameraListRef)");
                }

                foreach (var device in deviceList)
                {
                    Logger.LogInfo(device.Value.szDeviceDescription + " FOUND!");
                }

                return deviceList;
            }
        }


        #region Properties

        internal CameraModel CameraModel
        {
            get { return _cameramodel; }
        }

        internal IntPtr CameraRef
        {
            get { return _cameraRef; }
        }

        #endregion


#region EDSDK.CameraAddedHandler

        /// <summary>
        /// Invoked by the SDK through the registered delegate. It only posts an Added message with
        /// an empty serial and returns 0.
        /// </summary>
        private uint OnCameraAddedHandler(IntPtr context)
        {
            MessageBus<CameraStateChangedArgs>.Instance.SendMessage(this,
                   new CameraStateChangedArgs(CameraStateEnum.Added, ""));
            return 0;
        }

#endregion


        /// <summary>
        /// Both a native ref and a model are needed. During Connect the ref is set before
        /// CameraInstance.Get returns, so this stays false until the model exists.
        /// </summary>
        public bool IsConnected()
        {
            return _cameraRef != IntPtr.Zero && _cameramodel!=null;
        }

        #region Vir_func Photo_shoot
 
        /// <summary>
        /// Unlike the property accessors below, which only check the model, this needs a full
        /// connection and answers false otherwise.
        /// </summary>
        public bool IsSupport(CameraIsSupportEnum function)
        {
            if (!this.IsConnected())
                return false;

            return this.CameraModel.IsSupport(function);
        }
 
        /// <summary>
        /// Returns an empty string, not null, when no model exists.
        /// </summary>
        public string PropertyGet(CameraPropertyEnum property)
        {
            if (this.CameraModel != null)
                return this.CameraModel.PropertyGet(property);
            return "";
        }

        public Bitmap PropertyGetImage(CameraPropertyEnum property)
        {
            if (this.CameraModel != null)
                return this.CameraModel.PropertyGetImage(property);
            return null;
        }

        public List<string> PropertyGetValues(CameraPropertyEnum property)
        {
            if (this.CameraModel != null)
                return this.CameraModel.PropertyGetValues(property);
            return new List<string>();
        }

        /// <summary>
        /// Returns null, not an empty array, when no model exists.
        /// </summary>
        public byte[] GetLiveviewStream()
        {
            if (this.CameraModel != null)
                return this.CameraModel.GetLiveviewStream();
            return null;
        }

        #endregion

    }
}
