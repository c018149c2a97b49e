/*
 * Wraps an ASCOM DriverAccess Telescope behind ITelescopeProvider: it connects by driver name,
 * probes which position axes the driver reports, and moves the mount in small coordinate steps.
 * Connect creates or replaces the driver object, sets it connected, and fills the four IsSupport
 * flags. The private CanSlew* checks combine those flags with the driver's capability flags to
 * pick a slew method. Slew runs on the caller's thread and keeps issuing steps until IsSlewAborted
 * turns true, which AbortSlew, a Stop direction or Disconnect set, so stopping a running slew
 * takes a call from another thread. Driver property reads for logging and probing go through
 * GetPropertyNoThrow, which turns failures into text.
 */
using System;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Localization;
using ObbeDex.Common.ProviderInterfaces;
using ASCOM;
using ASCOM.DriverAccess;

namespace ObbeDex.ASCOM.Platform55
{
    /// <summary>
    /// Holds one driver object in Telescope, which is null before a successful Connect and after
    /// Dispose; most members return a default or do nothing while it is null.
    /// </summary>
    public class ASCOMTelescope : ITelescopeProvider, IDisposable
    {
        private Telescope Telescope { get; set; }
        /// <summary>
        /// Stop signal for the loops in Slew: Slew clears it, AbortSlew and Disconnect set it, and
        /// each loop checks it before every step.
        /// </summary>
        private bool IsSlewAborted { get; set; }

        /// <summary>
        /// Disconnects first, then returns the result of Telescope.Choose for the given name; the
        /// stored driver object is left in place.
        /// </summary>
        public string Choose(string drivername)
        {
            Disconnect();
            return Telescope.Choose(drivername);
        }

        public bool IsSupportRightAscension { get; set; }
        public bool IsSupportDeclination { get; set; }
        public bool IsSupportAltitude { get; set; }
        public bool IsSupportAzimuth { get; set; }

        /// <summary>
        /// With an empty driver name any existing driver object is reused; with no object and no
        /// name, or when creation fails, the method returns without connecting.
        /// </summary>
        public void Connect(string drivername)
        {
            Disconnect();
            if (Telescope != null && !string.IsNullOrEmpty(drivername))
            {
                Telescope.Dispose();
                Telescope = null;
            }
            if (Telescope == null)
                CreateTelescope(drivername);
            if (Telescope == null)
                return;

            // Connect always ends disconnected first, and a non-empty driver name replaces the
            // existing Telescope object with one created for that name.
            Telescope.Connected = true;
            // Waits 33 ms after connecting before the support probes below read the driver.
            Thread.Sleep(33);

            // An axis counts as supported unless its property text from GetPropertyNoThrow equals
            // SystemText.Message_NotSupported; these flags gate the CanSlew* checks until
            // Disconnect clears them.
            IsSupportRightAscension = !GetPropertyNoThrow(() => Telescope.RightAscension).Equals(SystemText.Message_NotSupported);
            IsSupportDeclination = !GetPropertyNoThrow(() => Telescope.Declination).Equals(SystemText.Message_NotSupported);
            IsSupportAltitude = !GetPropertyNoThrow(() => Telescope.Altitude).Equals(SystemText.Message_NotSupported);
            IsSupportAzimuth = !GetPropertyNoThrow(() => Telescope.Azimuth).Equals(SystemText.Message_NotSupported);

            // Writes the driver state to the info log only, not to the UI.
            LogInfo(false);
        }

        /// <summary>
        /// Leaves Telescope null when the name is empty or the driver object cannot be created; the
        /// exception goes to both the UI and the error log instead of being thrown.
        /// </summary>
        private void CreateTelescope(string drivername)
        {
            if (string.IsNullOrEmpty(drivername))
                return;

            try
            {
                Telescope = new Telescope(drivername);
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }

        public bool IsDisposed { get; set; }
        /// <summary>
        /// Sets IsDisposed even when no driver exists; otherwise disconnects, disposes the driver
        /// object and drops the reference, so a later Connect with a driver name creates a new one.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;

            if (Telescope == null)
                return;

            Disconnect();
            Telescope.Dispose();
            Telescope = null;
        }

