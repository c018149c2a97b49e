/*
 * Wraps an ASCOM filter wheel driver for the rest of the program. Connect creates and connects the
 * driver and announces it. A 25 ms timer then polls the driver's slot and feeds it to the Position
 * setter, which publishes the 1-based position and that slot's filter name and focus offset on the
 * message bus. The caller's thread and the timer thread share the FilterWheel property and the
 * JustConnected flag. Dispose stops the timer under the lock before it releases the driver.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ASCOM.DriverAccess;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Basics.MessageBus;
using Timer = System.Timers.Timer;

namespace ObbeDex.ASCOM.Platform55
{
    /// <summary>
    /// Polling filter wheel adapter. The driver reports 0-based slots; this class exposes them
    /// 1-based.
    /// </summary>
    public class FilterWheelASCOM : IFilterWheelProvider
    {
        /// <summary>
        /// The timer fires on a pool thread every 25 ms; the handler stops it while polling and
        /// restarts it from finally, so polls run one at a time.
        /// </summary>
        private readonly Timer _alivePropertiesUpdateTimer = new Timer(25);
        /// <summary>
        /// Guards _disposed together with the restart in the handler, so a restart cannot follow
        /// Dispose's Stop.
        /// </summary>
        private readonly object _timerLock = new object();
        private bool _disposed;
        /// <summary>
        /// Stays 0 until the first change, so Position reads 1 before any poll.
        /// </summary>
        private int _position;

        /// <summary>
        /// Null while nothing is connected; the timer thread copies it to a local because
        /// Disconnect can clear it between reads.
        /// </summary>
        private FilterWheel FilterWheel { get; set; }
        private bool JustConnected { get; set; }

        #region disposal
        /// <summary>
        /// Polling starts here, before any driver exists; ticks do nothing until Connect assigns
        /// FilterWheel.
        /// </summary>
        public FilterWheelASCOM()
        {
            _alivePropertiesUpdateTimer.Elapsed += AlivePropertiesUpdateTimerOnElapsed;
            _alivePropertiesUpdateTimer.Start();
        }

        /// <summary>
        /// Marks disposal under the lock first, so a tick already running sees _disposed in its
        /// finally and leaves the timer stopped.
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
   
        #region Connect / Disconnect
        /// <summary>
        /// Drops any current connection, then returns whatever the driver chooser returns.
        /// </summary>
        public string Choose(string drivername)
        {
            Disconnect();
            // Choose is static on FilterWheel, so the null left by Disconnect does no harm.
            return FilterWheel.Choose(drivername);
        }

        /// <summary>
        /// Always tears down the current driver first, so a second Connect leaves only the new one;
        /// an empty name only disconnects.
        /// </summary>
        public void Connect(string drivername)
        {
            Disconnect();

            if (string.IsNullOrEmpty(drivername))
                return;

            // Kept in a local so that a failure before the assignment can dispose the new instance
            // without touching the field.
            FilterWheel filterWheel = null;
            try
            {
                // Connected is set right after construction, before the instance is assigned.
                filterWheel = new FilterWheel(drivername);
                filterWheel.Connected = true;
                FilterWheel = filterWheel;

                MessageBus<FilterWheelStateChangedArgs>.Instance.SendMessage(
                    this,
                    new FilterWheelStateChangedArgs(FilterWheelStateEnum.Connected, drivername));
            
                JustConnected = true;

                // The slot count is sent as a whole number, e.g. five names give "5".
                MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(
                    this, new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.NumberOfFilters, FilterWheel.Names.Count().ToString("0")));
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
                // Once the field holds the instance, Disconnect owns it, so this disposes only an
                // instance that was never assigned and avoids disposing it twice.
                if (filterWheel != null && !ReferenceEquals(filterWheel, FilterWheel))
                {
                    try { filterWheel.Dispose(); } catch (Exception disposeEx) { Logger.LogError(disposeEx); }
                }
            }
        }

        /// <summary>
        /// Works with nothing connected: IsConnected is false and finally finds a null field.
        /// </summary>
        public void Disconnect()
        {
            try
            {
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
                // The field is cleared before Dispose so other threads stop seeing the instance
                // being released; dispose errors are logged, not thrown.
                var filterWheel = FilterWheel;
                FilterWheel = null;
                if (filterWheel != null)
                {
                    try { filterWheel.Dispose(); } catch (Exception ex) { Logger.LogError(ex); }
                }
            }
        }
        #endregion
      
        #region Alive timer alive properties
        private void AlivePropertiesUpdateTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                _alivePropertiesUpdateTimer.Stop();

                var filterWheel = FilterWheel;
                // The local null check covers a concurrent Disconnect, and IsConnected also asks
                // the driver whether it is still connected.
                if (filterWheel != null && IsConnected)
                {
                    int temperatureInt;
                    // An unparsable result is skipped and the stored position is kept.
                    if (int.TryParse(GetPropertyNoThrow(() => filterWheel.Position), out temperatureInt))
                        Position = temperatureInt;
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
        /// Any exception from the driver's Connected getter counts as disconnected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    return FilterWheel != null && FilterWheel.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Turns a driver read into text, e.g. slot 2 gives "2"; any exception, including a null
        /// result's ToString, gives the fixed fallback text, which no int parse accepts.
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
        #endregion Alive timer alive properties

        #region Other methods
        public void Configure() {}

        public void LogInfo(bool logToUi) {}
       
        public int Position
        {
            // The stored value is the driver's 0-based slot; callers see it plus 1.
            get { return _position + 1; }
            private set
            {
                // JustConnected forces the first poll after connect to broadcast even if the slot
                // equals the stale stored value.
                if (_position.Equals(value) && !JustConnected)
                    return;

                JustConnected = false;
                _position = value;

                // Sends the public value, so a driver slot of 2 is sent as "3".
                MessageBus< FilterWheelPropertyChangedArgs >.Instance.SendMessage(
                   this,
                   new FilterWheelPropertyChangedArgs(
                       FilterWheelPropertyEnum.Position,
                       Position.ToString(CultureInfo.InvariantCulture)));

                // A driver slot of -1 gives a public Position of 0; filter type and offset are
                // skipped then.
                if (Position <= 0)
                    return;

                // The list entry at index _position carries key _position + 1, which matches the
                // sent Position; an out-of-range slot throws here and is only logged.
                try
                {
                    MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(this,
                        new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.FilterType, Filters[_position].Value));

                    MessageBus<FilterWheelPropertyChangedArgs>.Instance.SendMessage(this,
                        new FilterWheelPropertyChangedArgs(FilterWheelPropertyEnum.FocusOffset, FocusOffsets[_position].Value.ToString("0")));
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Does not update the stored position; listeners learn of the new slot from later polls.
        /// No range check is done, so a public 0 becomes driver slot -1.
        /// </summary>
        public void Move(int position)
        {
            if (FilterWheel == null)
                return;

            try
            {
                // 1-based public position converted to the driver's 0-based short slot, e.g. 3
                // becomes 2.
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
        /// Empty when no driver is assigned.
        /// </summary>
        public List<KeyValuePair<int, string>> Filters
        {
            get
            {
                var result = new List<KeyValuePair<int, string>>();

                if (FilterWheel == null)
                    return result;

                // Keys start at 1 to match the public Position; Names is read again on each pass.
                for (var i = 1; i <= FilterWheel.Names.Count(); i++)
                {
                    result.Add(new KeyValuePair<int, string>(i, FilterWheel.Names[i - 1]));
                }

                return result;
            }
        }

        /// <summary>
        /// Uses the same 1-based keys as Filters, so both are looked up by public position; the
        /// second offset gets key 2.
        /// </summary>
        public List<KeyValuePair<int, int>> FocusOffsets
        {
            get
            {
                var result = new List<KeyValuePair<int, int>>();

                if (FilterWheel == null)
                    return result;

                for (var i = 1; i <= FilterWheel.FocusOffsets.Count(); i++)
                {
                    result.Add(new KeyValuePair<int, int>(i, FilterWheel.FocusOffsets[i - 1]));
                }

                return result;
            }
        }
        #endregion
    }
}
