/*
 * Shows live camera settings on icon labels, fed by message-bus channels that the constructor
 * subscribes to and Dispose unsubscribes from. The property-change handler only enqueues messages.
 * A WinForms timer drains that queue on the UI thread, keeps only the newest message for each
 * property, and sends each one through SetIconText to its label. Battery messages also parse the
 * percentage and start or stop a second timer, which plays a low-battery sound every 10 seconds
 * while the level stays at or below CameraBatteryAlarm.Value. A disconnect message stops the sound
 * and blanks every icon label.
 */
namespace ObbeDex.Controls.Centers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using ObbeDex.Basics.Diagnostics;
    using ObbeDex.Basics.MessageBus;
    using ObbeDex.Common;
    using ObbeDex.Common.Configurations;
    using ObbeDex.Common.Extensions;
    using ObbeDex.Common.Helpers;
    using ObbeDex.Common.Localization;
    using ObbeDex.Common.MessageBusArgs;

    /// <summary>
    /// IsConnected and BatteryLevel are written without a lock, inside DoInUiThread callbacks or
    /// WinForms timer ticks. The property queue is the one structure that is locked, because its
    /// handler enqueues straight from the bus thread.
    /// </summary>
    public class CameraInformationCenter : UserControl
    {
        #region [Variables - Private]

        /// <summary>
        /// Both timers are created with this container. Disposing it in Dispose therefore disposes
        /// the timers too, which stops their Tick events.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// tableLayoutContainer stacks the other three panels as its rows, and each of those holds
        /// one row of icon labels.
        /// </summary>
        private TableLayoutPanel tableLayoutTop;
        private TableLayoutPanel tableLayoutContainer;
        private TableLayoutPanel tableLayoutMiddle;
        private TableLayoutPanel tableLayoutBottom;

        /// <summary>
        /// ResetIconsToBlank finds these labels by type through GetAllChildControls, not through
        /// these fields. Any IconLabelPlus added under this control is blanked on disconnect as
        /// well.
        /// </summary>
        private ObbeDex.Controls.ABase.IconLabelPlus labelTv;
        private ObbeDex.Controls.ABase.IconLabelPlus labelIso;
        private ObbeDex.Controls.ABase.IconLabelPlus labelAv;
        private ObbeDex.Controls.ABase.IconLabelPlus labelQuality;
        private ObbeDex.Controls.ABase.IconLabelPlus labelMirrorLock;
        private ObbeDex.Controls.ABase.IconLabelPlus labelDial;
        private ObbeDex.Controls.ABase.IconLabelPlus labelSensor;
        private ObbeDex.Controls.ABase.IconLabelPlus labelBattery;
        private ObbeDex.Controls.ABase.IconLabelPlus labelWhiteBalance;
        /// <summary>
        /// This icon is not fed through the property queue. TotalQueueItemsChangedOnMessageRecieved
        /// sets its image and ImageProcessingStateChangedOnMessageRecieved sets its tooltip.
        /// </summary>
        private ObbeDex.Controls.ABase.IconLabelPlus iconImageQueue;

        /// <summary>
        /// Filled by CameraPropertyChangedOnMessageRecieved and emptied only by Timer1Tick, so a
        /// burst of changes to one property reaches the screen as its last value.
        /// </summary>
        private readonly Queue<CameraPropertyChangedArgs> _propertyChangedQueue = new Queue<CameraPropertyChangedArgs>();

        /// <summary>
        /// The designer sets no interval, so the first tick uses the WinForms default of 100 ms;
        /// every later tick is 200 ms after the previous pass ends, set in Timer1Tick's finally
        /// block.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Interval is 10000 ms, so the first warning sounds 10 seconds after Start and then once
        /// every 10 seconds.
        /// </summary>
        private Timer timerSoundAlarm;

        #endregion


        #region [Properties]

        private Int32 imagequeuecount { get; set; }

        private Int32 aviqueuecount { get; set; }

        /// <summary>
        /// Set only by the camera-state handler; it gates property processing in Timer1Tick and the
        /// alarm's stop check.
        /// </summary>
        private Boolean IsConnected { get; set; }

        /// <summary>
        /// Last parsed battery percentage, compared with CameraBatteryAlarm.Value both when a
        /// Battery message arrives and on each alarm tick.
        /// </summary>
        private Int32 BatteryLevel { get; set; }

        private Boolean LiveviewWhiteBalance { get; set; }

        #endregion


        /// <summary>
        /// InitializeComponent must run first because InitializeText and ResetIconsToBlank use the
        /// labels it creates; ResetIconsToBlank then clears the designer images so nothing shows
        /// until camera data arrives.
        /// </summary>
        public CameraInformationCenter()
        {
            this.InitializeComponent();
            this.InitializeText();
            this.ResetIconsToBlank();
            // Draining starts before any bus subscription exists, so early passes just find an
            // empty queue. Property messages that arrive before a Connected state are dropped by
            // Timer1Tick rather than held.
            this.timer1.Start();

            // Each subscription here is paired with a removal in Dispose. A new channel must be
            // added in both places, or the bus keeps a delegate to a disposed control.
            MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved += this.CameraStateChangedOnMessageRecieved;
            MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += this.CameraPropertyChangedOnMessageRecieved;
            MessageBus<TotalQueueItemsChangedArgs>.Instance.MessageRecieved += this.TotalQueueItemsChangedOnMessageRecieved;
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += this.SkinChangedOnMessageRecieved;
            MessageBus<ImageProcessingStateChangedArgs>.Instance.MessageRecieved += ImageProcessingStateChangedOnMessageRecieved;
        }


        /// <summary>
        /// Changes only the tooltip of iconImageQueue. The number drawn on that icon comes from
        /// TotalQueueItemsChangedOnMessageRecieved, so the two messages update the same control
        /// independently.
        /// </summary>
        private void ImageProcessingStateChangedOnMessageRecieved(Object sender, MessageBusEventArgs<ImageProcessingStateChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
                {
                    // Processing false gives "<Progress_Suspended>: Image(s) in queue waiting for
                    // processing."; Processing true gives the same text as InitializeText sets.
                    String processstatus = messageBusEventArgs.Message.Processing ? String.Empty : SystemText.Progress_Suspended + ": ";
                    this.iconImageQueue.Tooltip = $"{processstatus}Image(s) in queue waiting for processing.";
                });
        }


        #region [Overrides]

        /// <summary>
        /// Handlers are removed first because the buses are reached through long-lived Instance
        /// objects whose events hold delegates to this control; removing a handler that was never
        /// added has no effect.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved -= this.CameraStateChangedOnMessageRecieved;
            MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= this.CameraPropertyChangedOnMessageRecieved;
            MessageBus<TotalQueueItemsChangedArgs>.Instance.MessageRecieved -= this.TotalQueueItemsChangedOnMessageRecieved;
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= this.SkinChangedOnMessageRecieved;
            MessageBus<ImageProcessingStateChangedArgs>.Instance.MessageRecieved -= ImageProcessingStateChangedOnMessageRecieved;

            // components stays null if InitializeComponent did not complete, and the check covers
            // that case. When it is set, disposing it disposes both timers.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        /// <summary>
        /// Subscribed and unsubscribed like the other handlers but takes no action.
        /// </summary>
        private void SkinChangedOnMessageRecieved(Object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
        }


        /// <summary>
        /// Draws the count on iconImageQueue directly instead of through SetIconText. This update
        /// therefore neither changes CurrentStringValue nor calls CenterFitImage.
        /// </summary>
        private void TotalQueueItemsChangedOnMessageRecieved(Object sender, MessageBusEventArgs<TotalQueueItemsChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
                {
                    // A count of 0 passes an empty string so the icon shows no number; a count of
                    // 7 renders "7" at font size 30.
                    this.iconImageQueue.ImageFromText(messageBusEventArgs.Message.Count == 0 ? String.Empty : messageBusEventArgs.Message.Count.ToString("0"), 30);
                });
        }


        /// <summary>
        /// Only the Disconnected branch touches the labels. After a reconnect, icons stay blank
        /// until fresh property messages are queued and processed.
        /// </summary>
        private void CameraStateChangedOnMessageRecieved(Object sender, MessageBusEventArgs<CameraStateChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
                {
                    // Every state message stops the alarm, Connected included; it restarts only
                    // when a later Battery message is processed at or below the threshold. States
                    // other than Connected and Disconnected leave IsConnected unchanged.
                    this.timerSoundAlarm.Stop();

                    switch (messageBusEventArgs.Message.State)
                    {
                        case CameraStateEnum.Connected:
                            this.IsConnected = true;
                            break;

                        case CameraStateEnum.Disconnected:
                            this.IsConnected = false;
                            // Property messages already in the queue are not removed here;
                            // Timer1Tick discards them while IsConnected is false.
                            this.ResetIconsToBlank();
                            break;
                    }
                });
        }


        #region [Initialize - Helpers]

        /// <summary>
        /// Replaces the designer texts with SystemText strings; labelBattery and iconImageQueue
        /// keep their designer text.
        /// </summary>
        private void InitializeText()
        {
            this.labelDial.Text = SystemText.Label_Short_Dial;
            this.labelTv.Text = SystemText.Label_Short_Tv;
            this.labelAv.Text = SystemText.Label_Short_Av;
            this.labelIso.Text = SystemText.Label_Short_Iso;
            this.labelQuality.Text = SystemText.Label_Quality;
            this.labelSensor.Text = SystemText.Label_SensorTemp;
            this.labelMirrorLock.Text = SystemText.Label_Short_Mirror;
            this.labelWhiteBalance.Text = SystemText.Label_Short_WhiteBalance;

            this.iconImageQueue.Tooltip = $"{String.Empty}Image(s) in queue waiting for processing.";
        }


        /// <summary>
        /// Called from the constructor and on disconnect. It clears Image and sets ReadOnly on
        /// every IconLabelPlus under this control, iconImageQueue included, and leaves each label's
        /// Text as InitializeText or the designer set it.
        /// </summary>
        private void ResetIconsToBlank()
        {
            // Stopping the alarm here keeps the disconnect path silent even if a Battery message
            // had started it.
            this.timerSoundAlarm.Stop();

            foreach (var item in ControlHelper.GetAllChildControls(this, typeof (ObbeDex.Controls.ABase.IconLabelPlus)).OfType<ObbeDex.Controls.ABase.IconLabelPlus>())
            {
                item.Image = null;
                item.ReadOnly = true;
            }
        }

        #endregion


        #region [Queue - For message bus]

        /// <summary>
        /// Does no UI work, so it can run on whatever thread the bus raises the message on;
        /// Timer1Tick applies the change later.
        /// </summary>
        private void CameraPropertyChangedOnMessageRecieved(Object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
        {
            // Timer1Tick locks this same queue around Dequeue and its duplicate scan. An Enqueue
            // from the bus thread therefore cannot interleave with that read.
            lock (this._propertyChangedQueue)
            {
                this._propertyChangedQueue.Enqueue(messageBusEventArgs.Message);
            }
        }

        #endregion


        #region [Timer]

        /// <summary>
        /// Overwritten by every SetIconText call, so it holds the last text sent to any label,
        /// whichever property that was.
        /// </summary>
        public string CurrentStringValue { get; set; }

        /// <summary>
        /// A non-null bitmap takes priority over text; blank text clears the image; otherwise the
        /// text is drawn as an image at fontsize. For example, "1/125" with no bitmap is rendered
        /// at size 20.
        /// </summary>
        private void SetIconText(ObbeDex.Controls.ABase.IconLabelPlus panellabel, String text, Image bitmap = null, Int32 fontsize = 20)
        {
            ControlHelper.DoInUiThread(this, () =>
                {
                    // Assigned before the branches, so an update shown as a bitmap, or one that
                    // clears the label, still records its text here.
                    this.CurrentStringValue = text;
                    if (bitmap != null)
                    {
                        panellabel.Image = bitmap;
                        panellabel.CenterFitImage();
                        return;
                    }

                    if (String.IsNullOrWhiteSpace(text))
                    {
                        panellabel.Image = null;
                        return;
                    }

                    panellabel.ImageFromText(text, fontsize);
                    panellabel.CenterFitImage();
                });
        }


        /// <summary>
        /// One pass keeps dequeuing until the queue is empty, an exception is thrown, or a message
        /// is met while disconnected. A single tick can apply many property changes, each through
        /// SetIconText to its own label.
        /// </summary>
        private void Timer1Tick(Object sender, EventArgs e)
        {
            try
            {
                // Stopped first and restarted in finally, so the next pass starts 200 ms after
                // this one ends, including after an exception has been logged.
                this.timer1.Stop();

                // Count is read without the lock. Only this method dequeues, so a positive count
                // cannot fall to zero before the Dequeue below. An item enqueued just after a zero
                // reading waits for the next tick.
                while (this._propertyChangedQueue.Count > 0)
                {
                    CameraPropertyChangedArgs prop;
                    Boolean ispropascurrent;
                    lock (this._propertyChangedQueue)
                    {
                        prop = this._propertyChangedQueue.Dequeue();

                        //Peek to see if there are another version of same property type
                        ispropascurrent = this._propertyChangedQueue.Any(q => q.Property.Equals(prop.Property));
                    }
                    // With the queue [Iso 100, Av 5.6, Iso 200], Iso 100 is skipped because Iso
                    // 200 is still waiting, Av 5.6 is shown, and then Iso 200 is shown. The skip
                    // runs before the connection check.
                    if (ispropascurrent)
                    {
                        //more item waiting, wait for that to process.
                        continue;
                    }

                    // When disconnected, the message just dequeued is dropped and the rest stay
                    // queued for a later tick.
                    if (this.IsConnected == false)
                    {
                        // While disconnected, each tick therefore discards at least one message.
                        // With [Tv 1/60, Av 4] queued and IsConnected false, the first tick drops
                        // Tv 1/60 and the second drops Av 4.
                        break;
                    }

                    // A property with no matching case is dequeued and discarded without changing
                    // any label.
                    switch (prop.Property)
                    {
                        case CameraPropertyEnum.WhiteBalance:
                            // IsNotSupported blanks the text, but ImageRepresentation is still
                            // passed; a non-null image is shown anyway, and a null one clears the
                            // label. The cases below follow the same pattern.
                            this.SetIconText(this.labelWhiteBalance, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);                 
                            break;
                        case CameraPropertyEnum.AeMode:
                            this.SetIconText(this.labelDial, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);                          
                            break;
                        case CameraPropertyEnum.Tv:
                            this.SetIconText(this.labelTv, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);                          
                            break;
                        case CameraPropertyEnum.Av:
                            this.SetIconText(this.labelAv, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);                          
                            break;
                        case CameraPropertyEnum.Iso:
                            this.SetIconText(this.labelIso, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);                          
                            break;
                        case CameraPropertyEnum.ImageQuality:
                            this.SetIconText(this.labelQuality, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);                          
                            break;
                        case CameraPropertyEnum.BatteryLevel:
                            this.SetIconText(this.labelBattery, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation);

                            // When the battery level is not supported, the parse and the alarm
                            // decision are skipped. BatteryLevel and the alarm timer then stay as
                            // they were.
                            if (prop.IsNotSupported == false)
                            {
                                // The "%" is removed before conversion, so "85%" becomes "85".
                                this.BatteryLevel = prop.NewStringValue.Replace("%", String.Empty).ConvertToInt32(100, clamp: true);

                                // A negative CameraBatteryAlarm.Value turns the alarm off. With an
                                // alarm value of 20, a level of 15 starts the timer and a level of
                                // 25 stops it.
                                if ((CameraBatteryAlarm.Value >= 0) && (this.BatteryLevel <= CameraBatteryAlarm.Value))
                                {
                                    // Start on a WinForms timer that is already enabled leaves it
                                    // on its current schedule. Repeated low readings neither add
                                    // extra sounds nor push the next one back.
                                    this.timerSoundAlarm.Start();
                                }
                                else
                                {
                                    this.timerSoundAlarm.Stop();
                                }
                            }
                            break;
                        case CameraPropertyEnum.FocusMode:
                            // Focus mode is shown on labelMirrorLock at font size 18, smaller than
                            // the default 20.
                            this.SetIconText(this.labelMirrorLock, prop.IsNotSupported ? String.Empty : prop.NewStringValue, prop.ImageRepresentation, fontsize: 18);                          
                            break;
                        case CameraPropertyEnum.SensorTemperature:

                            if (this.IsConnected)
                            {
                                // No image is passed, so the sensor temperature is always drawn
                                // from text or cleared.
                                this.SetIconText(this.labelSensor, prop.IsNotSupported ? String.Empty : prop.NewStringValue);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the pass; messages still queued are handled on the next tick.
                Logger.LogError(ex);
            }
            finally
            {
                // The interval is reassigned on every pass. A different interval set on timer1
                // elsewhere affects only the first tick.
                this.timer1.Interval = 200;
                this.timer1.Start();
            }
        }


        /// <summary>
        /// CameraBatteryAlarm.Value is read again on every tick. A threshold changed while the
        /// alarm runs takes effect here without waiting for a new Battery message.
        /// </summary>
        private void timerSoundAlarm_Tick(Object sender, EventArgs e)
        {
            // The sound plays before the stop check, so every tick sounds once. With an alarm
            // value of 20 and a level of exactly 20, the alarm starts and keeps playing every 10
            // seconds, because 20 is not above 20.
            SoundHelper.PlayLowBattery();

            // Any one of the three conditions stops the timer after this tick's sound. With a
            // level of 15, lowering the alarm value from 20 to 10 gives one more sound and then a
            // stop, because 15 is above 10.
            if ((this.IsConnected == false) || (CameraBatteryAlarm.Value < 0) || (this.BatteryLevel > CameraBatteryAlarm.Value))
            {
                this.timerSoundAlarm.Stop();
            }
        }

        #endregion


        #region [Component Designer generated code]

        /// <summary>
        /// Lays out three rows at 31/38/31 percent: Tv, Av and ISO at the top; dial, white balance,
        /// labelMirrorLock and sensor in the middle; quality, battery and the queue icon at the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraInformationCenter));
            this.tableLayoutTop = new System.Windows.Forms.TableLayoutPanel();
            this.labelIso = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelAv = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelTv = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.tableLayoutContainer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutBottom = new System.Windows.Forms.TableLayoutPanel();
            this.iconImageQueue = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelBattery = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelQuality = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.tableLayoutMiddle = new System.Windows.Forms.TableLayoutPanel();
            this.labelWhiteBalance = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelDial = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelSensor = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.labelMirrorLock = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerSoundAlarm = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutTop.SuspendLayout();
            this.tableLayoutContainer.SuspendLayout();
            this.tableLayoutBottom.SuspendLayout();
            this.tableLayoutMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutTop
            // 
            this.tableLayoutTop.ColumnCount = 3;
            this.tableLayoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.tableLayoutTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36F));
            this.tableLayoutTop.Controls.Add(this.labelIso, 2, 0);
            this.tableLayoutTop.Controls.Add(this.labelAv, 1, 0);
            this.tableLayoutTop.Controls.Add(this.labelTv, 0, 0);
            this.tableLayoutTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutTop.Name = "tableLayoutTop";
            this.tableLayoutTop.RowCount = 1;
            this.tableLayoutTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutTop.Size = new System.Drawing.Size(200, 36);
            this.tableLayoutTop.TabIndex = 3;
            // 
            // labelIso
            // 
            this.labelIso.BackColorMask = System.Drawing.Color.Empty;
            this.labelIso.BackColorMaskAngle = 70F;
            this.labelIso.BorderColor = System.Drawing.Color.Red;
            this.labelIso.BorderRadius = ((uint)(0u));
            this.labelIso.BorderSize = ((uint)(1u));
            this.labelIso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelIso.DoubleBuffered = true;
            this.labelIso.Font = new System.Drawing.Font("Arial Narrow", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIso.Image = ((System.Drawing.Image)(resources.GetObject("labelIso.Image")));
            this.labelIso.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelIso.ImageColorMask = System.Drawing.Color.Empty;
            this.labelIso.ImagePaddingBottom = 0;
            this.labelIso.ImageSize = new System.Drawing.Size(50, 29);
            this.labelIso.IsCheckable = false;
            this.labelIso.Location = new System.Drawing.Point(128, 0);
            this.labelIso.Margin = new System.Windows.Forms.Padding(0, 0, 4, 3);
            this.labelIso.Name = "labelIso";
            this.labelIso.Padding = new System.Windows.Forms.Padding(1);
            this.labelIso.ReadOnly = true;
            this.labelIso.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelIso.Size = new System.Drawing.Size(68, 33);
            this.labelIso.TabIndex = 7;
            this.labelIso.Text = "ISO";
            // 
            // labelAv
            // 
            this.labelAv.BackColorMask = System.Drawing.Color.Empty;
            this.labelAv.BackColorMaskAngle = 70F;
            this.labelAv.BorderColor = System.Drawing.Color.Red;
            this.labelAv.BorderRadius = ((uint)(0u));
            this.labelAv.BorderSize = ((uint)(1u));
            this.labelAv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAv.DoubleBuffered = true;
            this.labelAv.Font = new System.Drawing.Font("Arial Narrow", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAv.Image = ((System.Drawing.Image)(resources.GetObject("labelAv.Image")));
            this.labelAv.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAv.ImageColorMask = System.Drawing.Color.Empty;
            this.labelAv.ImagePaddingBottom = 0;
            this.labelAv.ImageSize = new System.Drawing.Size(43, 29);
            this.labelAv.IsCheckable = false;
            this.labelAv.Location = new System.Drawing.Point(64, 0);
            this.labelAv.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.labelAv.Name = "labelAv";
            this.labelAv.Padding = new System.Windows.Forms.Padding(1);
            this.labelAv.ReadOnly = true;
            this.labelAv.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelAv.Size = new System.Drawing.Size(61, 33);
            this.labelAv.TabIndex = 6;
            this.labelAv.Text = "Av";
            // 
            // labelTv
            // 
            this.labelTv.BackColorMask = System.Drawing.Color.Empty;
            this.labelTv.BackColorMaskAngle = 70F;
            this.labelTv.BorderColor = System.Drawing.Color.Red;
            this.labelTv.BorderRadius = ((uint)(0u));
            this.labelTv.BorderSize = ((uint)(1u));
            this.labelTv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTv.DoubleBuffered = true;
            this.labelTv.Font = new System.Drawing.Font("Arial Narrow", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTv.Image = ((System.Drawing.Image)(resources.GetObject("labelTv.Image")));
            this.labelTv.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTv.ImageColorMask = System.Drawing.Color.Empty;
            this.labelTv.ImagePaddingBottom = 0;
            this.labelTv.ImageSize = new System.Drawing.Size(39, 29);
            this.labelTv.IsCheckable = false;
            this.labelTv.Location = new System.Drawing.Point(4, 0);
            this.labelTv.Margin = new System.Windows.Forms.Padding(4, 0, 3, 3);
            this.labelTv.Name = "labelTv";
            this.labelTv.Padding = new System.Windows.Forms.Padding(1);
            this.labelTv.ReadOnly = true;
            this.labelTv.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelTv.Size = new System.Drawing.Size(57, 33);
            this.labelTv.TabIndex = 5;
            this.labelTv.Text = "Tv";
            // 
            // tableLayoutContainer
            // 
            this.tableLayoutContainer.ColumnCount = 1;
            this.tableLayoutContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutContainer.Controls.Add(this.tableLayoutBottom, 0, 2);
            this.tableLayoutContainer.Controls.Add(this.tableLayoutMiddle, 0, 1);
            this.tableLayoutContainer.Controls.Add(this.tableLayoutTop, 0, 0);
            this.tableLayoutContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutContainer.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutContainer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutContainer.Name = "tableLayoutContainer";
            this.tableLayoutContainer.RowCount = 3;
            this.tableLayoutContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tableLayoutContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutContainer.Size = new System.Drawing.Size(200, 119);
            this.tableLayoutContainer.TabIndex = 4;
            // 
            // tableLayoutBottom
            // 
            this.tableLayoutBottom.ColumnCount = 3;
            this.tableLayoutBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.15385F));
            this.tableLayoutBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.82517F));
            this.tableLayoutBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.02098F));
            this.tableLayoutBottom.Controls.Add(this.iconImageQueue, 2, 0);
            this.tableLayoutBottom.Controls.Add(this.labelBattery, 1, 0);
            this.tableLayoutBottom.Controls.Add(this.labelQuality, 0, 0);
            this.tableLayoutBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutBottom.Location = new System.Drawing.Point(0, 81);
            this.tableLayoutBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutBottom.Name = "tableLayoutBottom";
            this.tableLayoutBottom.RowCount = 1;
            this.tableLayoutBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutBottom.Size = new System.Drawing.Size(200, 38);
            this.tableLayoutBottom.TabIndex = 5;
            // 
            // iconImageQueue
            // 
            this.iconImageQueue.BackColorMask = System.Drawing.Color.Empty;
            this.iconImageQueue.BackColorMaskAngle = 70F;
            this.iconImageQueue.BorderColor = System.Drawing.Color.Red;
            this.iconImageQueue.BorderRadius = ((uint)(0u));
            this.iconImageQueue.BorderSize = ((uint)(1u));
            this.iconImageQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconImageQueue.DoubleBuffered = true;
            this.iconImageQueue.Font = new System.Drawing.Font("Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iconImageQueue.Image = null;
            this.iconImageQueue.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconImageQueue.ImageColorMask = System.Drawing.Color.Empty;
            this.iconImageQueue.ImagePaddingBottom = -2;
            this.iconImageQueue.ImageSize = new System.Drawing.Size(44, 44);
            this.iconImageQueue.IsCheckable = false;
            this.iconImageQueue.IsTickerImage = true;
            this.iconImageQueue.Location = new System.Drawing.Point(141, 0);
            this.iconImageQueue.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.iconImageQueue.Name = "iconImageQueue";
            this.iconImageQueue.Padding = new System.Windows.Forms.Padding(1);
            this.iconImageQueue.ReadOnly = true;
            this.iconImageQueue.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.iconImageQueue.Size = new System.Drawing.Size(56, 35);
            this.iconImageQueue.TabIndex = 12;
            this.iconImageQueue.Text = "Queue";
            this.iconImageQueue.Tooltip = "Image(s) in queue waiting for processing.";
            // 
            // labelBattery
            // 
            this.labelBattery.BackColorMask = System.Drawing.Color.Empty;
            this.labelBattery.BackColorMaskAngle = 70F;
            this.labelBattery.BorderColor = System.Drawing.Color.Red;
            this.labelBattery.BorderRadius = ((uint)(0u));
            this.labelBattery.BorderSize = ((uint)(1u));
            this.labelBattery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBattery.DoubleBuffered = true;
            this.labelBattery.Font = new System.Drawing.Font("Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBattery.Image = null;
            this.labelBattery.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelBattery.ImageColorMask = System.Drawing.Color.Empty;
            this.labelBattery.ImagePaddingBottom = 0;
            this.labelBattery.ImageSize = new System.Drawing.Size(44, 44);
            this.labelBattery.IsCheckable = false;
            this.labelBattery.Location = new System.Drawing.Point(92, 0);
            this.labelBattery.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.labelBattery.Name = "labelBattery";
            this.labelBattery.Padding = new System.Windows.Forms.Padding(1);
            this.labelBattery.ReadOnly = true;
            this.labelBattery.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelBattery.Size = new System.Drawing.Size(46, 35);
            this.labelBattery.TabIndex = 11;
            this.labelBattery.Text = "Battery";
            // 
            // labelQuality
            // 
            this.labelQuality.BackColorMask = System.Drawing.Color.Empty;
            this.labelQuality.BackColorMaskAngle = 70F;
            this.labelQuality.BorderColor = System.Drawing.Color.Red;
            this.labelQuality.BorderRadius = ((uint)(0u));
            this.labelQuality.BorderSize = ((uint)(1u));
            this.labelQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelQuality.DoubleBuffered = true;
            this.labelQuality.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelQuality.Image = ((System.Drawing.Image)(resources.GetObject("labelQuality.Image")));
            this.labelQuality.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelQuality.ImageColorMask = System.Drawing.Color.Empty;
            this.labelQuality.ImagePaddingBottom = 0;
            this.labelQuality.ImageSize = new System.Drawing.Size(67, 31);
            this.labelQuality.IsCheckable = false;
            this.labelQuality.Location = new System.Drawing.Point(4, 0);
            this.labelQuality.Margin = new System.Windows.Forms.Padding(4, 0, 3, 3);
            this.labelQuality.Name = "labelQuality";
            this.labelQuality.Padding = new System.Windows.Forms.Padding(1);
            this.labelQuality.ReadOnly = true;
            this.labelQuality.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelQuality.Size = new System.Drawing.Size(85, 35);
            this.labelQuality.TabIndex = 9;
            this.labelQuality.Text = "Quality";
            // 
            // tableLayoutMiddle
            // 
            this.tableLayoutMiddle.ColumnCount = 4;
            this.tableLayoutMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.82517F));
            this.tableLayoutMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.02797F));
            this.tableLayoutMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.82517F));
            this.tableLayoutMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.02098F));
            this.tableLayoutMiddle.Controls.Add(this.labelWhiteBalance, 1, 0);
            this.tableLayoutMiddle.Controls.Add(this.labelDial, 0, 0);
            this.tableLayoutMiddle.Controls.Add(this.labelSensor, 3, 0);
            this.tableLayoutMiddle.Controls.Add(this.labelMirrorLock, 2, 0);
            this.tableLayoutMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMiddle.Location = new System.Drawing.Point(0, 36);
            this.tableLayoutMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutMiddle.Name = "tableLayoutMiddle";
            this.tableLayoutMiddle.RowCount = 1;
            this.tableLayoutMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMiddle.Size = new System.Drawing.Size(200, 45);
            this.tableLayoutMiddle.TabIndex = 4;
            // 
            // labelWhiteBalance
            // 
            this.labelWhiteBalance.BackColorMask = System.Drawing.Color.Empty;
            this.labelWhiteBalance.BackColorMaskAngle = 70F;
            this.labelWhiteBalance.BorderColor = System.Drawing.Color.Red;
            this.labelWhiteBalance.BorderRadius = ((uint)(0u));
            this.labelWhiteBalance.BorderSize = ((uint)(1u));
            this.labelWhiteBalance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWhiteBalance.DoubleBuffered = true;
            this.labelWhiteBalance.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelWhiteBalance.Image = null;
            this.labelWhiteBalance.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelWhiteBalance.ImageColorMask = System.Drawing.Color.Empty;
            this.labelWhiteBalance.ImagePaddingBottom = 0;
            this.labelWhiteBalance.ImageSize = new System.Drawing.Size(44, 44);
            this.labelWhiteBalance.IsCheckable = false;
            this.labelWhiteBalance.Location = new System.Drawing.Point(49, 0);
            this.labelWhiteBalance.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.labelWhiteBalance.Name = "labelWhiteBalance";
            this.labelWhiteBalance.Padding = new System.Windows.Forms.Padding(1);
            this.labelWhiteBalance.ReadOnly = true;
            this.labelWhiteBalance.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelWhiteBalance.Size = new System.Drawing.Size(40, 42);
            this.labelWhiteBalance.TabIndex = 11;
            this.labelWhiteBalance.Text = "White";
            // 
            // labelDial
            // 
            this.labelDial.BackColorMask = System.Drawing.Color.Empty;
            this.labelDial.BackColorMaskAngle = 70F;
            this.labelDial.BorderColor = System.Drawing.Color.Red;
            this.labelDial.BorderRadius = ((uint)(0u));
            this.labelDial.BorderSize = ((uint)(1u));
            this.labelDial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDial.DoubleBuffered = true;
            this.labelDial.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelDial.Image = ((System.Drawing.Image)(resources.GetObject("labelDial.Image")));
            this.labelDial.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelDial.ImageColorMask = System.Drawing.Color.Empty;
            this.labelDial.ImagePaddingBottom = 0;
            this.labelDial.ImageSize = new System.Drawing.Size(24, 38);
            this.labelDial.IsCheckable = false;
            this.labelDial.Location = new System.Drawing.Point(4, 0);
            this.labelDial.Margin = new System.Windows.Forms.Padding(4, 0, 3, 3);
            this.labelDial.Name = "labelDial";
            this.labelDial.Padding = new System.Windows.Forms.Padding(1);
            this.labelDial.ReadOnly = true;
            this.labelDial.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelDial.Size = new System.Drawing.Size(42, 42);
            this.labelDial.TabIndex = 8;
            this.labelDial.Text = "Dial";
            // 
            // labelSensor
            // 
            this.labelSensor.BackColorMask = System.Drawing.Color.Empty;
            this.labelSensor.BackColorMaskAngle = 70F;
            this.labelSensor.BorderColor = System.Drawing.Color.Red;
            this.labelSensor.BorderRadius = ((uint)(0u));
            this.labelSensor.BorderSize = ((uint)(1u));
            this.labelSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSensor.DoubleBuffered = true;
            this.labelSensor.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelSensor.Image = ((System.Drawing.Image)(resources.GetObject("labelSensor.Image")));
            this.labelSensor.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSensor.ImageColorMask = System.Drawing.Color.Empty;
            this.labelSensor.ImagePaddingBottom = 0;
            this.labelSensor.ImageSize = new System.Drawing.Size(37, 38);
            this.labelSensor.IsCheckable = false;
            this.labelSensor.Location = new System.Drawing.Point(141, 0);
            this.labelSensor.Margin = new System.Windows.Forms.Padding(0, 0, 4, 3);
            this.labelSensor.Name = "labelSensor";
            this.labelSensor.Padding = new System.Windows.Forms.Padding(1);
            this.labelSensor.ReadOnly = true;
            this.labelSensor.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelSensor.Size = new System.Drawing.Size(55, 42);
            this.labelSensor.TabIndex = 9;
            this.labelSensor.Text = "Sensor";
            // 
            // labelMirrorLock
            // 
            this.labelMirrorLock.BackColorMask = System.Drawing.Color.Empty;
            this.labelMirrorLock.BackColorMaskAngle = 70F;
            this.labelMirrorLock.BorderColor = System.Drawing.Color.Red;
            this.labelMirrorLock.BorderRadius = ((uint)(0u));
            this.labelMirrorLock.BorderSize = ((uint)(1u));
            this.labelMirrorLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMirrorLock.DoubleBuffered = true;
            this.labelMirrorLock.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            this.labelMirrorLock.Image = null;
            this.labelMirrorLock.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMirrorLock.ImageColorMask = System.Drawing.Color.Empty;
            this.labelMirrorLock.ImagePaddingBottom = 0;
            this.labelMirrorLock.ImageSize = new System.Drawing.Size(44, 44);
            this.labelMirrorLock.IsCheckable = false;
            this.labelMirrorLock.Location = new System.Drawing.Point(92, 0);
            this.labelMirrorLock.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.labelMirrorLock.Name = "labelMirrorLock";
            this.labelMirrorLock.Padding = new System.Windows.Forms.Padding(1);
            this.labelMirrorLock.ReadOnly = true;
            this.labelMirrorLock.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelMirrorLock.Size = new System.Drawing.Size(46, 42);
            this.labelMirrorLock.TabIndex = 10;
            this.labelMirrorLock.Text = "Model";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // timerSoundAlarm
            // 
            this.timerSoundAlarm.Interval = 10000;
            this.timerSoundAlarm.Tick += new System.EventHandler(this.timerSoundAlarm_Tick);
            // 
            // CameraInformationCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutContainer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CameraInformationCenter";
            this.Size = new System.Drawing.Size(200, 119);
            this.tableLayoutTop.ResumeLayout(false);
            this.tableLayoutContainer.ResumeLayout(false);
            this.tableLayoutBottom.ResumeLayout(false);
            this.tableLayoutMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
