/*
 * Adapts an ASCOM DriverAccess Focuser to IFocuserProvider. Connect creates the driver from a name
 * and links it, Disconnect only unlinks, and Dispose releases the driver. For focusers that do not
 * report absolute positions, a local step counter is kept by summing every move and serves as the
 * position. Temperature readings are cached for five minutes. Whether the driver reports motion is
 * inferred from how the first moves behave.
 */
using System;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.ProviderInterfaces;
using ASCOM.DriverAccess;
using Focuser = ASCOM.DriverAccess.Focuser;

namespace ObbeDex.ASCOM.Platform55
{
    public class ASCOMFocuser : IFocuserProvider
    {
        #region Declarations
        /// <summary>
        /// MinValue forces the first Temperature read to query the driver.
        /// </summary>
        private DateTime _temperatureLastRead = DateTime.MinValue;
        /// <summary>
        /// Set by FocusMove once a move blocks or shows motion afterwards; cleared when a new
        /// driver is created.
        /// </summary>
        private bool _isSupportMoving;
        private double _temperature;

        /// <summary>
        /// Sum of every value passed to FocusMove since the last reset; this is the reported
        /// position for relative focusers.
        /// </summary>
        private int RelativePosition { get; set; }
        private Focuser Focuser { get; set; }
        #endregion

        #region Choose and Connect
        public string Choose(string drivername)
        {
            // Disconnect only unlinks; the Focuser instance stays until Connect replaces it.
            Disconnect();
            // The returned name can be passed to Connect, which replaces the current instance.
            return Focuser.Choose(drivername);
        }

        /// <summary>
        /// With an empty name, the existing instance is kept and relinked; if creating a new driver
        /// fails, the error is logged and the method returns without linking.
        /// </summary>
        public void Connect(string drivername)
        {
            Disconnect();

            // An existing instance is replaced whenever a driver name is given.
            if (Focuser != null && !string.IsNullOrEmpty(drivername))
            {
                Focuser.Dispose();
                Focuser = null;
            }

            if (Focuser == null)
                CreateFocuser(drivername);

            if (Focuser == null || Focuser.Link) 
                return;

            // Resetting makes the next Temperature read query the newly linked driver.
            _temperatureLastRead = DateTime.MinValue;
            Focuser.Link = true;

            LogInfo(false);
        }

        /// <summary>
        /// Creation errors are logged and leave Focuser null; the motion flag is reset even on
        /// failure.
        /// </summary>
        private void CreateFocuser(string drivername)
        {
            if (string.IsNullOrEmpty(drivername))
                return;

            try
            {
                Focuser = new Focuser(drivername);
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }

            _isSupportMoving = false;
        }
        #endregion

        #region Disposal and Disconnect
        public bool IsDisposed { get; set; }

        public void Dispose()
        {
            // Set before the null check, so a provider that never had a driver also reports itself
            // as disposed.
            IsDisposed = true;

            if (Focuser == null)
                return;

            Disconnect();
            Focuser.Dispose();
            Focuser = null;
        }

        public void Disconnect()
        {
            // IsConnected swallows driver errors, so Link is cleared only when it reads true.
            if (!IsConnected)
                return;

            Focuser.Link = false;
        }
        #endregion

        #region Properties
        bool IFocuserProvider.IsCameraLens
        {
            get { return false; }
        }

        public int Position
        {
            get
            {
                try
                {
                    // Without a driver, IsAbsolute is false and the local counter is returned;
                    // driver read errors are rethrown as connection loss.
                    return IsAbsolute ? Focuser.Position : RelativePosition;
                }
                catch (Exception ex)
                {
                    throw new AscomFocuserConnectionLostException(ex);
                }
            }
        }

        public double Temperature
        {
            get
            {
                try
                {
                    if (Focuser == null)
                        return 0;

                    // Polled at most every five minutes; a value read at 10:00 is reused until a
                    // call after 10:05.
                    if (DateTime.Now.Subtract(_temperatureLastRead).TotalMinutes > 5)
                    {
                        _temperature = Focuser.Temperature;
                        _temperatureLastRead = DateTime.Now;
                    }

                    return _temperature;
                }
                catch (Exception)
                {
                }

                // Reached only when the driver read threw; the result is 0, not the last cached
                // value.
                return 0;
            }
        }

