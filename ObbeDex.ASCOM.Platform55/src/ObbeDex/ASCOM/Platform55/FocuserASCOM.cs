/*
 * Wraps an ASCOM focuser driver in one of two modes, chosen once at Connect. In absolute mode a 25
 * ms timer polls the driver's position, and IsMoving is inferred from whether it changed. In
 * relative mode the position is a local count of the steps issued. The timer also reads the
 * temperature at most once a minute while the focuser is still. The private setters publish every
 * change on the message bus. Moves turn the driver's temperature compensation off for their
 * duration and restore it afterwards.
 */
using System;
using System.Globalization;
using System.Threading;
using ASCOM.DriverAccess;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using Timer = System.Timers.Timer;

namespace ObbeDex.ASCOM.Platform55
{
    /// <summary>
    /// Polling focuser adapter: a 25 ms timer mirrors driver state into fields and broadcasts
    /// changes on the message bus. The timer starts at construction, before any driver is
    /// connected.
    /// </summary>
    public class FocuserASCOM : IFocuserProvider
    {
        #region Instance Variables
        /// <summary>
        /// Starts at 0, so a first reading of exactly 0 is never broadcast.
        /// </summary>
        private double _temperature;
        private int _position;
        /// <summary>
        /// Sum of the steps issued in relative mode since connect or reset; it is never read from
        /// the driver.
        /// </summary>
        private int _relativePosition;
        /// <summary>
        /// Derived from consecutive polls in the Position setter, not from the driver.
        /// </summary>
        private bool _isMoving;
       
        private Focuser Focuser { get; set; }
        private bool JustConnected { get; set; }
        #endregion Instance Variables

        #region Timer initialize and dispose
        private readonly Timer _alivePropertiesUpdateTimer = new Timer(25);
        /// <summary>
        /// MinValue makes the first connected tick read the temperature at once.
        /// </summary>
        private DateTime _nextTemperatureReading = DateTime.MinValue; //read once every minute
        private readonly object _timerLock = new object();
        private bool _disposed;

        public FocuserASCOM()
        {
            _alivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;
            _alivePropertiesUpdateTimer.Start();
        }

        /// <summary>
        /// Same order as the filter wheel: the flag is set under the lock first, so an in-flight
        /// tick cannot restart the timer. Only then are the handler, the timer and the driver
        /// released.
        /// </summary>
        public void Dispose()
        {
            lock (_timerLock)
            {
                _disposed = true;
                _alivePropertiesUpdateTimer.Stop();
            }
            _alivePropertiesUpdateTimer.Elapsed -= AlivePropertiesUpdateTimerOnElapsed;
            _alivePropertiesUpdateTimer.Dispose();
            Disconnect();
        }
        #endregion

        #region Connect / Disconect
        /// <summary>
        /// Always disconnects first; an empty name only disconnects. Focuser is assigned only after
        /// Link is set, so a failed link leaves it null.
        /// </summary>
        public void Connect(string drivername)
        {
            Disconnect();

            if (string.IsNullOrEmpty(drivername))
                return;

            try
            {
                Focuser = new Focuser(drivername)
                              {
                                  Link = true
                              };

                MessageBus<FocuserStateChangedArgs>.Instance.SendMessage(
                    this,
                    new FocuserStateChangedArgs(FocuserStateEnum.Connected, drivername));

                // Together with the assignment of 0 below, this makes RelativePosition broadcast
                // "0" even when the count is already 0; the setter then clears the flag.
                JustConnected = true;
                RelativePosition = 0;
                // Mode is fixed for the whole connection; later changes from the driver are
                // ignored.
                IsAbsolute = Focuser.Absolute; // read this once to see what modus to use, no going back .....

                // Sent as "True" or "False".
                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new FocuserPropertyChangedArgs(
                       FocuserPropertyEnum.IsAbsolute,
                       IsAbsolute.ToString(CultureInfo.InvariantCulture)));
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Resolves to the static chooser on the Focuser type, so the null left by Disconnect does
        /// no harm.
        /// </summary>
        public string Choose(string drivername)
        {
            Disconnect();
            return Focuser.Choose(drivername);
        }

        /// <summary>
        /// Halts any move before unlinking.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (IsConnected)
                {
                    Focuser.Halt();
                    Focuser.Link = false;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                // Always cleared, even when unlinking throws, so IsConnected reads false
                // afterwards.
                Focuser = null;
            }
        }
        #endregion  
     
        #region Alive timer alive properties
        private void AlivePropertiesUpdateTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // Stopped while working and restarted in finally so ticks never overlap, even when
                // a driver call is slow or throws.
                _alivePropertiesUpdateTimer.Stop();

                if (IsConnected)
                {
                    int temperatureInt;
                    // An unparsable result, such as "Not Implemented.", leaves 0, which is then
                    // not published as the position.
                    var positionRead = int.TryParse(GetPropertyNoThrow(() => Focuser.Position), out temperatureInt);

                    // read temperature
                    if (DateTime.Now > _nextTemperatureReading && !IsMoving)
                    {
                        double temperature;
                        double.TryParse(GetPropertyNoThrow(() => Focuser.Temperature), out temperature);
                        // The next read waits at least one minute of wall-clock time, however many
                        // ticks pass.
                        _nextTemperatureReading = DateTime.Now.AddMinutes(1);
                        Temperature = temperature;
                    }

                    //set the properties
                    if (IsAbsolute)
                    {
                        if (positionRead)
                            Position = temperatureInt;
                    }
                    else
                        RelativePosition = RelativePosition;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                lock (_timerLock)
                {
                    if (!_disposed)
                        _alivePropertiesUpdateTimer.Start();
                }
            }
        }

