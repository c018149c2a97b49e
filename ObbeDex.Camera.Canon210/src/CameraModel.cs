/*
 * Wraps one connected camera behind the EDSDK. At construction it builds a registry of property
 * objects and subscribes to the application's message bus, and every setting change flows through
 * that registry and back out as CameraPropertyChangedArgs broadcasts. Camera-side changes arrive
 * on native callbacks, are queued, and are replayed by a background thread that re-downloads only
 * the affected property. A take-picture message runs on its own thread: it sets the save target,
 * drive mode, mirror lock and dial, exposes either timed or in a bulb loop, then polls until the
 * download thread has filled in both file names. Live view flips the camera output to the PC and
 * pushes frames on a loop until stopped, and HookCameraEventHandlers(true) must run before any of
 * the event-driven paths do anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.EnterpriseServices;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Camera.Canon210.EDSDKLib;
using ObbeDex.Camera.Canon210.Extentions;
using ObbeDex.Common.Cable;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Plan;

namespace ObbeDex.Camera.Canon210
{
    /// <summary>
    /// Being a ContextBoundObject in a required synchronization domain, calls entering the instance
    /// from other contexts are serialized by .NET; the worker threads started below still share
    /// every field, so flags such as Abort, IsBulb and the downloaded names are read and written
    /// across threads.
    /// </summary>
    [Synchronization(SynchronizationOption.Required)]
    public class CameraModel : ContextBoundObject, IDisposable
    {
        // ReSharper disable InconsistentNaming
        private EDSDK.EdsPropertyEventHandler _propertyEventDelegate;
        private EDSDK.EdsStateEventHandler _stateEventDelegate;
        private EDSDK.EdsObjectEventHandler _objectEventDelegate;
        
        /// <summary>
        /// Result code of the most recent SDK call made through this instance; capture, download
        /// and live-view threads all assign it, so each caller checks it right after its own
        /// assignment.
        /// </summary>
        internal uint Err;
        
        private readonly CameraController _controller;

        private EDSDK.EdsDeviceInfo _deviceInfo;
        /// <summary>
        /// Registry of every property object; all the PropertyGet/PropertySet style lookups below
        /// scan its List and match on Name.
        /// </summary>
        protected internal Properties Properties;

        /// <summary>
        /// Set from StateEvent_JobStatusChanged (true when the parameter is 1); FlushItemTransfers
        /// blocks on it before and after each capture.
        /// </summary>
        private bool _objectsWaitingToBeTransfered;

        private System.DateTime _isDueDownloadPropertiesDateTime = DateTime.MaxValue;
        /// <summary>
        /// Mirrors the bus-wide abort flag; the bulb loop, both mirror-lock countdowns and the
        /// download wait all poll Abort.
        /// </summary>
        private void AbortChangedOnMessageRecieved(object sender, MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs)
        {
            Abort = messageBusEventArgs.Message.Abort;
        }
        internal bool Abort { get; set; }

        /// <summary>
        /// The running average is updated only when a processing run ends with a positive average,
        /// so a zero or negative report keeps the previous value, which starts at 30 seconds.
        /// </summary>
        private void ImageProcessingStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<ImageProcessingStateChangedArgs> messageBusEventArgs)
        {
            ImageBackgroundProcessing = messageBusEventArgs.Message.Processing;
            if (ImageBackgroundProcessing) return;
            if (messageBusEventArgs.Message.Average <= 0) return;
            ImageBackgroundProcessingAverage = messageBusEventArgs.Message.Average;
        }
        internal bool ImageBackgroundProcessing { get; set; }
        internal double ImageBackgroundProcessingAverage { get; set; }
        private void PauseChangedOnMessageRecieved(object sender, MessageBusEventArgs<PauseChangedArgs> messageBusEventArgs)
        {
            SessionPause = messageBusEventArgs.Message.Pause;
        }
        internal bool SessionPause { get; set; }
        /// <summary>
        /// While a weather reading is in progress, OnDirItemRequestTransfer postpones an image
        /// download for up to 10 seconds.
        /// </summary>
        private void WeatherReadingChangedOnMessageRecieved(object sender, MessageBusEventArgs<WeatherReadingInProgressChangedArgs> messageBusEventArgs)
        {
            WeatherReadingInProgress = messageBusEventArgs.Message.IsReading;
        }
        internal bool WeatherReadingInProgress { get; set; }

        /// <summary>
        /// IsBulb is read but never set in this class: the bulb wait loop ends when it goes false,
        /// and the bulb-time state event acts only while it is true.
        /// </summary>
        internal bool IsBulb { get; set; }
        /// <summary>
        /// Reset at the start of each bulb exposure and set by the first
        /// StateEvent_BulbExposureTime, so only that first event of each exposure is logged.
        /// </summary>
        internal bool IsCanFireBulbStateEvent { get; set; }
        internal int BulbStateEventSeconds { get; set; }
        internal bool IsLiveview { get; set; }
        internal bool IsLiveviewPushImages { get; set; }
        /// <summary>
        /// Guards 5x live-view zoom: cleared on every capture and every mirror flip, and set by
        /// LiveviewGetMemoryStream once the fit-size frame is known and more than a second has
        /// passed since Liveview5XZoomSafeTimeStamp.
        /// </summary>
        internal bool IsLiveview5XZoomSafe { get; set; }
        private DateTime Liveview5XZoomSafeTimeStamp { get; set; }
        /// <summary>
        /// True for the whole run of a take-picture thread; it drops a second capture request,
        /// stops property events from being queued, and tells the download thread that the capture
        /// path will collect the file names itself.
        /// </summary>
        internal bool IsTakingPictureInProgress { get; set; }

        /// <summary>
        /// -1 at the start of every capture, then the planned bulb seconds truncated to whole
        /// seconds (90.7 becomes 90); on abort it is replaced by the elapsed seconds and handed to
        /// the callback.
        /// </summary>
        internal int BulbDuration { get; set; }

        private readonly string _propertyModelNumber = "";
        private readonly string _propertyDeviceName = "";
        /// <summary>
        /// Filled by the download thread with the bare file name; "-cancel-" marks a failed
        /// transfer and "-resume-" fills a format that will never arrive, because the download wait
        /// loop ends only when both names are non-blank.
        /// </summary>
        internal string DownloadedImageFileNameRAW = "";
        internal string DownloadedImageFileNameJPG = "";
        private Point _lastmousePosition = Point.Empty;

        private readonly List<CameraIsSupportEnum> _isSupport = new List<CameraIsSupportEnum>();

        /// <summary>
        /// One property-change notification copied out of the native callback so it can be handled
        /// later on the PropertyGet thread.
        /// </summary>
        private struct OnPropertyEventQueueItem
        {
            public uint PropertyID;
            public uint Param;
        }
        /// <summary>
        /// Filled by OnPropertyEventHandler on the SDK callback thread and drained one item per
        /// pass by ProcessOnPropertyEventThread; cleared whenever handlers are hooked or unhooked
        /// and whenever that thread stops.
        /// </summary>
        private readonly Queue<OnPropertyEventQueueItem> _onPropertyEventQueue = new Queue<OnPropertyEventQueueItem>();

        /// <summary>
        /// The most recent directory-item refs requested for transfer, capped at four with the
        /// oldest dropped first; FlushLimboDownloads cancels each one.
        /// </summary>
        private readonly List<IntPtr> _lastDownloadIntPtr = new List<IntPtr>();
        /// <summary>
        /// Serializes image downloads with FlushLimboDownloads; Monitor locks are re-entrant, so
        /// the download thread can call FlushLimboDownloads while already holding this lock.
        /// </summary>
        private readonly object _onDirItemRequestTransferDork = new object();

        /// <summary>
        /// SDK memory stream and EVF image refs created when the mirror flips up and released when
        /// it flips down; every live-view frame is downloaded into them.
        /// </summary>
        private IntPtr _lvMemStreamRef = new IntPtr(0);
        private IntPtr _lvImageRef = new IntPtr(0);
        /// <summary>
        /// Pixel size of a live-view frame taken at fit zoom; measured once and then used to map
        /// mouse points to zoom positions. Empty until the first fit-zoom frame arrives.
        /// </summary>
        private Size _liveviewSize2;

        /// <summary>
        /// Converts the numeric model number with the invariant culture so the stored text does not
        /// depend on the user's locale.
        /// </summary>
        public CameraModel(CameraController controller, EDSDK.EdsDeviceInfo deviceInfo, int modelnumber) : this(controller,deviceInfo,modelnumber.ToString(CultureInfo.InvariantCulture))
        {

        }

        /// <summary>
        /// Order matters: abort, pause, weather, property-set and processing-state handlers are
        /// attached first, then the registry is built in three stages, and only then are action and
        /// take-picture requests accepted, so those two handlers never see an empty registry.
        /// RegisterPropertiesOptional and RegisterPropertiesAfter are virtual and run here, before
        /// any derived constructor body, so overrides cannot rely on fields that a derived
        /// constructor assigns.
        /// </summary>
        public CameraModel(CameraController controller, EDSDK.EdsDeviceInfo deviceInfo, string modelnumber)
        {
            ImageBackgroundProcessingAverage = 30.0d;

            MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;
            MessageBus<PauseChangedArgs>.Instance.MessageRecieved += PauseChangedOnMessageRecieved;
            MessageBus<WeatherReadingInProgressChangedArgs>.Instance.MessageRecieved += WeatherReadingChangedOnMessageRecieved;
            MessageBus<CameraPropertySetArgs>.Instance.MessageRecieved += CameraPropertySetOnMessageRecieved;
            MessageBus<ImageProcessingStateChangedArgs>.Instance.MessageRecieved += ImageProcessingStateChangedOnMessageRecieved;

            _controller = controller;
            _deviceInfo = deviceInfo;

            _propertyDeviceName = deviceInfo.szDeviceDescription;
            _propertyModelNumber = modelnumber;
            Properties = new Properties();
            RegisterPropertiesMandatory();
            RegisterPropertiesOptional();
            RegisterPropertiesAfter();

            MessageBus<CameraPerformActionArgs>.Instance.MessageRecieved += CameraPerformActionOnMessageRecieved;
            MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved += CameraTakePictureOnMessageRecieved;
        }


        /// <summary>
        /// Clears pending property events, ends the live-view push loop by clearing IsLiveview, and
        /// detaches from every bus message the constructor subscribed to, so a disposed model stops
        /// reacting to application messages.
        /// </summary>
        public void Dispose()
        {
            lock (_onPropertyEventQueue) _onPropertyEventQueue.Clear();
            IsLiveview = false;

            MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;
            MessageBus<PauseChangedArgs>.Instance.MessageRecieved -= PauseChangedOnMessageRecieved;
            MessageBus<WeatherReadingInProgressChangedArgs>.Instance.MessageRecieved -= WeatherReadingChangedOnMessageRecieved;
            MessageBus<CameraPropertySetArgs>.Instance.MessageRecieved -= CameraPropertySetOnMessageRecieved;

            MessageBus<CameraPerformActionArgs>.Instance.MessageRecieved -= CameraPerformActionOnMessageRecieved;
            MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved -= CameraTakePictureOnMessageRecieved;
            MessageBus<ImageProcessingStateChangedArgs>.Instance.MessageRecieved -= ImageProcessingStateChangedOnMessageRecieved;
        }

        /// <summary>
        /// Connecting stores the three delegates, installs them for all property, state and object
        /// events, then starts the queue-processing thread. Disconnecting stops that thread and
        /// empties the queue first, then passes null handlers and drops the delegates. The queue is
        /// cleared on entry either way, so events from an earlier connection are never replayed.
        /// </summary>
        internal void HookCameraEventHandlers(bool connect)
        {

            lock (_onPropertyEventQueue) _onPropertyEventQueue.Clear();
            if (connect)
            {
                this._propertyEventDelegate = OnPropertyEventHandler;
                this._stateEventDelegate = OnStateEventHandler;
                this._objectEventDelegate = OnObjectEventHandler;
                Controller.RunAndLog(
                    () => EDSDK.EdsSetPropertyEventHandler(CameraRef, (uint)EDSDK.PropertyEvent_All, this._propertyEventDelegate, IntPtr.Zero),
                    "EDSDK.EdsSetPropertyEventHandler(CameraRef, EDSDK.PropertyEvent_All, _propertyEventDelegate, IntPtr.Zero)");
                Controller.RunAndLog(
                    () => EDSDK.EdsSetCameraStateEventHandler(CameraRef, (uint)EDSDK.StateEvent_All, this._stateEventDelegate, IntPtr.Zero),
                    "EDSDK.EdsSetCameraStateEventHandler(CameraRef, EDSDK.StateEvent_All, _stateEventDelegate, IntPtr.Zero)");
                Controller.RunAndLog(
                    () => EDSDK.EdsSetObjectEventHandler(CameraRef, (uint)EDSDK.ObjectEvent_All, this._objectEventDelegate, IntPtr.Zero),
                    "EDSDK.EdsSetObjectEventHandler(CameraRef, EDSDK.ObjectEvent_All, _objectEventDelegate, IntPtr.Zero)");
                ProcessOnPropertyEventThread(true);
            }
            else
            {
                ProcessOnPropertyEventThread(false);

                Controller.RunAndLog(
                    () => EDSDK.EdsSetPropertyEventHandler(CameraRef, (uint)EDSDK.PropertyEvent_All, null, IntPtr.Zero),
                    "EDSDK.EdsSetPropertyEventHandler(_cameraRef, EDSDK.PropertyEvent_All, null, IntPtr.Zero)");
                Controller.RunAndLog(
                    () => EDSDK.EdsSetCameraStateEventHandler(CameraRef, (uint)EDSDK.StateEvent_All, null, IntPtr.Zero),
                    "EDSDK.EdsSetCameraStateEventHandler(_cameraRef, EDSDK.StateEvent_All, null, IntPtr.Zero)");
                Controller.RunAndLog(
                    () => EDSDK.EdsSetObjectEventHandler(CameraRef, (uint)EDSDK.ObjectEvent_All, null, IntPtr.Zero),
                    "EDSDK.EdsSetObjectEventHandler(_cameraRef, EDSDK.ObjectEvent_All, null, IntPtr.Zero)");
                _propertyEventDelegate = null;
                _stateEventDelegate = null;
                _objectEventDelegate = null;

                ProcessOnPropertyEventThread(connect);
            }
        }

        /// <summary>
        /// Applies a setting requested through the bus; any failure is logged and swallowed, so a
        /// bad value never propagates back to the sender.
        /// </summary>
        private void CameraPropertySetOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertySetArgs> messageBusEventArgs)
        {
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

                    // Image quality changes only when the application setting is not "In-Camera";
                    // the known names map to a best-fit quality on PropertyImageQuality,
                    // "In-Camera" as a value does nothing, and any other text is written to the
                    // property unchanged.
                    case CameraPropertyEnum.ImageQuality:
                        if (ObbeDex.Common.Configurations.CaptureImageQuality.Value != "In-Camera")
                        {
                            var prop = (PropertyImageQuality)Properties.Property(CameraPropertyEnum.ImageQuality);

                            switch (messageBusEventArgs.Message.NewStringValue)
                            {
                                case "In-Camera":
                                    break;
                                case "RAW":
                                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.RAW);
                                    break;
                                case "RAW+JPG":
                                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.RAWJPG);
                                    break;
                                case "JPG":
                                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.JPG);
                                    break;
                                case "sJPG":
                                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.sJPG);
                                    break;
                                default:
                                    PropertySet(messageBusEventArgs.Message.Property, messageBusEventArgs.Message.NewStringValue);
                                    break;
                            }
                        }
                        break;

                    // Choosing "BULB" switches the dial instead of writing a shutter value. Any
                    // other speed first makes sure the dial lets the speed be set: TV or MANUAL
                    // stay as they are, anything else such as AV is switched to MANUAL before the
                    // value is written.
                    case CameraPropertyEnum.Tv:
                        if (messageBusEventArgs.Message.NewStringValue.Equals("BULB"))
                        {
                            SetDialBulb();
                        }
                        else
                        {
                            if (!IsPropertyAeModeDialForTv()) SetDialManual();
                            PropertySet(messageBusEventArgs.Message.Property, messageBusEventArgs.Message.NewStringValue);
                        }
                        break;

                    default:
                        PropertySet(messageBusEventArgs.Message.Property, messageBusEventArgs.Message.NewStringValue);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }


        /// <summary>
        /// Runs one named camera action from the bus; any failure, such as a non-numeric lens step
        /// that int.Parse rejects, is logged and swallowed.
        /// </summary>
        private void CameraPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<CameraPerformActionArgs> messageBusEventArgs)
        {
            try
            {
                switch (messageBusEventArgs.Message.Action)
                {
                    case CameraActionEnum.ValidatePlan:
                        ValidatePlan(Deserializer<IEnumerable<PictureArgs>>.Execute(messageBusEventArgs.Message.Param));
                        break;

                    // This branch rebroadcasts every property and each IsSupport capability with
                    // verbose set to false.
                    case CameraActionEnum.FlushLimboDownloads:
                        PropertyFireChangedEvent(false);
                        break;

                    // Warns when the dial does not allow live view but still calls Liveview(true);
                    // MirrorFlip then declines and Liveview publishes the read-only flag.
                    case CameraActionEnum.LiveviewOn:
                        if (!IsPropertyAeModeDialForLiveview())
                        {
                            SoundHelper.PlayError();
                            Logger.LogUI("Live view is not possible in current dial mode.");
                        }
                        Liveview(true);
                        break;

                    case CameraActionEnum.LiveviewOff:
                        Liveview(false);
                        break;

                    case CameraActionEnum.LiveviewImageSuspend:
                        IsLiveviewPushImages = false;
                        break;

                    // Resuming also calls Liveview(true), which returns at once when the loop is
                    // already running, so it restarts live view only if it had stopped.
                    case CameraActionEnum.LiveviewImageResume:
                        IsLiveviewPushImages = true;
                        Liveview(true);
                        break;

                    case CameraActionEnum.LensDriveToFocus:
                        DriveLens(int.Parse(messageBusEventArgs.Message.Param));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        internal CameraController Controller
        {
            get
            {
                return _controller;
            }
        }

        /// <summary>
        /// Camera handle owned by the controller; every SDK call in this class goes through it.
        /// </summary>
        internal IntPtr CameraRef => Controller.CameraRef;

        /// <summary>
        /// Base values are 0; a derived model returning 4 or more here gets UnlimitedBulb
        /// registered in RegisterPropertiesAfter.
        /// </summary>
        public virtual int PropertyDigicProcessor => 0;

        /// <summary>
        /// Cameras reporting DeviceSubType 0 count as legacy: they reload all properties before
        /// each capture and on any unrecognised property event, and their RAW+JPG check reads the
        /// quality text.
        /// </summary>
        public bool IsLegacy => _deviceInfo.DeviceSubType == 0;

        public virtual int TypeOfRelease => 0;

        /// <summary>
        /// Reads every setting from the camera under a UI lock. AeMode is downloaded first because
        /// the Bulb capability is derived from its value list; when the EVF white-balance list
        /// offers colour temperature and no live-view colour temperature property exists yet, that
        /// property is registered and downloaded on the spot. The lock is released in finally and,
        /// after a 33 ms pause, all properties are broadcast; if a download throws, the exception
        /// leaves the method and no broadcast happens.
        /// </summary>
        public void DownloadCameraProperties()
        {
            try
            {
                Logger.LogInfo("DOWNLOAD Camera Properties Started");
                Controller.UILock();
                Properties.Property(CameraPropertyEnum.AeMode).Download();

                Properties.Download();
                if (Properties.Property(CameraPropertyEnum.AeMode).CurrentValues().Any(ae => ae.Equals("BULB", StringComparison.InvariantCultureIgnoreCase)))
                {
                    RegisterIsSupport(CameraIsSupportEnum.Bulb);
                }
                if (Properties.IsRegistered(CameraPropertyEnum.LiveviewWhiteBalance) && !Properties.IsRegistered(CameraPropertyEnum.LiveviewColorTemperature))
                {
                    if (Properties.Property(CameraPropertyEnum.LiveviewWhiteBalance).CurrentValues().Any(wb => wb.Equals(SystemText.Value_WBColorTemp, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        Properties.Register(new PropertyEvfColorTemperature(this));
                        Properties.Property(CameraPropertyEnum.LiveviewColorTemperature).Download();
                    }
                }
            }
            finally
            {
                Logger.LogInfo("DOWNLOAD Camera Properties Completed");
                Controller.UIUnLock();
                Thread.Sleep(33);
            }
            PropertyFireChangedEvent();
        }

        public void ResetCameraPropertiesToStartupValues()
        {
            Properties.ResetStartupValue();
        }

        /// <summary>
        /// Sorts Properties.List in place by name text before logging, which also changes the order
        /// every later scan of the list sees.
        /// </summary>
        public void LogCameraProperties()
        {
            Properties.List.Sort((x, y) => String.CompareOrdinal(x.Name.ToString(), y.Name.ToString()));

            Logger.LogInfo("");
            Logger.LogInfo("--- Start Registered Properties ---");
            _isSupport.ForEach(x => Logger.LogInfo(string.Format("IsSupport({0})", x.ToString())));
            Logger.LogInfo("");

            Properties.List.ForEach(x => x.Log());
            Logger.LogInfo("--- End Registered Properties ---");
            Logger.LogInfo("");
        }

        /// <summary>
        /// Properties every model gets. Make and model are both constants holding the model number
        /// text, and BulbMaxSeconds is fixed at "500". The AeMode property receives the SDK codes
        /// for the four standard modes together with the text names (MANUAL, AV, TV, PROGRAM) that
        /// the dial checks in this class compare against.
        /// </summary>
        private void RegisterPropertiesMandatory()
        {
            Properties.Register(new PropertyCameraName(this));
            Properties.Register(new PropertyFirmware(this));
            Properties.Register(new PropertySerial(this));
            Properties.Register(new Constant(this, CameraPropertyEnum.SystemCameraMake, _propertyModelNumber));
            Properties.Register(new Constant(this, CameraPropertyEnum.SystemCameraModel, _propertyModelNumber));
            Properties.Register(new PropertyLensStatus(this));
            Properties.Register(new PropertySaveTo(this));
            Properties.Register(new PropertyDriveMode(this));
            Properties.Register(new PropertyTv(this));
            Properties.Register(new PropertyAv(this));
            Properties.Register(new PropertyISO(this));
            Properties.Register(new PropertyImageQuality(this));
            Properties.Register(new PropertyWhiteBalance(this));
            Properties.Register(new PropertySensorTemperature(this));
            Properties.Register(new PropertyShutterCounter(this));
            Properties.Register(new PropertyBatteryLevel(this, 2));
            Properties.Register(new Constant(this, CameraPropertyEnum.BulbMaxSeconds, "500"));
            Properties.Register(
                new PropertyAeMode(
                    this,
                    true,
                    new List<KeyValuePair<uint, string>> { new KeyValuePair<uint, string>(EDSDK.AEMode_Manual, "MANUAL"),
                                                           new KeyValuePair<uint, string>(EDSDK.AEMode_Av, "AV"),
                                                           new KeyValuePair<uint, string>(EDSDK.AEMode_Tv, "TV"),
                                                           new KeyValuePair<uint, string>(EDSDK.AEMode_Program, "PROGRAM")}));
        }

        /// <summary>
        /// Hook for model-specific registrations; the base registers nothing. It runs from the
        /// constructor between the mandatory and the after stage, so capabilities it registers are
        /// visible to RegisterPropertiesAfter.
        /// </summary>
        protected virtual void RegisterPropertiesOptional()
        {

        }

        /// <summary>
        /// Registers the EVF properties only when the Evf capability is already set, then scans the
        /// registry: a registered Mirror property on processor generation 4 or above marks
        /// UnlimitedBulb. Errors are logged per property so one failure does not stop the scan.
        /// </summary>
        protected virtual void RegisterPropertiesAfter()
        {
            if (IsSupport(CameraIsSupportEnum.Liveview))
            {
                Properties.Register(new PropertyEvfWhiteBalance(this));
                Properties.Register(new PropertyEvfZoom(this));
                Properties.Register(new PropertyEvfAFMode(this));
            }

            Properties.List.ForEach(x =>
            {
                try
                {
                    switch (x.Name)
                    {
                        case CameraPropertyEnum.MirrorLock:
                            if (PropertyDigicProcessor >= 4)
                            {
                                RegisterIsSupport(CameraIsSupportEnum.UnlimitedBulb);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(string.Format("RegisterPropertiesAfter() error on property '{0}'", x.Name));
                    Logger.LogError(ex);
                }
            });
        }

        /// <summary>
        /// Adds a capability once; duplicates are ignored and not logged again.
        /// </summary>
        internal void RegisterIsSupport(CameraIsSupportEnum function)
        {
            if (_isSupport.Any(x => x.Equals(function))) return;
            Logger.LogInfo(string.Format("Registered IsSupport.{0}", function.ToString()));
            _isSupport.Add(function);
        }

        public bool IsSupport(CameraIsSupportEnum function)
        {
            return _isSupport.Any(x => x.Equals(function));
        }

        /// <summary>
        /// Scans the whole list and returns the value of the last property with that name; an
        /// unregistered property yields SystemText.Message_NotSupported instead of throwing.
        /// </summary>
        public string PropertyGet(CameraPropertyEnum property)
        {
            string ret = SystemText.Message_NotSupported;
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    ret = x.Value;
                }
            });
            return ret;
        }

        public Bitmap PropertyGetImage(CameraPropertyEnum property)
        {
            Bitmap ret = null;
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    ret = x.Image;
                }
            });
            return ret;
        }

        /// <summary>
        /// Returns the property's current value list, or an empty list when no property has that
        /// name; PropertyGetImage above likewise returns null for an unknown name.
        /// </summary>
        public List<string> PropertyGetValues(CameraPropertyEnum property)
        {
            var ret = new List<string>();
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    ret = x.CurrentValues();
                }
            });
            return ret;
        }
        /// <summary>
        /// Switches an on/off property; on defaults to false, so calling without it turns the
        /// setting off. Dependencies run with force false and a change message is always sent, even
        /// when the state did not change.
        /// </summary>
        public void PropertySetToggleOn(CameraPropertyEnum property, bool on = false)
        {
            Properties.List.ForEach(x =>
            {
                if (!x.Name.Equals(property))
                {
                    return;
                }
                x.Toggle(on);
                PropertySetCallDependencies(property, x.Value, false);
                PropertyFireChangedEvent(x);
            });
        }

        /// <summary>
        /// When the value already equals the current one and force is false nothing happens at all:
        /// no dependency and no message. Otherwise the value is assigned, dependent properties
        /// follow and a change message is broadcast. Example: a new WhiteBalance value also runs
        /// PropertySet(ColorTemperatureEvf, same value, force).
        /// </summary>
        public void PropertySet(CameraPropertyEnum property, string value, bool force = false)
        {
            Properties.List.ForEach(x =>
            {
                if (!x.Name.Equals(property))
                {
                    return;
                }

                if (x.Value.Equals(value) && !force)
                {
                    return;
                }

                x.Value = value;
                PropertySetCallDependencies(property, value, force);
                PropertyFireChangedEvent(x);
            });
        }

        /// <summary>
        /// Broadcasts the current state of the named property; nothing is sent when it is not
        /// registered.
        /// </summary>
        internal void PropertyFireChangedEvent(CameraPropertyEnum property, bool verbose = true)
        {
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    PropertyFireChangedEvent(x, verbose);
                }
            });
        }
        /// <summary>
        /// Broadcasts every property, then one IsSupport message per registered capability, each
        /// carrying that capability and the text "True".
        /// </summary>
        internal void PropertyFireChangedEvent(bool verbose = true)
        {
            Properties.List.ForEach(property => PropertyFireChangedEvent(property, verbose));
            _isSupport.ForEach(x => MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(CameraPropertyEnum.IsSupportFunction, bool.TrueString, new List<string>(), null, true, x)));
        }

        /// <summary>
        /// Shapes the outgoing message by property. AeMode and ShutterList also rebroadcast
        /// ShutterDuration and Av, because both are presented differently per mode. ShutterDuration
        /// reports "BULB" with no image while AeMode is BULB and always offers the combined
        /// mode-and-speed list. Av is sent blank, with an empty list and no image, when no lens is
        /// attached.
        /// </summary>
        private void PropertyFireChangedEvent(IProperty property, bool verbose = true)
        {
            switch (property.Name)
            {
                case CameraPropertyEnum.AeMode:
                case CameraPropertyEnum.ShutterList:
                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(property.Name, property.Value, property.CurrentValues(), property.Image, verbose));
                    PropertyFireChangedEvent(CameraPropertyEnum.Tv, verbose);
                    PropertyFireChangedEvent(CameraPropertyEnum.Av, verbose);
                    break;
                case CameraPropertyEnum.Tv:
                    bool isBulb = PropertyGet(CameraPropertyEnum.AeMode).Equals("BULB");
                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(property.Name, isBulb ? "BULB" : property.Value, GetShutterListCurrentModel(), isBulb ? null : property.Image, verbose));
                    break;
                case CameraPropertyEnum.Av:
                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(property.Name, IsLensAttached ? property.Value : "", IsLensAttached ? property.CurrentValues() : new List<string>(), IsLensAttached ? property.Image : null, verbose));
                    break;
                default:
                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(property.Name, property.Value, property.CurrentValues(), property.Image, verbose));
                    break;
            }
        }

        /// <summary>
        /// Sends a blank value, empty list and no image for every property so listeners clear their
        /// displays.
        /// </summary>
        public void PropertyDisconnectFireChangedEvent()
        {
            Properties.List.ForEach(x => MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(x.Name, "", new List<string>(), null, true)));
        }

        /// <summary>
        /// Only WhiteBalance has a dependent: its value is copied to ColorTemperatureEvf with the
        /// same force flag.
        /// </summary>
        private void PropertySetCallDependencies(CameraPropertyEnum property, string value, bool force)
        {
            switch (property)
            {
                case CameraPropertyEnum.WhiteBalance:
                    PropertySet(CameraPropertyEnum.LiveviewWhiteBalance, value, force);
                    break;
            }
        }

        /// <summary>
        /// param 0 asks for the plain current values; any other number is passed to the property's
        /// CurrentValues overload. An unregistered property gives an empty list.
        /// </summary>
        public List<string> PropertyValues(CameraPropertyEnum property, int param = 0)
        {
            var ret = new List<string>();
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    ret = param.Equals(0) ? x.CurrentValues() : x.CurrentValues(param);
                }
            });
            return ret;
        }

        /// <summary>
        /// An unregistered property counts as read-only here, and IsPropertyOn below counts it as
        /// off.
        /// </summary>
        internal bool PropertyIsReadonly(CameraPropertyEnum property)
        {
            bool ret = true;
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    ret = x.IsReadonly();
                }
            });
            return ret;
        }

        internal bool IsPropertyOn(CameraPropertyEnum property)
        {
            bool ret = false;
            Properties.List.ForEach(x =>
            {
                if (x.Name.Equals(property))
                {
                    ret = x.IsOn();
                }
            });
            return ret;
        }

        /// <summary>
        /// A lens counts as attached only when the LensStatus text is exactly "1".
        /// </summary>
        internal bool IsLensAttached => PropertyGet(CameraPropertyEnum.LensStatus).Equals("1");

        public string PropertyDeviceName => _propertyDeviceName;

        /// <summary>
        /// Chooses where the camera stores the image. A cable test always saves to CARD.
        /// Desktop-copy and capture-library sources save to PC; otherwise the plan's SaveTo is
        /// used, or PC when it is empty. When the resulting target is camera-only, the progress
        /// title announces the label of the CARD item.
        /// </summary>
        private void SetSaveTo(PictureArgs pictureargs)
        {
            if (pictureargs.IsTestCable)
            {
                PropertySet(CameraPropertyEnum.SaveTo, "CARD");
                return;
            }

            if (pictureargs.ImageSource == ImageSourceEnum.DesktopCopy)
            {
                PropertySet(CameraPropertyEnum.SaveTo, "PC");
            }
            else if (pictureargs.ImageSource == ImageSourceEnum.CaptureLibrary)
            {
                PropertySet(CameraPropertyEnum.SaveTo, "PC");
            }
            else
            {
                if (string.IsNullOrEmpty(pictureargs.SaveTo))
                {
                    PropertySet(CameraPropertyEnum.SaveTo, "PC");
                }
                else
                {
                    PropertySet(CameraPropertyEnum.SaveTo, pictureargs.SaveTo);
                }
            }

            if (CaptureSaveTo.IsSaveToCameraOnly(PropertyGet(CameraPropertyEnum.SaveTo)))
            {
                var val = CollectionHelper.FindByKey(CaptureSaveTo.Items, "CARD");
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Title = string.Format("{0} {1}", SystemText.Label_SaveTo, val.Value).ToUpperInvariant() });
            }
        }

        /// <summary>
        /// Handles one capture request on a new thread, in this order: reset state and wait out
        /// pending transfers, refresh properties, choose the save target, force single drive mode,
        /// set mirror lock, check the cable, set the dial and exposure values for the requested
        /// mode, expose, and wait for the download. The callback receives the file names on success
        /// or the exception on failure, and in every case a final call with its fourth argument
        /// true.
        /// </summary>
        private void CameraTakePictureOnMessageRecieved(object sender, MessageBusEventArgs<CameraTakePictureArgs> messageBusEventArgs)
        {
            // A request arriving while a capture runs is dropped without any callback.
            if (IsTakingPictureInProgress != false) return;
            IsTakingPictureInProgress = true;

            new Thread(() =>
            {
                Thread.CurrentThread.Name = "CameraTakePictureOnMessageRecieved";
                try
                {
                    IsTakingPictureInProgress = true;
                    IsLiveview5XZoomSafe = false;
                    DownloadedImageFileNameRAW = "";
                    DownloadedImageFileNameJPG = "";
                    BulbDuration = -1;

                    // Waits while the camera still reports a transfer job, so a leftover image is
                    // not taken for this capture.
                    FlushItemTransfers();

                    // A full property reload is forced by configuration or on legacy models;
                    // otherwise only the battery level is refreshed.
                    if (StabilityForceCameraPropertyRead.Value || IsLegacy)
                    {
                        DownloadCameraProperties();
                    }
                    else
                    {
                        Properties.Property(CameraPropertyEnum.BatteryLevel).Download();
                    }

                    SetSaveTo(messageBusEventArgs.Message.PictureArgs);

                    PropertySet(CameraPropertyEnum.DriveMode, SystemText.Value_DriveModeSingle);
                    // Mirror lock is turned on only when the plan asks for more than zero seconds,
                    // and explicitly off otherwise.
                    PropertySetToggleOn(CameraPropertyEnum.MirrorLock, (messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds > 0.0));

                    // The cable is set up unless live view holds the mirror up, or always when
                    // cable use is forced. A cable is then mandatory only if the camera's mirror
                    // lock is on, it lacks UnlimitedBulb and virtual mirror lock is off; for
                    // example mirror on, no UnlimitedBulb, virtual off and no cable throws
                    // CameraSerialCableRequiredForBulbException before anything is exposed.
                    if (!IsMirrorUp || CaptureCableForceUse.Value)
                    {
                        CableShutter.CableInit(messageBusEventArgs.Message.PictureArgs.Cable);

                        bool isMirrorLockCable = true;
                        isMirrorLockCable &= IsPropertyOn(CameraPropertyEnum.MirrorLock);
                        isMirrorLockCable &= !IsSupport(CameraIsSupportEnum.UnlimitedBulb);
                        isMirrorLockCable &= !CaptureVirtualMirrorLock.Value;

                        if (isMirrorLockCable && CableShutter.Cable == null)
                        {
                            throw new CameraSerialCableRequiredForBulbException();
                        }
                    }

                    // Exactly one mode branch runs, tested in this order; each sets the dial first
                    // so the following speed, aperture and ISO values are accepted for that mode.
                    // Bulb sets the aperture only with a lens attached, while AV-Flat and PROGRAM
                    // set only ISO.
                    if (messageBusEventArgs.Message.PictureArgs.IsTestCable)
                    {
                        TestCable(messageBusEventArgs.Message.PictureArgs);
                    }
                    else if (messageBusEventArgs.Message.PictureArgs.IsBulb)
                    {
                        SetDialBulb();

                        if (IsLensAttached)
                        {
                            PropertySet(CameraPropertyEnum.Av, messageBusEventArgs.Message.PictureArgs.Av);
                        }
                        PropertySet(CameraPropertyEnum.Iso, messageBusEventArgs.Message.PictureArgs.Iso);

                        TakePictureBulb(messageBusEventArgs.Message.PictureArgs.BulbDurationSeconds, messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds, messageBusEventArgs.Message.PictureArgs.ProgressText);
                    }
                    else if (messageBusEventArgs.Message.PictureArgs.IsManual)
                    {
                        SetDialManual();

                        PropertySet(CameraPropertyEnum.Tv, messageBusEventArgs.Message.PictureArgs.Tv);
                        PropertySet(CameraPropertyEnum.Av, messageBusEventArgs.Message.PictureArgs.Av);
                        PropertySet(CameraPropertyEnum.Iso, messageBusEventArgs.Message.PictureArgs.Iso);

                        TakePicture(messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds, messageBusEventArgs.Message.PictureArgs.ProgressText);
                    }
                    else if (messageBusEventArgs.Message.PictureArgs.IsTv)
                    {
                        if (!IsPropertyAeModeDialForTv())SetDialTv();

                        PropertySet(CameraPropertyEnum.Tv, messageBusEventArgs.Message.PictureArgs.Tv);
                        PropertySet(CameraPropertyEnum.Iso, messageBusEventArgs.Message.PictureArgs.Iso);

                        TakePicture(messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds, messageBusEventArgs.Message.PictureArgs.ProgressText);
                    }
                    else if (messageBusEventArgs.Message.PictureArgs.IsAv)
                    {
                        SetDialAv();

                        PropertySet(CameraPropertyEnum.Av, messageBusEventArgs.Message.PictureArgs.Av);
                        PropertySet(CameraPropertyEnum.Iso, messageBusEventArgs.Message.PictureArgs.Iso);

                        TakePicture(messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds, messageBusEventArgs.Message.PictureArgs.ProgressText);
                    }
                    else if (messageBusEventArgs.Message.PictureArgs.IsAvFlat)
                    {
                        SetDialAv();

                        PropertySet(CameraPropertyEnum.Iso, messageBusEventArgs.Message.PictureArgs.Iso);

                        TakePicture(messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds, messageBusEventArgs.Message.PictureArgs.ProgressText);
                    }
                    else if (messageBusEventArgs.Message.PictureArgs.IsProgram)
                    {
                        SetDialProgram();

                        PropertySet(CameraPropertyEnum.Iso, messageBusEventArgs.Message.PictureArgs.Iso);

                        TakePicture(messageBusEventArgs.Message.PictureArgs.MirrorLockSeconds, messageBusEventArgs.Message.PictureArgs.ProgressText);
                    }
                    else
                    {
                        SoundHelper.PlayError();
                        throw new ArgumentOutOfRangeException(string.Format("Camera can not perform TakePicture({0}) action.", messageBusEventArgs.Message.PictureArgs.Tv));
                    }

                    // Success callback with the fourth argument false; the last argument is the
                    // shortened bulb time when aborted, otherwise -1.
                    if (messageBusEventArgs.Message.Callback != null) messageBusEventArgs.Message.Callback(DownloadedImageFileNameRAW, DownloadedImageFileNameJPG, null, false, Abort ? BulbDuration : -1);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                    if (messageBusEventArgs.Message.Callback != null) messageBusEventArgs.Message.Callback("", "", ex, false, -1);
                }
                finally
                {
                    // Always lowers any virtual mirror lock, waits out transfers and clears the
                    // in-progress flag before the done callback, so a new request can start as
                    // soon as the caller sees it.
                    this.MirrorLockVirtual(false, 0.0f);

                    FlushItemTransfers();
                    IsTakingPictureInProgress = false;
                    if (messageBusEventArgs.Message.Callback != null) messageBusEventArgs.Message.Callback("", "", null, true, -1);
                }
            }).Start();
        }

        /// <summary>
        /// Fires the cable with mirror-lock handling, holds the shutter for one second, then
        /// releases it; the image is forced to the card so nothing is downloaded.
        /// </summary>
        private void TestCable(PictureArgs pictureargs)
        {
            if (pictureargs == null) return;
            if (!pictureargs.IsTestCable) return;

            PropertySet(CameraPropertyEnum.SaveTo, "CARD", true);

            DoCableShutter(pictureargs.MirrorLockSeconds);
            Thread.Sleep(1000);
            CableShutter.Cable.Shutter(false);
        }

        /// <summary>
        /// Polls every 111 ms until both downloaded names are non-blank, showing a noise-reduction
        /// countdown while NoiseReduction is on and the exposure time has not yet passed. For a 30
        /// s timed shot the timeout falls 120 s after start; for a 300 s bulb it falls 420 s after
        /// start. A timeout throws when no cable is in use and is only reported to the user when
        /// one is. When the camera does not save to the host, the method returns after the first
        /// sleep and skips the final transfer wait.
        /// </summary>
        internal void DoWaitForImageToDownload(float durationseconds, bool isbulb)
        {
            var start = DateTime.Now;

            var isDueDurationtDateTime = start.AddSeconds(durationseconds);
            var isDueAbortDateTime = start.AddSeconds(120.0f + (isbulb ? durationseconds : 0.0f));
            var isDueSpinCounterDateTIme = start.AddSeconds(isbulb ? 10.0f : durationseconds + 10.0f);

            while (string.IsNullOrWhiteSpace(DownloadedImageFileNameRAW) || string.IsNullOrWhiteSpace(DownloadedImageFileNameJPG) )
            {
                double runningseconds = Math.Max(0.0, DateTime.Now.Subtract(start).TotalSeconds);
                double isdurationseconds = Math.Max(-1.0, isDueDurationtDateTime.Subtract(DateTime.Now).TotalSeconds);
                double isspincounterseconds = Math.Max(0.0, isDueSpinCounterDateTIme.Subtract(DateTime.Now).TotalSeconds);

                if (IsPropertyOn(CameraPropertyEnum.NoiseReduction) && isdurationseconds >= 0 )
                {
                    MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = "Noise Reduction", TimeSpan = isdurationseconds.ToString("0") });
                }

                Thread.Sleep(111);

                if (!IsSaveToHost) return;
                if (CableShutter.Cable != null && Abort && isspincounterseconds <= 0.0) break;

                if (DateTime.Now > isDueAbortDateTime)
                {
                    if (CableShutter.Cable == null)
                    {
                        throw new SessionPlanImageTimeoutException((int)runningseconds);
                    }
                    else
                    {
                        Logger.LogUI(new SessionPlanImageTimeoutException((int)runningseconds).Message);
                        break;
                    }
                }
            }
            FlushItemTransfers();
        }
        /// <summary>
        /// Gives background image processing up to maximumwaitseconds to finish before a bulb
        /// exposure, polling every 100 ms. There is no wait on machines above the processor-count
        /// threshold, when nothing is processing, or when the exposure is longer than the average
        /// processing time: with the default average of 30, a 20 s bulb waits up to 15 s and a 60 s
        /// bulb does not wait.
        /// </summary>
        private void WaitForImageBackgroundImageProcessing(int bulbduration, int maximumwaitseconds = 15)
        {
            if (StabilityProcessorAffinity.IsLogicalProcessorCountAboveThreshold) return;
            if (!ImageBackgroundProcessing) return;
            if (bulbduration > ImageBackgroundProcessingAverage) return;

            Logger.LogInfo(string.Format("Wating up to {0} seconds for backgroud image processing to complete.", maximumwaitseconds));
             
            MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Busy, Title = SystemText.Progress_Processing });
            var waitUntil = DateTime.Now.AddSeconds(maximumwaitseconds);
            while (ImageBackgroundProcessing)
            {
                Thread.Sleep(100);
                if (DateTime.Now > waitUntil) break;
            }
            MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Title = "" });
        }

        /// <summary>
        /// Timed exposure: the wait comes from the current shutter value, never below one second,
        /// and virtual mirror lock stretches the lock to at least two seconds. After the SDK
        /// trigger returns OK, elapsed seconds are published every 111 ms until the duration has
        /// passed, for example "12 / 30" for a 30 s shutter, with no total shown for one second. A
        /// thrown failure broadcasts an abort and lowers the virtual mirror lock before rethrowing;
        /// otherwise the method goes on to the download wait.
        /// </summary>
        private void TakePicture(float mirrorlockseconds = 0.0f, string progresstext = "")
        {
            float durationseconds;
            try
            {
                durationseconds = Math.Max(1.0f, FileHelper.GetDurationFromTV(Properties.Property(CameraPropertyEnum.Tv).Value));
                if (CaptureVirtualMirrorLock.Value) mirrorlockseconds = Math.Max(2.0f, mirrorlockseconds);
                LogTakePictureCameraSettings(durationseconds, mirrorlockseconds);

                Err = this.TakePictureSdk(mirrorlockseconds);
                if (Err == EDSDK.EDS_ERR_OK)
                {
                    MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = progresstext });
                    var whenToStopCountingNumberOnlyDateTime = DateTime.Now;
                    var whenToStopPlanDateTime = whenToStopCountingNumberOnlyDateTime.AddSeconds(durationseconds);
                    while (DateTime.Now < whenToStopPlanDateTime)
                    {
                        double runningseconds = DateTime.Now.Subtract(whenToStopCountingNumberOnlyDateTime).TotalSeconds;
                        MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { TimeSpan = runningseconds.ToString("0") + (durationseconds > 1.0 ? " / " + durationseconds.ToString("0") : "") });
                        Thread.Sleep(111);
                    }
                }
            }
            catch (Exception)
            {
                MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
                this.MirrorLockVirtual(false, 0.0f);
                throw;
            }
            finally
            {
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Busy });
            }

            DoWaitForImageToDownload(durationseconds, false);

            this.MirrorLockVirtual(false, 0.0f);
        }

        /// <summary>
        /// Bulb exposure: checks the bulb dial, clamps the time to at least one second, waits for
        /// background processing, opens the shutter through the SDK, then waits until abort, IsBulb
        /// turning false, or a counting thread reaching the planned end time. The shutter is closed
        /// afterwards on every path; failures also broadcast an abort and lower the virtual mirror
        /// lock before rethrowing.
        /// </summary>
        private void TakePictureBulb(float durationseconds, float mirrorlockseconds = 0.0f, string progresstext = "")
        {
            try
            {
                BulbDuration = 0;

                if (!IsPropertyAeModeDialForBulb()) throw new CameraNotInBulbModeException();

                if (durationseconds < 1.0) durationseconds = 1.0f;
                if (CaptureVirtualMirrorLock.Value) mirrorlockseconds = Math.Max(2.0f, mirrorlockseconds);

                LogTakePictureCameraSettings(durationseconds, mirrorlockseconds);

                Abort = false;
                IsCanFireBulbStateEvent = false;
                BulbStateEventSeconds = 0;
                // Truncated to whole seconds, so 90.7 becomes 90; this value drives the
                // remaining-seconds messages and the cutoff in the bulb-time state event.
                BulbDuration = (int)durationseconds;

                MessageBus<CameraBulbSecondsRemainingChangedArgs>.Instance.SendMessage(this, new CameraBulbSecondsRemainingChangedArgs(BulbDuration));

                WaitForImageBackgroundImageProcessing(BulbDuration);

                // The returned start time is the reference for both the counting thread and the
                // abort duration; the planned end adds the full clamped duration in milliseconds,
                // fractions included.
                DateTime bulbstart = this.TakePictureSdkBulb(true, mirrorlockseconds);
                DateTime bulbend = bulbstart.AddMilliseconds(durationseconds * 1000.0f);
                int runningseconds = -1;
                bool bulbComplete = false;
                string suffix = BulbDuration > 1 ? " / " + BulbDuration.ToString("0") : "";

                // Counting thread: publishes remaining and elapsed seconds only when the
                // whole-second count changes, checking every 1 ms, and remaining never shows below
                // 1. For a 90 s bulb at 30 s elapsed it sends 60 and "30 / 90". Reaching the end
                // time sets bulbComplete, which releases the wait loop below.
                var t = new Thread(() =>
                {
                    try
                    {
                        Thread.CurrentThread.Name = "TakePictureBulbFramework";
                        MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = progresstext });
                        while (DateTime.Now < bulbend)
                        {
                            int newrunningseconds = (int)DateTime.Now.Subtract(bulbstart).TotalSeconds;
                            if (!newrunningseconds.Equals(runningseconds))
                            {
                                runningseconds = newrunningseconds;
                                MessageBus<CameraBulbSecondsRemainingChangedArgs>.Instance.SendMessage(this, new CameraBulbSecondsRemainingChangedArgs(Math.Max(1, BulbDuration - runningseconds)));
                                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { TimeSpan = runningseconds.ToString("0") + suffix });
                            }
                            Thread.Sleep(1);
                        }
                        bulbComplete = true;
                    }
                    catch (ThreadAbortException te)
                    {
                        Logger.LogWarning("TakePictureBulbFramework ::: ThreadAbortException");
                        Logger.LogWarning(te);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                    }
                })
                {
                    IsBackground = true,
                    Priority = ThreadPriority.Highest
                };
                t.Start();

                // Busy-waits in 1 ms steps; besides abort and the counting thread, IsBulb going
                // false ends the wait, for example after the bulb-time state event closes the
                // shutter.
                while (!Abort && IsBulb && !bulbComplete)
                {
                    Thread.Sleep(1);
                }
                // On abort the recorded duration becomes the elapsed whole seconds, so a bulb
                // stopped 42.8 s in reports 42.
                if (Abort) BulbDuration = (int)DateTime.Now.Subtract(bulbstart).TotalSeconds;
                // Stops the counting thread in case it is still running, then closes the shutter.
                t.Abort();
                this.TakePictureSdkBulb(false, 0.0f);
            }
            catch (Exception)
            {
                MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
                this.TakePictureSdkBulb(false, 0.0f);
                this.MirrorLockVirtual(false, 0.0f);
                throw;
            }
            finally
            {
                MessageBus<CameraBulbSecondsRemainingChangedArgs>.Instance.SendMessage(this, new CameraBulbSecondsRemainingChangedArgs(0));
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Busy });
                // The final elapsed time is shown only for an exposure that was not aborted.
                if (!Abort) MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { TimeSpan = BulbDuration.ToString("0") });
            }

            // Uses the possibly shortened BulbDuration, so the noise-reduction countdown and the
            // timeout match the exposure actually made.
            DoWaitForImageToDownload(BulbDuration, true);
        }

        /// <summary>
        /// Writes the dial mode (under the Shutter label), aperture, duration, ISO, quality,
        /// mirror-lock seconds with a virtual marker, and save target to the debug log.
        /// </summary>
        private void LogTakePictureCameraSettings(float durationseconds, float mirrorlockseconds = 0.0f)
        {
            Logger.LogDebug(string.Format("TAKE PICUTRE ::: Shutter({0}) Av({1}) Duration({2}) Iso({3}) Quality({4}) Mirror({5}) SaveTo({6})",
                new object[]
                    {
                        Properties.Property(CameraPropertyEnum.AeMode).Value,
                        Properties.Property(CameraPropertyEnum.Av).Value,
                        durationseconds.ToString("0.0"),
                        Properties.Property(CameraPropertyEnum.Iso).Value,
                        Properties.Property(CameraPropertyEnum.ImageQuality).Value,
                        mirrorlockseconds.ToString("0") + (CaptureVirtualMirrorLock.Value ? ":virtual" : ""),
                        Properties.Property(CameraPropertyEnum.SaveTo).Value
                    }));
        }

        /// <summary>
        /// Combined list for the shutter selector: fixed mode entries first, then every camera
        /// speed except BULB. With a lens and speeds BULB, 30", 1/100 the result is BULB, AV,
        /// PROGRAM, 30", 1/100; without a lens AV becomes AV-Flat.
        /// </summary>
        public List<string> GetShutterListCurrentModel()
        {
            // Create and populate new TV
            List<string> tvs = PropertyValues(CameraPropertyEnum.Tv);

            List<string> ret = new List<String> { "BULB", IsLensAttached ? "AV" : "AV-Flat", "PROGRAM" };
            ret.AddRange(tvs.Where(tv => !tv.Equals("BULB", StringComparison.InvariantCultureIgnoreCase)));

            return ret;
        }

        /// <summary>
        /// Reads the live-view colour temperature as a number; a missing property or non-numeric
        /// text is logged and yields uint.MaxValue. The setter stores invariant-culture text.
        /// </summary>
        private uint PropertyColorTemperatureEvf
        {
            get
            {
                try
                {
                    return Convert.ToUInt32(Properties.Property(CameraPropertyEnum.LiveviewColorTemperature).Value);
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
                return uint.MaxValue;
            }
            set
            {
                Properties.Property(CameraPropertyEnum.LiveviewColorTemperature).Value = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Live-view zoom as text. When writing fails, the property is downloaded again and
        /// rebroadcast so listeners show the zoom the camera actually has.
        /// </summary>
        private string PropertyZoomEvf
        {
            get
            {
                return PropertyGet(CameraPropertyEnum.LiveviewZoom);
            }
            set
            {
                try
                {
                    PropertySet(CameraPropertyEnum.LiveviewZoom, value);
                }
                catch (Exception e)
                {
                    Logger.LogDebug(e);
                    Properties.Property(CameraPropertyEnum.LiveviewZoom).Download();
                    PropertyFireChangedEvent(CameraPropertyEnum.LiveviewZoom);
                }
            }
        }

        private bool ProcessOnPropertyEventThreadRunning { get; set; }

        /// <summary>
        /// Stopping clears the running flag and the queue; the loop exits on its next pass.
        /// Starting is ignored while the flag says a thread is running.
        /// </summary>
        private void ProcessOnPropertyEventThread(bool start)
        {
            if (!start)
            {
                ProcessOnPropertyEventThreadRunning = false;
                lock (_onPropertyEventQueue) _onPropertyEventQueue.Clear();
                return;
            }

            if (start && ProcessOnPropertyEventThreadRunning)
            {
                return;
            }

            // Drains the queue one item per 1 ms pass. Each recognised property ID re-downloads
            // only that property and broadcasts it; any exception ends the thread, which then
            // marks itself stopped and clears the queue, so a new start call is needed before
            // events are processed again.
            var thread = new Thread(() =>
                {
                    try
                    {
                        Thread.CurrentThread.Name = "PropertyGet";
                        ProcessOnPropertyEventThreadRunning = true;
                        while (ProcessOnPropertyEventThreadRunning)
                        {
                            Thread.Sleep(1);

                            OnPropertyEventQueueItem item;
                            lock (_onPropertyEventQueue)
                            {
                                if (_onPropertyEventQueue.Count == 0) continue;
                                item = _onPropertyEventQueue.Dequeue();
                            }
                            switch (item.PropertyID)
                            {
                                case EDSDK.PropID_BatteryLevel:
                                    Logger.LogDebug(string.Format("PropID_BatteryLevel Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.BatteryLevel).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.BatteryLevel);
                                    continue;

                                // Mode changes wait 555 ms before reading AeMode, then 111 ms
                                // more. With EVF support the live-view read-only flag is
                                // republished, and live view is stopped with an error sound when
                                // the new mode does not allow it while the mirror is up. The final
                                // broadcast also refreshes ShutterDuration and Av.
                                case EDSDK.PropID_AEMode:
                                case EDSDK.PropID_AEModeSelect:
                                    Logger.LogDebug(string.Format("PropID_AEMode Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Thread.Sleep(555);
                                    Properties.Property(CameraPropertyEnum.AeMode).Download();
                                    Thread.Sleep(111);
                                    if (IsSupport(CameraIsSupportEnum.Liveview))
                                    {
                                        MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(CameraPropertyEnum.IsAeDialModeForLiveview, IsPropertyAeModeDialForLiveview().ToString(CultureInfo.InvariantCulture), null, null));
                                        if (!IsPropertyAeModeDialForLiveview() && IsMirrorUp)
                                        {
                                            Liveview(false);
                                            SoundHelper.PlayError();
                                            Logger.LogUI("Live view is not possible in current dial mode.");
                                        }
                                    }
                                    PropertyFireChangedEvent(CameraPropertyEnum.AeMode);
                                    continue;

                                case EDSDK.PropID_Av:
                                    Logger.LogDebug(string.Format("PropID_Av Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.Av).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.Av);
                                    continue;

                                case EDSDK.PropID_Tv:
                                    Logger.LogDebug(string.Format("PropID_Tv Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.Tv).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.Tv);
                                    continue;

                                case EDSDK.PropID_ISOSpeed:
                                    Logger.LogDebug(string.Format("PropID_ISOSpeed Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.Iso).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.Iso);
                                    continue;

                                case EDSDK.PropID_WhiteBalance:
                                    Logger.LogDebug(string.Format("PropID_WhiteBalance Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.WhiteBalance).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.WhiteBalance);
                                    continue;

                                case EDSDK.PropID_Evf_WhiteBalance:
                                    Logger.LogDebug(string.Format("PropID_Evf_WhiteBalance Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.LiveviewWhiteBalance).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.LiveviewWhiteBalance);
                                    continue;

                                case EDSDK.PropID_ImageQuality:
                                    Logger.LogDebug(string.Format("PropID_ImageQuality Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.ImageQuality).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.ImageQuality);
                                    continue;

                                case EDSDK.PropID_DriveMode:
                                    Logger.LogDebug(string.Format("PropID_DriveMode Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.DriveMode).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.DriveMode);
                                    continue;

                                // A custom-function change can affect any custom property, so
                                // every property flagged custom is reloaded and broadcast.
                                case EDSDK.PropID_CFn:
                                    Logger.LogDebug(string.Format("PropID_CFn Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.List.ForEach(x =>
                                    {
                                        if (!x.IsCustom()) return;
                                        x.Download();
                                        PropertyFireChangedEvent(x, true);
                                    });
                                    continue;

                                case EDSDK.PropID_NoiseReduction:
                                    Logger.LogDebug(string.Format("PropID_NoiseReduction Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.NoiseReduction).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.NoiseReduction);
                                    continue;

                                case EDSDK.PropID_MirrorUpSetting:
                                    Logger.LogDebug(string.Format("PropID_MirrorUpSetting Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.MirrorLock).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.MirrorLock);
                                    continue;

                                case EDSDK.PropID_Evf_Zoom:
                                    Logger.LogDebug(string.Format("PropID_Evf_Zoom Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.LiveviewZoom).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.LiveviewZoom);
                                    continue;

                                case EDSDK.PropID_Evf_ZoomPosition:
                                    Logger.LogDebug(string.Format("PropID_Evf_ZoomPosition Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.LiveviewZoomMousePosition).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.LiveviewZoomMousePosition);
                                    continue;

                                case EDSDK.PropID_Evf_AFMode:
                                    Logger.LogDebug(string.Format("PropID_Evf_AFMode Fired! (PropertyId={0}), (Param={1})", item.PropertyID, item.Param));
                                    Properties.Property(CameraPropertyEnum.LiveviewAutoFocusMode).Download();
                                    PropertyFireChangedEvent(CameraPropertyEnum.LiveviewAutoFocusMode);
                                    continue;

                                // Known IDs that need no action are only logged.
                                case EDSDK.PropID_SaveTo:
                                case EDSDK.PropID_AvailableShots:
                                case EDSDK.PropID_Evf_OutputDevice:
                                    Logger.LogDebug(string.Format("IGNORE: PropertyEvent_PropertyChanged Fired! (PropertyId={0}), (inParam={1})", PropName(item.PropertyID), item.Param));
                                    continue;

                                // Unrecognised IDs are logged, and legacy cameras reload every
                                // property for them.
                                default:
                                    Logger.LogDebug(string.Format("SKIP: PropertyEvent_PropertyChanged Fired! (PropertyId={0}), (inParam={1})", PropName(item.PropertyID), item.Param));
                                    if (IsLegacy) DownloadCameraProperties();
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogDebug("ProcessOnPropertyEventThread()");
                        Logger.LogError(ex);
                    }
                    finally
                    {
                        ProcessOnPropertyEventThreadRunning = false;
                        lock (_onPropertyEventQueue) _onPropertyEventQueue.Clear();
                    }
                })
                {
                    IsBackground = true
                };
            thread.Start();
        }

        /// <summary>
        /// Native property callback: only PropertyChanged events are queued, and nothing is queued
        /// while a capture runs. It does no camera I/O itself and always reports success to the
        /// SDK.
        /// </summary>
        private uint OnPropertyEventHandler(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext)
        {
            if (IsTakingPictureInProgress) return EDSDK.EDS_ERR_OK;
            switch (inEvent)
            {
                case EDSDK.PropertyEvent_PropertyChanged:
                    lock (_onPropertyEventQueue) _onPropertyEventQueue.Enqueue(new OnPropertyEventQueueItem { PropertyID = inPropertyID, Param = inParam });
                    break;
            }

            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Readable name for logging: the PROPERTYID enum text for the value, or the plain number
        /// if the conversion throws.
        /// </summary>
        private string PropName(uint propertyID)
        {
            try
            {
                return ((EDSDK.PROPERTYID)propertyID).ToString();
            }
            catch (Exception)
            {
                return propertyID.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reports whether a property event can be read now: false during a capture, while live
        /// view holds the mirror up, or during bulb, each reason optionally logged.
        /// </summary>
        private bool IsSafeToReadPropertyOnCameraEventFired(bool log)
        {
            if (IsTakingPictureInProgress)
            {
                if (log) Logger.LogDebug("PropertyEvent_PropertyChanged IGNORED, IsImageCapturePlanRunning = true");
                return false;
            }
            if (IsMirrorUp)
            {
                if (log) Logger.LogDebug("PropertyEvent_PropertyChanged IGNORED, IsLiveview = true");
                return false;
            }
            if (IsBulb)
            {
                if (log) Logger.LogDebug("PropertyEvent_PropertyChanged IGNORED, IsBulb = true");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every state event is handled on a new thread and success is returned to the SDK at once,
        /// so the work, including SDK commands and the disconnect, runs outside the callback.
        /// </summary>
        [STAThread]
        private uint OnStateEventHandler(uint inEvent, uint inParameter, IntPtr inContext)
        {
            new Thread(() =>
                {
                Thread.CurrentThread.Name = "OnStateEventHandler";
                try
                {
                    switch (inEvent)
                    {
                        // Bulb timer from the camera: once the reported seconds reach BulbDuration
                        // while IsBulb is set, the shutter is closed from here. With BulbDuration
                        // 90, events 1 to 89 only update BulbStateEventSeconds and event 90 ends
                        // the exposure.
                        case EDSDK.StateEvent_BulbExposureTime:
                            if (!IsCanFireBulbStateEvent)
                            {
                                Logger.LogDebug(string.Format("StateEvent_BulbExposureTime Fired! (inParameter={0})", inParameter));
                                IsCanFireBulbStateEvent = true;
                            }
                            if (IsBulb && (int)inParameter > 0)
                            {
                                int BulbSeconds = (int)inParameter;

                                BulbStateEventSeconds = (int)inParameter;
                                if (BulbSeconds >= BulbDuration)
                                {
                                    this.TakePictureSdkBulb(false, 0.0f);
                                    Logger.LogInfo(string.Format("Bulb END at {0} seconds", BulbSeconds));
                                }
                            }
                            break;

                        // Sends the extend-shutdown-timer command so the camera stays on when it
                        // announces an upcoming power-off.
                        case EDSDK.StateEvent_WillSoonShutDown:
                            Logger.LogInfo(string.Format("StateEvent_WillSoonShutDown Fired! (inParameter={0})", inParameter));
                            Controller.RunAndLog(() => EDSDK.EdsSendCommand(CameraRef, EDSDK.CameraCommand_ExtendShutDownTimer, 0), "EDSDK.EdsSendCommand(CameraRef, EDSDK.CameraCommand_ExtendShutDownTimer, 0)");
                            break;

                        case EDSDK.StateEvent_Shutdown:
                            Logger.LogInfo(string.Format("StateEvent_Shutdown Fired! (inParameter={0})", inParameter));
                            Controller.Disconnect();
                            break;

                        // Parameter 1 sets the pending-transfer flag that FlushItemTransfers waits
                        // on; any other value clears it.
                        case EDSDK.StateEvent_JobStatusChanged:
                            Logger.LogDebug(string.Format("StateEvent_JobStatusChanged Fired! (inParameter={0}) (inContext={1})", inParameter, inContext));
                            _objectsWaitingToBeTransfered = inParameter == 1;
                            Logger.LogDebug(_objectsWaitingToBeTransfered ? "Items waiting to be transfered..." : "Items transfered!");
                            break;

                        // Internal and capture errors are always logged, but shown to the user
                        // only while a capture runs.
                        case EDSDK.StateEvent_InternalError:
                            Logger.LogDebug(string.Format("StateEvent_InternalError Fired! (inParameter={0})", inParameter));
                            if (IsTakingPictureInProgress)
                            {
                                Logger.LogUI(string.Format("Camera Internal Error = {0}", inParameter));
                            }
                            break;

                        // Maps the capture error code to a message; unlisted codes, including 3,
                        // fall to the general message.
                        case EDSDK.StateEvent_CaptureError:
                            string captureError;
                            switch (inParameter)
                            {
                                case 0x0001:
                                    captureError = "Capture Error: Is auto-focus on?";
                                    break;
                                case 0x0002:
                                    captureError = "Capture Error: The lens was closed.";
                                    break;
                                case 0x0004:
                                    captureError = "Capture Error: Sensor Cleaning.";
                                    break;
                                case 0x0005:
                                    captureError = "Capture Error: Verify if camera is set for silent operation.";
                                    break;
                                case 0x0006:
                                    captureError = "Capture Error: Card error.";
                                    break;
                                case 0x0007:
                                    captureError = "Capture Error: Card missing or card full.";
                                    break;
                                case 0x0008:
                                    captureError = "Capture Error: Write-protect error.";
                                    break;
                                default:
                                    captureError = "Capture Error: General camera error.";
                                    break;
                            }
                            Logger.LogDebug(string.Format("StateEvent_CaptureError Fired! (inParameter={0}) err=({1})",inParameter,captureError));
                            if (IsTakingPictureInProgress)
                            {
                                Logger.LogUI(captureError);
                            }
                            break;

                        default:
                            Logger.LogDebug(string.Format("OnStateEventHandler Fired! (inEvent={0}), inParameter={1})", inEvent, inParameter));
                            break;
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }).Start();

            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Only transfer requests act; every other object event is just logged. Requests go to
        /// OnDirItemRequestTransfer, which returns at once after starting its own thread.
        /// </summary>
        [STAThread]
        private uint OnObjectEventHandler(uint inEvent, IntPtr inRef, IntPtr inContext)
        {
            switch (inEvent)
            {
                case EDSDK.ObjectEvent_DirItemCancelTransferDT:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemCancelTransferDT: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_DirItemContentChanged:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemContentChanged: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_DirItemCreated:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemCreated: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_DirItemInfoChanged:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemInfoChanged: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_DirItemRemoved:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemRemoved: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_DirItemRequestTransfer:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemRequestTransfer: (inRef={0})", inRef));
                    OnDirItemRequestTransfer(inRef);
                    break;

                case EDSDK.ObjectEvent_DirItemRequestTransferDT:
                    Logger.LogDebug(string.Format("ObjectEvent_DirItemRequestTransferDT: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_FolderUpdateItems:
                    Logger.LogDebug(string.Format("ObjectEvent_FolderUpdateItems: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_VolumeAdded:
                    Logger.LogDebug(string.Format("ObjectEvent_VolumeAdded: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_VolumeInfoChanged:
                    Logger.LogDebug(string.Format("ObjectEvent_VolumeInfoChanged: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_VolumeRemoved:
                    Logger.LogDebug(string.Format("ObjectEvent_VolumeRemoved: (inRef={0})", inRef));
                    break;

                case EDSDK.ObjectEvent_VolumeUpdateItems:
                    Logger.LogDebug(string.Format("ObjectEvent_VolumeUpdateItems: (inRef={0})", inRef));
                    break;

                default:
                    Logger.LogDebug(string.Format("OnObjectEventHandler: (inEvent={0}), (inRef={1})", inEvent, inRef));
                    break;
            }

            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Downloads one captured file on its own thread, one at a time under the download lock. It
        /// waits up to 10 s for a weather reading, pauses 1500 ms with virtual mirror lock or 666
        /// ms otherwise, then gets the item info, creates the file, downloads and marks the transfer
        /// complete, each step only when the previous one returned OK, and releases any created stream.
        /// </summary>
        private void OnDirItemRequestTransfer(IntPtr inDirItemRef)
         {
            new Thread(
                delegate()
                {
                    Thread.CurrentThread.Name = string.Format("OnDirItemRequestTransfer({0})", inDirItemRef);

                    lock (_onDirItemRequestTransferDork)
                    {
                        // Remembers the ref for later cancellation; a fifth ref pushes out the
                        // oldest.
                        _lastDownloadIntPtr.Add(inDirItemRef);
                        if (_lastDownloadIntPtr.Count > 4) _lastDownloadIntPtr.RemoveAt(0);

                        IntPtr stream = IntPtr.Zero;
                        EDSDK.EdsDirectoryItemInfo dirItemInfo = new EDSDK.EdsDirectoryItemInfo();
                        try
                        {
                            // Changes the process-wide current directory, so the SDK file stream
                            // created from the bare file name lands in the temp download folder.
                            Directory.SetCurrentDirectory(ObbeDex.Basics.Configurations.TempDownloadFolder.Value);
                            MessageBus<CameraIsImageDownloadingChangedArgs>.Instance.SendMessage(this, new CameraIsImageDownloadingChangedArgs(true));

                            // Checks once a second; after 10 s the download proceeds even if the
                            // weather reading continues.
                            var whenToAbandonDateTime = System.DateTime.Now.AddMilliseconds(10000.0);
                            while (DateTime.Now <= whenToAbandonDateTime)
                            {
                                if (!WeatherReadingInProgress) break;
                                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Title_WeatherCenter });
                                Logger.LogDebug("Image download postponed, weather is being downloaded!");
                                Thread.Sleep(1000);
                            }

                            int delay = CaptureVirtualMirrorLock.Value ? 1500 : 666;
                            Thread.Sleep(delay);
                            MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Downloading });

                            Err = Controller.RunAndLog(() => EDSDK.EdsGetDirectoryItemInfo(inDirItemRef, out dirItemInfo), "EDSDK.EdsGetDirectoryItemInfo(inDirItemRef, out dirItemInfo)");
                            if (Err == EDSDK.EDS_ERR_OK)
                            {
                                Err = Controller.RunAndLog(() => EDSDK.EdsCreateFileStream(dirItemInfo.szFileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream), "EDSDK.EdsCreateFileStream(dirItemInfo.szFileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream)");
                            }

                            FileInfo imageinfo = new FileInfo(dirItemInfo.szFileName);
                            // Raw is detected by an extension starting with ".C" in any case:
                            // ".CR2" counts as raw, ".JPG" does not.
                            bool rawimage = imageinfo.Extension.StartsWith(".C", StringComparison.InvariantCultureIgnoreCase);

                            if (Err == EDSDK.EDS_ERR_OK)
                            {
                                Err = Controller.RunAndLog(() => EDSDK.EdsDownload(inDirItemRef, dirItemInfo.Size, stream), "EDSDK.EdsDownload(imgRef, dirItemInfo.Size, stream)");
                            }

                            if (stream != IntPtr.Zero)
                            {
                                var releaseErr = Controller.RunAndLog(() => EDSDK.EdsRelease(stream), "EDSDK.EdsRelease(stream)");
                                if (Err == EDSDK.EDS_ERR_OK) Err = releaseErr;
                            }

                            if (Err == EDSDK.EDS_ERR_OK)
                            {
                                Err = Controller.RunAndLog(() => EDSDK.EdsDownloadComplete(inDirItemRef), "EDSDK.EdsDownloadComplete(imgRef)");
                                // Records only the file name, not the path; the capture thread
                                // waits for these in DoWaitForImageToDownload.
                                if (rawimage)
                                {
                                    DownloadedImageFileNameRAW = imageinfo.Name;
                                }
                                else
                                {
                                    DownloadedImageFileNameJPG = imageinfo.Name;
                                }
                                // Files arriving outside a capture, such as ones taken on the
                                // camera itself, are passed straight to the image processor with
                                // their full path and the other format left empty.
                                if (!IsTakingPictureInProgress)
                                {
                                    try
                                    {
                                        var fileNameJpg = rawimage ? "" : imageinfo.FullName;
                                        var fileNameRaw = rawimage ? imageinfo.FullName : "";
                                        MessageBus<CameraImageDownloadProcessorArgs>.Instance.SendMessage(this, new CameraImageDownloadProcessorArgs(ImageSourceEnum.Orphan, fileNameRaw, fileNameJpg, false, null, null));
                                        FlushLimboDownloads();
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.LogError(ex);
                                    }
                                }
                            }
                            else
                            {
                                // When any step failed, the transfer is cancelled and the matching
                                // name is set to "-cancel-", which still lets the capture's wait
                                // loop end.
                                Err = Controller.RunAndLog(() => EDSDK.EdsDownloadCancel(inDirItemRef), "EDSDK.EdsDownloadCancel(imgRef)");
                                if (rawimage)
                                {
                                    DownloadedImageFileNameRAW = "-cancel-";
                                }
                                else
                                {
                                    DownloadedImageFileNameJPG = "-cancel-";
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex);
                        }
                        finally
                        {
                            // Cancels remembered transfers, then, unless both RAW and JPG are
                            // expected, fills a still-empty name with "-resume-". Example:
                            // JPG-only quality with IMG.JPG downloaded leaves RAW empty, which
                            // becomes "-resume-", so both names are set and the wait ends.
                            FlushLimboDownloads();
                            if (!IsImageQualityRawAndJpg)
                            {
                                if (DownloadedImageFileNameRAW.Length == 0) DownloadedImageFileNameRAW = "-resume-";
                                if (DownloadedImageFileNameJPG.Length == 0) DownloadedImageFileNameJPG = "-resume-";
                            }
                            MessageBus<CameraIsImageDownloadingChangedArgs>.Instance.SendMessage(this, new CameraIsImageDownloadingChangedArgs(false));
                        }
                    }
                }).Start();
        }

        /// <summary>
        /// Whether both formats are expected. Legacy models look for "+" in the quality text.
        /// Others take the raw uint value, or 0 when it is not a uint, and report true unless its
        /// low 16 bits equal one fixed pattern.
        /// </summary>
        private bool IsImageQualityRawAndJpg
        {
            get
            {
                if (IsLegacy) return PropertyGet(CameraPropertyEnum.ImageQuality).Contains("+");

                uint quality = (uint)(Properties.Property(CameraPropertyEnum.ImageQuality).InternalValue is uint ? (uint)Properties.Property(CameraPropertyEnum.ImageQuality).InternalValue : 0);
                return !((quality & 0xffff).Equals(0xff0fu));
            }
        }

        /// <summary>
        /// True for the save targets "PC" and "PC+CARD"; any other text means the image stays on
        /// the camera.
        /// </summary>
        private bool IsSaveToHost
        {
            get
            {
                bool ret = false;
                ret |= PropertyGet(CameraPropertyEnum.SaveTo).Equals("PC");
                ret |= PropertyGet(CameraPropertyEnum.SaveTo).Equals("PC+CARD");
                return ret;
            }
        }

        /// <summary>
        /// Live view is allowed only for these five mode names; any other dial text, including the
        /// not-supported text of an unregistered AeMode, disallows it.
        /// </summary>
        private bool IsPropertyAeModeDialForLiveview()
        {
            bool ret = false;
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("BULB");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("TV");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("AV");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("PROGRAM");
            return ret;
        }

        internal bool IsPropertyAeModeDialForTv()
        {
            bool ret = false;
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("TV");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL");
            return ret;
        }

        private bool IsPropertyAeModeDialForTvOnly()
        {
            return PropertyGet(CameraPropertyEnum.AeMode).Equals("TV");
        }

        internal bool IsPropertyAeModeDialForAvOnly()
        {
            bool ret = false;
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("AV");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("AV-Flat");
            return ret;
        }

        /// <summary>
        /// Modes in which the aperture can be written: both AV variants and MANUAL.
        /// </summary>
        internal bool IsPropertyAeModeDialForAv()
        {
            bool ret = false;
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("AV");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("AV-Flat");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL");
            return ret;
        }

        internal bool IsPropertyAeModeDialForAvTv()
        {
            bool ret = false;
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL");
            ret |= PropertyGet(CameraPropertyEnum.AeMode).Equals("AV");
            return ret;
        }

        /// <summary>
        /// On cameras with a BULB dial position the dial must read BULB; cameras without the Bulb
        /// capability run bulb from MANUAL with a BULB shutter value, so MANUAL counts there.
        /// </summary>
        internal bool IsPropertyAeModeDialForBulb()
        {
            bool ret = false;
            ret |= IsSupport(CameraIsSupportEnum.Bulb) && PropertyGet(CameraPropertyEnum.AeMode).Equals("BULB");
            ret |= !IsSupport(CameraIsSupportEnum.Bulb) && PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL");
            return ret;
        }

        /// <summary>
        /// Each SetDial method writes the mode only when it differs, then reads it back and throws
        /// the matching not-in-mode exception if the camera did not take it. Without the Bulb
        /// capability this selects MANUAL and writes "BULB" as the shutter speed instead.
        /// </summary>
        private void SetDialBulb()
        {
            if (IsSupport(CameraIsSupportEnum.Bulb))
            {
                if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("BULB")) PropertySet(CameraPropertyEnum.AeMode, "BULB");
                if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("BULB")) throw new CameraNotInBulbModeException();
            }
            else
            {
                SetDialManual();
                PropertySet(CameraPropertyEnum.Tv, "BULB");
            }
        }

        /// <summary>
        /// silent is passed on to the exception thrown when TV cannot be selected.
        /// </summary>
        private void SetDialTv(bool silent = false)
        {
            if (!IsPropertyAeModeDialForTvOnly()) PropertySet(CameraPropertyEnum.AeMode, "TV");
            if (!IsPropertyAeModeDialForTvOnly()) throw new CameraNotInTvModeException(silent);
        }

        private void SetDialAv()
        {
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("AV", StringComparison.InvariantCultureIgnoreCase)) PropertySet(CameraPropertyEnum.AeMode, "AV");
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("AV", StringComparison.InvariantCultureIgnoreCase)) throw new CameraNotInAvModeException();
        }

        private void SetDialManual()
        {
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL", StringComparison.InvariantCultureIgnoreCase)) PropertySet(CameraPropertyEnum.AeMode, "MANUAL");
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL", StringComparison.InvariantCultureIgnoreCase)) throw new CameraNotInManualModeException();
        }

        private void SetDialProgram()
        {
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("PROGRAM", StringComparison.InvariantCultureIgnoreCase)) PropertySet(CameraPropertyEnum.AeMode, "PROGRAM");
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("PROGRAM", StringComparison.InvariantCultureIgnoreCase)) throw new CameraNotInProgramModeException();
        }

        /// <summary>
        /// Applies the named quality as a best fit on PropertyImageQuality, unless the application
        /// setting is "In-Camera" or the registered quality property is of another type. Unknown
        /// names fall back to RAW, while "In-Camera" as a value changes nothing.
        /// </summary>
        private void SetImageQuality(string quality)
        {
            if (CaptureImageQuality.Value.Equals("In-Camera", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            if (Properties.Property(CameraPropertyEnum.ImageQuality).GetType() != typeof(PropertyImageQuality))
            {
                return;
            }

            var prop = (PropertyImageQuality)Properties.Property(CameraPropertyEnum.ImageQuality);
            switch (quality)
            {
                case "In-Camera":
                    break;
                case "RAW":
                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.RAW);
                    break;
                case "RAW+JPG":
                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.RAWJPG);
                    break;
                case "JPG":
                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.JPG);
                    break;
                case "sJPG":
                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.sJPG);
                    break;
                default:
                    prop.SetQuality(PropertyImageQuality.ImageQualityBestFitEnum.RAW);
                    break;
            }

        }

        /// <summary>
        /// Pushes settings toward the brightest live-view image: bulb when the camera supports a
        /// bulb shutter and the dial allows or can be set, otherwise a 2 second shutter where
        /// speeds are settable, then the last ISO and the first aperture offered. Errors are shown
        /// to the user and logged, never rethrown.
        /// </summary>
        private void SetMaximumBrightness()
        {
            try
            {
                if (IsSupport(CameraIsSupportEnum.BulbShutter) && (IsPropertyAeModeDialForBulb() || IsSupport(CameraIsSupportEnum.CanSetAeMode)))
                {
                    SetDialBulb();
                }
                else
                {
                    if (IsPropertyAeModeDialForTv() || IsSupport(CameraIsSupportEnum.CanSetAeMode))
                    {
                        PropertySet(CameraPropertyEnum.Tv, "2\"");
                    }
                }
                SetMaximumIso();
                SetMaximumFstop();
            }
            catch (Exception e)
            {
                Logger.LogUI(e.Message);
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Acts only with a lens attached in MANUAL, taking the first aperture in the value list;
        /// failures are logged at debug level.
        /// </summary>
        public void SetMaximumFstop()
        {
            if (!IsLensAttached) return;
            if (!PropertyGet(CameraPropertyEnum.AeMode).Equals("MANUAL")) return;
            try
            {
                List<string> avs = PropertyValues(CameraPropertyEnum.Av);
                if (avs.Count > 0) PropertySet(CameraPropertyEnum.Av, avs[0]);
            }
            catch (Exception e)
            {
                Logger.LogDebug("Unable to SetMaximumAperture()");
                Logger.LogDebug(e);
            }
        }

        /// <summary>
        /// Takes the last entry of the ISO value list; an empty list leaves ISO unchanged.
        /// </summary>
        public void SetMaximumIso()
        {
            try
            {
                List<string> iso = PropertyValues(CameraPropertyEnum.Iso);
                if (iso.Count > 0) PropertySet(CameraPropertyEnum.Iso, iso[iso.Count - 1]);
            }
            catch (Exception e)
            {
                Logger.LogDebug("Unable to SetMaximumIso()");
                Logger.LogDebug(e);
            }
        }

        /// <summary>
        /// Blocks while the camera reports pending transfer jobs, checking once a second and
        /// cancelling remembered transfers each time. From the 31st pass on, after about 30
        /// seconds, an abort message is sent on every pass, but the loop still waits for the flag
        /// to clear.
        /// </summary>
        private void FlushItemTransfers(bool force = false)
        {
            int countMax = 30;
            int count = 0;
            while (_objectsWaitingToBeTransfered || force)
            {
                Logger.LogDebug("Camera BUSY...");
                Thread.Sleep(1000);
                FlushLimboDownloads();
                if (count >= countMax)
                {
                    MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
                }
                count++;
            }
        }

        /// <summary>
        /// Cancels every remembered transfer ref under the download lock; non-OK results are logged
        /// as warnings and ignored, and exceptions are logged per ref so the rest are still tried.
        /// </summary>
        internal void FlushLimboDownloads()
        {
            lock (_onDirItemRequestTransferDork)
            {
                string txt = _lastDownloadIntPtr.Aggregate(" ", (current, ptr) => current + ptr + " ").Trim();
                Logger.LogInfo(string.Format("Flush Running: ({0})", txt));

                foreach (IntPtr i in _lastDownloadIntPtr)
                {
                    try
                    {
                        IntPtr p = i;
                        string txt2 = string.Format("EDSDK.EdsDownloadCancel({0})", i);
                        var err = Controller.Run(() => EDSDK.EdsDownloadCancel(p), false);

                        if (err != EDSDK.EDS_ERR_OK)
                        {
                            Logger.LogInfo(string.Format("WARNING {0} : {1} ", (ErrorCodeENUM)err, txt2));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                    }
                }
            }
        }

        private static bool IsPlanValid(bool isSupportBulb, bool isCanSetAeMode, bool hasBulbDialSetting)
        {
            bool ret = true;
            return ret;
        }

        /// <summary>
        /// Fires the shutter through the serial cable, which must already be set up. After waiting
        /// for the UI lock and 333 ms it presses the shutter. With mirror lock on it holds 1888 ms,
        /// releases, counts down the lock time, then presses again; the shutter is left pressed on
        /// return, and TestCable releases it after one second.
        /// </summary>
        internal bool DoCableShutter(float mirrorlockseconds)
        {
            if (CableShutter.Cable == null)
            {
                throw new CameraSerialCableRequiredForBulbException();
            }

            Controller.DoWaitForUiToUnLock(true);
            Thread.Sleep(333);

            CableShutter.Cable.Shutter(true);

            if (IsPropertyOn(CameraPropertyEnum.MirrorLock))
            {
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Mirror });
                Thread.Sleep(1888);

                Controller.DoWaitForUiToUnLock(true);
                Thread.Sleep(333);

                CableShutter.Cable.Shutter(false);

                // 2 seconds minimum
                if (mirrorlockseconds < 2.0f) mirrorlockseconds = 2.0f;
                // Counts from the negative lock time up to zero in one-second steps, stopping
                // early on abort: 3 seconds shows -3, -2, -1, while values under 2, including 0,
                // become 2 and show -2, -1.
                for (float sec = -mirrorlockseconds; sec < 0; sec++)
                {
                    if (Abort) break;

                    MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { TimeSpan = sec.ToString("0") });
                    Thread.Sleep(1000);
                }

                Controller.DoWaitForUiToUnLock(true);
                CableShutter.Cable.Shutter(true);
            }

            return true;
        }

        /// <summary>
        /// Examples: Mirror on with no cable gives true; Mirror off with 3 s requested gives true;
        /// Mirror on with a cable, or Mirror off with 0 s, gives false.
        /// </summary>
        internal bool ShouldDoVirtualMirrorLock(float mirrorlockseconds)
        {
            if (IsSupport(CameraIsSupportEnum.UnlimitedBulb)) return false; // 7D and up handles this internally.

            bool ret = false;
            if (IsPropertyOn(CameraPropertyEnum.MirrorLock))
            {
                ret |= CableShutter.Cable == null; // No cable for [Mirror:On]
            }
            else
            {
                ret |= mirrorlockseconds > 0.0f; // Must do virtual mirror lock if seconds specified.
            }
            return ret;
        }

        /// <summary>
        /// Software mirror-lock wait with the same countdown as the cable path, ending with a "0"
        /// message; an abort ends it early.
        /// </summary>
        internal void DoSpinMirrorLock(float mirrorlockseconds)
        {
            // 2 seconds minimum
            if (mirrorlockseconds < 2.0f) mirrorlockseconds = 2.0f;
            for (float sec = -mirrorlockseconds; sec < 0; sec++)
            {
                if (Abort) break;
                MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Mirror, TimeSpan = sec.ToString("0") });
                Thread.Sleep(1000);
            }
            MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Text = SystemText.Progress_Mirror, TimeSpan = "0" });
        }
        /// <summary>
        /// Checks a capture plan against what the camera can do and broadcasts an abort when the
        /// plan is null or invalid; a valid plan sends nothing. The plan is scanned once to note
        /// which modes appear.
        /// </summary>
        private void ValidatePlan(IEnumerable<PictureArgs> plan)
        {
            if (plan != null)
            {
                bool isValid = true;
                bool hasBulb = false;
                bool hasTv = false;
                bool hasAv = false;
                bool hasAvFlat = false;
                bool hasProgram = false;
                bool hasManual = false;
                foreach (PictureArgs item in plan)
                {
                    if (item.IsBulb) hasBulb = true;
                    if (item.IsTv) hasTv = true;
                    if (item.IsAv) hasAv = true;
                    if (item.IsAvFlat) hasAvFlat = true;
                    if (item.IsProgram) hasProgram = true;
                    if (item.IsManual) hasManual = true;
                }

                // Cameras that can set the mode themselves reject only plans containing bulb
                // frames when no bulb shutter is supported, and no user message is logged.
                if (IsSupport(CameraIsSupportEnum.CanSetAeMode))
                {
                    if (!IsSupport(CameraIsSupportEnum.BulbShutter))
                    {
                        isValid &= !hasBulb;
                    }
                }
                else
                {
                    // Without SetAeMode, mode mixes are checked in order, stopping at the first
                    // failure: bulb with Bulb support excludes PROGRAM, TV and MANUAL; PROGRAM
                    // excludes every other mode; AV excludes PROGRAM, BULB, TV and MANUAL.
                    // Example: a plan of BULB and TV frames fails the first rule, logs the BULB
                    // message and aborts.
                    if (isValid)
                    {
                        if (hasBulb && (IsSupport(CameraIsSupportEnum.Bulb)))
                        {
                            isValid &= !hasProgram;
                            isValid &= !hasTv;
                            isValid &= !hasManual;
                            if (!isValid) Logger.LogUI(SystemText.Error_ShutterPlanInvalid.SafeFormat("BULB"));
                        }
                    }

                    if (isValid )
                    {
                        if (hasProgram)
                        {
                            isValid &= !hasBulb;
                            isValid &= !hasTv;
                            isValid &= !hasAv;
                            isValid &= !hasManual;
                            if (!isValid) Logger.LogUI(SystemText.Error_ShutterPlanInvalid.SafeFormat("PROGRAM"));
                        }
                    }

                    if (isValid)
                    {
                        if (hasAv)
                        {
                            isValid &= !hasProgram;
                            isValid &= !hasBulb;
                            isValid &= !hasTv;
                            isValid &= !hasManual;
                            if (!isValid) Logger.LogUI(hasAvFlat ? SystemText.Error_ShutterPlanInvalid.SafeFormat("AV-Flat") : "F/stop with no TV duration must be the only shutter in the plan");
                        }
                    }
                }
                if (isValid) return;
            }
            MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
        }

        #region EDSDK METHODS

        /// <summary>
        /// Steps the lens focus during live view; frame pushing is suspended while the command is
        /// sent and resumed afterwards. Inputs outside -3 to +3, including 0, use the +1 command.
        /// It always returns success, and errors are only logged.
        /// </summary>
        private uint DriveLens(int param)
        {
            try
            {
                IsLiveviewPushImages = false;
                switch (param)
                {
                    case -3: param = 0x00008003; break;// (-3) Speed 3 Near3 (Far3) */
                    case -2: param = 0x00008002; break;// (-2) Speed 2 Near2 (Far2) */
                    case -1: param = 0x00008001; break;// (-1) Speed 1 Near1 (Far1) */
                    case +1: param = 0x00000001; break; // +(1) S /Near1 (Far1) */
                    case +2: param = 0x00000002; break; // +(2) Speed 2 Near2 (Far2) */
                    case +3: param = 0x00000003; break; // +(3) Speed 3 Near3 (Far3) */
				    default: param = 0x00000001; break; // +(1) S /Near1 (Far1) */
				}
                Controller.Run(() => EDSDK.EdsSendCommand(CameraRef, EDSDK.CameraCommand_DriveLensEvf, param), false);
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
            finally
            {
                IsLiveviewPushImages = true;
            }

            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Starting does nothing when live view is already on. It downloads the live-view AF mode
        /// and sets it to Quick, flips the output to the PC, and publishes a read-only flag and
        /// gives up if the mirror did not come up. Otherwise IsLiveview is set, brightness is
        /// optionally maximised, and a high-priority thread pushes frames until IsLiveview goes
        /// false. Stopping suspends pushing, flips the output back and takes IsLiveview from the
        /// mirror state.
        /// </summary>
        public virtual void Liveview(bool start)
        {
            if (start)
            {
                if (IsLiveview) return;

                Properties.Download(CameraPropertyEnum.LiveviewAutoFocusMode);                
                PropertySet(CameraPropertyEnum.LiveviewAutoFocusMode, "Quick");

                this.MirrorFlip(true);
                if (!IsMirrorUp)
                {
                    MessageBus<CameraPropertyChangedArgs>.Instance.SendMessage(this, new CameraPropertyChangedArgs(CameraPropertyEnum.IsAeDialModeForLiveview, false.ToString(), null, null));
                    return;
                }
                IsLiveview = IsMirrorUp;
                if (LiveviewSetMaxISO.Value) SetMaximumBrightness();
                
                // Push loop: waits 555 ms, then fetches a frame whenever pushing is enabled.
                // Frames under 100 bytes, such as the one-byte array returned on failure, are
                // skipped. The sleep uses the sum of both throttle settings, at least 1 ms when
                // that sum is positive, and exceptions are swallowed so one bad frame does not end
                // the loop.
                var t = new ThreadStart(() =>
                {
                    Thread.CurrentThread.Name = "Liveview image push " + DateTime.Now.Millisecond;
                    Thread.CurrentThread.IsBackground = true;
                    Thread.CurrentThread.Priority = ThreadPriority.Highest;

                    IsLiveviewPushImages = true;
                    Thread.Sleep(555);
                    while (IsLiveview)
                    {
                        try
                        {
                            if (IsLiveviewPushImages)
                            {
                                var lvData = LiveviewGetMemoryStream();
                                if (lvData.Length < 100) continue;

                                MessageBus<CameraLiveviewImageArgs>.Instance.SendMessage(this, new CameraLiveviewImageArgs(lvData));
                            }

                            if (LiveviewThrottle.Value + LiveviewThrottleInternal.Value > 0)
                            {
                                Thread.Sleep(Math.Max(1, LiveviewThrottle.Value + LiveviewThrottleInternal.Value));
                            }
                        }
                        catch (Exception) {}
                    }
                });
                new Thread(t).Start();
            }
            else
            {
                IsLiveviewPushImages = false;
                this.MirrorFlip(false);
                IsLiveview = IsMirrorUp;
            }
        }

        /// <summary>
        /// Based on the locally tracked output device, not on a camera read; it changes only when
        /// MirrorFlip's SDK write succeeds.
        /// </summary>
        internal bool IsMirrorUp => _lvOutputDevice.Equals(EDSDK.EvfOutputDevice_PC);
        private uint _lvOutputDevice;

        /// <summary>
        /// Raising needs EVF support and a live-view capable dial; success creates the stream and
        /// image refs, resets zoom to fit and restarts the 5x-zoom safety timer. Lowering first
        /// resets zoom to fit while still in live view, then clears only the PC bit of the output
        /// device and releases both refs. Both directions pause 333 ms after acting, while the
        /// early returns skip the pause.
        /// </summary>
        internal void MirrorFlip(bool up)
        {
            if (!IsSupport(CameraIsSupportEnum.Liveview)) return;

            if (up)
            {
                if (IsMirrorUp) return;
                if (!IsPropertyAeModeDialForLiveview()) return;

                Err = Controller.RunAndLog(() => EDSDK.EdsSetPropertyData(CameraRef, EDSDK.PropID_Evf_OutputDevice, 0x0, 4, EDSDK.EvfOutputDevice_PC), "EDSDK.EdsSetPropertyData(this.mCameraRef, EDSDK.PropID_Evf_OutputDevice, 0, 4), (uint)Canon.OutputDeviceENUM.EvfOutputDevice_PC)");
                if (Err == EDSDK.EDS_ERR_OK)
                {
                    Controller.RunAndLog(() => EDSDK.EdsCreateMemoryStream(0, out _lvMemStreamRef), "EDSDK.EdsCreateMemoryStream(0, out this.mLvMemStreamRef)");
                    Controller.RunAndLog(() => EDSDK.EdsCreateEvfImageRef(_lvMemStreamRef, out _lvImageRef), "EDSDK.EdsCreateEvfImageRef(this.mLvMemStreamRef, out this.mLvImageRef)");
                    _lvOutputDevice = EDSDK.EvfOutputDevice_PC;

                    Properties.Property(CameraPropertyEnum.LiveviewZoom).Download();
                    PropertyZoomEvf = SystemText.Value_LvZoomFit;
                    IsLiveview5XZoomSafe = false;
                    Liveview5XZoomSafeTimeStamp = DateTime.Now;
                }
            }
            else
            {
                if (!IsMirrorUp) return;

                Properties.Property(CameraPropertyEnum.LiveviewZoom).Download();
                PropertyZoomEvf = SystemText.Value_LvZoomFit;
                IsLiveview5XZoomSafe = false;
                Err = Controller.RunAndLog(() => EDSDK.EdsSetPropertyData(CameraRef, EDSDK.PropID_Evf_OutputDevice, 0x0, 4, _lvOutputDevice & ~EDSDK.EvfOutputDevice_PC), "EDSDK.EdsSetPropertyData(CameraRef, EDSDK.PropID_Evf_OutputDevice, 0, 4," + "_lvOutputDevice & 0xfffffffd)");
                if (Err == EDSDK.EDS_ERR_OK)
                {
                    Controller.RunAndLog(() => EDSDK.EdsRelease(_lvMemStreamRef), "EDSDK.EdsRelease(_lvMemStreamRef)");
                    Controller.RunAndLog(() => EDSDK.EdsRelease(_lvImageRef), "EDSDK.EdsRelease(_lvImageRef)");
                    _lvOutputDevice = (_lvOutputDevice & ~EDSDK.EvfOutputDevice_PC);
                }
            }
            Thread.Sleep(333);
        }

        /// <summary>
        /// Pull access while pushing is suspended: returns null when live view is off, while
        /// pushing runs, or when the fetch produced one byte or less.
        /// </summary>
        public byte[] GetLiveviewStream()
        {
            if (!IsLiveview) return null;
            if (IsLiveviewPushImages) return null;

            byte[] ret = LiveviewGetMemoryStream();
            if (ret.Length > 1) return ret;
            return null;
        }

        /// <summary>
        /// Pixel size of a full-resolution capture, used as the coordinate space for zoom
        /// positions; derived models can override it.
        /// </summary>
        public virtual Size LargeJpegSize()
        {
            return new Size(3888, 2592);
        }

        /// <summary>
        /// Downloads one live-view frame under the controller's camera lock and copies it out of
        /// the SDK stream. Each SDK step runs only after the previous one returned OK, and any
        /// failure leaves the one-byte placeholder. The first frame at fit zoom fixes
        /// _liveviewSize2; once that is known, any frame more than a second after the last flip
        /// marks 5x zoom as safe.
        /// </summary>
        private byte[] LiveviewGetMemoryStream()
        {
            byte[] ret = new byte[1];
            if (!IsMirrorUp) return new byte[1];
            lock (Controller.CameraLockDork)
            {
                uint len = 0;
                IntPtr pointer = IntPtr.Zero;
                try
                {
                    Controller.Run(() => Err = EDSDK.EdsDownloadEvfImage(CameraRef, _lvImageRef), true);
                    if (Err == EDSDK.EDS_ERR_OK) Controller.Run(() => Err = EDSDK.EdsGetPointer(_lvMemStreamRef, out pointer), true);
                    if (Err == EDSDK.EDS_ERR_OK) Controller.Run(() => Err = EDSDK.EdsGetLength(_lvMemStreamRef, out len), true);

                    if (Err == EDSDK.EDS_ERR_OK)
                    {
                        ret = new byte[len];
                        Marshal.Copy(pointer, ret, 0, (int)len);
                        if (!_liveviewSize2.IsEmpty)
                        {
                            if (System.DateTime.Now.Subtract(Liveview5XZoomSafeTimeStamp).TotalMilliseconds > 1000.0)
                            {
                                IsLiveview5XZoomSafe = true;
                            }
                        }
                        if (_liveviewSize2.IsEmpty && PropertyZoomEvf.Equals(SystemText.Value_LvZoomFit, StringComparison.InvariantCultureIgnoreCase))
                        {
                            using (Bitmap bitmap = new Bitmap(new MemoryStream(ret)))
                            {
                                _liveviewSize2 = bitmap.Size;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.LogUI(e.Message);
                    Logger.LogError(e.Message);
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// 5x is applied only once IsLiveview5XZoomSafe is set; otherwise, or when zoom is false,
        /// the view returns to fit.
        /// </summary>
        private void LiveviewSetZoomFactor(bool zoom)
        {
            if (!IsMirrorUp) return;
            PropertyZoomEvf = zoom && IsLiveview5XZoomSafe ?  SystemText.Value_LvZoom5x : SystemText.Value_LvZoomFit;
        }

        /// <summary>
        /// Maps a point on the fit-size live view to the top-left corner of a one-fifth-size window
        /// on the full-size frame and sends it as the zoom position. An empty point means the
        /// centre, and a repeat of the last point is ignored. Example with a 960x640 frame and the
        /// base 3888x2592 size: the centre (480,320) gives fractions 0.5 and 0.5, so x = 1944 - 388
        /// = 1556 and y = 1296 - 259 = 1037, the half-window using integer division. Negative
        /// results clamp to 0.
        /// </summary>
        private void LiveviewSetZoomPosition(Point mousePosition)
        {
            if (!IsMirrorUp) return;
            if (_liveviewSize2.IsEmpty) return;

            if (mousePosition.IsEmpty)
            {
                mousePosition = _liveviewSize2.Center();
                Logger.LogDebug(string.Format( "5X-ZOOM: LiveviewSetZoomPosition size({0}) default to center({1})", _liveviewSize2, mousePosition));
            }

            if (mousePosition.Equals(_lastmousePosition))
            {
                return;
            }
            _lastmousePosition = mousePosition;

            double screenLeft = (double)mousePosition.X / (double)_liveviewSize2.Width;
            double screenTop = (double)mousePosition.Y / (double)_liveviewSize2.Height;
            var largeJpegPosition = new Point((int)((double)LargeJpegSize().Width * screenLeft), (int)((double)LargeJpegSize().Height * screenTop));

            var pointZoom = new EDSDK.EdsPoint();
            pointZoom.x = Math.Max(0, (int)((double)LargeJpegSize().Width * screenLeft - LargeJpegSize().Width / 5 / 2));
            pointZoom.y = Math.Max(0, (int)((double)LargeJpegSize().Height * screenTop - LargeJpegSize().Height / 5 / 2));

            Logger.LogDebug(string.Format("5X-ZOOM: LjpgSizeCenter({0})", largeJpegPosition));
            Logger.LogDebug(string.Format("5X-ZOOM: LiveviewSize({0})", _liveviewSize2));
            Logger.LogDebug(string.Format("5X-ZOOM: Mouse({0})", mousePosition));
            Logger.LogDebug(string.Format("5X-ZOOM: RelativeToLjpgTopLeft({0},{1})", screenLeft, screenTop));
            Logger.LogDebug(string.Format("5X-ZOOM: ZoomPosition({0},{1})", pointZoom.x, pointZoom.y));


            Controller.RunAndLog(() => EDSDK.EdsSetPropertyData(CameraRef, EDSDK.PropID_Evf_ZoomPosition, 0, Marshal.SizeOf(pointZoom), pointZoom), "EDSDK.EdsSetPropertyData(this.cameraRef, EDSDK.PropID_Evf_ZoomPosition, 0, " + Marshal.SizeOf(pointZoom) + ", pointZoom(" + pointZoom.x + "," + pointZoom.y + "))");
            Thread.Sleep(500);
        }

    }
}
