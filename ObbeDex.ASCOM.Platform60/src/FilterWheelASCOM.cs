/*
 * Wraps an ASCOM filter wheel driver as a provider that connects, moves the wheel and publishes
 * its state on the message bus. A 25 ms timer reads the driver's 0-based slot and stores it
 * through the private Position setter. That setter publishes the 1-based position together with
 * the matching filter name and focus offset. Connect sets JustConnected so that the first poll
 * publishes even an unchanged slot. Choose, Connect and Dispose all release the current driver
 * through Disconnect first, and Dispose stops the timer under the same lock the tick uses to
 * restart it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Timers;
using ASCOM.DriverAccess;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.ASCOM.Platform60
{
    /// <summary>
    /// Filter wheel provider that polls the driver on a timer; Position and filter numbers here
    /// count from 1, the driver counts from 0.
    /// </summary>
    public class FilterWheelASCOM : IFilterWheelProvider
    {
        /// <summary>
        /// Holds the driver's 0-based slot, while the public Position getter reports it plus one.
        /// </summary>
        private int _position;
        private FilterWheel FilterWheel { get; set; }
        /// <summary>
        /// Set by Connect and cleared by the next run of the Position setter that gets past its
        /// equality check.
        /// </summary>
        private bool JustConnected { get; set; }

        /// <summary>
        /// The 25 ms poll starts in the constructor and does nothing until a wheel is connected.
        /// </summary>
        private readonly Timer _alivePropertiesUpdateTimer = new Timer(25);
        /// <summary>
        /// Makes the disposed check and restart in the tick atomic with Dispose's stop, so a tick
        /// finishing during Dispose cannot start a disposed timer again.
        /// </summary>
        private readonly object _timerLock = new object();
        private bool _disposed;

        public FilterWheelASCOM()
        {
            _alivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;
            _alivePropertiesUpdateTimer.Start();
        }

        public void Dispose()
        {
            lock (_timerLock)
            {
                // Set under the lock before the timer is stopped, so a tick that is already
                // running sees it in its finally block and does not restart.
                _disposed = true;
                _alivePropertiesUpdateTimer.Stop();
                _alivePropertiesUpdateTimer.Dispose();
            }
            _alivePropertiesUpdateTimer.Elapsed -= AlivePropertiesUpdateTimerOnElapsed;
            // The driver is released last, after no further ticks can be scheduled.
            Disconnect();
        }

        public string Choose(string drivername)
        {
            Disconnect();
            // With the property null after Disconnect, this binds to the static ASCOM chooser
            // rather than to an instance.
            return FilterWheel.Choose(drivername);
        }

        public void Connect(string drivername)
        {
            Disconnect();
            if (string.IsNullOrEmpty(drivername))
            {
                return;
            }
            FilterWheel filterWheel = null;
            try
            {
                // Assigned only after Connected succeeds, so a failed connect leaves FilterWheel
                // null.
                filterWheel = new FilterWheel(drivername);
                filterWheel.Connected = true;
                FilterWheel = filterWheel;
                // Published only once FilterWheel holds the connected driver.
                MessageBus<FilterWheelStateChangedArgs>.Instance.SendMessage(this,
                    new FilterWheelStateChangedArgs(FilterWheelStateEnum.Connected, drivername));
                // Makes the first poll publish the position and filter even if the stored index
                // already matches.
                JustConnected = true;
                MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(this,
                    new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.FilterCount, FilterWheel.Names.Count().ToString("0")));
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
                // A failure after FilterWheel was assigned, such as reading Names for the count,
                // keeps that driver connected. Only a driver that never got assigned is disposed
                // here.
                if (filterWheel != null && !ReferenceEquals(filterWheel, FilterWheel))
                {
                    try { filterWheel.Dispose(); } catch (Exception disposeEx) { Logger.LogError(disposeEx); }
                }
            }
        }

        public void Disconnect()
        {
            try
            {
                // IsConnected swallows driver errors, so a failing Connected read skips the unlink
                // but still reaches the finally block.
                if (IsConnected)
                {
                    FilterWheel.Connected = false;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                // The property is cleared before Dispose, so later ticks see null instead of a
                // driver being disposed.
                var filterWheel = FilterWheel;
                FilterWheel = null;
                if (filterWheel != null)
                {
                    try { filterWheel.Dispose(); } catch (Exception ex) { Logger.LogError(ex); }
                }
            }
        }

        private void AlivePropertiesUpdateTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            int position;
            try
            {
                // Stopped for the length of the tick and restarted in finally, so slow driver
                // reads never overlap.
                _alivePropertiesUpdateTimer.Stop();
                // Takes a local copy so the lambda below keeps a driver even if Disconnect clears
                // the property during the tick.
                var filterWheel = FilterWheel;
                if (filterWheel != null && IsConnected)
                {
                    // A failed read is skipped and the stored position is kept.
                    if (int.TryParse(GetPropertyNoThrow(() => filterWheel.Position), out position))
                    {
                        Position = position;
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

        public bool IsConnected
        {
            get
            {
                try
                {
                    // Any exception from the driver's Connected getter counts as disconnected.
                    return FilterWheel != null && FilterWheel.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private static string GetPropertyNoThrow<TResult>(Func<TResult> property)
        {
            string s;
            try
            {
                // Converts the value to text. A throwing read becomes "Not Implemented.", which
                // int.TryParse rejects.
                s = property.Invoke().ToString();
            }
            catch (Exception)
            {
                s = "Not Implemented.";
            }

            return s;
        }

        public void Configure()
        {
        }

        public void LogInfo(bool logToUi)
        {
        }

        public int Position
        {
            get
            {
                // The driver slot plus one, e.g. slot 2 is reported as filter 3.
                return _position + 1;
            }
            private set
            {
                // Unchanged slots are skipped unless just connected. For example, a wheel already
                // at slot 0 on connect still publishes position 1 once.
                if (_position.Equals(value) && !JustConnected)
                {
                    return;
                }
                JustConnected = false;
                _position = value;
                // A slot of -1, which ASCOM drivers report while the wheel turns, publishes
                // position 0, and the name and offset below are then skipped.
                MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(this,
                    new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.Position, Position.ToString(CultureInfo.InvariantCulture)));
                // Uses the 0-based _position to index the lists; a slot past the end throws, and
                // the error is only logged.
                if (Position > 0)
                {
                    try
                    {
                        MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(this,
                            new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.FilterName, Filters[_position].Value));
                        MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(this,
                            new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.FocusOffset, FocusOffsets[_position].Value.ToString("0")));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                    }
                }
            }
        }

        /// <summary>
        /// position counts from 1, e.g. 3 is sent to the driver as slot 2.
        /// </summary>
        public void Move(int position)
        {
            // Without a driver the request is dropped silently.
            if (FilterWheel == null)
            {
                return;
            }
            try
            {
                // Move(1) sends slot 0. Values outside the short range wrap when cast, and a
                // driver rejection is shown to the user and logged, not thrown.
                FilterWheel.Position = (short)(position - 1);
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex.Message);
                Logger.LogError(ex);
            }
        }

        public string Name { get; private set; }

        /// <summary>
        /// Keys count from 1 and pair with driver names in order; empty when no wheel is set.
        /// </summary>
        public List<KeyValuePair<int, string>> Filters
        {
            get
            {
                var retVal = new List<KeyValuePair<int, string>>();
                if (FilterWheel == null)
                {
                    return retVal;
                }
                // Driver names ["L", "R", "G"] become (1, "L"), (2, "R"), (3, "G"). Names is
                // counted again on each pass of the loop.
                for (var i = 1; i <= FilterWheel.Names.Count(); i++)
                {
                    retVal.Add(new KeyValuePair<int, string>(i, FilterWheel.Names[i - 1]));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Keys count from 1 in the same order as Filters.
        /// </summary>
        public List<KeyValuePair<int, int>> FocusOffsets
        {
            get
            {
                var retVal = new List<KeyValuePair<int, int>>();
                if (FilterWheel == null)
                {
                    return retVal;
                }
                // Built in the same 1-based pairing, so FocusOffsets[_position] in the Position
                // setter lines up with Filters[_position].
                for (var i = 1; i <= FilterWheel.FocusOffsets.Count(); i++)
                {
                    retVal.Add(new KeyValuePair<int, int>(i, FilterWheel.FocusOffsets[i - 1]));
                }
                return retVal;
            }
        }
    }
}
