/*
 * Drives an ASCOM Focuser through IFocuserProvider and publishes its state on the MessageBus
 * instead of having callers poll it. A 25 ms timer reads position on each tick and temperature
 * once a minute while idle, and property setters send a FocuserPropertyChangedArgs message only
 * when a value changes. IsMoving comes from whether two polled absolute positions differ. Moves
 * run with the driver's temperature compensation switched off and then restored. Dispose and the
 * timer handler share _timerLock, so a tick that ends after disposal does not restart the timer.
 */
using System;
using System.Globalization;
using System.Timers;
using ASCOM.DriverAccess;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.ASCOM.Platform60
{
    public class FocuserASCOM : IFocuserProvider
    {
        private double _temperature;
        private int _position;
        private int _relativePosition;
        private bool _isMoving;
        private global::ASCOM.DriverAccess.Focuser Focuser { get; set; }
        /// <summary>
        /// Set by Connect so that the following RelativePosition = 0 publishes even when the value
        /// is already 0; the first RelativePosition assignment clears it.
        /// </summary>
        private bool JustConnected { get; set; }

        /// <summary>
        /// The handler stops this timer on entry and restarts it in its finally block, so ticks
        /// never overlap and the real period is the handler's run time plus 25 ms.
        /// </summary>
        private readonly Timer _alivePropertiesUpdateTimer = new Timer(25);
        private DateTime _nextTemperatureReading = DateTime.MinValue;
        private readonly object _timerLock = new object();
        private bool _disposed;

        public FocuserASCOM()
        {
            _alivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;
            // Polling starts with no driver attached; ticks do nothing until IsConnected is true.
            _alivePropertiesUpdateTimer.Start();
        }

        public void Dispose()
        {
            // Setting _disposed under the lock means a tick finishing at the same moment sees it
            // and does not Start the disposed timer.
            lock (_timerLock)
            {
                _disposed = true;
                _alivePropertiesUpdateTimer.Stop();
                _alivePropertiesUpdateTimer.Dispose();
            }
            _alivePropertiesUpdateTimer.Elapsed -= AlivePropertiesUpdateTimerOnElapsed;
            Disconnect();
        }

        public void Connect(string drivername)
        {
            Disconnect();
            if (string.IsNullOrEmpty(drivername))
            {
                return;
            }
            try
            {
                // Creating the driver with Link set in the initializer connects in one step; any
                // failure here is logged to the UI and error log, not thrown.
                Focuser = new global::ASCOM.DriverAccess.Focuser(drivername) { Link = true };
                MessageBus<FocuserStateChangedArgs>.Instance.SendMessage(this,
                    new FocuserStateChangedArgs(FocuserStateEnum.Connected, drivername));
                // Must come before the RelativePosition assignment so that a position of 0 is
                // published for the new connection.
                JustConnected = true;
                RelativePosition = 0;
                IsAbsolute = Focuser.Absolute;
                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(this, new FocuserPropertyChangedArgs(FocuserPropertyEnum.IsAbsolute, IsAbsolute.ToString(CultureInfo.InvariantCulture)));
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }

        public string Choose(string drivername)
        {
            Disconnect();
            return global::ASCOM.DriverAccess.Focuser.Choose(drivername);
        }

        public void Disconnect()
        {
            try
            {
                if (IsConnected)
                {
                    // Halts before unlinking; Focuser is nulled in finally even if either call
                    // throws, so IsConnected is false afterwards.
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
                Focuser = null;
            }
        }

        private void AlivePropertiesUpdateTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            int position;
            double temperature;
            try
            {
                _alivePropertiesUpdateTimer.Stop();
                if (IsConnected)
                {
                    // A failed read turns into "Not Implemented.", which fails to parse and is
                    // not published as a position.
                    var positionRead = int.TryParse(GetPropertyNoThrow(() => Focuser.Position), out position);
                    // Temperature is skipped while moving; when read, TryParse leaves 0 on a
                    // failed read, and that 0 is stored like any reading.
                    if (DateTime.Now > _nextTemperatureReading && !IsMoving)
                    {
                        double.TryParse(GetPropertyNoThrow(() => Focuser.Temperature), out temperature);
                        _nextTemperatureReading = DateTime.Now.AddMinutes(1);
                        Temperature = temperature;
                    }
                    if (IsAbsolute)
                    {
                        if (positionRead)
                        {
                            // Only a parsed reading is assigned, and the Position setter also
                            // updates IsMoving.
                            Position = position;
                        }
                    }
                    else
                    {
                        // Self-assignment publishes only while JustConnected is still set;
                        // otherwise the setter returns because the value is unchanged.
                        RelativePosition = RelativePosition;
                    }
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
                    {
                        _alivePropertiesUpdateTimer.Start();
                    }
                }
            }
        }

        private static string GetPropertyNoThrow<TResult>(Func<TResult> property)
        {
            string s;
            try
            {
                s = property.Invoke().ToString();
            }
            catch (Exception)
            {
                // Any exception, or a null result failing on ToString, becomes this text, which
                // callers treat as an unparsable value.
                s = "Not Implemented.";
            }

            return s;
        }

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

        public bool IsCameraLens => false;

        public bool IsAbsolute { get; private set; }

        public bool IsSupportMoving { get; private set; }

        public double Temperature
        {
            get
            {
                return (_temperature);
            }
            private set
            {
                if (_temperature.Equals(value))
                {
                    return;
                }
                _temperature = value;
                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(this,
                    new FocuserPropertyChangedArgs(FocuserPropertyEnum.Temperature, Temperature.ToString("0.0")));
            }
        }

        public int Position
        {
            get { return _position; }
            private set
            {
                // Moving is true when this tick's position differs from the previous one: reads
                // 100 then 120 mean moving, and a second 120 means stopped. Relative focusers
                // never set Position, so for them IsMoving stays false.
                IsMoving = !_position.Equals(value);
                if (_position.Equals(value))
                {
                    return;
                }
                _position = value;
                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(this,
                    new FocuserPropertyChangedArgs(FocuserPropertyEnum.Position, Position.ToString(CultureInfo.InvariantCulture)));
            }
        }

        private int RelativePosition
        {
            get { return _relativePosition; }
            set
            {
                if (_relativePosition.Equals(value) && !JustConnected)
                {
                    return;
                }
                JustConnected = false;
                _relativePosition = value;
                // Sent under the same Position property as absolute readings, so listeners see one
                // position value for either kind of focuser.
                MessageBus<FocuserPropertyChangedArgs>.Instance.SendMessage(this,
                    new FocuserPropertyChangedArgs(FocuserPropertyEnum.Position, RelativePosition.ToString(CultureInfo.InvariantCulture)));
            }
        }

        public bool IsMoving
        {
            get { return _isMoving; }
            private set
            {
                if (_isMoving == value)
                {
                    return;
                }
                _isMoving = value;
            }
        }

        /// <summary>
        /// Reported as 0 whatever the driver allows.
        /// </summary>
        public int MaxStepPerMove => 0;

        public void Move(int steps)
        {
            if (!IsConnected)
            {
                return;
            }
            if (IsAbsolute)
            {
                MoveAbsolute(steps);
            }
            else
            {
                MoveRelative(steps);
            }
        }

        private void MoveAbsolute(int steps)
        {
            // A new move is refused while the last polled positions differed.
            if (!IsConnected || !IsAbsolute || IsMoving)
            {
                return;
            }
            DoWithTemperatureCompensationDisabled(() =>
            {
                // Clamps the target to the driver's range: at 50 with steps -80 it moves to 0, and
                // past MaxStep it moves to MaxStep.
                var newPosition = Focuser.Position + steps;
                if (newPosition < 0) newPosition = 0;
                if (newPosition > Focuser.MaxStep) newPosition = Focuser.MaxStep;
                Focuser.Move(newPosition);
            });
        }

        public void MoveRelative(int steps)
        {
            if (!IsConnected || IsAbsolute)
            {
                return;
            }
            DoWithTemperatureCompensationDisabled(() =>
            {
                Focuser.Move(steps);
                // Counted only after Focuser.Move returns without throwing.
                RelativePosition += steps;
            });
        }

        private void DoWithTemperatureCompensationDisabled(
            Action action)
        {
            // Records whether compensation was on so the finally block can return it to that
            // state.
            var enableTempCompensation = Focuser.TempCompAvailable && Focuser.TempComp;
            try
            {
                if (Focuser.TempCompAvailable && Focuser.TempComp)
                {
                    Focuser.TempComp = false;
                }
                action.Invoke();
            }
            finally
            {
                // Runs even when the action throws, so compensation is restored after a failed
                // move; the driver exception still reaches the caller.
                if (Focuser.TempCompAvailable && Focuser.TempComp != enableTempCompensation)
                {
                    Focuser.TempComp = enableTempCompensation;
                }
            }
        }

        public void Goto(int position)
        {
        }

        public void Halt()
        {
            if (!IsConnected)
            {
                return;
            }
            try
            {
                Focuser.Halt();
            }
            catch (Exception ex)
            {
                // Halt errors are logged only.
                Logger.LogError(ex);
            }
        }

        public void Configure()
        {
        }

        public void LogInfo(bool logToUi)
        {
        }

        public void ResetRelativePosition()
        {
            // Absolute focusers report the driver's position, so only the relative counter is
            // reset, and a message is published if it changed.
            if (!IsAbsolute)
            {
                RelativePosition = 0;
            }
        }
    }
}
