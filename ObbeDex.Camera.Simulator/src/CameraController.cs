/*
 * Simulates a camera behind the message bus so the capture tool can run without hardware. The
 * constructor subscribes handlers for abort, pause, weather-reading, property-set, action and
 * take-picture messages. Incoming requests are dispatched to the provider methods, and answers go
 * back out as bus messages. Property changes are published as CameraPropertyChangedArgs that
 * combine PropertyGet's fixed value with PropertyValues' choices. Exposures and live view each run
 * on their own thread. They share the Abort, IsLiveview and IsLiveviewPushImages flags with the
 * bus handlers, which flip those flags from other threads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using System.EnterpriseServices;
using Configurations = ObbeDex.Common.Configurations;

namespace ObbeDex.Camera.Simulator
{
    [Synchronization(SynchronizationOption.Required)]
    class CameraController : ContextBoundObject, ICameraProvider, IDisposable
    {
        /// <summary>
        /// Holds the last value passed to PropertySet, whatever property that call named.
        /// </summary>
        private string _mirrorlock = "0";

        /// <summary>
        /// Set by Connect and cleared by Disconnect; IsConnected only reports it, so no other
        /// method checks it before acting.
        /// </summary>
        private bool _isConnected = false;
        private bool _isLiveview = false;

        /// <summary>
        /// Written only by the AbortChangedArgs handler; the exposure thread polls it once per
        /// simulated second, and it is never reset here, so a stale true ends the next exposure
        /// after its first second.
        /// </summary>
        bool Abort { get; set; }
        private void AbortChangedOnMessageRecieved(object sender, MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs) { Abort = messageBusEventArgs.Message.Abort; }

        /// <summary>
        /// Mirrors the pause flag published on the bus; nothing in this class reads it.
        /// </summary>
        internal bool SessionPause { get; set; }
        private void PauseChangedOnMessageRecieved(object sender, MessageBusEventArgs<PauseChangedArgs> messageBusEventArgs) { SessionPause = messageBusEventArgs.Message.Pause; }

        /// <summary>
        /// Mirrors the weather-reading flag published on the bus; nothing in this class reads it.
        /// </summary>
        internal bool WeatherReadingInProgress { get; set; }
        private void WeatherReadingChangedOnMessageRecieved(object sender, MessageBusEventArgs<WeatherReadingInProgressChangedArgs> messageBusEventArgs) { WeatherReadingInProgress = messageBusEventArgs.Message.IsReading; }

        /// <summary>
        /// Only InitializeController sets this, always to true, whatever its arguments.
        /// </summary>
        public bool IsSdkInitialized { get; set; }

        public CameraController()
        {
            // Provider is the constant "Simulator", so the offline name always equals the online
            // one.
            ProviderOffline = Provider;

            // These handlers stay attached until Dispose, which detaches them all.
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;
            MessageBus<PauseChangedArgs>.Instance.MessageRecieved += PauseChangedOnMessageRecieved;
            MessageBus<WeatherReadingInProgressChangedArgs>.Instance.MessageRecieved += WeatherReadingChangedOnMessageRecieved;

            // Listener for calls from CORE TO LIBRARY

            MessageBus<CameraPropertySetArgs>.Instance.MessageRecieved += CameraPropertySetOnMessageRecieved;
            MessageBus<CameraPerformActionArgs>.Instance.MessageRecieved += CameraPerformActionOnMessageRecieved;
            MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved += CameraTakePictureOnMessageRecieved;
        }

        /// <summary>
        /// Shared by LiveviewGetPictureStream to pick a random live-view frame on each call.
        /// </summary>
        Random random = new Random();

        /// <summary>
        /// Routes a property-set request: the two zoom properties need their string converted to
        /// bool or Point, and every other property goes to PropertySet as raw text.
        /// </summary>
        private void CameraPropertySetOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertySetArgs> messageBusEventArgs)
        {
            // Conversion or handler errors are logged and swallowed, so a malformed value never
            // propagates back into the bus sender.
            try
            {
                switch (messageBusEventArgs.Message.Property)
                {
                    case CameraPropertyEnum.LiveviewZoom:
                        LiveviewSetZoomFactor(messageBusEventArgs.Message.NewStringValue.ConvertToBoolean());
                        break;
                    case CameraPropertyEnum.LiveviewZoomMousePosition:
                        LiveviewSetZoomPosition(messageBusEventArgs.Message.NewStringValue.ConvertToPoint());
                        break;
                    default:
                        PropertySet(messageBusEventArgs.Message.Property, messageBusEventArgs.Message.NewStringValue);
                        break;
                }

            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Maps bus actions onto provider calls; unknown actions are ignored, and any failure, such
        /// as a non-numeric lens parameter rejected by int.Parse, is logged instead of thrown.
        /// </summary>
        private void CameraPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<CameraPerformActionArgs> messageBusEventArgs)
        {
            try
            {
                switch (messageBusEventArgs.Message.Action)
                {
                    case CameraActionEnum.ValidatePlan:
                        // Param carries the serialized exposure plan, which is deserialized into a
                        // sequence of PictureArgs before checking.
                        ValidatePlan(Deserializer<IEnumerable<PictureArgs>>.Execute(messageBusEventArgs.Message.Param));
                        break;
                    case CameraActionEnum.FlushLimboDownloads:
                        PropertyFireChangedEvent(false);
                        break;
                    case CameraActionEnum.LiveviewOn:
                        Liveview(true);
                        break;
                    case CameraActionEnum.LiveviewOff:
                        Liveview(false);
                        break;
                    case CameraActionEnum.LiveviewImageSuspend:
                        // LiveviewImageSuspend switches live view from push mode to pull mode, where
                        // callers fetch frames through GetLiveviewStream instead.
                        IsLiveviewPushImages = false;
                        break;
                    case CameraActionEnum.LiveviewImageResume:
                        IsLiveviewPushImages = true;
                        break;
                    case CameraActionEnum.LensDriveToFocus:
                        DriveLens(int.Parse(messageBusEventArgs.Message.Param));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Checks whether the plan mixes shutter modes that cannot run together, and publishes an
        /// abort when the plan is null or rejected. First it scans the plan once to learn which
        /// modes appear. Then it applies one exclusivity rule per mode, each only while the plan is
        /// still valid, so at most one UI message is logged. Because IsSupport here returns true
        /// for every feature, the CanSetAeMode and BulbShutter branch is always taken and any non-null plan
        /// passes. For example, a plan with one bulb and one Tv picture is accepted without an
        /// abort.
        /// </summary>
        private void ValidatePlan(IEnumerable<PictureArgs> plan)
        {
            if (plan != null)
            {
                bool isValidStakeholders = true;
                bool isBulb = false;
                bool isTv = false;
                bool isAv = false;
                bool isAvFlat = false;
                bool isProgram = false;
                bool isManual = false;

                // Reduces the plan to one flag per shutter mode; order and counts of pictures do
                // not matter, so an empty plan leaves all flags false and is valid.
                foreach (PictureArgs picture in plan)
                {
                    if (picture.IsBulb) isBulb = true;
                    if (picture.IsTv) isTv = true;
                    if (picture.IsAv) isAv = true;
                    if (picture.IsAvFlat) isAvFlat = true;
                    if (picture.IsProgram) isProgram = true;
                    if (picture.IsManual) isManual = true;
                }


                if (IsSupport(CameraIsSupportEnum.CanSetAeMode))
                {
                    if (IsSupport(CameraIsSupportEnum.BulbShutter))
                    {
                    }
                    else
                    {
                        // When BulbShutter is unsupported under CanSetAeMode, bulb pictures alone make the
                        // plan invalid; no UI message is logged on this path.
                        isValidStakeholders &= !isBulb;
                    }
                }
                else
                {
                    if (isValidStakeholders)
                    {
                        // Bulb is only exclusive when the camera supports bulb; with bulb support,
                        // any program, Tv, Av or manual picture beside a bulb one rejects the
                        // plan.
                        if (isBulb && IsSupport(CameraIsSupportEnum.Bulb))
                        {
                            isValidStakeholders &= (!isProgram);
                            isValidStakeholders &= (!isTv);
                            isValidStakeholders &= (!isAv);
                            isValidStakeholders &= (!isManual);

                            if (!isValidStakeholders)
                            {
                                Logger.LogUI("BULB must be the only shutter in the plan");
                            }
                        }
                    }
                    if (isValidStakeholders)
                    {
                        if (isProgram)
                        {
                            isValidStakeholders &= (!isBulb);
                            isValidStakeholders &= (!isTv);
                            isValidStakeholders &= (!isAv);
                            isValidStakeholders &= (!isManual);

                            if (!isValidStakeholders)
                            {
                                Logger.LogUI("PROGRAM must be the only shutter in the plan");
                            }
                        }
                    }

                    if (isValidStakeholders)
                    {
                        // The AvFlat flag is not part of this check; it only chooses the wording
                        // of the message when Av pictures conflict with other modes.
                        if (isAv)
                        {
                            isValidStakeholders &= (!isProgram);
                            isValidStakeholders &= (!isBulb);
                            isValidStakeholders &= (!isTv);
                            isValidStakeholders &= (!isManual);

                            if (!isValidStakeholders)
                            {
                                Logger.LogUI(isAvFlat ? "AV-FLAT must be the only shutter in the plan" : "F/stop with no TV duration must be the only shutter in the plan");
                            }
                        }
                    }

                }

                // Only a valid non-null plan returns early; both a null plan and a rejected one
                // fall through to the abort broadcast.
                if (isValidStakeholders) return;
            }
            MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
        }

        /// <summary>
        /// Republishes every listed property so listeners can refresh their whole view, for example
        /// after Connect or a FlushLimboDownloads action. Properties missing from PropertyGet's switch, such as
        /// WhiteBalance or LiveviewZoom, go out with SystemText.Message_NotSupported as their value.
        /// </summary>
        internal void PropertyFireChangedEvent(bool verbose = true)
        {
            PropertyChangedInvoke(CameraPropertyEnum.CameraName);
            PropertyChangedInvoke(CameraPropertyEnum.ModelxD);
            PropertyChangedInvoke(CameraPropertyEnum.BatteryLevel);
            PropertyChangedInvoke(CameraPropertyEnum.Av);
            PropertyChangedInvoke(CameraPropertyEnum.ColorTemperature);
            PropertyChangedInvoke(CameraPropertyEnum.Bulb);
            PropertyChangedInvoke(CameraPropertyEnum.Tv);
            PropertyChangedInvoke(CameraPropertyEnum.Iso);
            PropertyChangedInvoke(CameraPropertyEnum.ImageQuality);
            PropertyChangedInvoke(CameraPropertyEnum.WhiteBalance);
            PropertyChangedInvoke(CameraPropertyEnum.AvShutdownTimer);
            PropertyChangedInvoke(CameraPropertyEnum.MirrorLock);
            PropertyChangedInvoke(CameraPropertyEnum.SlowShutterMode);
            PropertyChangedInvoke(CameraPropertyEnum.PictureStyle);
            PropertyChangedInvoke(CameraPropertyEnum.LiveviewWhiteBalance);
            PropertyChangedInvoke(CameraPropertyEnum.LiveviewColorTemperature);
            PropertyChangedInvoke(CameraPropertyEnum.LiveviewZoom);
            PropertyChangedInvoke(CameraIsSupportEnum.Liveview);
            PropertyChangedInvoke(CameraPropertyEnum.LensStatus);
        }

        /// <summary>
        /// IsLiveview keeps the live-view thread alive; IsLiveviewPushImages decides whether that
        /// thread pushes frames on the bus or leaves them for GetLiveviewStream.
        /// </summary>
        bool IsLiveview { get; set; }
        bool IsLiveviewPushImages { get; set; }

        /// <summary>
        /// Rejects new take-picture requests while an exposure thread is running; set before the
        /// thread starts and cleared in its finally block.
        /// </summary>
        bool IsTakingPictureInProgress { get; set; }
        private readonly object _takePictureLock = new object();

        string DownloadedImageFileNameRAW { get; set; }
        string DownloadedImageFileNameJPG { get; set; }
        /// <summary>
        /// Fakes one exposure on a new thread, reports progress every second, writes a sample file
        /// and reports it through the message's callback. The callback is called twice: first with
        /// the file names, or with the exception on failure, and then once more from finally with
        /// the completion flag true. Its last argument is the index of the second in which an abort
        /// was seen, or -1.
        /// </summary>
        private void CameraTakePictureOnMessageRecieved(object sender, MessageBusEventArgs<CameraTakePictureArgs> messageBusEventArgs)
        {
            lock (_takePictureLock)
            {
                if (IsTakingPictureInProgress) return;
                IsTakingPictureInProgress = true;
            }

            new Thread(() =>
            {
                Thread.CurrentThread.Name = "CameraTakePictureOnMessageRecieved";
                try
                {
                    IsTakingPictureInProgress = true;

                    // Cleared up front so a failure part-way through cannot report the previous
                    // picture's file names.
                    DownloadedImageFileNameRAW = "";
                    DownloadedImageFileNameJPG = "";

                    int cancelledAtTime = -1;

                    // Durations under one second, including zero or negative, are raised to one
                    // second. The loop runs from 0 to the duration inclusive, so a 30 s bulb sends
                    // 31 progress messages, from "0 / 30" to "30 / 30", and takes about 31 s. A 1
                    // s exposure shows just "0" and "1" with no total.
                    float durationInSeconds = Math.Max(1, messageBusEventArgs.Message.PictureArgs.BulbDurationSeconds);
                    for (int i = 0; i <= durationInSeconds; i++)
                    {
                        MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
                        {
                            Text = messageBusEventArgs.Message.PictureArgs.ProgressText,
                            TimeSpan = i.ToString("0") + (durationInSeconds > 1 ? " / " + durationInSeconds.ToString("0") : "")
                        });
                        Thread.Sleep(1000);

                        // Abort is checked after the sleep, so cancelling takes effect within a
                        // second and records the current step, e.g. 7 for an abort during the
                        // eighth second.
                        if (Abort)
                        {
                            cancelledAtTime = i;
                            break;
                        }
                    }
                    // After the countdown, or after an early abort, progress switches to the
                    // downloading text; an aborted exposure still produces a file.
                    MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs
                    {
                        Text = SystemText.Progress_Downloading
                    });

                    // With live view running the result is a JPEG of the Bahtinov sample saved
                    // under a timestamped name in the working directory. Otherwise a RAW sample is
                    // copied if Simulator.cr2 exists, and the M33 JPEG is saved if it does not.
                    if (IsLiveview)
                    {
                        string TargetFileName = string.Format("Snap_{0}.JPG", FileHelper.DateYMDHMSms());
                        SimulatorImages.Bahtinov.Save(TargetFileName);
                        DownloadedImageFileNameJPG = new FileInfo(TargetFileName).FullName;
                    }
                    else
                    {
                        // copy current ATHON simulator file (cr2) 
                        FileInfo f = new FileInfo(@"Simulator.cr2");
                        if (f.Exists)
                        {
                            string TargetFileName = string.Format("Simulator_{0}.cr2", FileHelper.DateYMDHMSms());

                            // The copy result is not trusted by itself; the file's existence is
                            // checked afterwards, and a missing file becomes a FileLoadException
                            // that the outer catch reports through the callback.
                            FileHelper.TryCopy(f.FullName, TargetFileName, 3);

                            if (File.Exists(TargetFileName))
                            {
                                DownloadedImageFileNameRAW = new FileInfo(TargetFileName).FullName;
                            }
                            else
                            {
                                throw new FileLoadException(TargetFileName);
                            }
                        }
                        else
                        {
                            // save default simulator file (JPG raw and reduced format)
                            string TargetFileName = string.Format("Simulator_{0}.JPG", FileHelper.DateYMDHMSms());
                            try
                            {
                                SimulatorImages.M33.Save(TargetFileName);
                            }
                            catch (Exception)
                            {
                                // A single retry under a freshly timestamped name; if that save
                                // also fails, the error is logged and rethrown to the outer
                                // handler.
                                TargetFileName = string.Format("Simulator_{0}.JPG", FileHelper.DateYMDHMSms());
                                try
                                {
                                    SimulatorImages.M33.Save(TargetFileName);
                                }
                                catch (Exception e)
                                {
                                    Logger.LogError("Simulator.CameraController.TakePicture()");
                                    Logger.LogError(e);
                                    throw;
                                }
                            }
                            DownloadedImageFileNameJPG = new FileInfo(TargetFileName).FullName;
                        }
                    }

                    // Success report: exactly one of the RAW or JPG names is filled, and the other
                    // stays an empty string.
                    if (messageBusEventArgs.Message.Callback != null) messageBusEventArgs.Message.Callback(
                            DownloadedImageFileNameRAW,
                            DownloadedImageFileNameJPG,
                            null,
                            false,
                            cancelledAtTime
                        );
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                    if (messageBusEventArgs.Message.Callback != null) messageBusEventArgs.Message.Callback(
                            @"",
                            @"",
                            e,
                            false,
                            -1
                        );
                }
                finally
                {
                    // Runs on success and on failure, so the busy flag is always released and the
                    // caller always gets the final call with the completion flag set.
                    IsTakingPictureInProgress = false;
                    if (messageBusEventArgs.Message.Callback != null) messageBusEventArgs.Message.Callback(
                            @"",
                            @"",
                            null,
                            true,
                            -1
                        );
                }

            }).Start();
        }

        /// <summary>
        /// Detaches every bus subscription made in the constructor, so a disposed simulator no
        /// longer answers camera requests beside the one connected after it.
        /// </summary>
        public void Dispose()
        {
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;
            MessageBus<PauseChangedArgs>.Instance.MessageRecieved -= PauseChangedOnMessageRecieved;
            MessageBus<WeatherReadingInProgressChangedArgs>.Instance.MessageRecieved -= WeatherReadingChangedOnMessageRecieved;
            MessageBus<CameraPropertySetArgs>.Instance.MessageRecieved -= CameraPropertySetOnMessageRecieved;
            MessageBus<CameraPerformActionArgs>.Instance.MessageRecieved -= CameraPerformActionOnMessageRecieved;
            MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved -= CameraTakePictureOnMessageRecieved;
        }

        public string Provider { get { return @"Simulator"; } }

        public string ProviderOffline { get; private set; }

        /// <summary>
        /// Needs no SDK: it marks the provider initialized and ignores both arguments.
        /// </summary>
        public void InitializeController(bool on, bool silent)
        {
            IsSdkInitialized = true;
            return;
        }

        /// <summary>
        /// Always reports one device, "Simulator", with "direct" as its second value.
        /// </summary>
        public List<KeyValuePair<string, string>> GetCameraDevices()
        {
            // list the cameras
            var cameraDevices = new List<KeyValuePair<string, string>>();

            cameraDevices.Add(new KeyValuePair<string, string>(@"Simulator", @"direct"));

            return cameraDevices;
        }

        /// <summary>
        /// Publishes a property change built from the current fixed value in PropertyGet and the
        /// option list in PropertyValues.
        /// </summary>
        private void PropertyChangedInvoke(CameraPropertyEnum property)
        {
            MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this,
                new CameraPropertyChangedArgs(property, PropertyGet(property), PropertyValues(property), null));
        }

        /// <summary>
        /// Support flags are published through the issupport property and always carry "True".
        /// </summary>
        private void PropertyChangedInvoke(CameraIsSupportEnum issupport)
        {
            MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this,
                new CameraPropertyChangedArgs(CameraPropertyEnum.IsSupportFunction, true.ToString(), null, null, true, issupport));
        }



        /// <summary>
        /// Returns the driver name unchanged.
        /// </summary>
        public string Choose(string drivername)
        {
            return drivername;
        }

        /// <summary>
        /// The device string is ignored; it always connects with a fixed key/value pair.
        /// </summary>
        public void Connect(string device)
        {
            Connect(new KeyValuePair<string, string>(@"Sim", @"Simulator"));
        }

        /// <summary>
        /// Ignores the pair, marks the camera connected, announces the connected state with
        /// PropertyModelxD, and then republishes every property so listeners are filled right after
        /// connecting.
        /// </summary>
        public void Connect(KeyValuePair<string, string> device)
        {
            _isConnected = true;
            MessageBus<CameraStateChangedArgs>.Instance.SendMessage(this, new CameraStateChangedArgs(CameraStateEnum.Connected, PropertyModelxD));
            PropertyFireChangedEvent();
        }

        /// <summary>
        /// Announces the disconnected state but leaves the live-view and exposure threads running.
        /// </summary>
        public void Disconnect()
        {
            _isConnected = false;
            MessageBus<CameraStateChangedArgs>.Instance.SendMessage(this, new CameraStateChangedArgs(CameraStateEnum.Disconnected, PropertyModelxD));
        }

        public bool IsConnected()
        {
            return _isConnected;
        }

        #region Functionality Supportability

        /// <summary>
        /// Claims support for every feature, and this fixes the path ValidatePlan takes.
        /// </summary>
        public bool IsSupport(CameraIsSupportEnum function)
        {
            return true;
        }

        public bool IsLensAttached()
        {
            return false;
        }

        public bool IsPropertyAEModeDialForTv()
        {
            return true;
        }

        public bool IsPropertyAEModeDialForAv()
        {
            return true;
        }

        public bool IsPropertyAEModeDialForBulb()
        {
            return true;
        }

        #endregion

        #region Primary Commands: get, set, values, description, range
        /// <summary>
        /// Returns fixed display strings for the properties listed; any other property yields the
        /// localized not-supported text. PropertySet does not change these results.
        /// </summary>
        public string PropertyGet(CameraPropertyEnum property)
        {
            switch (property)
            {
                case CameraPropertyEnum.CameraName:
                    return @"Simulator";
                case CameraPropertyEnum.ModelNumber:
                    return @"000D";
                case CameraPropertyEnum.ModelxD:
                    return @"000D-Sim";
                case CameraPropertyEnum.BatteryLevel:
                    return @"50%";
                case CameraPropertyEnum.Iso:
                    return @"1600";
                case CameraPropertyEnum.Av:
                    return @"M";
                case CameraPropertyEnum.Bulb:
                    return @"BULB";
                case CameraPropertyEnum.Tv:
                    return @"f/5.6";
                case CameraPropertyEnum.ColorTemperature:
                    return @"+21c";
                case CameraPropertyEnum.ImageQuality:
                    return @"RAW + JPG";
                case CameraPropertyEnum.AvShutdownTimer:
                    return @"0";
                // Liveview
                case CameraPropertyEnum.MirrorLock:
                    return @"0";
                case CameraPropertyEnum.LensStatus:
                    return true.ToString();
                default:
                    return SystemText.Message_NotSupported;
            }
        }

        public Bitmap PropertyGetImage(CameraPropertyEnum property)
        {
            return null;
        }

        /// <summary>
        /// Always returns a new empty list, whatever the property.
        /// </summary>
        public List<String> PropertyGetValues(CameraPropertyEnum property)
        {
            List<string> values = new List<string>();
            switch (property)
            {
                default:
                    break;
            }
            return values;
        }

        /// <summary>
        /// Stores the raw value in _mirrorlock whatever property is named, then publishes that
        /// property; the published value comes from PropertyGet, so it stays the fixed one.
        /// </summary>
        public void PropertySet(CameraPropertyEnum property, string value)
        {
            _mirrorlock = value;
            PropertyChangedInvoke(property);
        }

        /// <summary>
        /// Mirror lock offers three choices; every other property is offered as a plain Off/On
        /// pair.
        /// </summary>
        public List<String> PropertyValues(CameraPropertyEnum property)
        {
            switch (property)
            {
                case CameraPropertyEnum.MirrorLock:
                    return new List<string>
                        { 
                            @"Off", 
                            @"Auto", 
                            @"On" 
                        };
                default:
                    return new List<string>
                        { 
                            @"Off", 
                            @"On" 
                        };
            }

        }

        public bool PropertyIsReadonly(CameraPropertyEnum property)
        {
            return false;
        }

        /// <summary>
        /// Only the shutdown timer reports as on.
        /// </summary>
        public bool IsPropertyOn(CameraPropertyEnum property)
        {
            switch (property)
            {
                case CameraPropertyEnum.AvShutdownTimer:
                    return true;
                default:
                    return false;
            }
        }

        public string PropertyModelNumber { get { return "000"; } }
        public string PropertyModelxD { get { return @"450D-Sim"; } }
        public string PropertyAEModeDial { get { return "Manual"; } }
        public Bitmap PropertyAEModeDialImage { get { return SystemImages.Image_DialBulb; } }
        public string PropertyBatteryLevel { get { return @"80%"; } }
        public string PropertyLensStatus { get { return true.ToString(); } }
        public Bitmap PropertyBatteryLevelImage { get { return SystemImages.BatteryS3B3; } }

        public string PropertyIso { get { return @"1600"; } set { } }
        /// <summary>
        /// Reads the first entry of the image-quality list, so it reports "RAW"; like the other
        /// setters in this block, assignment does nothing.
        /// </summary>
        public string PropertyImageQuality { get { return GetImageQualityListCurrentModel()[0]; } set { } }

        public string PropertyTv { get { return "1\""; } set { } }
        public string PropertyAv { get { return "f/5.6"; } set { } }

        public string PropertyWhiteBalance { get { return SystemText.Value_WBAuto; } set { } }
        public Bitmap PropertyWhiteBalanceImage { get { return SystemImages.Image_WbAWB; } }

        public Bitmap PropertyImageQualityImage
        {
            get { return SystemImages.Image_Quality_LRLJF; }
        }

        public string PropertyWhiteBalanceEVF { get { return SystemText.Value_WBAuto; } set { } }
        /// <summary>
        /// Fixed colour temperature for the live-view white balance; writes are discarded.
        /// </summary>
        public uint PropertyColorTemperatureEVF { get { return (uint)5200; } set { } }

        public bool PropertyMirrorLock { get { return false; } set { } }
        public bool PropertyNoiseReduction { get { return false; } set { } }
        public string PropertyShutter { get { return "BULB"; } set { } }
        public string PropertyZoomEvf { get { return SystemText.Value_LvZoomFit; } }

        public string PropertyPictureStyle { get { return "Standard"; } }
        public void SetMaximumBrightness()
        {
        }

        #endregion

        #region lists

        /// <summary>
        /// The numeric keys 0 and 1 pair with the style names listed.
        /// </summary>
        public List<KeyValuePair<uint, string>> GetPictureStyleListCurrentModel()
        {
            return new List<KeyValuePair<uint, string>>
            {
                new KeyValuePair<uint, string>(0, @"Standard"),
                new KeyValuePair<uint, string>(1, @"Monochrome")
            };
        }

        public List<string> GetWhiteBalanceListCurrentModel()
        {
            return new List<string>
            {
                SystemText.Value_WBAuto,
                SystemText.Value_WBDaylight,
                SystemText.Value_WBCloudy,
                SystemText.Value_WBTangsten,
                SystemText.Value_WBFluorescent,
                SystemText.Value_WBStrobe,
                SystemText.Value_WBWhitePaper,
                SystemText.Value_WBShade,
                SystemText.Value_WBColorTemp
            };
        }

        /// <summary>
        /// Live view offers the same white-balance choices as still capture.
        /// </summary>
        public List<string> GetEvfWhiteBalanceListCurrentModel()
        {
            return GetWhiteBalanceListCurrentModel();
        }

        public List<string> GetAEListCurrentModel()
        {
            return new List<string>
            {
                @"MANUAL",
                @"AV",
                @"TV",
                @"PROGRAM",
            };
        }

        public List<string> GetImageQualityListCurrentModel()
        {
            return new List<string>
            {
                @"RAW",
                @"RAW + JPEG Large",
                @"JPEG Large",
                @"JPEG Small"
            };
        }

        public List<string> GetIsoListCurrentModel()
        {
            return new List<string>
            {
                @"100",
                @"400",
                @"800",
                @"1600"
            };
        }

        public List<string> GetTvListCurrentModel()
        {
            return new List<string>
            {
                "30\"",
                "20\"",
                "10\"",
                "5\"",
                "1\"",
                "1\"",
                @"1-10",
                @"1-50",
                @"1-100",
                @"1-1000",
                @"1-2000"
            };
        }

        public List<string> GetAvListCurrentModel()
        {
            return new List<string>
            {
                @"AV-Flat"
            };
        }

        /// <summary>
        /// Outside live view only bulb is offered as a shutter choice.
        /// </summary>
        public List<string> GetShutterListCurrentModel()
        {
            return new List<string>{"BULB"};
        }

        public List<string> GetShutterListLiveviewCurrentModel()
        {
            return new List<string>
                {
                    "BULB",
                    "30\"",
                    "20\"",
                    "10\"",
                    "5\"",
                    "1\"",
                    "1\"",
                    "1-10",
                    "1-50",
                    "1-100",
                    "1-1000",
                    "1-2000"
                };
        }

        public List<string> GetShutterListPlanetaryCurrentModel()
        {
            return new List<string>
                {
                    "BULB",
                    "1\"",
                    "1\"",
                    "1-10",
                    "1-50",
                    "1-100",
                    "1-1000",
                    "1-2000"
                };
        }
        #endregion

        /// <summary>
        /// No lens is driven; the parameter is ignored and 0 is returned.
        /// </summary>
        public uint DriveLens(int param)
        {
            return (uint)0;
        }

        /// <summary>
        /// Loads nothing and returns null for every file.
        /// </summary>
        public Bitmap LoadImage(string fullname, bool inThumbnail)
        {
            return null;
        }

        // LiveView

        public virtual void Liveview(bool start)
        {
            // Starting is idempotent: a second start while running returns at once, so only one
            // push thread exists.
            if (start)
            {
                if (IsLiveview) return;
                IsLiveview = true;

                new Thread(() =>
                {
                    Thread.CurrentThread.Name = "Liveview image push";
                    Thread.CurrentThread.IsBackground = true;

                    // Push mode is turned on each time live view starts, so a LiveviewImageSuspend sent
                    // before start has no lasting effect.
                    IsLiveviewPushImages = true;

                    // Short delay before the first frame is produced.
                    Thread.Sleep(555);

                    // The loop stops once a stop request clears IsLiveview; a request arriving
                    // during a sleep takes effect after that sleep ends.
                    while (IsLiveview)
                    {
                        try
                        {
                            byte[] stream = LiveviewGetMemoryStream();
                            // Frames under 100 bytes are skipped without the throttle sleep, and
                            // the next frame is tried at once.
                            if (stream.Length < 100) continue;

                            if (IsLiveviewPushImages) MessageBus<CameraLiveviewImageArgs>.Instance.SendMessage(this, new CameraLiveviewImageArgs(stream));

                            // The delay is the sum of the user and internal throttle settings,
                            // never below 1 ms; for example, settings of 40 and 10 give about 50
                            // ms between frames.
                            Thread.Sleep(Math.Max(1, Configurations.LiveviewThrottle.Value + Configurations.LiveviewThrottleInternal.Value));
                        }
                        catch (Exception)
                        {
                            // ignore
                        }
                    }

                }).Start();
                return;
            }
            // Stopping clears the push flag first, so no more frames are sent even if the thread
            // is mid-iteration.
            IsLiveviewPushImages = false;
            IsLiveview = false;
        }

        /// <summary>
        /// Pull-mode access: it returns a frame only while live view runs with pushing off, and
        /// otherwise returns null so frames are not delivered both ways.
        /// </summary>
        public byte[] GetLiveviewStream()
        {
            if (!IsLiveview) return null;

            if (IsLiveviewPushImages) return null;

            byte[] stream = LiveviewGetMemoryStream();
            if (stream.Length > 1) return stream;

            return null;
        }

        /// <summary>
        /// Encodes the randomly chosen sample frame to bytes with ImageHelper.
        /// </summary>
        private byte[] LiveviewGetMemoryStream()
        {
            var result = ImageHelper.BitmapToBytes(LiveviewGetPictureStream());
            return result;
        }

        private Bitmap LiveviewGetPictureStream()
        {
            Bitmap image = SimulatorImages.LvStream1;

            // Next(1, 11) excludes the upper bound, so i is 1 to 10 and every case is hit; the
            // initial assignment only covers the compiler's definite-assignment rule.
            int i = random.Next(1, 11);

            switch (i)
            {
                case 1:
                    image = SimulatorImages.LvStream1;
                    break;
                case 2:
                    image = SimulatorImages.LvStream2;
                    break;
                case 3:
                    image = SimulatorImages.LvStream3;
                    break;
                case 4:
                    image = SimulatorImages.LvStream4;
                    break;
                case 5:
                    image = SimulatorImages.LvStream5;
                    break;
                case 6:
                    image = SimulatorImages.LvStream6;
                    break;
                case 7:
                    image = SimulatorImages.LvStream7;
                    break;
                case 8:
                    image = SimulatorImages.LvStream8;
                    break;
                case 9:
                    image = SimulatorImages.LvStream9;
                    break;
                case 10:
                    image = SimulatorImages.LvStream10;
                    break;
            }
            return image;
        }

        /// <summary>
        /// Stores the zoom flag from LiveviewZoom messages; nothing else in the class reads it.
        /// </summary>
        public bool LiveviewZoom { get; set; }
        public void LiveviewSetZoomFactor(bool zoom)
        {
            LiveviewZoom = zoom;
        }

        /// <summary>
        /// Zoom position requests are accepted and ignored.
        /// </summary>
        public void LiveviewSetZoomPosition(Point mousePosition)
        {
        }
    }
}