        /// <summary>
        /// Any exception, including a null result's ToString, becomes the fixed fallback text,
        /// which no numeric parse accepts.
        /// </summary>
        private static string GetPropertyNoThrow<TResult>(Func<TResult> property)
        {
            string result;

            try
            {
                result = property().ToString();
            }
            catch (Exception)
            {
                result = "Not Implemented.";
            }

            return result;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The driver's Link is treated as the connection state; a throwing getter counts as
        /// disconnected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    return Focuser != null && Focuser.Link;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool IsCameraLens
        {
            get { return false; }
        }

        public bool IsAbsolute { get; private set; }
        public bool IsSupportMoving { get; private set; }

         /// <summary>
         /// Exact comparison, so any change is sent, rounded to one decimal: 12.34 becomes "12.3".
         /// </summary>
         public double Temperature
        {
            get { return _temperature; }
            private set
            {
                if (_temperature.Equals(value))
                    return;

                _temperature = value;

                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new FocuserPropertyChangedArgs(
                        FocuserPropertyEnum.Temperature,
                        Temperature.ToString("0.0")));
            }
        }

        public int Position
        {
            get { return _position; }
            private set
            {
                // Moving means the polled position changed since the previous tick, so IsMoving
                // clears one tick (about 25 ms) after the position settles.
                IsMoving = !(_position == value);

                if (_position.Equals(value))
                    return;

                _position = value;

                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new FocuserPropertyChangedArgs(
                        FocuserPropertyEnum.Position,
                        Position.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Changed only by Connect, MoveRelative, ResetRelativePosition and the timer's
        /// reassignment.
        /// </summary>
        private int RelativePosition
        {
            get { return _relativePosition; }
            set
            {
                // JustConnected forces one broadcast even when the value equals the current one.
                if (_relativePosition.Equals(value) && !JustConnected)
                    return;

                JustConnected = false;
                _relativePosition = value;

                // Uses the same Position property key as absolute mode, so listeners see a single
                // position stream.
                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(
                 this,
                 new FocuserPropertyChangedArgs(
                     FocuserPropertyEnum.Position,
                     RelativePosition.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Only stores the value; no message is sent for it.
        /// </summary>
        public bool IsMoving
        {
            get { return _isMoving; }
            private set
            {
                if (_isMoving == value)
                    return;

                _isMoving = value;
            }
        }

        public int MaxStepPerMove
        {
            get { return 0; }
        }
        #endregion Properties

        #region Move Methods
        /// <summary>
        /// Steps is a signed delta in both modes; the branch follows the mode fixed at Connect.
        /// </summary>
        public void Move(int steps)
        {
            if (!IsConnected)
                return;

            if (IsAbsolute)
            {
                MoveAbsolute(steps);
                return;
            }

            MoveRelative(steps);
        }

        private void MoveAbsolute(int steps)
        {
            if (!IsConnected)
                return;

            if (!IsAbsolute)
                return;

            // A new move is ignored while the last poll saw the position change.
            if (IsMoving)
                return;

            DoWithTemperatureCompensationDisabled(() =>
            {
                // Converts a step delta to a clamped absolute target, e.g. 9900 plus 500 with
                // MaxStep 10000 gives 10000.
                var newPosition = Focuser.Position + steps;
                if (newPosition < 0)
                    newPosition = 0;
                if (newPosition > Focuser.MaxStep)
                    newPosition = Focuser.MaxStep;

                // Here the driver gets an absolute target, but in relative mode it gets a step
                // count.
                Focuser.Move(newPosition);
            });
        }

        /// <summary>
        /// Does nothing in absolute mode. The count is updated only after the driver accepts the
        /// move, and driver exceptions reach the caller.
        /// </summary>
        public void MoveRelative(int steps)
        {
            if (!IsConnected)
                return;


            if (IsAbsolute)
                return;

            DoWithTemperatureCompensationDisabled(() =>
            {
                Focuser.Move(steps);
                RelativePosition = RelativePosition + steps;
            });
        }

        private void DoWithTemperatureCompensationDisabled(Action action)
        {
            // Remembers whether compensation was on so it can be restored after the move, even if
            // the move throws.
            var origin = Focuser.TempCompAvailable && Focuser.TempComp;

            try
            {
                // Written only when compensation is available and on, so drivers without it never
                // receive a write.
                if (Focuser.TempCompAvailable && Focuser.TempComp)
                {
                    Focuser.TempComp = false;
                }

                action();
            }
            finally
            {
                // Restores only a changed value: on before, off during the move, then on again; if
                // it was off before, nothing is written.
                if (Focuser.TempCompAvailable && Focuser.TempComp != origin)
                {
                    Focuser.TempComp = origin;
                }
            }   
        }

        public void Goto(int position)
        {
        }

        /// <summary>
        /// Errors are logged, not thrown.
        /// </summary>
        public void Halt()
        {
            if (!IsConnected)
                return;

            try
            {
                Focuser.Halt();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        public void Configure()
        {
        }

        public void LogInfo(bool logToUi)
        {
        }

        /// <summary>
        /// Ignored in absolute mode; the reset broadcasts "0" only when the count was not already
        /// 0.
        /// </summary>
        public void ResetRelativePosition()
        {
            if (!IsAbsolute)
                RelativePosition = 0;
        }
        #endregion


    }
}
