/*
 * Shows a focuser's position and temperature and turns held mouse presses on eight step icons into
 * repeated position messages on a message bus. All focuser traffic goes through MessageBus
 * singletons: the constructor subscribes to state and property messages and asks for the absolute
 * or relative mode, and Dispose unsubscribes. Incoming messages are applied through DoInUiThread.
 * A Connected state enables the movement and stop icons. A Disconnected state, or any property
 * message arriving while IsConnected is false, blanks the panel through ResetToBlank. Movement
 * runs on its own thread and stops when a mouse-up clears the shared _mouseDown flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeDex.Basics;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.Properties;

namespace ObbeDex.Controls.Centers
{
    public partial class FocuserControlCenter : UserControl
    {
        /// <summary>
        /// Serialises the body of the state handler, which is the only code that takes this lock.
        /// </summary>
        private object _locker = new object();

        public FocuserControlCenter()
        {
            InitializeComponent();
            InitializeText();
            // Runs after InitializeComponent so the controls it blanks already exist; it also
            // starts IsConnected at false, so property messages are dropped until a Connected
            // state arrives.
            ResetToBlank();

            MessageBus<FocuserStateChangedArgs>.Instance.MessageRecieved += FocuserStateChangedOnMessageRecieved;
            MessageBus<FocuserPropertyChangedArgs>.Instance.MessageRecieved += FocuserPropertyChangedOnMessageRecieved;

            // Sends an IsAbsolute action with an empty argument; any answer comes back as an
            // IsAbsolute property message, handled in FocuserPropertyChangedOnMessageRecieved.
            MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this,
                                                                       new FocuserPerformActionArgs(
                                                                           FocuserActionEnum.IsAbsolute, ""));
            // The Near and Far handlers index entries 0 to 3, so the list needs at least four
            // values; Near icons use them negated.
            _steps = new List<int> { 1, 10, 100, 500 };
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribed before the disposing check so the static bus instances stop holding and
            // calling this control whenever Dispose runs.
            MessageBus<FocuserStateChangedArgs>.Instance.MessageRecieved -= FocuserStateChangedOnMessageRecieved;
            MessageBus<FocuserPropertyChangedArgs>.Instance.MessageRecieved -= FocuserPropertyChangedOnMessageRecieved;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeText()
        {
            labelPosition.Text = SystemText.Label_Position;
            labelTemperature.Text = SystemText.Label_Temperature;
        }

        private void ResetToBlank()
        {
            IsConnected = false;

            labelPosition.ImageFromText("");
            labelTemperature.ImageFromText("");
            iconLabelDelta.ImageFromText("");

            iconNear1.Enabled = false;
            iconNear2.Enabled = false;
            iconNear3.Enabled = false;
            iconNear4.Enabled = false;

            btnStop.Enabled = false;

            iconFar1.Enabled = false;
            iconFar2.Enabled = false;
            iconFar3.Enabled = false;
            iconFar4.Enabled = false;

            // The reset icon stays hidden until, while connected, an IsAbsolute property arrives
            // whose value is not "True".
            iconReset.Visible = false;
        }

        private bool IsAbsolute
        {
            get; set;
        }

        private bool IsConnected
        {
            get; set;
        }

        private void FocuserStateChangedOnMessageRecieved(object sender,
                                                          MessageBusEventArgs<FocuserStateChangedArgs> e)
        {
            this.DoInUiThread(() =>
            {
                lock (_locker)
                {
                    // Checked inside the queued action because the message may be queued before
                    // disposal and run after it.
                    if (IsDisposed || Disposing)
                    {
                        return;
                    }

                    if (ParentForm != null)
                    {
                        // Any state message raises the parent form, whether Connected,
                        // Disconnected or another state.
                        ParentForm.BringToFront();
                    }
                    // States other than Connected and Disconnected change nothing beyond bringing
                    // the form forward.
                    switch (e.Message.State)
                    {
                        case FocuserStateEnum.Connected:
                            // Setting this lets later property messages update the labels; the
                            // reset icon's visibility is left to the IsAbsolute property.
                            IsConnected = true;

                            iconNear1.Enabled = true;
                            iconNear2.Enabled = true;
                            iconNear3.Enabled = true;
                            iconNear4.Enabled = true;

                            btnStop.Enabled = true;

                            iconFar1.Enabled = true;
                            iconFar2.Enabled = true;
                            iconFar3.Enabled = true;
                            iconFar4.Enabled = true;


                            break;

                        case FocuserStateEnum.Disconnected:
                            ResetToBlank();
                            break;
                    }
                }
            });
        }

        private void FocuserPropertyChangedOnMessageRecieved(object sender,
                                                             MessageBusEventArgs<FocuserPropertyChangedArgs> e)
        {
            this.DoInUiThread(() =>
            {
                // Unlike the state handler, this path takes no lock and has no disposal check.
                if (!IsConnected)
                {
                    ResetToBlank();
                    return;
                }
                switch (e.Message.Property)
                {
                    case FocuserPropertyEnum.Position:
                        labelPosition.ImageFromText(e.Message.NewStringValue, 20);
                        break;

                    case FocuserPropertyEnum.Temperature:
                        labelTemperature.ImageFromText(e.Message.NewStringValue, 20);
                        break;

                    case FocuserPropertyEnum.IsAbsolute:
                        // bool.TrueString is "True" and string.Equals is ordinal and
                        // case-sensitive, so "True" means absolute, while "true", "False" or an
                        // empty string mean relative.
                        IsAbsolute = e.Message.NewStringValue.Equals(bool.TrueString);
                        // The mode replaces the position label's caption; position values arrive
                        // separately through ImageFromText.
                        labelPosition.Text = IsAbsolute ? SystemText.Label_FocuserAbsolute : SystemText.Label_FocuserRelative;
                        iconReset.Visible = !IsAbsolute;
                        break;
                }
            });
        }

        private void IconMouseDown(object sender, MouseEventArgs e)
        {
            _mouseDown = true;
        }

        private bool _mouseDown;

        /// <summary>
        /// Incremented by each MoveFocus call so only the most recent movement thread keeps looping.
        /// </summary>
        private volatile int _moveGeneration;

        /// <summary>
        /// steps is a signed count taken from _steps, for example -500 for Near4 or 10 for Far2.
        /// </summary>
        private void MoveFocus(int steps)
        {
            // Set before the thread starts so the loop's while check sees true until the mouse-up
            // handler clears it.
            _mouseDown = true;
            var generation = ++_moveGeneration;
            var thread = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    // The do-while always sends at least one message, so a quick click sends once.
                    // Holding the icon sends the same signed count about every 50 ms; holding Far3
                    // for 200 ms sends "100" around four or five times.
                    do
                    {
                        // Invariant culture limits the text to an optional minus sign and ASCII
                        // digits, whatever the UI locale.
                        MessageBus<FocuserPropertySetArgs>.Instance.SendMessage(this,
                                                                                new FocuserPropertySetArgs(
                                                                                    FocuserPropertyEnum.Move,
                                                                                    steps.ToString(
                                                                                        System.Globalization.
                                                                                            CultureInfo.
                                                                                            InvariantCulture)));
                        System.Threading.Thread.Sleep(50);
                    } while (_mouseDown && generation == _moveGeneration);
                }
                catch (Exception exception)
                {
                    // An exception is logged and ends this thread's loop; nothing is shown to the
                    // user.
                    Logger.LogError(exception);
                }
            }));

            thread.Start();
        }

        private void IconMoveMouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag ends the movement loop at its next check, within about 50 ms and
            // after that iteration's message.
            _mouseDown = false;
        }

        private void IconMoveLeave(object sender, EventArgs e)
        {
            // Clears the step preview set by the matching MouseEnter handler.
            iconLabelDelta.ImageFromText("");
        }

        private void DisplayMoveStep(int steps)
        {
            // Non-negative values get an explicit plus and negatives already carry their minus, so
            // 100 shows "+100" and -10 shows "-10".
            iconLabelDelta.ImageFromText(string.Format("{0}{1}", (steps < 0 ? "" : "+"), steps), 20);
        }

        private void IconNear4MouseEnter(object sender, EventArgs e)
        {
            // Near icons negate the step, so Near4 previews -500 and Near1 previews -1; Far icons
            // use the same entries unchanged.
            DisplayMoveStep(-_steps[3]);
        }

        private void IconMouseDownNear4(object sender, MouseEventArgs e)
        {
            MoveFocus(-_steps[3]);
        }

        private void IconNear3MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(-_steps[2]);
        }

        private void IconMouseDownNear3(object sender, MouseEventArgs e)
        {
            MoveFocus(-_steps[2]);
        }

        private void IconNear2MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(-_steps[1]);
        }

        private void IconMouseDownNear2(object sender, MouseEventArgs e)
        {
            MoveFocus(-_steps[1]);
        }

        private void IconNear1MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(-_steps[0]);
        }

        private void IconMouseDownNear1(object sender, MouseEventArgs e)
        {
            MoveFocus(-_steps[0]);
        }

        private void IconFar1MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(_steps[0]);
        }

        private void IconMouseDownFar1(object sender, MouseEventArgs e)
        {
            MoveFocus(_steps[0]);
        }

        private void IconFar2MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(_steps[1]);
        }

        private void IconMouseDownFar2(object sender, MouseEventArgs e)
        {
            MoveFocus(_steps[1]);
        }

        private void IconFar3MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(_steps[2]);
        }

        private void IconMouseDownFar3(object sender, MouseEventArgs e)
        {
            MoveFocus(_steps[2]);
        }

        private void IconFar4MouseEnter(object sender, EventArgs e)
        {
            DisplayMoveStep(_steps[3]);
        }

        private void IconMouseDownFar4(object sender, MouseEventArgs e)
        {
            MoveFocus(_steps[3]);
        }

        private void BtnStopClick(object sender, EventArgs e)
        {
            // Wired to both Click and DoubleClick, so a double click may send Halt more than once;
            // the send runs through DoInBackgroundThread rather than on the UI thread.
            this.DoInBackgroundThread(() =>
            {
                var args = new FocuserPerformActionArgs(FocuserActionEnum.Halt, "");
                MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, args);
            });
        }

        private void BtnStopMouseEnter(object sender, EventArgs e)
        {
            iconLabelDelta.ImageFromText("halt", 20);
        }

        private void BtnStopMouseLeave(object sender, EventArgs e)
        {
            iconLabelDelta.ImageFromText("", 20);
        }

        private List<int> _steps;

        private void LabelPositionClick(object sender, EventArgs e)
        {
            // Sends the same ResetRelativePosition action as IconResetClick; the position label is wired to both
            // Click and DoubleClick.
            MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(FocuserActionEnum.ResetRelativePosition, ""));
        }

        private void IconResetClick(object sender, EventArgs e)
        {
            // iconReset is visible only for relative focusers, yet it sends the same ResetRelativePosition action
            // as the position label.
            MessageBus<FocuserPerformActionArgs>.Instance.SendMessage(this, new FocuserPerformActionArgs(
                                                                                FocuserActionEnum.ResetRelativePosition, ""));
        }
    }
}