        public bool IsMoving
        {
            get
            {
                if (Focuser == null)
                    return false;

                if (Focuser.IsMoving)
                    return true;

                // When the driver says it is idle, two Position reads 50 ms apart are compared,
                // and any change counts as moving. Connection-loss exceptions from Position
                // propagate.
                var position = Position;

                Thread.Sleep(50);

                return !(Position.Equals(position));
            }
        }

        public bool IsSupportMoving
        {
            get { return Focuser != null && _isSupportMoving; }
        }

        public bool IsAbsolute
        {
            get { return Focuser != null && Focuser.Absolute; }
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

        public int MaxStep
        {
            get
            {
                if (Focuser != null)
                    return Focuser.MaxStep;

                return 0;
            }
        }

        public int MaxStepPerMove
        {
            get
            {
                if (Focuser != null)
                    return Focuser.MaxIncrement;

                return 0;
            }
        }
        #endregion

        #region Focuser Movement Methods
        public void Move(int val)
        {
            if (Focuser == null || IsMoving)
                return;

            if (!IsConnected)
                return;

            if (IsAbsolute)
            {
                // An absolute focuser is sent a target position. For example, with the driver at
                // 100, Move(-150) asks Goto for -50, which is clamped to 0.
                val = Focuser.Position + val;
                Goto(val);
                return;
            }

            FocusMove(val);
        }

        public void Goto(int position)
        {
            if (Focuser == null || IsMoving)
                return;

            if (IsAbsolute)
            {
                if (position < 0) position = 0;
                if (position > Focuser.MaxStep) position = Focuser.MaxStep;
            }
            else
            {
                // Converts the target into a step delta: with the counter at 300, Goto(250) moves
                // -50 and the counter ends at 250.
                position = position - RelativePosition;
            }

            FocusMove(position);
        }

        private void FocusMove(int val)
        {
            var time = DateTime.Now;
            Focuser.Move(val);
            // A Move call blocking over 25 ms, or motion seen right after it, is taken as proof
            // that the driver reports moving.
            if (DateTime.Now.Subtract(time).TotalMilliseconds > 25)
                _isSupportMoving = true;

            if (IsMoving)
                _isSupportMoving = true;

            RelativePosition += val;
        }

        public void Halt()
        {
            if (Focuser == null)
                return;

            try
            {
                // Halt errors are logged, not thrown.
                Focuser.Halt();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        public void ResetRelativePosition()
        {
            RelativePosition = 0;
        }
        #endregion Focuser Movement Methods

        #region Other methods

        public void Configure()
        {
            if (Focuser == null)
                return;

            Focuser.SetupDialog();
        }

        public void LogInfo(bool logToUi)
        {
            // Always writes to the log; the UI receives a second copy only when requested.
            Log(Logger.LogInfo);

            if (logToUi)
                Log(Logger.LogUI);
        }

        private void Log(Action<string> logAction)
        {
            logAction("ASCOM Focuser Information Follows:");

            if (Focuser == null)
            {
                logAction(" ---- Focuser not set. ------");
                return;
            }

            logAction(string.Format("Absolute\t\t\t: {0}", GetPropertyNoThrow(() => Focuser.Absolute)));
            logAction(string.Format("Position\t\t\t: {0}", GetPropertyNoThrow(() => Focuser.Position)));
            logAction(string.Format("MaxIncrement\t\t: {0}", GetPropertyNoThrow(() => Focuser.MaxIncrement)));
            logAction(string.Format("MaxStep\t\t\t: {0}", GetPropertyNoThrow(() => Focuser.MaxStep)));
            logAction(string.Format("StepSize\t\t\t: {0}", GetPropertyNoThrow(() => Focuser.StepSize)));
            logAction(string.Format("TempCompAvailable\t: {0}", GetPropertyNoThrow(() => Focuser.TempCompAvailable)));
            // Uses the cached Temperature property, which returns 0 instead of throwing.
            logAction(string.Format("Temperature\t\t: {0}", GetPropertyNoThrow(() => Temperature)));
        }

        /// <summary>
        /// Any exception, including one from ToString on a null result, becomes the text "Not
        /// Implemented.", so one failing property does not stop the rest of the dump.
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
    }
}
