/*
 * Wraps an ASCOM DriverAccess Telescope behind ITelescopeProvider and keeps a cached copy of its
 * position and state, which a 25 ms timer refreshes and publishes on the MessageBus. The timer
 * handler reads each driver property as text and parses it into the cached properties. Their
 * private setters, except IsSlewing's, send a TelescopePropertyChangedArgs message only when the
 * value changes, and the handler then sends a status message on every tick while connected.
 * Connect and Disconnect create and drop the driver object. Slew moves one axis through MoveAxis
 * and blocks until AbortSlew or Disconnect sets _isabort, and Dispose stops the timer under
 * _timerLock so the handler cannot restart it.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Timers;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ASCOM;
using ASCOM.DriverAccess;
using ASCOM.Interface;
using Timer = System.Timers.Timer;

namespace ObbeDex.ASCOM.Platform55
{
    public class TelescopeASCOM : ITelescopeProvider, IDisposable
    {
        /// <summary>
        /// Null before Connect and after every Disconnect, whose finally block always clears it.
        /// </summary>
        private Telescope Telescope { get; set; }
        private bool JustConnected { get; set; }

        /// <summary>
        /// Cached values from the last timer tick; the public getters return these, not live driver
        /// reads.
        /// </summary>
        private double _ra;
        private double _dec;
        private double _alt;
        private double _az;
        private bool _ispark;
        private bool _ishome;
        private bool _isslewing;
        private bool _istracking;

        /// <summary>
        /// Copied from the driver's CanSlew and CanSlewAltAz when Connect succeeds; nothing here
        /// resets them.
        /// </summary>
        public bool IsCanSlewRaDec { get; private set; }
        public bool IsCanSlewAltAz { get; private set; }
        
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread every 25 ms; the handler stops and
        /// restarts it so ticks do not overlap.
        /// </summary>
        private readonly Timer _alivePropertiesUpdateTimer = new Timer(25);
        /// <summary>
        /// Guards _disposed and the timer restart, so Dispose and the handler's finally block
        /// cannot interleave into a restart after disposal.
        /// </summary>
        private readonly object _timerLock = new object();
        private bool _disposed;

        public TelescopeASCOM()
        {
            _alivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;
            _alivePropertiesUpdateTimer.Start();
        }

        /// <summary>
        /// Marks disposal and stops the timer under the lock first, so a tick that is already
        /// running sees _disposed and does not restart; then it unhooks the handler, disconnects
        /// and disposes the timer.
        /// </summary>
        public void Dispose()
        {
            lock (_timerLock)
            {
                _disposed = true;
                _alivePropertiesUpdateTimer.Stop();
            }
            _alivePropertiesUpdateTimer.Elapsed -= AlivePropertiesUpdateTimerOnElapsed;
            Disconnect();
            _alivePropertiesUpdateTimer.Dispose();
        }

        /// <summary>
        /// Always disconnects first, so an empty name leaves the provider disconnected. The
        /// Connected message is sent before the capability flags are read, and any failure in
        /// creating or connecting the driver is logged to the UI and the error log, not thrown.
        /// </summary>
        public void Connect(string drivername)
        {
            Disconnect();
            if (string.IsNullOrEmpty(drivername))
                return;

            try
            {
                // Connected is set in the object initializer, so the driver is already connected
                // when it is stored.
                Telescope = new Telescope(drivername) { Connected = true };
                MessageBus<TelescopeStateChangedArgs>.Instance.SendMessage(this, new TelescopeStateChangedArgs(TelescopeStateEnum.Connected, drivername));
                JustConnected = true;
                IsCanSlewRaDec = Telescope.CanSlew;
                IsCanSlewAltAz = Telescope.CanSlewAltAz;
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Disconnects first, which sets Telescope to null, then returns the result of
        /// Telescope.Choose for the given name.
        /// </summary>
        public string Choose(string drivername)
        {
            Disconnect();
            return Telescope.Choose(drivername);
        }

        /// <summary>
        /// Raises _isabort first so a blocking MoveAxis loop in Slew ends, then aborts any motion
        /// and drops the connection if connected. The finally block always clears Telescope, even
        /// when not connected or when the driver throws.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                _isabort = true;
                if(IsConnected)
                {
                    Telescope.AbortSlew();
                    Telescope.Connected = false;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                Telescope = null;
            }
        }

        /// <summary>
        /// Runs on a timer thread and reads every property as text before parsing it. A failing
        /// getter's fallback text does not parse, so that cached value becomes 0 or false; for
        /// example, an Altitude getter that throws sets Altitude to 0 and publishes that change.
        /// </summary>
        private void AlivePropertiesUpdateTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // Stopping first keeps the next tick from starting while this one reads the
                // driver.
                _alivePropertiesUpdateTimer.Stop();

                if(IsConnected)
                {
                    double ra;
                    double dec;
                    double alt;
                    double az;
                    bool park;
                    bool home;
                    bool tracking;
                    bool slewing;

                    double.TryParse(GetPropertyNoThrow(() => Telescope.RightAscension), out ra);
                    double.TryParse(GetPropertyNoThrow(() => Telescope.Declination), out dec);
                    double.TryParse(GetPropertyNoThrow(() => Telescope.Altitude), out alt);
                    double.TryParse(GetPropertyNoThrow(() => Telescope.Azimuth), out az);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.AtPark), out park);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.AtHome), out home);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.Tracking), out tracking);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.Slewing), out slewing);

                    // Each assignment publishes only when the value differs from the cache.
                    RightAscension = ra;
                    Declination = dec;
                    Altitude = alt;
                    Azimuth = az;
                    IsParked = park;
                    IsHome = home;
                    IsTracking = tracking;
                    IsSlewing = slewing;

                    // The status is sent on every tick, whether or not anything changed.
                    FireStatusEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                // The restart is skipped once Dispose has set _disposed, which ends polling.
                lock (_timerLock)
                {
                    if (!_disposed)
                        _alivePropertiesUpdateTimer.Start();
                }
            }
        }

        /// <summary>
        /// Sends exactly one status per call, by priority: Parked, then Slewing (driver slewing or
        /// a MoveAxis in progress), then Tracking, then Home, else Stationary; a parked mount that
        /// is also tracking reports Parked.
        /// </summary>
        private void FireStatusEvents()
        {
            if (IsParked)
            {
                FireStatusEvent("Parked");
                return;
            }
            if(IsSlewing || IsMovingAxis)
            {
                FireStatusEvent("Slewing");
                return;
            }
            if (IsTracking)
            {
                FireStatusEvent("Tracking");
                return;
            }
            if (IsHome)
            {
                FireStatusEvent("Home");
                return;
            }
            FireStatusEvent("Stationary");
        }

        private void FireStatusEvent(string status)
        {
            MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.Status, status));
        }

        /// <summary>
        /// Returns the property's ToString text, or the literal "Not Implemented." when the getter
        /// throws; the timer handler parses this text back into a value.
        /// </summary>
        private static string GetPropertyNoThrow<TResult>(Func<TResult> property)
        {
            string res;
            try
            {
                res = property.Invoke().ToString();
            }
            catch (Exception)
            {
                res = @"Not Implemented.";
            }
            return res;
        }

        /// <summary>
        /// Any exception from the driver's Connected getter is reported as not connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    return Telescope != null && Telescope.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public double RightAscension
        {
            get
            {
                return _ra;
            }
            private set
            {
                if (_ra.Equals(value))
                    return;

                _ra = value;
                // Coordinates are published as text with six decimal places, formatted in the
                // current culture.
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.Ra, _ra.ToString("0.000000")));
            }
        }
        public double Declination
        {
            get
            {
                return _dec;
            }
            private set
            {
                if (_dec.Equals(value))
                    return;

                _dec = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.Dec, _dec.ToString("0.000000")));
            }
        }
        public double Altitude
        {
            get
            {
                return _alt;
            }
            private set
            {
                if (_alt.Equals(value))
                    return;

                _alt = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.Alt, _alt.ToString("0.000000")));
            }
        }
        public double Azimuth
        {
            get
            {
                return _az;
            }
            private set
            {
                if (_az.Equals(value))
                    return;

                _az = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.Az, _az.ToString("0.000000")));
            }
        }
        public bool IsParked
        {
            get { return _ispark; }
            private set
            {
                if (_ispark.Equals(value))
                {
                    return;
                }
                _ispark = value;
                // Flags are published as "True" or "False" using the invariant culture.
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.IsParked, _ispark.ToString(CultureInfo.InvariantCulture)));
            }
        }
        public bool IsHome
        {
            get { return _ishome; }
            private set
            {
                if (_ishome.Equals(value))
                {
                    return;
                }
                _ishome = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.IsHome, _ishome.ToString(CultureInfo.InvariantCulture)));
            }
        }
        public bool IsSlewing
        {
            get { return _isslewing; }
            // Only stores the value; slewing reaches listeners through the status message built by
            // FireStatusEvents.
            private set
            {
                if (_isslewing.Equals(value))
                {
                    return;
                }
                _isslewing = value;
            }
        }
        public bool IsTracking
        {
            get { return _istracking; }
            private set
            {
                if (_istracking.Equals(value))
                {
                    return;
                }
                _istracking = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(this, new TelescopePropertyChangedArgs(TelescopePropertyEnum.IsTracking, _istracking.ToString(CultureInfo.InvariantCulture)));
            }
        }
        public void Configure()
        {
        }
        public void LogInfo(bool logToUi)
        {
        }
        /// <summary>
        /// Raises _isabort before the driver call so a MoveAxis loop in Slew returns; driver errors
        /// are logged.
        /// </summary>
        public void AbortSlew()
        {
            if (!IsConnected)
                return;
            try
            {
                _isabort = true;
                Telescope.AbortSlew();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }
        /// <summary>
        /// Stop is handled before the connection check and goes to AbortSlew; otherwise nothing
        /// happens when disconnected, parked or already slewing. Tracking is forced on during the
        /// move and restored afterwards, and the call blocks inside MoveAxis until an abort. speed
        /// is passed on as a percentage of the axis's top rate, negated for South and East.
        /// </summary>
        public void Slew(TelescopeSlewEnum direction, int speed)
        {
            if (direction.Equals(TelescopeSlewEnum.Stop))
            {
                AbortSlew();
                return;
            }
            if (!IsConnected)
                return;
            if (Telescope.AtPark)
                return;
            if (Telescope.Slewing)
                return;

            bool tracking = Telescope.Tracking;
            try
            {
                Telescope.Tracking = true;
                switch (direction)
                {
                    case TelescopeSlewEnum.North:
                        MoveAxis(TelescopeAxes.axisSecondary, speed); // Dec+
                        break;
                    case TelescopeSlewEnum.South:
                        MoveAxis(TelescopeAxes.axisSecondary, -1 * speed); // Dec-
                        break;
                    case TelescopeSlewEnum.East:
                        MoveAxis(TelescopeAxes.axisPrimary, -1 * speed); // RA-
                        break;
                    case TelescopeSlewEnum.West:
                        MoveAxis(TelescopeAxes.axisPrimary, speed); // RA+
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                // A setter failure, for example after a disconnect, is logged rather than thrown
                // out of Slew.
                try
                {
                    Telescope.Tracking = tracking;
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Stop signal for the wait loop in MoveAxis: MoveAxis clears it, and AbortSlew and
        /// Disconnect set it.
        /// </summary>
        private bool _isabort;
        /// <summary>
        /// True while MoveAxis runs, which makes FireStatusEvents report Slewing.
        /// </summary>
        private bool IsMovingAxis { get; set; }

        /// <summary>
        /// Clamps speedpercentage to -100..100 and scales the Maximum of the axis rate range at
        /// index 1: for speed 50 and a Maximum of 4, the rate is 4 * 50 / 100 = 2. It then sleeps
        /// in 100 ms steps until _isabort turns true; because _isabort is reset on entry, only an
        /// abort issued during the wait ends it. When the axis cannot move, it returns at once.
        /// </summary>
        private void MoveAxis(TelescopeAxes axe, double speedpercentage)
        {
            if (!IsConnected)
                return;
            try
            {
                _isabort = false;
                IsMovingAxis = true;
                speedpercentage = Math.Min(Math.Max(speedpercentage, -100.0), 100.0);
                if (Telescope.CanMoveAxis(axe))
                {

                    Telescope.MoveAxis(axe, Telescope.AxisRates(axe)[1].Maximum * speedpercentage / 100.0);
                    do
                    {
                        Thread.Sleep(100);
                    } while (!_isabort);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                // Cleared however MoveAxis ends, so the status falls back from Slewing.
                IsMovingAxis = false;
            }
        }
    }
}
