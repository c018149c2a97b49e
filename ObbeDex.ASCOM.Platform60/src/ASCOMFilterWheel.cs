/*
 * Wraps an ASCOM filter wheel driver behind IFilterWheelProvider, turning the driver's 0-based
 * slots into 1-based positions, filter names and focus offsets. Connect creates or reuses the
 * driver object, links it and logs its state. Disconnect drops the link but keeps the driver
 * object, and Dispose also disposes it. Reads return 0, empty lists or blank strings when no
 * driver exists, and logging turns driver exceptions into placeholder text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ASCOM;
using ASCOM.DriverAccess;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.ASCOM.Platform60
{
    /// <summary>
    /// Filter wheel provider read on demand without polling; positions count from 1 outside and
    /// from 0 in the driver.
    /// </summary>
    public class ASCOMFilterWheel : IFilterWheelProvider
    {
        private FilterWheel FilterWheel { get; set; }

        /// <summary>
        /// Name passed to the last Connect that linked the wheel, cleared on Disconnect. Name and
        /// Log fall back to it when the device reports a blank name.
        /// </summary>
        private string ConnectedDriverName { get; set; }

        /// <summary>
        /// Name the current FilterWheel object was built from. Connect compares against it to
        /// decide whether the object can be reused.
        /// </summary>
        private string CreatedDriverName { get; set; }

        public string Choose(string drivername)
        {
            Disconnect();
            // Resolves to the driver type's static Choose, so it works before any wheel has been
            // created.
            return FilterWheel.Choose(drivername);
        }

        public void Connect(string drivername)
        {
            // Only the connection is dropped; an existing FilterWheel stays and is reused
            // unless a different drivername is given.
            Disconnect();
            // Example: with a wheel built from "A", Connect("B") disposes it and builds "B", while
            // Connect("A") or Connect("") reuses "A".
            if (FilterWheel != null && !string.IsNullOrEmpty(drivername) && CreatedDriverName != drivername)
            {
                FilterWheel.Dispose();
                FilterWheel = null;
            }
            if (FilterWheel == null)
            {
                CreateFilterWheel(drivername);
            }
            // Null here means the name was empty with no wheel to reuse, or creation failed. An
            // already connected wheel returns without updating ConnectedDriverName.
            if (FilterWheel == null || FilterWheel.Connected)
            {
                return;
            }
            FilterWheel.Connected = true;
            ConnectedDriverName = drivername;
            // Short pause after connecting before the wheel is queried for logging.
            Thread.Sleep(33);
            LogInfo(false);
        }

        private void CreateFilterWheel(string drivername)
        {
            if (string.IsNullOrEmpty(drivername))
            {
                return;
            }
            try
            {
                FilterWheel = new FilterWheel(drivername);
                // Set only after the constructor succeeds, so a failed load leaves the previous
                // name in place.
                CreatedDriverName = drivername;
            }
            catch (Exception ex)
            {
                // A load failure is reported to the UI and the error log and not rethrown, leaving
                // FilterWheel null.
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }


        public bool IsDisposed { get; set; }
        public void Dispose()
        {
            // Marked disposed even when no driver object exists.
            IsDisposed = true;
            if (FilterWheel == null)
            {
                return;
            }
            Disconnect();
            // The driver object is disposed but the property keeps the reference.
            FilterWheel.Dispose();
        }

        public void Disconnect()
        {
            // IsConnected also covers a null wheel and a throwing driver, so the Connected setter
            // below is reached only on a live link.
            if (!IsConnected)
            {
                return;
            }
            // Short pause before the connection is dropped.
            Thread.Sleep(33);
            FilterWheel.Connected = false;

            ConnectedDriverName = "";
        }

        public bool IsConnected
        {
            get
            {
                try
                {
                    // A driver that throws while reporting its state counts as disconnected
                    // instead of passing the error on.
                    return FilterWheel != null && FilterWheel.Connected;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public void Configure()
        {
            if (FilterWheel == null)
            {
                return;
            }
            // Opens the driver's setup dialog whether or not the wheel is linked.
            FilterWheel.SetupDialog();
        }

        public void LogInfo(bool logToUi)
        {
            // Wraps Logger.LogInfo in a local function so both log targets go through the same Log
            // routine.
            void LogAction(string val)
            {
                Logger.LogInfo(val);
            }
            Log(LogAction);
            if (logToUi)
            {
                Log(Logger.LogUI);
            }
        }

        public void Move(int position)
        {
        }

        public int Position
        {
            get
            {
                if (FilterWheel == null)
                {
                    // 0 lies outside the 1-based range, so callers see it when no wheel exists.
                    return 0;
                }
                try
                {
                    // Converts the 0-based driver slot to a 1-based number; driver failures
                    // surface as connection-lost exceptions.
                    return FilterWheel.Position + 1;
                }
                catch (Exception ex)
                {
                    throw new AscomFilterWheelConnectionLostException(ex);
                }
            }
            set
            {
                if (FilterWheel == null)
                {
                    // Writes with no wheel are dropped silently.
                    return;
                }
                // Cast to short as the driver takes a short slot index; 1 becomes slot 0.
                FilterWheel.Position = (short)(value - 1);
            }
        }

        public List<KeyValuePair<int, string>> Filters
        {
            get
            {
                var retVal = new List<KeyValuePair<int, string>>();
                if (FilterWheel == null)
                {
                    return retVal;
                }
                // Keys run from 1 to the name count. Example: names L and R give (1, L) and (2,
                // R), which match the keys used by Position.
                for (var i = 1; i <= FilterWheel.Names.Count(); i++)
                {
                    retVal.Add(new KeyValuePair<int, string>(i, FilterWheel.Names[i - 1]));
                }
                return retVal;
            }
        }

        public List<KeyValuePair<int, int>> FocusOffsets
        {
            get
            {
                var retVal = new List<KeyValuePair<int, int>>();
                if (FilterWheel == null)
                {
                    return retVal;
                }
                // Keys follow the same 1-based numbering as Filters, so the two lists pair up by
                // key.
                for (var i = 1; i <= FilterWheel.FocusOffsets.Count(); i++)
                {
                    retVal.Add(new KeyValuePair<int, int>(i, FilterWheel.FocusOffsets[i - 1]));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Falls back to the driver name given at connect when the device reports a blank name.
        /// </summary>
        public string Name
        {
            get
            {
                if (FilterWheel != null)
                {
                    if (!string.IsNullOrWhiteSpace(FilterWheel.Name))
                    {
                        return FilterWheel.Name;
                    }
                    return ConnectedDriverName;
                }
                // Returns an empty string, not null, when no wheel exists.
                return "";
            }
        }

        private void Log(Action<string> logAction)
        {
            logAction.Invoke("ASCOM FilterWheel Information Follows:");
            if (FilterWheel == null)
            {
                logAction.Invoke(" ---- FilterWheel not set. ------");
                return;
            }
            // Logged as the raw 0-based driver slot, unlike the Position property.
            logAction.Invoke($"Position           : {GetPropertyNoThrow(() => FilterWheel.Position)}");
            // Applies the same blank-name fallback as the Name property, inside the no-throw
            // wrapper.
            logAction.Invoke($"Name               : {GetPropertyNoThrow(() => (string.IsNullOrWhiteSpace(FilterWheel.Name) ? ConnectedDriverName : FilterWheel.Name))}");
            foreach (var filter in Filters)
            {
                // A filter with no matching offset entry is logged with offset 0; each check
                // rebuilds the offset list from the driver.
                var focusOffset = FocusOffsets.ContainKey(filter.Key) ? FocusOffsets.FindByKey(filter.Key).Value : 0;
                logAction.Invoke($"Filter             : {filter.Key} = '{filter.Value}', focus offset = {focusOffset}");
            }
            // SupportedActions has its own try block, so a driver that throws here logs a
            // placeholder line instead of ending the dump.
            try
            {
                foreach (var action in FilterWheel.SupportedActions)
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
                // A null result makes ToString throw, and that case also becomes "Not
                // Implemented."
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
