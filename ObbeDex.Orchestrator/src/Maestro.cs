/*
 * Maestro is the central coordinator for the connected devices (camera, focuser, telescope, filter
 * wheel, dither). Its constructor subscribes to a set of typed message buses and routes each
 * incoming message to a same-named method on this instance, such as CameraPerformAction or
 * TelescopePerformSlew, or hands it straight to a processor queue. It also keeps shared state that
 * several handlers read: provider references, the abort flag, the capture queue counts and the
 * autofocus image list. Since the buses are reached through static Instance properties, an
 * instance stays subscribed until Dispose removes all nineteen handlers and disconnects the
 * providers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Timers;
using ObbeDex.Basics;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.Orchestrator
{
    public class Maestro : IDisposable
    {
        #region Camera

        /// <summary>
        /// Null until a camera is attached; every camera check below tests for null before calling
        /// into it.
        /// </summary>
        internal ICameraProvider CameraProvider;

        public bool IsCameraConnected()
        {
            if (CameraProvider == null)
            {
                return false;
            }
            return CameraProvider.IsConnected();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the provider is never asked about a function when it
        /// is null or not connected.
        /// </summary>
        public bool IsSupport(CameraIsSupportEnum function)
        {
            return IsCameraConnected() && CameraProvider.IsSupport(function);
        }
        
        /// <summary>
        /// Has no initializer, so it stays null until something assigns it.
        /// </summary>
        internal List<KeyValuePair<CameraPropertyEnum, string>> CameraPropertyValueCache { get; set; } 

        #endregion

        #region Focuser
        internal IFocuserProvider FocuserProvider;
        public bool IsFocuserConnected()
        {
            if (FocuserProvider == null)
            {
                return false;
            }
            return FocuserProvider.IsConnected;
        }
        #endregion

        #region Telescope
        internal ITelescopeProvider TelescopeProvider;
        public bool IsTelescopeConnected()
        {
            if (TelescopeProvider == null)
            {
                return false;
            }
            return TelescopeProvider.IsConnected;
        }
        #endregion

        #region Synth
        /// <summary>
        /// Dither state: the provider, whether dithering is on (seeded from configuration in the
        /// constructor), and a running image counter.
        /// </summary>
        internal IDitherProvider DitherProvider;

        internal bool DitherEnabled { get; set; }

        internal int DitherImageCounter { get; set; }
        #endregion

        #region AutoFocus
        public bool IsAutoFocusInProgress { get; set; }
        #endregion
        
        #region Filter Wheel
        internal IFilterWheelProvider FilterWheelProvider;
        public bool IsFilterWheelConnected()
        {
            if (FilterWheelProvider == null)
            {
                return false;
            }
            return FilterWheelProvider.IsConnected;
        }
        #endregion

        #region Capture Queue
        /// <summary>
        /// Each count is overwritten by its queue-count message handler, which then broadcasts the
        /// combined total.
        /// </summary>
        public int QueueImageCount { get; internal set; }

        public int QueueAviCount { get; internal set; }

        /// <summary>
        /// Recomputed on every read rather than stored, so it can never fall out of step with the
        /// two counts.
        /// </summary>
        public int QueueTotalItemCount { get { return QueueImageCount + QueueAviCount; }}
        #endregion

        #region Abort

        /// <summary>
        /// Private setter: it changes only through AbortChangedOnMessageRecieved, which mirrors the
        /// latest abort message.
        /// </summary>
        internal bool Abort { get; private set; }

        /// <summary>
        /// Copies the abort state from the message and reacts only when abort is true. It does this
        /// by publishing an "aborting" progress title and then a pause-off message. Example:
        /// Abort=true leads to the progress message followed by PauseChangedArgs(false).
        /// Abort=false only clears the flag and sends nothing.
        /// </summary>
        private void AbortChangedOnMessageRecieved(object sender, MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs)
        {
            #region Is Aborted

            #region Notice

            Abort = messageBusEventArgs.Message.Abort;
            

            // A false value just resets the flag. The notices below belong to the transition into
            // abort only.
            if (!Abort) return;
            
            MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs() { Title = SystemText.Progress_Aborting });


            #endregion

            #region Cancel pause

            // Pause is cleared so that work blocked on a pause can continue and observe the abort.
            MessageBus<PauseChangedArgs>.Instance.SendMessage(this,new PauseChangedArgs(false));

            #endregion

            #endregion
        }

        #endregion

        #region AutoFocus Source Images





        /// <summary>
        /// The lock guards only the swap and read of the list reference. The getter hands back the
        /// live list and not a copy, so callers that enumerate or modify its contents get no
        /// protection from this lock.
        /// </summary>
        internal List<Bitmap> AutoFocusSourceImages
        {
            get
            {
                    List<Bitmap> val;
                    // Locks on the list object held at this moment. The setter replaces that
                    // object, so later calls lock on the new list.
                    lock (_autofocussourceimages)
                    {
                        val = _autofocussourceimages;
                    }
                    return val;
                }
            set
            {
                lock (_autofocussourceimages)
                {
                    _autofocussourceimages = value;
                }
            }
        }
        #endregion

        #region Timers

        /// <summary>
        /// Interval of 25 ms. The constructor only attaches the Elapsed handler and never enables
        /// the timer, so ticks start only once Enabled is set to true.
        /// </summary>
        internal Timer AlivePropertiesUpdateTimer = new Timer(25);


        #endregion

        #region Fields

        /// <summary>
        /// Initialized at declaration so it is non-null before the property's first lock statement
        /// runs.
        /// </summary>
        private List<Bitmap> _autofocussourceimages = new List<Bitmap>();
        #endregion

        #region Construtor & Destructor

        /// <summary>
        /// The constructor subscribes every bus handler first, then wires the timer and loads the
        /// dither default. It finishes by deleting the EXIF config file and publishing an
        /// image-processing state message.
        /// </summary>
        public Maestro()
        {
            // Abort and queue-count messages update this object's own state directly. The
            // remaining subscriptions forward to device methods or processor queues.
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;

            MessageBus<CameraImageDownloadQueueCountChangedArgs>.Instance.MessageRecieved += CameraImageInQueueOnMessageRecieved;

            MessageBus<PlanetaryAviEncoderQueueCountChangedArgs>.Instance.MessageRecieved += PlanetaryAviEncoderQueueCountOnMessageRecieved;

            MessageBus<PlanetaryPerformRecordingArgs>.Instance.MessageRecieved += PlanetaryPerformRecordingOnMessageRecieved;




            MessageBus<CameraPerformActionArgs>.Instance.MessageRecieved += CameraPerformActionOnMessageRecieved;

            MessageBus<CameraPropertySetArgs>.Instance.MessageRecieved += CameraPropertySetOnMessageRecieved;

            // The three static handlers that follow do not touch instance state. Removing them in
            // Dispose works the same way as removing the instance handlers.
            MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved += CameraTakePictureOnMessageRecieved;

            MessageBus<CameraImageDownloadProcessorArgs>.Instance.MessageRecieved += CameraImageDownloadProcessorOnMessageRecieved;

            MessageBus<PlanetaryAviEncoderProcessorArgs>.Instance.MessageRecieved += PlanetaryAviEncoderProcessorOnMessageRecieved;




            MessageBus<FocuserPerformActionArgs>.Instance.MessageRecieved += FocuserPerformActionOnMessageRecieved;

            MessageBus<FocuserPropertySetArgs>.Instance.MessageRecieved += FocuserPropertySetOnMessageRecieved;

            MessageBus<AutoFocusPerformActionArgs>.Instance.MessageRecieved += AutoFocusPerformActionOnMessageRecieved;




            MessageBus<TelescopePerformActionArgs>.Instance.MessageRecieved += TelescopePerformActionOnMessageRecieved;

            MessageBus<TelescopePerformSlewArgs>.Instance.MessageRecieved += TelescopePerformSlewOnMessageRecieved;

            MessageBus<TelescopePropertySetArgs>.Instance.MessageRecieved += TelescopePropertySetOnMessageRecieved;

            


            MessageBus<DitherPerformActionArgs>.Instance.MessageRecieved += DitherPerformActionOnMessageRecieved;

            MessageBus<DitherChangedArgs>.Instance.MessageRecieved += DitherChangedOnMessageRecieved;



            MessageBus<FilterWheelPerformActionArgs>.Instance.MessageRecieved += FilterWheelPerformActionOnMessageRecieved;

            MessageBus<FilterWheelPropertySetArgs>.Instance.MessageRecieved += FilterWheelPropertySetOnMessageRecieved;


            AlivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;


            // Dithering starts in whatever state the configuration gives; later DitherChanged
            // messages can alter it.
            DitherEnabled = Common.Configurations.DitheringOnAtStartup.Value;


            ExifHelper.ExifConfigFileDelete();

            // Sent after all subscriptions are in place, so this instance's own handlers are
            // already listening. The arguments are passed as given.
            MessageBus<ImageProcessingStateChangedArgs>.Instance.SendMessage(this,new ImageProcessingStateChangedArgs(false,30d));

        }



        /// <summary>
        /// The timer is stopped before anything else, so no new property-refresh tick begins during
        /// teardown. Handlers are then removed before the providers are disconnected, so no bus
        /// message can reach a device while it is being closed.
        /// </summary>
        public void Dispose()
        {
            // The handler is detached before Stop. This matters because the Elapsed handler's
            // finally block sets Enabled back to true.
            AlivePropertiesUpdateTimer.Elapsed -= AlivePropertiesUpdateTimerOnElapsed;
            AlivePropertiesUpdateTimer.Stop();
            AlivePropertiesUpdateTimer.Dispose();

            #region Remove Event handlers/Unsubcribe from messages

            // Each removal pairs with one subscription in the constructor; a handler left attached
            // would keep this instance reachable through the static bus.
            MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;

            MessageBus<CameraImageDownloadQueueCountChangedArgs>.Instance.MessageRecieved -= CameraImageInQueueOnMessageRecieved;

            MessageBus<PlanetaryAviEncoderQueueCountChangedArgs>.Instance.MessageRecieved -= PlanetaryAviEncoderQueueCountOnMessageRecieved;

            MessageBus<PlanetaryPerformRecordingArgs>.Instance.MessageRecieved -= PlanetaryPerformRecordingOnMessageRecieved;




            MessageBus<CameraPerformActionArgs>.Instance.MessageRecieved -= CameraPerformActionOnMessageRecieved;

            MessageBus<CameraPropertySetArgs>.Instance.MessageRecieved -= CameraPropertySetOnMessageRecieved;

            MessageBus<CameraTakePictureArgs>.Instance.MessageRecieved -= CameraTakePictureOnMessageRecieved;

            MessageBus<CameraImageDownloadProcessorArgs>.Instance.MessageRecieved -= CameraImageDownloadProcessorOnMessageRecieved;

            MessageBus<PlanetaryAviEncoderProcessorArgs>.Instance.MessageRecieved -= PlanetaryAviEncoderProcessorOnMessageRecieved;




            MessageBus<FocuserPerformActionArgs>.Instance.MessageRecieved -= FocuserPerformActionOnMessageRecieved;

            MessageBus<FocuserPropertySetArgs>.Instance.MessageRecieved -= FocuserPropertySetOnMessageRecieved;

            MessageBus<AutoFocusPerformActionArgs>.Instance.MessageRecieved -= AutoFocusPerformActionOnMessageRecieved;
           



            MessageBus<TelescopePerformActionArgs>.Instance.MessageRecieved -= TelescopePerformActionOnMessageRecieved;

            MessageBus<TelescopePerformSlewArgs>.Instance.MessageRecieved -= TelescopePerformSlewOnMessageRecieved;

            MessageBus<TelescopePropertySetArgs>.Instance.MessageRecieved -= TelescopePropertySetOnMessageRecieved;

            MessageBus<DitherPerformActionArgs>.Instance.MessageRecieved -= DitherPerformActionOnMessageRecieved;

            MessageBus<DitherChangedArgs>.Instance.MessageRecieved -= DitherChangedOnMessageRecieved;


            MessageBus<FilterWheelPerformActionArgs>.Instance.MessageRecieved -= FilterWheelPerformActionOnMessageRecieved;

            MessageBus<FilterWheelPropertySetArgs>.Instance.MessageRecieved -= FilterWheelPropertySetOnMessageRecieved;


            #endregion

            #region Disconnect providers

            // Disconnect runs for every device type whether or not it is connected; each
            // disconnect method gets its provider's null or connection state to handle.
            this.CameraDisconnect(false);
            this.FocuserDisconnect();
            this.TelescopeDisconnect();
            this.FilterWheelDisconnect();

            #endregion
        }


        #endregion


        #region Camera


        /// <summary>
        /// Switches the process-wide current directory to the temp download folder and logs the
        /// temp and download folders. Because the current directory is shared by the whole process,
        /// relative paths on every thread resolve against it afterwards.
        /// </summary>
        private static void CameraTakePictureOnMessageRecieved(object sender, MessageBusEventArgs<CameraTakePictureArgs> messageBusEventArgs)
        {
            // A failure such as a missing folder plays the error sound, shows the message in the
            // UI and logs the full exception. It is not rethrown to the bus sender.
            try
            {
                Directory.SetCurrentDirectory(Basics.Configurations.TempDownloadFolder.Value);

                Logger.LogInfo(string.Format("Temp folder:     {0}", Basics.Configurations.TempBaseFolder.Value));
                Logger.LogInfo(string.Format("Download folder: {0}", Common.Configurations.CaptureImageDownloadFolder.Value));


            }
            catch (Exception e)
            {
                SoundHelper.PlayError();

                Logger.LogUI(e.Message);
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// The message is passed to the download processor queue unchanged. Any work happens later
        /// on the processor side, not on the bus sender's call.
        /// </summary>
        private static void CameraImageDownloadProcessorOnMessageRecieved(object sender, MessageBusEventArgs<CameraImageDownloadProcessorArgs> messageBusEventArgs)
        {


            Processors.CameraImageDownloadProcessor.EnQueue(messageBusEventArgs.Message);

        }

        /// <summary>
        /// Same as the download queue: the AVI encoding request is just enqueued.
        /// </summary>
        private static void PlanetaryAviEncoderProcessorOnMessageRecieved(object sender, MessageBusEventArgs<PlanetaryAviEncoderProcessorArgs> messageBusEventArgs)
        {


            Processors.PlanetaryAviEncoderProcessor.EnQueue(messageBusEventArgs.Message);

        }


        #endregion


        #region AutoFocus

        private void AutoFocusPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<AutoFocusPerformActionArgs> messageBusEventArgs)
        {
            this.AutoFocusPerformAction(sender, messageBusEventArgs);
        }



        #endregion


        #region Processors



        #endregion

        #region Camera
        /// <summary>
        /// Each tick pushes the current camera property values out through
        /// CameraFirePropertyValues.
        /// </summary>
        private void AlivePropertiesUpdateTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {

            try
            {
                // With AutoReset on, a slow tick could otherwise overlap the next one 25 ms later.
                // Disabling the timer makes ticks run one at a time.
                AlivePropertiesUpdateTimer.Enabled = false; // disable timer, so it can't overlap

                // Passing true is what the trailing comment describes: only the property values
                // event is fired.
                this.CameraFirePropertyValues(true); // only fires property values event 
            }
            catch (Exception)
            {

            }
            finally
            {
                // Runs after success and after failure alike, so the timer always resumes for the
                // next tick.
                AlivePropertiesUpdateTimer.Enabled = true;
            }

        }



        private void CameraPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<CameraPerformActionArgs> messageBusEventArgs)
        {
            this.CameraPerformAction(sender, messageBusEventArgs);
        }


        private void CameraPropertySetOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertySetArgs> messageBusEventArgs)
        {
            this.CameraPropertySet(sender, messageBusEventArgs);

        }
        #endregion

        #region Planetary
        private void PlanetaryPerformRecordingOnMessageRecieved(object sender, MessageBusEventArgs<PlanetaryPerformRecordingArgs> messageBusEventArgs)
        {
            this.PlanetaryPerformRecording(sender, messageBusEventArgs);
        }
        #endregion

        #region Synth
        private void DitherPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<DitherPerformActionArgs> messageBusEventArgs)
        {
            this.DitherPerformAction(sender, messageBusEventArgs);


        }

        private void DitherChangedOnMessageRecieved(object sender, MessageBusEventArgs<DitherChangedArgs> messageBusEventArgs)
        {
            this.DitherChanged(sender, messageBusEventArgs);
        }
        #endregion

        #region Focuser
        private void FocuserPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<FocuserPerformActionArgs> messageBusEventArgs)
        {
            this.FocuserPerformAction(sender, messageBusEventArgs);
        }

        private void FocuserPropertySetOnMessageRecieved(object sender, MessageBusEventArgs<FocuserPropertySetArgs> messageBusEventArgs)
        {
            this.FocuserPropertySet(sender, messageBusEventArgs);
        }
        #endregion

        #region Telescope
        private void TelescopePerformActionOnMessageRecieved(object sender, MessageBusEventArgs<TelescopePerformActionArgs> messageBusEventArgs)
        {
            this.TelescopePerformAction(sender, messageBusEventArgs);
        }

        private void TelescopePerformSlewOnMessageRecieved(object sender, MessageBusEventArgs<TelescopePerformSlewArgs> messageBusEventArgs)
        {
            this.TelescopePerformSlew(sender, messageBusEventArgs);
        }

        private void TelescopePropertySetOnMessageRecieved(object sender, MessageBusEventArgs<TelescopePropertySetArgs> messageBusEventArgs)
        {
            this.TelescopePropertySet(sender, messageBusEventArgs);
        }
        #endregion

        #region FilterWheel
        private void FilterWheelPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<FilterWheelPerformActionArgs> messageBusEventArgs)
        {
            this.FilterWheelPerformAction(sender, messageBusEventArgs);
        }

        private void FilterWheelPropertySetOnMessageRecieved(object sender, MessageBusEventArgs<FilterWheelPropertySetArgs> messageBusEventArgs)
        {
            this.FilterWheelPropertySet(sender, messageBusEventArgs);
        }
        #endregion

        #region CaptureQueue

        /// <summary>
        /// Stores the image download queue length and announces the new total. Example: 3 images
        /// already queued and 2 AVIs gives a TotalQueueItemsChangedArgs of 5.
        /// </summary>
        private void CameraImageInQueueOnMessageRecieved(object sender, MessageBusEventArgs<CameraImageDownloadQueueCountChangedArgs> messageBusEventArgs)
        {
            QueueImageCount = messageBusEventArgs.Message.Count;

            MessageBus<TotalQueueItemsChangedArgs>.Instance.SendMessage(this, new TotalQueueItemsChangedArgs(QueueTotalItemCount));

        }

        /// <summary>
        /// The mirror of the image handler. Example: the AVI count changing to 0 while 3 images are
        /// waiting broadcasts a total of 3.
        /// </summary>
        private void PlanetaryAviEncoderQueueCountOnMessageRecieved(object sender, MessageBusEventArgs<PlanetaryAviEncoderQueueCountChangedArgs> messageBusEventArgs)
        {
            QueueAviCount = messageBusEventArgs.Message.Count;


            MessageBus<TotalQueueItemsChangedArgs>.Instance.SendMessage(this, new TotalQueueItemsChangedArgs(QueueTotalItemCount));

        }

        #endregion


        #region Planetary

        /// <summary>
        /// Plain settable state with no logic here; it is set by the code that drives planetary
        /// recording.
        /// </summary>
        public bool IsPlanetaryRecording { get; set; }

        public DateTime CurrentRecordingTimeStamp { get; set; }


        #endregion

    }




}
