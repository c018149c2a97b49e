/*
 * Adapts an ASCOM filter wheel driver to the provider interface, turning the driver's 0-based
 * slots into 1-based positions and keys. Connect first disconnects and replaces the driver object
 * when a name is given. It then links the driver, remembers the name and logs its state.
 * Disconnect unlinks and clears the name but keeps the object. The driver-backed properties read
 * the driver on demand and give 0, an empty list or an empty name while no driver object exists.
 * Driver errors in IsConnected and logging are swallowed, while a failing Position read is
 * rethrown as a connection-lost exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.ProviderInterfaces;
using ASCOM.DriverAccess;
using Timer = System.Timers.Timer;
using System.Linq;

namespace ObbeDex.ASCOM.Platform55
{
    /// <summary>
    /// On-demand filter wheel adapter exposing 1-based positions; Move does nothing, so moves go
    /// through the Position setter.
    /// </summary>
    public class ASCOMFilterWheel : IFilterWheelProvider
    {
        #region Declarations
        /// <summary>
        /// Null until Connect creates it from a non-empty driver name, and still null if that
        /// constructor throws.
        /// </summary>
        private FilterWheel FilterWheel { get; set; }
        /// <summary>
        /// Set only after Connect links the driver; Disconnect resets it to empty.
        /// </summary>
        private string ConnectedDriverName { get; set; }
        #endregion

        #region Choose / Connect
        /// <summary>
        /// Choose is static on the ASCOM FilterWheel type, so the driver chooser opens even with no
        /// instance, and nothing is created or linked here.
        /// </summary>
        public string Choose(string drivername)
        {
            Disconnect();
            return FilterWheel.Choose(drivername);
        }

        public void Connect(string drivername)
        {
            Disconnect();

            // Without a driver name the current instance, if there is one, is reused instead of
            // replaced.
            if (FilterWheel != null && !string.IsNullOrEmpty(drivername))
            {
                FilterWheel.Dispose();
                FilterWheel = null;
            }

            if (FilterWheel == null)
                CreateFilterWheel(drivername);

            // A fresh instance is created whenever a driver name is given.
            if (FilterWheel == null || FilterWheel.Connected) 
                return;

            FilterWheel.Connected = true;
            ConnectedDriverName = drivername;
            // Short pause after linking before reading properties for the log.
            Thread.Sleep(33);
            LogInfo(false);
        }

        private void CreateFilterWheel(string drivername)
        {
            // An empty name creates nothing, and a failed constructor leaves FilterWheel null, so
            // Connect then returns without linking.
            if (string.IsNullOrEmpty(drivername))
                return;

            try
            {
                FilterWheel = new FilterWheel(drivername);
            }
            catch (Exception ex)
            {
                Logger.LogUI(ex);
                Logger.LogError(ex);
            }
        }
        #endregion

        public bool IsDisposed { get; set; }

        public void Dispose()
        {
            IsDisposed = true;

            if (FilterWheel == null)
                return;

            Disconnect();
            // Disposes the driver but keeps the reference, so later calls see a non-null disposed
            // instance.
            FilterWheel.Dispose();
        }

        public void Disconnect()
        {
            // IsConnected swallows driver errors, so a link that throws counts as disconnected and
            // nothing is sent to the driver.
            if (!IsConnected)
                return;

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
                    // A driver that throws while reading Connected is reported as not connected.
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
                return;

            FilterWheel.SetupDialog();
        }

        public void LogInfo(bool logToUi)
        {
            // The info log always gets the dump; the UI gets a second pass that reads the driver
            // again.
            Log(Logger.LogInfo);

            if (logToUi)
                Log(Logger.LogUI);
        }

        #region FilterWheelMovement Methods
        public void Move(int position)
        {
        }

        public int Position
        {
            get
            {
                if (FilterWheel == null)
                    return 0;

                try
                {
                    // Driver slots are 0-based; a driver value of -1 comes out as 0.
                    return FilterWheel.Position + 1;
                }
                catch (Exception ex)
                { 
                    // Unlike the setter, which lets driver errors through, a failing read surfaces
                    // as AscomFilterWheelConnectionLostException.
                    throw new  AscomFilterWheelConnectionLostException(ex);
                }
            }
            set
            {
                if (FilterWheel == null)
                    return;

                // 1-based value back to the driver's 0-based short, e.g. 1 becomes 0.
                FilterWheel.Position = (short) (value - 1);
            }
        }

        public List<KeyValuePair<int, string>> Filters
        {
            get
            {
                var result = new List<KeyValuePair<int, string>>();

                if (FilterWheel == null)
                    return result;

                // Keys run from 1 to the number of names, e.g. names L, R, G give (1, L), (2, R),
                // (3, G); Names is queried again on every check and access.
                for (var i = 1; i <= FilterWheel.Names.Count(); i++)
                {
                    result.Add(new KeyValuePair<int,string>(i, FilterWheel.Names[i-1]));
                }
             
                return result;
            }
        }

        public List<KeyValuePair<int, int>> FocusOffsets
        {
            get
            {
                var result = new List<KeyValuePair<int, int>>();

                if (FilterWheel == null)
                    return result;

                // Offsets get the same 1-based keys, so an offset pairs with the filter that has
                // the same key.
                for (var i = 1; i <= FilterWheel.FocusOffsets.Count(); i++)
                {
                    result.Add(new KeyValuePair<int, int>(i, FilterWheel.FocusOffsets[i - 1]));
                }

                return result;
            }
        }

        public string Name
        {
            get
            {
                // Gives the name from the last Connect that linked the driver, or empty after
                // Disconnect.
                return FilterWheel != null ? ConnectedDriverName : "";
            }
        }
        #endregion

        #region Private methods
        private void Log(Action<string> logAction)
        {
            logAction("ASCOM FilterWheel Information Follows:");

            if (FilterWheel == null)
            {
                logAction(" ---- FilterWheel not set. ------");
                return;
            }

            // Logs the driver's raw 0-based slot, one less than what the Position property
            // reports.
            logAction(string.Format("Position           : {0}", GetPropertyNoThrow(() => FilterWheel.Position)));
            // A null name, left when Connect never linked, makes ToString throw, so "Not
            // Implemented." is logged.
            logAction(string.Format("Name               : {0}", GetPropertyNoThrow(() => ConnectedDriverName)));

            // Each filter reads FocusOffsets twice, and each read queries the driver again.
            foreach (var filter in Filters)
            {
                // Filters without a matching offset entry log an offset of 0.
                var focusOffset = CollectionHelper.ContainKey(FocusOffsets, filter.Key)
                                     ? CollectionHelper.FindByKey(FocusOffsets, filter.Key).Value
                                     : 0;

                logAction(string.Format("Filter             : {0} = '{1}', focus offset = {2}", filter.Key, filter.Value, focusOffset));
            }
        }

        private static string GetPropertyNoThrow<TResult>(Func<TResult> property)
        {
            string result;

            try
            {
                // Any exception, from the getter or from ToString on a null result, becomes "Not
                // Implemented.".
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
