/*
 * Provides a second ITelescopeProvider over an ASCOM Telescope that polls the driver every 250 ms
 * on a System.Timers.Timer. It caches position and state in fields and publishes each change
 * through MessageBus<TelescopePropertyChangedArgs>. Connect announces the connection with a
 * TelescopeStateChangedArgs message, and Disconnect aborts motion and drops the driver reference.
 * Slew maps a direction onto MoveAxis for one axis, turning a speed percentage into a rate within
 * the driver's axis range. It then blocks until _isabort is set by AbortSlew or Disconnect. Timer
 * ticks run on pool threads, alongside that blocking loop and the callers' threads, and share the
 * cached fields and the driver reference.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Timers;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ASCOM.DeviceInterface;
using ASCOM.DriverAccess;

using Math = System.Math;

namespace ObbeDex.ASCOM.Platform60
{
    public class TelescopeASCOM: ITelescopeProvider, IDisposable
    {
        /// <summary>
        /// Holds the last polled driver values. Each property setter below writes its field and
        /// publishes only when the new value differs.
        /// </summary>
        private double _ra = 0;
        private double _dec = 0;
        private double _alt = 0;
        private double _az = 0;
        private bool _ispark = false;
        private bool _ishome = false;
        private bool _isslewing = false;
        private bool _istracking = false;
        /// <summary>
        /// Ends the wait loop in MoveAxis. Disconnect and AbortSlew set it, and MoveAxis clears it
        /// when a move begins.
        /// </summary>
        private bool _isabort = false;

        private Telescope Telescope { get; set; }

        private bool JustConnected { get; set; }
        /// <summary>
        /// Fires every 250 ms from construction until Dispose, whether or not a driver is
        /// connected.
        /// </summary>
        private readonly System.Timers.Timer _alivePropertiesUpdateTimer = new System.Timers.Timer(250);

        /// <summary>
        /// Polling starts here, before any Connect; each tick does nothing until IsConnected is
        /// true.
        /// </summary>
        public TelescopeASCOM()
        {
            _alivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;
            _alivePropertiesUpdateTimer.Start();
        }

        /// <summary>
        /// The timer is stopped and its handler detached before disconnecting, so later ticks no
        /// longer touch the driver while it is released.
        /// </summary>
        public void Dispose()
        {
            _alivePropertiesUpdateTimer.Stop();
            _alivePropertiesUpdateTimer.Elapsed -= AlivePropertiesUpdateTimerOnElapsed;

            Disconnect();
            _alivePropertiesUpdateTimer.Dispose();
        }

        /// <summary>
        /// Disconnect clears Telescope first, and the new driver is stored only after Connected =
        /// true succeeds. A failed connect therefore leaves Telescope null, sends no Connected
        /// message, and is reported to the UI and the error log.
        /// </summary>
        public void Connect(string drivername)
        {
            Disconnect();

            if (string.IsNullOrEmpty(drivername))
                return;
            try
            {
                var telescope = new Telescope(drivername);
                telescope.Connected = true;
                Telescope = telescope;

                MessageBus<TelescopeStateChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopeStateChangedArgs(
                        TelescopeStateEnum.Connected,
                        drivername
                        )
                    );

                JustConnected = true;
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Choose is static on the driver type, so this call works even though Disconnect has just
        /// set the property to null.
        /// </summary>
        public string Choose(string drivername)
        {
            Disconnect();

            return Telescope.Choose(drivername);
        }

        /// <summary>
        /// _isabort is set first so that a blocked MoveAxis loop ends even when the driver is gone.
        /// The finally block clears Telescope whether or not the abort or disconnect calls threw.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                _isabort = true;
                if (IsConnected) {
                    Telescope.AbortSlew();
                    Telescope.Connected = false;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally {
                Telescope = null;
            }
        }

        /// <summary>
        /// Each value goes through text. A property that throws yields "Not Implemented.", which
        /// fails TryParse and leaves 0 or false. The setters then publish only real changes, but
        /// FireStatusEvents sends a status on every tick. Any other failure is logged, and the next
        /// tick tries again.
        /// </summary>
        private void AlivePropertiesUpdateTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                if (IsConnected)
                {
                    double ra, dec, alt, az;
                    double.TryParse(GetPropertyNoThrow(() => Telescope.RightAscension), out ra);
                    double.TryParse(GetPropertyNoThrow(() => Telescope.Declination), out dec);
                    double.TryParse(GetPropertyNoThrow(() => Telescope.Altitude), out alt);
                    double.TryParse(GetPropertyNoThrow(() => Telescope.Azimuth), out az);

                    bool isPark, isHome, isTracking, isSlewing;
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.AtPark), out isPark);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.AtHome), out isHome);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.Tracking), out isTracking);
                    bool.TryParse(GetPropertyNoThrow(() => Telescope.Slewing), out isSlewing);

                    RightAscension = ra;
                    Declination = dec;
                    Altitude = alt;
                    Azimuth = az;
                    IsParked = isPark;
                    IsHome = isHome;
                    IsTracking = isTracking;
                    IsSlewing = isSlewing;

                    FireStatusEvents();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Exactly one status is sent per tick, chosen in priority order. For example, a mount that
        /// is both parked and tracking reports "Parked", and one that is tracking at home reports
        /// "Tracking".
        /// </summary>
        private void FireStatusEvents()
        {
            if (IsParked)
            {
                FireStatusEvent("Parked");
                return;
            }

            // IsMovingAxis covers a MoveAxis call in progress even when the driver's Slewing reads
            // false.
            if (IsSlewing || IsMovingAxis)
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
            MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                this,
                new TelescopePropertyChangedArgs(
                    TelescopePropertyEnum.Status,
                    status
                    )
                );
        }

        /// <summary>
        /// Any exception from the getter, including one from calling ToString on a null result,
        /// becomes the text "Not Implemented.".
        /// </summary>
        private static string GetPropertyNoThrow<TResult> (Func<TResult> property)
        {
            try
            {
                return property().ToString ();
            }
            catch (Exception)
            {
                return "Not Implemented.";
            }
        }

        /// <summary>
        /// An exception while reading Connected counts as not connected, so callers and the timer
        /// never see a driver error from this check.
        /// </summary>
        public bool IsConnected { 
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

        /// <summary>
        /// Publishes the new value with six decimals in the current culture, so 5.5 is sent as
        /// "5.500000"; the other three coordinates follow the same pattern.
        /// </summary>
        public double RightAscension {
            get { return _ra; }
            private set {
                if (_ra.Equals (value))
                    return;
                _ra = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.RightAscension, _ra.ToString("0.000000")
                        )
                    );
            }
        }

        public double Declination
        {
             get { return _dec; }
            private set {
                if (_dec.Equals (value))
                    return;
                _dec = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.Declination, 
                        _dec.ToString("0.000000")
                        )
                    );
            }
        }

        public double Altitude
        {
             get { return _alt; }
            private set{
                if (_alt.Equals (value))
                    return;
                _alt = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.Altitude, 
                        _alt.ToString("0.000000")
                        )
                    );
            }
        }

        public double Azimuth
        {
             get { return _az; }
            private set {
                if (_az.Equals (value))
                    return;
                _az = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.Azimuth, 
                        _az.ToString("0.000000")
                        )
                    );
            }
        }

        /// <summary>
        /// Booleans are published in invariant form, "True" or "False"; IsHome and IsTracking do
        /// the same.
        /// </summary>
        public bool IsParked
        {
             get { return _ispark; }
            private set {
                if (_ispark.Equals (value))
                    return;
                _ispark = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.IsParked, 
                        _ispark.ToString(CultureInfo.InvariantCulture)
                        )
                    );
            }
        }

        public bool IsHome
        {
             get { return _ishome; }
            private set
            {
                if (_ishome.Equals (value))
                    return;
                _ishome = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.IsHome, 
                        _ishome.ToString(CultureInfo.InvariantCulture)
                        )
                    );
            }
        }

        /// <summary>
        /// Unlike the other properties, a change here sends no message of its own; it only feeds
        /// the status chosen in FireStatusEvents.
        /// </summary>
        public bool IsSlewing
        { 
            get { return _isslewing; } 
            private set {
                if (_isslewing.Equals (value))
                    return;
                _isslewing = value;
            }
        }

        public bool IsTracking
        {
             get { return _istracking; }
            private set {
                if (_istracking.Equals (value))
                    return;
                _istracking = value;
                MessageBus<TelescopePropertyChangedArgs>.Instance.SendMessage(
                    this,
                    new TelescopePropertyChangedArgs(
                        TelescopePropertyEnum.IsTracking, 
                        _istracking.ToString(CultureInfo.InvariantCulture)
                        )
                    );
            }
        }

        public void Configure()
        {
            
        }

        public void LogInfo(bool logToUi)
        {
            
        }

        /// <summary>
        /// Only acts when connected. The flag is set before the driver call, so the MoveAxis wait
        /// still ends if the driver's AbortSlew throws.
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
                Logger.LogError (ex);
            }
        }

        /// <summary>
        /// Abort is handled before the connection check. Otherwise nothing happens when
        /// disconnected, parked, or already slewing. The call blocks inside MoveAxis until aborted,
        /// with tracking forced on for the move and restored afterwards.
        /// </summary>
        public void Slew(TelescopeSlewEnum direction, int speed)
        {
            if (direction.Equals (TelescopeSlewEnum.Abort)) {
                AbortSlew ();
                return;
            }

            if (!IsConnected)
                return;
            
            if (Telescope.AtPark)
                return;
            
            if (Telescope.Slewing)
                return;

            bool oldTracking = Telescope.Tracking;
            try {
                Telescope.Tracking = true;
                // North and South drive the secondary axis positively and negatively, while West
                // is negative and East positive on the primary axis. For example, speed 50 toward
                // South gives -50 percent on the secondary axis; any other direction moves
                // nothing.
                switch (direction) {
                    case TelescopeSlewEnum.North:
                        MoveAxis(TelescopeAxes.axisSecondary, speed);
                        break;
                    case TelescopeSlewEnum.South:
                        MoveAxis(TelescopeAxes.axisSecondary, -1 * speed);
                        break;
                    case TelescopeSlewEnum.West:
                        MoveAxis(TelescopeAxes.axisPrimary, -1 * speed);
                        break;
                    case TelescopeSlewEnum.East:
                        MoveAxis(TelescopeAxes.axisPrimary, speed);
                        break;
                }
            }
            catch (Exception ex) {
                Logger.LogError (ex);
            }
            finally {
                // A failure, for example after a disconnect, is logged rather than thrown out of
                // Slew.
                try {
                    Telescope.Tracking = oldTracking;
                }
                catch (Exception ex) {
                    Logger.LogError (ex);
                }
            }
        }

        /// <summary>
        /// Set only for the duration of MoveAxis and read by the timer thread through
        /// FireStatusEvents.
        /// </summary>
        private bool IsMovingAxis { get; set; }

        /// <summary>
        /// Clamps the percentage to the range -100 to 100, so 150 becomes 100. The sign gives the
        /// direction and the size picks a rate between the axis minimum and maximum.
        /// </summary>
        private void MoveAxis(TelescopeAxes axe, double speedpercentage)
        {
            if (!IsConnected)
                return;
            try
            {
                // The flag is reset as the move begins, so an earlier abort does not end this move
                // at once, while one that arrives during the set-up below still does.
                _isabort = false;
                IsMovingAxis = true;

                speedpercentage = Math.Min(Math.Max(speedpercentage, -100), 100);

                if (Telescope.CanMoveAxis (axe) 
                    && Telescope.AxisRates (axe) != null){
                    Logger.LogInfo (string.Format ("Telescope can move axis({0}), count({1})", axe, Telescope.AxisRates (axe).Count));

                    double min = 0d, max = 0d;
                    AxisRate(axe, out min, out max);

                    // Example: with min 0.5, max 4 and -50 percent, the rate is 0.5 + 3.5 * 0.5 =
                    // 2.25, sent as -2.25. Zero percent gives the minimum rate rather than a stop,
                    // and if AxisRate finds nothing, min and max stay 0 and the rate is 0.
                    var range = max - min;
                    var percentage = Math.Abs(speedpercentage);
                    var speed = Math.Min(Math.Max(min + range * percentage / 100, min), max);
                    var axesSpeed = (speedpercentage < 0) ? (0.0 - speed) : speed;
                    
                    Logger.LogInfo(string.Format("  MinMax({0},{1}) => Rate({2}, {3}%)", min, max, axesSpeed, speedpercentage));
                    
                    // The axis keeps moving after this call. The loop below only waits, checking
                    // every 100 ms, until an abort sets the flag; the driver motion itself is
                    // stopped by the AbortSlew call that accompanies that flag.
                    Telescope.MoveAxis(axe, axesSpeed);

                    do
                    {
                        Thread.Sleep (100);
                    }
                    while (!_isabort);
                }
                else
                    Logger.LogError ("Telescope CAN NOT move axis: " + axe);
            }
            catch (Exception ex)
            {
                Logger.LogError (ex);
            }
            finally
            {
                IsMovingAxis = false;
            }
        }
        
        /// <summary>
        /// Picks the rate range to use for an axis. With two or more ranges, the primary axis takes
        /// the first and the secondary the second; with exactly one range, every axis uses it.
        /// Returns true only when both limits are nonzero, so a range of 0 to 4 yields min 0, max 4
        /// and false.
        /// </summary>
        private bool AxisRate (TelescopeAxes axe, out double min, out double max)
        {
            min = 0d;
            max = 0d;

            var count = Telescope.AxisRates(axe).Count;
            Logger.LogInfo(string.Format("Telescope can move axis({0}), count({1})", axe, count));

            // This pass only logs each range and uses up the enumerator.
            var enumrates = Telescope.AxisRates(axe).GetEnumerator();
            while (enumrates.MoveNext())
            {
                var enumrate = enumrates.Current as IRate;
                if (enumrate != null)

                    Logger.LogInfo(string.Format("  Range[GetEnumerator]({0}, {1})", enumrate.Minimum, enumrate.Maximum));

            }
            // A fresh enumerator is needed because the logging loop above has exhausted the first
            // one.
            enumrates = Telescope.AxisRates(axe).GetEnumerator();


            // With no ranges, min and max stay 0 and the result is false.
            if (0 == count)
                return false;

            if (2 <= count)
            {
                switch (axe)
                {
                    case TelescopeAxes.axisPrimary:
                        enumrates.MoveNext();
                        break;
                    case TelescopeAxes.axisSecondary:
                        enumrates.MoveNext();
                        enumrates.MoveNext();
                        break;
                    // An axis other than primary or secondary gets no range when two or more
                    // exist.
                    default:
                        return false;
                }

                var rate1 = enumrates.Current as IRate;
                if (rate1 == null)
                    return false;

                min = rate1.Minimum;
                max = rate1.Maximum;
            }

            if (1 == count)
            {
                enumrates.MoveNext();
                var rate1 = enumrates.Current as IRate;

                if (rate1 == null)
                    return false;

                min = rate1.Minimum;
                max = rate1.Maximum;
            }
            return (!min.Equals(0d) && !max.Equals(0d));
        }


    }

}