        /// <summary>
        /// Does nothing unless connected. Raising IsSlewAborted stops a Slew loop running on
        /// another thread, and clearing the support flags makes every CanSlew* check false; the 33
        /// ms pause sits between these and dropping the connection. The driver object itself is
        /// kept for a later Connect.
        /// </summary>
        public void Disconnect()
        {
            if (!IsConnected)
                return;

            IsSlewAborted = true;
            IsSupportRightAscension = false;
            IsSupportDeclination = false;
            IsSupportAltitude = false;
            IsSupportAzimuth = false;
            Thread.Sleep(33);

            Telescope.Connected = false;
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

        /// <summary>
        /// Opens the driver's setup dialog; does nothing before a driver object exists.
        /// </summary>
        public void Configure()
        {
            if (Telescope == null)
                return;

            Telescope.SetupDialog();
        }

        /// <summary>
        /// Always writes to the info log; with logToUi the same lines go to the UI log as well.
        /// </summary>
        public void LogInfo(bool logToUi)
        {
            Log(Logger.LogInfo);

            if (logToUi)
                Log(Logger.LogUI);
        }

        /// <summary>
        /// Raises IsSlewAborted before asking the driver to stop, so a Slew loop exits after its
        /// current step.
        /// </summary>
        public void AbortSlew()
        {
            if (Telescope == null)
                return;

            if (Telescope.AtPark)
                return;

            if (!Telescope.Connected)
                return;

            IsSlewAborted = true;
            Telescope.AbortSlew();
        }

        /// <summary>
        /// Positions pass straight through from the driver, giving 0 without a driver object;
        /// driver exceptions are not caught here.
        /// </summary>
        public double RightAscension
        {
            get
            {
                return Telescope != null ? Telescope.RightAscension : 0;
            }
        }
        public double Declination
        {
            get
            {
                return Telescope != null ? Telescope.Declination : 0;
            }
        }
        public double Altitude
        {
            get
            {
                return Telescope != null ? Telescope.Altitude : 0;
            }
        }
        public double Azimuth
        {
            get
            {
                return Telescope != null ? Telescope.Azimuth : 0;
            }
        }

        /// <summary>
        /// Blocks the calling thread, issuing one target step after another until IsSlewAborted is
        /// set. The first available mode wins, in the order synchronous RA/Dec, synchronous alt/az,
        /// asynchronous RA/Dec, asynchronous alt/az; with none available, the method only restores
        /// tracking and returns. A Stop direction is turned into AbortSlew.
        /// </summary>
        public void Slew(TelescopeSlewEnum direction, int speed)
        {
            if (Telescope == null)
                return;
            if (Telescope.AtPark)
                return;
            if (!Telescope.Connected)
                return;

            if (direction.Equals(TelescopeSlewEnum.Stop))
            {
                AbortSlew();
                return;
            }

            // Cleared here so an earlier abort or Disconnect does not end this slew at once.
            IsSlewAborted = false;

            // The tracking state is saved so the finally block can put it back however the loop
            // ends.
            bool tracking = Telescope.Tracking;
            try
            {
                Telescope.Tracking = true;
                double ra = Telescope.RightAscension;
                double dec = Telescope.Declination;
                double alt = Telescope.Altitude;
                double az = Telescope.Azimuth;

                // Step size per target in degrees (right ascension, in hours, takes a fifteenth):
                // speed 1 or less gives 1, speed 2 gives 2, 3 and above give 5; for example three
                // North steps at speed 2 move the target declination by 6.
                double ctk = 1;
                if (speed == 2)
                    ctk = 2;
                if (speed >= 3)
                    ctk = 5;

                // Slew Methods without Async
                if (CanSlewDecRa)
                    while (!IsSlewAborted)
                    {
                        // Declination is clamped to -90..90; for example, 88 plus a North step of
                        // 5 gives 90, and further North steps keep targeting 90.
                        dec = Math.Max(-90d, Math.Min(90d, dec + (direction.Equals(TelescopeSlewEnum.North) ? ctk : (direction.Equals(TelescopeSlewEnum.South) ? -ctk : 0))));
                        // The step in degrees is divided by 15 to get hours, and the double modulo
                        // wraps the result into 0..24 even when it goes negative: ra 0.02 with a
                        // West step of 5 gives 0.02 - 0.3333 = -0.3133, % 24 keeps -0.3133, + 24
                        // gives 23.6867, and % 24 leaves 23.6867.
                        ra = ((ra + (direction.Equals(TelescopeSlewEnum.East) ? ctk : (direction.Equals(TelescopeSlewEnum.West) ? -ctk : 0)) / 15d) % 24d + 24d) % 24d;
                        // SlewToCoordinates returns only after the mount arrives, so each
                        // iteration is one completed step.
                        Telescope.SlewToCoordinates(ra, dec);
                    }
                else if (CanSlewAltAz)
                {
                    // Alt/az slews are refused while tracking.
                    Telescope.Tracking = false;
                    while (!IsSlewAborted)
                    {
                        // North and South change altitude, East and West change azimuth, by ctk
                        // per iteration.
                        alt = alt + (direction.Equals(TelescopeSlewEnum.North) ? ctk : (direction.Equals(TelescopeSlewEnum.South) ? -ctk : 0));
                        az = az + (direction.Equals(TelescopeSlewEnum.East) ? ctk : (direction.Equals(TelescopeSlewEnum.West) ? -ctk : 0));
                        // SlewToAltAz takes azimuth first, then altitude.
                        Telescope.SlewToAltAz(az, alt);
                    }
                }
                    // Slew Methods with Async
                else if (CanSlewDecRaAsync)
                    while (!IsSlewAborted)
                    {
                        dec = Math.Max(-90d, Math.Min(90d, dec + (direction.Equals(TelescopeSlewEnum.North) ? ctk : (direction.Equals(TelescopeSlewEnum.South) ? -ctk : 0))));
                        ra = ((ra + (direction.Equals(TelescopeSlewEnum.East) ? ctk : (direction.Equals(TelescopeSlewEnum.West) ? -ctk : 0)) / 15d) % 24d + 24d) % 24d;
                        // Polls every millisecond until the previous asynchronous slew ends, then
                        // starts the next; an abort during the wait skips the new target.
                        while (Telescope.Slewing && !IsSlewAborted)
                            Thread.Sleep(1);
                        if (IsSlewAborted)
                            break;
                        Telescope.SlewToCoordinatesAsync(ra, dec);
                    }
                else if (CanSlewAltAzAsync)
                {
                    // Alt/az slews are refused while tracking.
                    Telescope.Tracking = false;
                    while (!IsSlewAborted)
                    {
                        alt = alt + (direction.Equals(TelescopeSlewEnum.North) ? ctk : (direction.Equals(TelescopeSlewEnum.South) ? -ctk : 0));
                        az = az + (direction.Equals(TelescopeSlewEnum.East) ? ctk : (direction.Equals(TelescopeSlewEnum.West) ? -ctk : 0));
                        while (Telescope.Slewing && !IsSlewAborted)
                            Thread.Sleep(1);
                        if (IsSlewAborted)
                            break;
                        // This branch is chosen by CanSlewAltAzAsync and starts the slew
                        // asynchronously, so the Slewing wait above holds the next target until
                        // it finishes.
                        Telescope.SlewToAltAzAsync(az, alt);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any driver call ends the slew and is logged, not rethrown.
                Logger.LogError(ex);
            }
            finally
            {
                // Runs after an abort or an exception too; a setter failure, for example after a
                // disconnect, is logged rather than thrown out of Slew.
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
        /// Status flags are read live from the driver and are false without a driver object or a
        /// connection.
        /// </summary>
        public bool IsSlewing
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;

                return Telescope.Slewing;
            }
        }
        public bool IsParked
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;

                return Telescope.AtPark;
            }
        }
        public bool IsTracking
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;

                return Telescope.Tracking;
            }
        }
        public bool IsHome
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;

