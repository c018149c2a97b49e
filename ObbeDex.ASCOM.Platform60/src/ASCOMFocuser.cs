/*
 * Wraps an ASCOM DriverAccess Focuser behind IFocuserProvider and works out on the client side
 * what the driver may not report. Connect builds the driver object from a name, turns its Link on
 * and logs its properties. Move and Goto both end in FocusMove: for absolute focusers they send a
 * clamped target position, and for relative ones a step count that is added to a locally kept
 * RelativePosition. FocusMove also learns whether the driver really moves in the background, and
 * IsMoving falls back to comparing two position reads. Temperature is read from the driver at most
 * once every five minutes.
 */
using System;
using System.Threading;
using ASCOM;
using ASCOM.DriverAccess;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.ASCOM.Platform60
{
    public class ASCOMFocuser : IFocuserProvider
    {

        /// <summary>
        /// Set only by FocusMove, once a Move call takes over 25 ms or the driver reports moving
        /// right after it; only CreateFocuser clears it.
        /// </summary>
        private bool _isSupportMoving;
        private double _temperature;
        /// <summary>
        /// MinValue makes the first Temperature read go to the driver; Connect resets it for the
        /// same reason.
        /// </summary>
        private DateTime _temperatureLastRead = DateTime.MinValue;
        /// <summary>
        /// Running sum of every value passed to FocusMove, zeroed only by ResetRelativePosition;
        /// Position and Goto read it only when the focuser is not absolute.
        /// </summary>
        private int RelativePosition
        {
            get;
            set;
        }

        private Focuser Focuser { get; set; }

        public string Choose(string drivername)
        {
            Disconnect();
            return Focuser.Choose(drivername);
        }

        public void Connect(string drivername)
        {
            // Only the link is dropped here; an existing Focuser stays and is reused unless a
            // drivername is given, which replaces it.
            Disconnect();
            if (Focuser != null && !string.IsNullOrEmpty(drivername))
            {
                Focuser.Dispose();
                Focuser = null;
            }
            if (Focuser == null)
            {
                CreateFocuser(drivername);
            }
            // Returns when creation failed or the link is already up, so the temperature reset and
            // the info log run only on a fresh link.
            if (Focuser == null || Focuser.Link)
            {
                return;
            }
            _temperatureLastRead = DateTime.MinValue;
            Focuser.Link = true;
            LogInfo(false);
        }

        private void CreateFocuser(string drivername)
        {
            // An empty name leaves Focuser as it is, which after Connect means it stays null and
            // Connect returns early.
            if (string.IsNullOrEmpty(drivername))
            {
                return;
            }
            try
            {
                Focuser = new Focuser(drivername);
            }
            catch (Exception ex)
            {
                // A constructor failure is reported but not rethrown, and Focuser stays null.
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
            _isSupportMoving = false;
        }


        public bool IsDisposed { get; set; }
        public void Dispose()
        {
            IsDisposed = true;
            if (Focuser == null)
            {
                return;
            }
            Disconnect();
            Focuser.Dispose();
            Focuser = null;
        }

        public void Disconnect()
        {
            if (!IsConnected)
            {
                return;
            }
            Focuser.Link = false;
        }

        bool IFocuserProvider.IsCameraLens => false;

        public int Position
        {
            get
            {
                try
                {
                    // With no Focuser, IsAbsolute is false, so this returns RelativePosition
                    // without touching the driver.
                    return IsAbsolute ? Focuser.Position : RelativePosition;
                }
                catch (Exception ex)
                {
                    // Any driver failure on reading position reaches callers, IsMoving included,
                    // as a connection-lost exception.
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
                    {
                        return 0.0;
                    }
                    // Readings are cached for five minutes: read at minute 0, calls at minute 4
                    // get the cached value and the first call after minute 5 reads again.
                    if (DateTime.Now.Subtract(_temperatureLastRead).TotalMinutes > 5.0)
                    {
                        _temperature = Focuser.Temperature;
                        _temperatureLastRead = DateTime.Now;
                    }
                    return _temperature;
                }
                catch (Exception)
                {
                    // ignored.
                }

                // A failed read does not update the timestamp, so the next call tries the driver
                // again.
                return 0.0;
            }
        }


        public bool IsMoving
        {
            get
            {
                if (Focuser == null)
                {
                    return false;
                }
                // When the driver says it is idle, two position reads 50 ms apart are compared and
                // a change counts as moving, so each such call blocks at least 50 ms.
                if (Focuser.IsMoving)
                {
                    return true;
                }
                var position = Position;
                Thread.Sleep(50);
                return (!Position.Equals(position));
            }
        }

        public bool IsSupportMoving => Focuser != null && _isSupportMoving;

        public bool IsAbsolute => Focuser != null && Focuser.Absolute;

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

        public int MaxStep => Focuser?.MaxStep ?? 0;

        public int MaxStepPerMove => Focuser?.MaxIncrement ?? 0;

        public void Move(int val)
        {
            if (Focuser == null || IsMoving)
            {
                return;
            }

            if (!IsConnected)
            {
                return;
            }

            if (IsAbsolute)
            {
                // Turns the step offset into an absolute target that Goto then clamps: at 100 with
                // val -150 the target -50 becomes 0.
                val = Focuser.Position + val;
                Goto(val);
                return;
            }
            FocusMove(val);
        }

        public void Goto(int position)
        {
            // IsMoving is checked again here, since Goto can also be called directly.
            if (Focuser == null || IsMoving)
            {
                return;
            }

            if (IsAbsolute)
            {
                if (position < 0)
                {
                    position = 0;
                }
                if (position > Focuser.MaxStep)
                {
                    position = Focuser.MaxStep;
                }
            }
            else
            {
                // A relative focuser gets the difference as a step count: RelativePosition 200 and
                // target 150 give Move(-50), after which FocusMove brings RelativePosition to 150.
                position = position - RelativePosition;
            }
            FocusMove(position);
        }

        private void FocusMove(int val)
        {
            var started = DateTime.Now;
            Focuser.Move(val);
            // A Move call that blocks over 25 ms, or a driver still moving once it returns, shows
            // that moves run in the background.
            if (DateTime.Now.Subtract(started).TotalMilliseconds > 25)
            {
                _isSupportMoving = true;
            }
            if (IsMoving)
            {
                _isSupportMoving = true;
            }
            // Added in both modes, including when val is an absolute target.
            RelativePosition += val;
        }

        public void Halt()
        {
            if (Focuser == null)
            {
                return;
            }
            try
            {
                // Halt errors are logged only, so callers never see them.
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

        public void Configure()
        {
            if (Focuser == null)
            {
                return;
            }
            ((AscomDriver)Focuser).SetupDialog();
        }

        public void LogInfo(bool logToUi)
        {
            void LogAction(string val)
            {
                Logger.LogInfo(val);
            }
            // Always writes to the info log; a UI request runs Log again, so the driver is queried
            // a second time.
            Log(LogAction);
            if (logToUi)
            {
                Log(Logger.LogUI);
            }
        }

        private void Log(Action<string> logAction)
        {
            logAction.Invoke("ASCOM Focuser Information Follows:");
            if (Focuser == null)
            {
                logAction.Invoke(" ---- Focuser not set. ------");
                return;
            }
            logAction.Invoke($"Absolute\t\t\t: {GetPropertyNoThrow(() => Focuser.Absolute)}");
            logAction.Invoke($"Position\t\t\t: {GetPropertyNoThrow(() => Focuser.Position)}");
            logAction.Invoke($"MaxIncrement\t\t: {GetPropertyNoThrow(() => Focuser.MaxIncrement)}");
            logAction.Invoke($"MaxStep\t\t\t: {GetPropertyNoThrow(() => Focuser.MaxStep)}");
            logAction.Invoke($"StepSize\t\t\t: {GetPropertyNoThrow(() => Focuser.StepSize)}");
            logAction.Invoke($"TempCompAvailable\t: {GetPropertyNoThrow(() => Focuser.TempCompAvailable)}");
            // Uses the cached Temperature property, so this line can show a value up to five
            // minutes old.
            logAction.Invoke($"Temperature\t\t: {GetPropertyNoThrow(() => Temperature)}");
            // SupportedActions is read inside its own try block, so a driver that throws here
            // gets a "Not Implemented." line instead of ending the logging.
            try
            {
                foreach (var action in Focuser.SupportedActions)
                {
                    logAction.Invoke($@"SupportedActions   : {action}");
                }
            }
            catch (Exception)
            {
                logAction.Invoke("SupportedActions   : Not Implemented.");
            }
        }

        private static string GetPropertyNoThrow<TResult>(Func<TResult> property)
        {
            string s;
            try
            {
                // A null result throws on ToString and is caught too, so it also shows as "Not
                // Implemented.".
                s = property.Invoke().ToString();
            }
            catch (Exception)
            {
                s = "Not Implemented.";
            }

            return s;
        }
    }
}
