/*
 * Mirrors a telescope mount through the message bus and drives it from mouse input. The
 * constructor subscribes to mount state and property messages and then sends a ConfigChanged
 * action. A Connected state sets IsConnected and enables the buttons, and Disconnected blanks
 * everything again. Property messages are drawn into the position and status labels only while
 * connected. Pressing a direction button starts a worker thread that sends one slew and then waits
 * on the shared _mouseDown flag, which mouse-up clears before Stop is sent.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Threading;
using System.Windows.Forms;

using ObbeDex.Controls.ABase;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using Timer = System.Windows.Forms.Timer;

namespace ObbeDex.Controls.Centers {
    /// <summary>
    /// The control holds no reference to the mount; every command leaves as a bus message with this
    /// control as sender, and every piece of mount state comes back as a bus message.
    /// </summary>
    public class TelescopeControlCenter : UserControl {
        #region Constructor ..............................................
        /// <summary>
        /// The panel is blanked and disabled before the handlers are attached, and the handlers are
        /// attached before ConfigChanged is sent, so any state or property message that follows the
        /// action already has a listener.
        /// </summary>
        public TelescopeControlCenter() {
            // InitializeComponent must run first, because InitializeText and ResetToBlank touch
            // labels and buttons that are null until it creates them.
            InitializeComponent();
            // The captions set here replace the designer captions, for example labelDEC's
            // "Temperature" becomes "DEC", so this call has to follow InitializeComponent.
            InitializeText();
            ResetToBlank();
            // Each instance adds its own handler pair to the shared singleton events, so two
            // panels alive at once would both react to every state and property message.
            MessageBus<TelescopeStateChangedArgs>.Instance.MessageRecieved +=
                TelescopeStateChangedOnMessageRecieved;
            MessageBus<TelescopePropertyChangedArgs>.Instance.MessageRecieved +=
                TelescopePropertyChangedOnMessageRecieved;

            // This is the only message sent at construction; any reply comes back only through the
            // two handlers attached just above.
            MessageBus<TelescopePerformActionArgs>.Instance.SendMessage(this, new TelescopePerformActionArgs(TelescopeActionEnum.ConfigChanged, ""));
            }

        /// <summary>
        /// The handlers are detached whatever the value of disposing, because the bus singleton
        /// keeps a reference to them and would otherwise keep delivering messages to a disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Clearing the flag first lets a running slew worker leave its wait loop and send its
            // final Stop, instead of polling after the control is gone.
            _mouseDown = false;
            MessageBus<TelescopeStateChangedArgs>.Instance.MessageRecieved -= TelescopeStateChangedOnMessageRecieved;
            MessageBus<TelescopePropertyChangedArgs>.Instance.MessageRecieved -= TelescopePropertyChangedOnMessageRecieved;

            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private things ...........................................
        /// <summary>
        /// Set true only by a Connected state message and cleared only by ResetToBlank; it decides
        /// whether the speed label and property messages are drawn.
        /// </summary>
        private bool IsConnected { get; set; }

        private void InitializeText() {
            labelRA.Text = "RA";
            labelDEC.Text = "DEC";
            labelAlt.Text = "ALT";
            labelAz.Text = "AZ";
        }

        /// <summary>
        /// Used at start-up, on a Disconnected state, and whenever a property message arrives while
        /// not connected.
        /// </summary>
        private void ResetToBlank() {
            // After this, property messages take the blanking path and the SlewSpeed setter draws
            // an empty speed label.
            IsConnected = false;
            // A disconnect while a direction button is held ends the worker's wait loop here, so
            // the worker still sends its delayed Stop.
            _mouseDown = false;
            // This is the only place the seven buttons are disabled; the Connected case in the
            // state handler is the only place they are enabled.
            iconMoveNorth.Enabled = false;
            iconMoveSouth.Enabled = false;
            iconMoveEast.Enabled = false;
            iconMoveWest.Enabled = false;
            iconStop.Enabled = false;
            iconPlus.Enabled = false;
            iconMinus.Enabled = false;
            // All six value labels are cleared, including labelSpeed, which the SlewSpeed setter
            // also clears when not connected.
            labelStatus.ImageFromText(string.Empty, 30);
            labelSpeed.ImageFromText(string.Empty, 30);
            labelRA.ImageFromText(string.Empty, 30);
            labelDEC.ImageFromText(string.Empty, 30);
            labelAlt.ImageFromText(string.Empty, 30);
            labelAz.ImageFromText(string.Empty, 30);
        }


        /// <summary>
        /// The starting speed is 10, so the first Connected message draws "10%" when that case
        /// reassigns SlewSpeed.
        /// </summary>
        private int _slewspeed = 10;
        /// <summary>
        /// Clamped to 1..100, so 125 stores 100 and 0 stores 1. The stored value changes even when
        /// disconnected, but the label is only filled while connected.
        /// </summary>
        private int SlewSpeed {
            get { return _slewspeed; }
            set {
                // Math.Max applies first, so any value below 1, negatives included, becomes 1
                // before the upper bound of 100 is applied.
                _slewspeed = Math.Min(Math.Max(value, 1), 100);
                if (!IsConnected) {
                    labelSpeed.ImageFromText(string.Empty, 14);
                    return;
                }
                // The "0" format drops any fraction and the percent sign is appended by hand, so
                // 15 is drawn as "15%".
                labelSpeed.ImageFromText(_slewspeed.ToString("0") + "%", 14);
            }
        }
        #endregion

        #region Event Handlers...........................................

        /// <summary>
        /// The work is marshalled to the UI thread, and the disposed check stops a message that
        /// arrives during teardown from touching dead controls. States other than Connected and
        /// Disconnected leave the panel as it is.
        /// </summary>
        private void TelescopeStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<TelescopeStateChangedArgs> messageBusEventArgs) {
            ControlHelper.DoInUiThread(this, delegate {
                if (IsDisposed || Disposing) return;
                // ParentForm is null while the control is not hosted on a form. BringToFront runs
                // for every state message, including states the switch below ignores.
                if (ParentForm != null) {
                    ParentForm.BringToFront();
                }
                // A repeated Connected message repeats the same enabling and redraw; it does not
                // toggle anything off.
                switch (messageBusEventArgs.Message.State) {
                    case TelescopeStateEnum.Connected:
                        IsConnected = true;
                        iconMoveNorth.Enabled = true;
                        iconMoveSouth.Enabled = true;
                        iconMoveEast.Enabled = true;
                        iconMoveWest.Enabled = true;
                        iconStop.Enabled = true;
                        iconPlus.Enabled = true;
                        iconMinus.Enabled = true;
                        // Running the setter again redraws the label as a percentage now that
                        // IsConnected is true.
                        SlewSpeed = SlewSpeed;  // try to update the value
                        break;
                    case TelescopeStateEnum.Disconnected:
                        ResetToBlank();
                        break;
                }
            });
        }

        /// <summary>
        /// While disconnected, every property message blanks the panel instead of drawing a value.
        /// GPSMode, Mode and EncoderState are received but not shown.
        /// </summary>
        private void TelescopePropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<TelescopePropertyChangedArgs> messageBusEventArgs) {
            ControlHelper.DoInUiThread(this, () =>{
                if (!IsConnected) {
                    ResetToBlank();
                    return;
                }
                // Property values not listed fall out of the switch without drawing anything.
                switch (messageBusEventArgs.Message.Property) {
                    case TelescopePropertyEnum.RightAscension:
                        // Right ascension is formatted by ConvertToMinutes, while the three angles
                        // use ConvertToDegrees. Each case writes only its own label, so the other
                        // labels keep their last drawn values.
                        labelRA.ImageFromText(messageBusEventArgs.Message.ConvertToMinutes(), 16);
                        break;
                    case TelescopePropertyEnum.Declination:
                        labelDEC.ImageFromText(messageBusEventArgs.Message.ConvertToDegrees(), 16);
                        break;
                    case TelescopePropertyEnum.Altitude:
                        labelAlt.ImageFromText(messageBusEventArgs.Message.ConvertToDegrees(), 16);
                        break;
                    case TelescopePropertyEnum.Azimuth:
                        labelAz.ImageFromText(messageBusEventArgs.Message.ConvertToDegrees(), 16);
                        break;
                    case TelescopePropertyEnum.Status:
                    case TelescopePropertyEnum.AlignState:
                        // Status and AlignState share labelStatus, so it shows whichever of the
                        // two arrived last.
                        labelStatus.ImageFromText(messageBusEventArgs.Message.NewStringValue, 16);
                        break;
                    case TelescopePropertyEnum.GPSMode:
                    case TelescopePropertyEnum.Mode:
                    case TelescopePropertyEnum.EncoderState:
                        break;
                }
            });
        }

        #endregion

        #region Designer things .........................................
        /// <summary>
        /// Besides layout, this wires mouse-down and mouse-up on the four direction buttons and on
        /// stop, and both Click and DoubleClick on the speed arrows. iconPlus3 and iconPlus4 start
        /// hidden and have no handlers.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            telescopeConnectControl1 = new TelescopeConnectControl();
            iconLabelPlus1 = new ObbeDex.Controls.ABase.IconLabelPlus();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            iconPlus4 = new ObbeDex.Controls.ABase.IconPlus();
            iconPlus3 = new ObbeDex.Controls.ABase.IconPlus();
            iconStop = new ObbeDex.Controls.ABase.IconPlus();
            iconMoveNorth = new ObbeDex.Controls.ABase.IconPlus();
            iconMoveWest = new ObbeDex.Controls.ABase.IconPlus();
            iconMoveSouth = new ObbeDex.Controls.ABase.IconPlus();
            iconMoveEast = new ObbeDex.Controls.ABase.IconPlus();
            labelStatus = new ObbeDex.Controls.ABase.IconLabelPlus();
            labelAz = new ObbeDex.Controls.ABase.IconLabelPlus();
            labelAlt = new ObbeDex.Controls.ABase.IconLabelPlus();
            labelDEC = new ObbeDex.Controls.ABase.IconLabelPlus();
            labelRA = new ObbeDex.Controls.ABase.IconLabelPlus();
            iconLabelPlus2 = new ObbeDex.Controls.ABase.IconLabelPlus();
            labelSpeed = new ObbeDex.Controls.ABase.IconLabelPlus();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            iconPlus = new ObbeDex.Controls.ABase.IconPlus();
            iconMinus = new ObbeDex.Controls.ABase.IconPlus();
            panel1.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            iconLabelPlus1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            iconLabelPlus2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(tableLayoutPanel6);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(200, 119);
            panel1.TabIndex = 1;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.ColumnCount = 3;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanel6.Controls.Add(telescopeConnectControl1, 0, 0);
            tableLayoutPanel6.Controls.Add(iconLabelPlus1, 2, 1);
            tableLayoutPanel6.Controls.Add(labelStatus, 0, 1);
            tableLayoutPanel6.Controls.Add(labelAz, 0, 3);
            tableLayoutPanel6.Controls.Add(labelAlt, 1, 3);
            tableLayoutPanel6.Controls.Add(labelDEC, 1, 2);
            tableLayoutPanel6.Controls.Add(labelRA, 0, 2);
            tableLayoutPanel6.Controls.Add(iconLabelPlus2, 1, 1);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 4;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23F));
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23F));
            tableLayoutPanel6.Size = new System.Drawing.Size(200, 119);
            tableLayoutPanel6.TabIndex = 6;
            // 
            // telescopeConnectControl1
            // 
            telescopeConnectControl1.BackColor = System.Drawing.Color.Black;
            tableLayoutPanel6.SetColumnSpan(telescopeConnectControl1, 3);
            telescopeConnectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            telescopeConnectControl1.Location = new System.Drawing.Point(4, 0);
            telescopeConnectControl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
            telescopeConnectControl1.Name = "telescopeConnectControl1";
            telescopeConnectControl1.Size = new System.Drawing.Size(192, 33);
            telescopeConnectControl1.TabIndex = 15;
            // 
            // iconLabelPlus1
            // 
            iconLabelPlus1.BackColorMask = System.Drawing.Color.Empty;
            iconLabelPlus1.BackColorMaskAngle = 70F;
            iconLabelPlus1.BorderColor = System.Drawing.Color.Red;
            iconLabelPlus1.BorderRadius = 0U;
            iconLabelPlus1.BorderSize = 1U;
            iconLabelPlus1.Controls.Add(tableLayoutPanel1);
            iconLabelPlus1.Dock = System.Windows.Forms.DockStyle.Fill;
            iconLabelPlus1.DoubleBuffered = true;
            iconLabelPlus1.Font = new System.Drawing.Font("Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            iconLabelPlus1.Image = null;
            iconLabelPlus1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconLabelPlus1.ImageColorMask = System.Drawing.Color.Empty;
            iconLabelPlus1.ImagePaddingBottom = 0;
            iconLabelPlus1.ImageSize = new System.Drawing.Size(44, 44);
            iconLabelPlus1.Location = new System.Drawing.Point(130, 36);
            iconLabelPlus1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 3);
            iconLabelPlus1.Name = "iconLabelPlus1";
            iconLabelPlus1.Padding = new System.Windows.Forms.Padding(1);
            iconLabelPlus1.ReadOnly = true;
            tableLayoutPanel6.SetRowSpan(iconLabelPlus1, 3);
            iconLabelPlus1.ShowLabel = IconLabelPlus.ShowLabelEnum.Never;
            iconLabelPlus1.Size = new System.Drawing.Size(66, 80);
            iconLabelPlus1.TabIndex = 17;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Controls.Add(iconPlus4, 2, 2);
            tableLayoutPanel1.Controls.Add(iconPlus3, 0, 2);
            tableLayoutPanel1.Controls.Add(iconStop, 1, 1);
            tableLayoutPanel1.Controls.Add(iconMoveNorth, 1, 0);
            tableLayoutPanel1.Controls.Add(iconMoveWest, 0, 1);
            tableLayoutPanel1.Controls.Add(iconMoveSouth, 1, 2);
            tableLayoutPanel1.Controls.Add(iconMoveEast, 2, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Size = new System.Drawing.Size(64, 78);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // iconPlus4
            // 
            iconPlus4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            iconPlus4.BackColorMask = System.Drawing.Color.Empty;
            iconPlus4.BackColorMaskAngle = 70F;
            iconPlus4.BorderColor = System.Drawing.Color.Red;
            iconPlus4.BorderRadius = 0U;
            iconPlus4.BorderSize = 0U;
            iconPlus4.DoubleBuffered = true;
            iconPlus4.Image = ObbeDex.Controls.Properties.Resources.Pause;
            iconPlus4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconPlus4.ImageColorMask = System.Drawing.Color.Empty;
            iconPlus4.ImagePaddingBottom = -1;
            iconPlus4.ImageSize = new System.Drawing.Size(20, 16);
            iconPlus4.IsCheckable = false;
            iconPlus4.Location = new System.Drawing.Point(51, 64);
            iconPlus4.Margin = new System.Windows.Forms.Padding(0);
            iconPlus4.Name = "iconPlus4";
            iconPlus4.Padding = new System.Windows.Forms.Padding(1);
            iconPlus4.ReadOnly = false;
            iconPlus4.Size = new System.Drawing.Size(13, 14);
            iconPlus4.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconPlus4.TabIndex = 1;
            iconPlus4.Visible = false;
            // 
            // iconPlus3
            // 
            iconPlus3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            iconPlus3.BackColorMask = System.Drawing.Color.Empty;
            iconPlus3.BackColorMaskAngle = 70F;
            iconPlus3.BorderColor = System.Drawing.Color.Red;
            iconPlus3.BorderRadius = 0U;
            iconPlus3.BorderSize = 0U;
            iconPlus3.DoubleBuffered = true;
            iconPlus3.Image = ObbeDex.Controls.Properties.Resources.Pause;
            iconPlus3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconPlus3.ImageColorMask = System.Drawing.Color.Empty;
            iconPlus3.ImagePaddingBottom = -1;
            iconPlus3.ImageSize = new System.Drawing.Size(20, 16);
            iconPlus3.IsCheckable = false;
            iconPlus3.Location = new System.Drawing.Point(0, 64);
            iconPlus3.Margin = new System.Windows.Forms.Padding(0);
            iconPlus3.Name = "iconPlus3";
            iconPlus3.Padding = new System.Windows.Forms.Padding(1);
            iconPlus3.ReadOnly = false;
            iconPlus3.Size = new System.Drawing.Size(13, 14);
            iconPlus3.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconPlus3.TabIndex = 1;
            iconPlus3.Visible = false;
            // 
            // iconStop
            // 
            iconStop.BackColorMask = System.Drawing.Color.Empty;
            iconStop.BackColorMaskAngle = 70F;
            iconStop.BorderColor = System.Drawing.Color.Red;
            iconStop.BorderRadius = 0U;
            iconStop.BorderSize = 0U;
            iconStop.Dock = System.Windows.Forms.DockStyle.Fill;
            iconStop.DoubleBuffered = true;
            iconStop.Image = ObbeDex.Controls.Properties.Resources.Pause;
            iconStop.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconStop.ImageColorMask = System.Drawing.Color.Empty;
            iconStop.ImagePaddingBottom = -1;
            iconStop.ImageSize = new System.Drawing.Size(20, 16);
            iconStop.IsCheckable = false;
            iconStop.Location = new System.Drawing.Point(21, 26);
            iconStop.Margin = new System.Windows.Forms.Padding(0);
            iconStop.Name = "iconStop";
            iconStop.Padding = new System.Windows.Forms.Padding(1);
            iconStop.ReadOnly = false;
            iconStop.Size = new System.Drawing.Size(21, 26);
            iconStop.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconStop.TabIndex = 0;
            iconStop.MouseDown += IconStopMouseDown;
            iconStop.MouseUp += IconMouseUp;
            // 
            // iconMoveNorth
            // 
            iconMoveNorth.BackColorMask = System.Drawing.Color.Empty;
            iconMoveNorth.BackColorMaskAngle = 70F;
            iconMoveNorth.BorderColor = System.Drawing.Color.Red;
            iconMoveNorth.BorderRadius = 0U;
            iconMoveNorth.BorderSize = 0U;
            iconMoveNorth.Dock = System.Windows.Forms.DockStyle.Fill;
            iconMoveNorth.DoubleBuffered = true;
            iconMoveNorth.Image = ObbeDex.Controls.Properties.Resources.LensUp2;
            iconMoveNorth.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconMoveNorth.ImageColorMask = System.Drawing.Color.Empty;
            iconMoveNorth.ImagePaddingBottom = 0;
            iconMoveNorth.ImageSize = new System.Drawing.Size(20, 20);
            iconMoveNorth.IsCheckable = false;
            iconMoveNorth.Location = new System.Drawing.Point(21, 0);
            iconMoveNorth.Margin = new System.Windows.Forms.Padding(0);
            iconMoveNorth.Name = "iconMoveNorth";
            iconMoveNorth.Padding = new System.Windows.Forms.Padding(1);
            iconMoveNorth.ReadOnly = false;
            iconMoveNorth.Size = new System.Drawing.Size(21, 26);
            iconMoveNorth.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconMoveNorth.TabIndex = 1;
            iconMoveNorth.MouseDown += IconMoveNorthMouseDown;
            iconMoveNorth.MouseUp += IconMouseUp;
            // 
            // iconMoveWest
            // 
            iconMoveWest.BackColorMask = System.Drawing.Color.Empty;
            iconMoveWest.BackColorMaskAngle = 70F;
            iconMoveWest.BorderColor = System.Drawing.Color.Red;
            iconMoveWest.BorderRadius = 0U;
            iconMoveWest.BorderSize = 0U;
            iconMoveWest.Dock = System.Windows.Forms.DockStyle.Fill;
            iconMoveWest.DoubleBuffered = true;
            iconMoveWest.Image = ObbeDex.Controls.Properties.Resources.LensNear2;
            iconMoveWest.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconMoveWest.ImageColorMask = System.Drawing.Color.Empty;
            iconMoveWest.ImagePaddingBottom = 0;
            iconMoveWest.ImageSize = new System.Drawing.Size(20, 20);
            iconMoveWest.IsCheckable = false;
            iconMoveWest.Location = new System.Drawing.Point(0, 26);
            iconMoveWest.Margin = new System.Windows.Forms.Padding(0);
            iconMoveWest.Name = "iconMoveWest";
            iconMoveWest.Padding = new System.Windows.Forms.Padding(1);
            iconMoveWest.ReadOnly = false;
            iconMoveWest.Size = new System.Drawing.Size(21, 26);
            iconMoveWest.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconMoveWest.TabIndex = 2;
            iconMoveWest.MouseDown += IconMoveWestMouseDown;
            iconMoveWest.MouseUp += IconMouseUp;
            // 
            // iconMoveSouth
            // 
            iconMoveSouth.BackColorMask = System.Drawing.Color.Empty;
            iconMoveSouth.BackColorMaskAngle = 70F;
            iconMoveSouth.BorderColor = System.Drawing.Color.Red;
            iconMoveSouth.BorderRadius = 0U;
            iconMoveSouth.BorderSize = 0U;
            iconMoveSouth.Dock = System.Windows.Forms.DockStyle.Fill;
            iconMoveSouth.DoubleBuffered = true;
            iconMoveSouth.Image = ObbeDex.Controls.Properties.Resources.LensDown2;
            iconMoveSouth.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconMoveSouth.ImageColorMask = System.Drawing.Color.Empty;
            iconMoveSouth.ImagePaddingBottom = 0;
            iconMoveSouth.ImageSize = new System.Drawing.Size(20, 20);
            iconMoveSouth.IsCheckable = false;
            iconMoveSouth.Location = new System.Drawing.Point(21, 52);
            iconMoveSouth.Margin = new System.Windows.Forms.Padding(0);
            iconMoveSouth.Name = "iconMoveSouth";
            iconMoveSouth.Padding = new System.Windows.Forms.Padding(1);
            iconMoveSouth.ReadOnly = false;
            iconMoveSouth.Size = new System.Drawing.Size(21, 26);
            iconMoveSouth.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconMoveSouth.TabIndex = 3;
            iconMoveSouth.MouseDown += IconMoveSouthMouseDown;
            iconMoveSouth.MouseUp += IconMouseUp;
            // 
            // iconMoveEast
            // 
            iconMoveEast.BackColorMask = System.Drawing.Color.Empty;
            iconMoveEast.BackColorMaskAngle = 70F;
            iconMoveEast.BorderColor = System.Drawing.Color.Red;
            iconMoveEast.BorderRadius = 0U;
            iconMoveEast.BorderSize = 0U;
            iconMoveEast.Dock = System.Windows.Forms.DockStyle.Fill;
            iconMoveEast.DoubleBuffered = true;
            iconMoveEast.Image = ObbeDex.Controls.Properties.Resources.LensFar2;
            iconMoveEast.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconMoveEast.ImageColorMask = System.Drawing.Color.Empty;
            iconMoveEast.ImagePaddingBottom = 0;
            iconMoveEast.ImageSize = new System.Drawing.Size(20, 20);
            iconMoveEast.IsCheckable = false;
            iconMoveEast.Location = new System.Drawing.Point(42, 26);
            iconMoveEast.Margin = new System.Windows.Forms.Padding(0);
            iconMoveEast.Name = "iconMoveEast";
            iconMoveEast.Padding = new System.Windows.Forms.Padding(1);
            iconMoveEast.ReadOnly = false;
            iconMoveEast.Size = new System.Drawing.Size(22, 26);
            iconMoveEast.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconMoveEast.TabIndex = 4;
            iconMoveEast.MouseDown += IconMoveEastMouseDown;
            iconMoveEast.MouseUp += IconMouseUp;
            // 
            // labelStatus
            // 
            labelStatus.BackColorMask = System.Drawing.Color.Empty;
            labelStatus.BackColorMaskAngle = 70F;
            labelStatus.BorderColor = System.Drawing.Color.Red;
            labelStatus.BorderRadius = 0U;
            labelStatus.BorderSize = 1U;
            labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            labelStatus.DoubleBuffered = true;
            labelStatus.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            labelStatus.Image = null;
            labelStatus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelStatus.ImageColorMask = System.Drawing.Color.Empty;
            labelStatus.ImagePaddingBottom = -1;
            labelStatus.ImageSize = new System.Drawing.Size(44, 44);
            labelStatus.IsCheckable = false;
            labelStatus.Location = new System.Drawing.Point(4, 36);
            labelStatus.Margin = new System.Windows.Forms.Padding(4, 0, 3, 2);
            labelStatus.Name = "labelStatus";
            labelStatus.Padding = new System.Windows.Forms.Padding(1);
            labelStatus.ReadOnly = true;
            labelStatus.ShowLabel = IconLabelPlus.ShowLabelEnum.Automatic;
            labelStatus.Size = new System.Drawing.Size(58, 25);
            labelStatus.TabIndex = 18;
            labelStatus.Text = "Mode";
            // 
            // labelAz
            // 
            labelAz.BackColorMask = System.Drawing.Color.Empty;
            labelAz.BackColorMaskAngle = 70F;
            labelAz.BorderColor = System.Drawing.Color.Red;
            labelAz.BorderRadius = 0U;
            labelAz.BorderSize = 1U;
            labelAz.Dock = System.Windows.Forms.DockStyle.Fill;
            labelAz.DoubleBuffered = true;
            labelAz.Font = new System.Drawing.Font("Arial", 7.5F);
            labelAz.Image = null;
            labelAz.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelAz.ImageColorMask = System.Drawing.Color.Empty;
            labelAz.ImagePaddingBottom = -1;
            labelAz.ImageSize = new System.Drawing.Size(44, 44);
            labelAz.IsCheckable = false;
            labelAz.Location = new System.Drawing.Point(4, 90);
            labelAz.Margin = new System.Windows.Forms.Padding(4, 0, 3, 3);
            labelAz.Name = "labelAz";
            labelAz.Padding = new System.Windows.Forms.Padding(1);
            labelAz.ReadOnly = true;
            labelAz.ShowLabel = IconLabelPlus.ShowLabelEnum.Automatic;
            labelAz.Size = new System.Drawing.Size(58, 26);
            labelAz.TabIndex = 14;
            labelAz.Text = "Position";
            // 
            // labelAlt
            // 
            labelAlt.BackColorMask = System.Drawing.Color.Empty;
            labelAlt.BackColorMaskAngle = 70F;
            labelAlt.BorderColor = System.Drawing.Color.Red;
            labelAlt.BorderRadius = 0U;
            labelAlt.BorderSize = 1U;
            labelAlt.Dock = System.Windows.Forms.DockStyle.Fill;
            labelAlt.DoubleBuffered = true;
            labelAlt.Font = new System.Drawing.Font("Arial", 7.5F);
            labelAlt.Image = null;
            labelAlt.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelAlt.ImageColorMask = System.Drawing.Color.Empty;
            labelAlt.ImagePaddingBottom = -1;
            labelAlt.ImageSize = new System.Drawing.Size(44, 44);
            labelAlt.IsCheckable = false;
            labelAlt.Location = new System.Drawing.Point(65, 90);
            labelAlt.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            labelAlt.Name = "labelAlt";
            labelAlt.Padding = new System.Windows.Forms.Padding(1);
            labelAlt.ReadOnly = true;
            labelAlt.ShowLabel = IconLabelPlus.ShowLabelEnum.Automatic;
            labelAlt.Size = new System.Drawing.Size(62, 26);
            labelAlt.TabIndex = 16;
            labelAlt.Text = "Position";
            // 
            // labelDEC
            // 
            labelDEC.BackColorMask = System.Drawing.Color.Empty;
            labelDEC.BackColorMaskAngle = 70F;
            labelDEC.BorderColor = System.Drawing.Color.Red;
            labelDEC.BorderRadius = 0U;
            labelDEC.BorderSize = 1U;
            labelDEC.Dock = System.Windows.Forms.DockStyle.Fill;
            labelDEC.DoubleBuffered = true;
            labelDEC.Font = new System.Drawing.Font("Arial", 7.5F);
            labelDEC.Image = null;
            labelDEC.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelDEC.ImageColorMask = System.Drawing.Color.Empty;
            labelDEC.ImagePaddingBottom = -1;
            labelDEC.ImageSize = new System.Drawing.Size(44, 44);
            labelDEC.IsCheckable = false;
            labelDEC.Location = new System.Drawing.Point(65, 63);
            labelDEC.Margin = new System.Windows.Forms.Padding(0, 0, 3, 2);
            labelDEC.Name = "labelDEC";
            labelDEC.Padding = new System.Windows.Forms.Padding(1);
            labelDEC.ReadOnly = true;
            labelDEC.ShowLabel = IconLabelPlus.ShowLabelEnum.Automatic;
            labelDEC.Size = new System.Drawing.Size(62, 25);
            labelDEC.TabIndex = 15;
            labelDEC.Text = "Temperature";
            // 
            // labelRA
            // 
            labelRA.BackColorMask = System.Drawing.Color.Empty;
            labelRA.BackColorMaskAngle = 70F;
            labelRA.BorderColor = System.Drawing.Color.Red;
            labelRA.BorderRadius = 0U;
            labelRA.BorderSize = 1U;
            labelRA.Dock = System.Windows.Forms.DockStyle.Fill;
            labelRA.DoubleBuffered = true;
            labelRA.Font = new System.Drawing.Font("Arial", 7.5F);
            labelRA.Image = null;
            labelRA.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelRA.ImageColorMask = System.Drawing.Color.Empty;
            labelRA.ImagePaddingBottom = -1;
            labelRA.ImageSize = new System.Drawing.Size(44, 44);
            labelRA.IsCheckable = false;
            labelRA.Location = new System.Drawing.Point(4, 63);
            labelRA.Margin = new System.Windows.Forms.Padding(4, 0, 3, 2);
            labelRA.Name = "labelRA";
            labelRA.Padding = new System.Windows.Forms.Padding(1);
            labelRA.ReadOnly = true;
            labelRA.ShowLabel = IconLabelPlus.ShowLabelEnum.Automatic;
            labelRA.Size = new System.Drawing.Size(58, 25);
            labelRA.TabIndex = 13;
            labelRA.Text = "Position";
            // 
            // iconLabelPlus2
            // 
            iconLabelPlus2.BackColorMask = System.Drawing.Color.Empty;
            iconLabelPlus2.BackColorMaskAngle = 70F;
            iconLabelPlus2.BorderColor = System.Drawing.Color.Red;
            iconLabelPlus2.BorderRadius = 0U;
            iconLabelPlus2.BorderSize = 1U;
            iconLabelPlus2.Controls.Add(labelSpeed);
            iconLabelPlus2.Controls.Add(tableLayoutPanel2);
            iconLabelPlus2.Dock = System.Windows.Forms.DockStyle.Fill;
            iconLabelPlus2.DoubleBuffered = true;
            iconLabelPlus2.Font = new System.Drawing.Font("Arial Narrow", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            iconLabelPlus2.Image = null;
            iconLabelPlus2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconLabelPlus2.ImageColorMask = System.Drawing.Color.Empty;
            iconLabelPlus2.ImagePaddingBottom = 0;
            iconLabelPlus2.ImageSize = new System.Drawing.Size(44, 44);
            iconLabelPlus2.IsCheckable = false;
            iconLabelPlus2.Location = new System.Drawing.Point(65, 36);
            iconLabelPlus2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 2);
            iconLabelPlus2.Name = "iconLabelPlus2";
            iconLabelPlus2.Padding = new System.Windows.Forms.Padding(1);
            iconLabelPlus2.ReadOnly = false;
            iconLabelPlus2.ShowLabel = IconLabelPlus.ShowLabelEnum.Never;
            iconLabelPlus2.Size = new System.Drawing.Size(62, 25);
            iconLabelPlus2.TabIndex = 19;
            iconLabelPlus2.Text = "iconLabelPlus2";
            // 
            // labelSpeed
            // 
            labelSpeed.BackColorMask = System.Drawing.Color.Empty;
            labelSpeed.BackColorMaskAngle = 70F;
            labelSpeed.BorderColor = System.Drawing.Color.Red;
            labelSpeed.BorderRadius = 0U;
            labelSpeed.BorderSize = 0U;
            labelSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            labelSpeed.DoubleBuffered = true;
            labelSpeed.Font = new System.Drawing.Font("Arial Narrow", 7.5F);
            labelSpeed.Image = null;
            labelSpeed.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelSpeed.ImageColorMask = System.Drawing.Color.Empty;
            labelSpeed.ImagePaddingBottom = -1;
            labelSpeed.ImageSize = new System.Drawing.Size(44, 44);
            labelSpeed.IsCheckable = false;
            labelSpeed.Location = new System.Drawing.Point(1, 1);
            labelSpeed.Margin = new System.Windows.Forms.Padding(0);
            labelSpeed.Name = "labelSpeed";
            labelSpeed.Padding = new System.Windows.Forms.Padding(1);
            labelSpeed.ReadOnly = true;
            labelSpeed.ShowLabel = IconLabelPlus.ShowLabelEnum.Automatic;
            labelSpeed.Size = new System.Drawing.Size(46, 23);
            labelSpeed.TabIndex = 19;
            labelSpeed.Text = "Speed";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(iconPlus, 0, 0);
            tableLayoutPanel2.Controls.Add(iconMinus, 0, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            tableLayoutPanel2.Location = new System.Drawing.Point(47, 1);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.55556F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.44444F));
            tableLayoutPanel2.Size = new System.Drawing.Size(14, 23);
            tableLayoutPanel2.TabIndex = 20;
            // 
            // iconPlus
            // 
            iconPlus.BackColorMask = System.Drawing.Color.Empty;
            iconPlus.BackColorMaskAngle = 70F;
            iconPlus.BorderColor = System.Drawing.Color.Red;
            iconPlus.BorderRadius = 0U;
            iconPlus.BorderSize = 0U;
            iconPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            iconPlus.DoubleBuffered = true;
            iconPlus.Image = ObbeDex.Controls.Properties.Resources.LensUp2;
            iconPlus.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            iconPlus.ImageColorMask = System.Drawing.Color.Empty;
            iconPlus.ImagePaddingBottom = -1;
            iconPlus.ImageSize = new System.Drawing.Size(12, 8);
            iconPlus.IsCheckable = false;
            iconPlus.Location = new System.Drawing.Point(0, 0);
            iconPlus.Margin = new System.Windows.Forms.Padding(0);
            iconPlus.Name = "iconPlus";
            iconPlus.Padding = new System.Windows.Forms.Padding(1);
            iconPlus.ReadOnly = false;
            iconPlus.Size = new System.Drawing.Size(14, 12);
            iconPlus.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconPlus.TabIndex = 1;
            iconPlus.Click += iconPlus_Click;
            iconPlus.DoubleClick += iconPlus_Click;
            // 
            // iconMinus
            // 
            iconMinus.BackColorMask = System.Drawing.Color.Empty;
            iconMinus.BackColorMaskAngle = 70F;
            iconMinus.BorderColor = System.Drawing.Color.Red;
            iconMinus.BorderRadius = 0U;
            iconMinus.BorderSize = 0U;
            iconMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            iconMinus.DoubleBuffered = true;
            iconMinus.Image = ObbeDex.Controls.Properties.Resources.LensDown2;
            iconMinus.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            iconMinus.ImageColorMask = System.Drawing.Color.Empty;
            iconMinus.ImagePaddingBottom = -1;
            iconMinus.ImageSize = new System.Drawing.Size(12, 8);
            iconMinus.IsCheckable = false;
            iconMinus.Location = new System.Drawing.Point(0, 12);
            iconMinus.Margin = new System.Windows.Forms.Padding(0);
            iconMinus.Name = "iconMinus";
            iconMinus.Padding = new System.Windows.Forms.Padding(1);
            iconMinus.ReadOnly = false;
            iconMinus.Size = new System.Drawing.Size(14, 11);
            iconMinus.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconMinus.TabIndex = 1;
            iconMinus.Click += iconMinus_Click;
            iconMinus.DoubleClick += iconMinus_Click;
            // 
            // TelescopeControlCenter
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panel1);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "TelescopeControlCenter";
            Size = new System.Drawing.Size(200, 119);
            panel1.ResumeLayout(false);
            tableLayoutPanel6.ResumeLayout(false);
            iconLabelPlus1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            iconLabelPlus2.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        private IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private IconLabelPlus labelRA;
        private TelescopeConnectControl telescopeConnectControl1;
        private IconLabelPlus labelDEC;
        private IconLabelPlus labelAz;
        private IconLabelPlus labelAlt;
        private IconLabelPlus iconLabelPlus1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private IconPlus iconStop;
        private IconPlus iconMoveNorth;
        private IconPlus iconMoveWest;
        private IconPlus iconMoveSouth;
        private IconPlus iconMoveEast;
        private IconLabelPlus labelSpeed;
        private IconLabelPlus labelStatus;
        private IconLabelPlus iconLabelPlus2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private IconPlus iconPlus;
        private IconPlus iconMinus;
        private IconPlus iconPlus4;
        private IconPlus iconPlus3;

        #endregion
        /// <summary>
        /// Written on the UI thread by Slew, IconMouseUp, ResetToBlank and Dispose, and polled by
        /// the slew worker thread to learn when the button is released.
        /// </summary>
        private volatile bool _mouseDown;


        /// <summary>
        /// Shared by all five buttons. It clears the flag and sends Stop with speed 1 at once; the
        /// worker thread then sends a second Stop after its 100 ms wait.
        /// </summary>
        private void IconMouseUp(object sender, MouseEventArgs e) {
            // Shared by all five buttons, so releasing any of them clears the one flag that every
            // slew worker polls.
            _mouseDown = false;
            MessageBus<TelescopePerformSlewArgs>.Instance.SendMessage(this, new TelescopePerformSlewArgs(TelescopeSlewEnum.Stop, 1));
        }

        /// <summary>
        /// The flag is raised before the thread starts, so the wait loop cannot see a stale false
        /// and end at once. The speed is read when the worker sends its message.
        /// </summary>
        private void Slew(TelescopeSlewEnum direction) {
            _mouseDown = true;
            // Each press creates a fresh thread that is not stored anywhere. It is a foreground
            // thread by default, so it keeps running until its finally block has sent the closing
            // Stop.
            var thread = new Thread(delegate() {
                // The name carries the direction, for example "Slew(North)", which makes the
                // worker identifiable in a debugger's thread list.
                Thread.CurrentThread.Name = string.Format("Slew({0})", direction);
                try {
                    // SlewSpeed is read here on the worker thread. For example, pressing North at
                    // speed 15 sends North with 15, and a later speed change does not alter this
                    // slew.
                    MessageBus<TelescopePerformSlewArgs>.Instance.SendMessage(this, new TelescopePerformSlewArgs(direction, SlewSpeed));
                    while (_mouseDown) Thread.Sleep(1);
                }
                catch (Exception ex) {
                    // Exceptions from the send or the wait loop are logged and not rethrown. An
                    // unhandled exception on a thread would otherwise end the process.
                    Logger.LogError(ex);
                }
                finally {
                    // The finally block runs even if sending the slew threw, so a Stop is always
                    // sent after a press ends or fails.
                    Thread.Sleep(100);
                    // The closing Stop uses speed 1, the same value IconMouseUp sends.
                    MessageBus<TelescopePerformSlewArgs>.Instance.SendMessage(this, new TelescopePerformSlewArgs(TelescopeSlewEnum.Stop, 1));
                }
            });
            // Start returns at once, so the mouse-down handler does not block the UI thread while
            // the button is held.
            thread.Start();
        }

        /// <summary>
        /// The MouseEventArgs is not inspected, so any mouse button starts a slew. The matching
        /// release goes to IconMouseUp, which was wired to the same button.
        /// </summary>
        private void IconMoveNorthMouseDown(object sender, MouseEventArgs e) {
            Slew(TelescopeSlewEnum.North);
        }

        /// <summary>
        /// Same pattern as North: the direction value is the only difference between the four
        /// handlers.
        /// </summary>
        private void IconMoveSouthMouseDown(object sender, MouseEventArgs e) {
            Slew(TelescopeSlewEnum.South);
        }

        /// <summary>
        /// Same pattern as North, sending East.
        /// </summary>
        private void IconMoveEastMouseDown(object sender, MouseEventArgs e) {
            Slew(TelescopeSlewEnum.East);
        }

        /// <summary>
        /// Same pattern as North, sending West.
        /// </summary>
        private void IconMoveWestMouseDown(object sender, MouseEventArgs e) {
            Slew(TelescopeSlewEnum.West);
        }

        /// <summary>
        /// Stop goes through the same press-and-hold path, so one press sends Stop on mouse-down
        /// and again on mouse-up and after the worker's delay.
        /// </summary>
        private void IconStopMouseDown(object sender, MouseEventArgs e) {
            Slew(TelescopeSlewEnum.Stop);
        }

        /// <summary>
        /// Steps are larger at higher speeds: 9 goes to 10, 10 goes to 15, 25 goes to 50, and 75
        /// goes to 100. From 100, adding 25 gives 125, which the setter clamps back to 100.
        /// </summary>
        private void iconPlus_Click(object sender, EventArgs e) {
            // The thresholds are checked from the highest down, so exactly 25 takes the +25 branch
            // (25 to 50) and exactly 10 takes the +5 branch (10 to 15).
            if (SlewSpeed >= 25)
                SlewSpeed += 25;
            else if (SlewSpeed >= 10)
                SlewSpeed += 5;
            else
                SlewSpeed += 1;
        }

        /// <summary>
        /// This mirrors the plus steps on the way down: 100, 75, 50, 25, 20, 15, 10, 9 and so on
        /// down to 1, where 0 is clamped to 1. Because the thresholds differ, 26 drops straight to
        /// 1.
        /// </summary>
        private void iconMinus_Click(object sender, EventArgs e) {
            // The thresholds are checked from the lowest up, so exactly 10 takes the -1 branch (10
            // to 9) and exactly 25 takes the -5 branch (25 to 20). At 1 the result is 0, which the
            // setter stores as 1.
            if (SlewSpeed <= 10)
                SlewSpeed -= 1;
            else if (SlewSpeed <= 25)
                SlewSpeed -= 5;
            else 
                SlewSpeed -= 25;

        }
    }
}