                return Telescope.AtHome;
            }
        }
        /// <summary>
        /// Each CanSlew* check needs a connected driver, the matching driver capability and both
        /// axis support flags from Connect; Slew tests them in order and uses the first true one.
        /// </summary>
        private bool CanSlewDecRa
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;
                if (!Telescope.CanSlew)
                    return false;
                if (!IsSupportDeclination)
                    return false;
                if (!IsSupportRightAscension)
                    return false;
                return true;
            }
        }
        private bool CanSlewDecRaAsync
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;
                if (!Telescope.CanSlewAsync)
                    return false;
                if (!IsSupportDeclination)
                    return false;
                if (!IsSupportRightAscension)
                    return false;
                return true;
            }
        }
        private bool CanSlewAltAz
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;
                if (!Telescope.CanSlewAltAz)
                    return false;
                if (!IsSupportAltitude)
                    return false;
                if (!IsSupportAzimuth)
                    return false;
                return true;
            }
        }
        private bool CanSlewAltAzAsync
        {
            get
            {
                if (Telescope == null)
                    return false;
                if (!Telescope.Connected)
                    return false;
                if (!Telescope.CanSlewAltAzAsync)
                    return false;
                if (!IsSupportAltitude)
                    return false;
                if (!IsSupportAzimuth)
                    return false;
                return true;
            }
        }
        
        /// <summary>
        /// Writes a header and then one line per driver property through logAction; each value goes
        /// through GetPropertyNoThrow, so a failing getter prints fallback text instead of ending
        /// the log.
        /// </summary>
        private void Log(Action<string> logAction)
        {
            logAction("ASCOM Telescope Information Follows:");

            if (Telescope == null)
            {
                logAction(" ---- Telescope not set. ------");
                return;
            }

            logAction(string.Format("Right Ascension      : {0}", GetPropertyNoThrow(() => Telescope.RightAscension)));
            logAction(string.Format("Declanation          : {0}", GetPropertyNoThrow(() => Telescope.Declination)));
            logAction(string.Format("Aaltitude\t\t      : {0}", GetPropertyNoThrow(() => Telescope.Altitude)));
            logAction(string.Format("Azimute\t\t\t  : {0}", GetPropertyNoThrow(() => Telescope.Azimuth)));
            logAction(string.Format("DeclinationRate\t  : {0}", GetPropertyNoThrow(() => Telescope.DeclinationRate)));
            logAction(string.Format("RightAscensionRate\t  : {0}", GetPropertyNoThrow(() => Telescope.RightAscensionRate)));

            logAction(string.Format("AtHome \t          : {0}", GetPropertyNoThrow(() => Telescope.AtHome)));
            logAction(string.Format("AtPark \t          : {0}", GetPropertyNoThrow(() => Telescope.AtPark)));
            logAction(string.Format("Slewing\t          : {0}", GetPropertyNoThrow(() => Telescope.Slewing)));
            logAction(string.Format("CanSlew\t          : {0}", GetPropertyNoThrow(() => Telescope.CanSlew)));
            logAction(string.Format("CanSlewAsync\t      : {0}", GetPropertyNoThrow(() => Telescope.CanSlewAsync)));
            logAction(string.Format("CanSlewAltAz\t      : {0}", GetPropertyNoThrow(() => Telescope.CanSlewAltAz)));
            logAction(string.Format("CanSlewAltAzAsync\t  : {0}", GetPropertyNoThrow(() => Telescope.CanSlewAltAzAsync)));
        }

        /// <summary>
        /// Reads one property and returns its ToString text, or the literal "Not Implemented." when
        /// the getter throws; callers compare or print this text rather than the raw value.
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
    }
}
