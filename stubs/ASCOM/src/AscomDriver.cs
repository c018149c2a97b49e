// Stand-in for ASCOM.DriverAccess.AscomDriver of the ASCOM platform 6.0, the base of the device
// classes: connection, name, supported actions, setup dialog. Written from the callers in 002.
using System;
using System.Collections;
using System.Windows.Forms;

namespace ASCOM.DriverAccess
{
    /// <summary>
    /// A connection to one stand-in device. The device state lives in the device classes and is
    /// shared by every connection to it; Connected belongs to this connection only.
    /// </summary>
    public abstract class AscomDriver : IDisposable
    {
        private readonly string _driverId;

        protected AscomDriver(string driverId, string ownDriverId)
        {
            // Only the stand-in's own driver is installed here; any other id cannot be created.
            if (!string.Equals(driverId, ownDriverId, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format("Driver '{0}' is not installed; the only driver is '{1}'.", driverId, ownDriverId));
            }
            _driverId = ownDriverId;
        }

        public bool Connected { get; set; }

        public string Name => _driverId;

        /// <summary>
        /// The stand-in devices offer no custom actions.
        /// </summary>
        public ArrayList SupportedActions => new ArrayList();

        /// <summary>
        /// The stand-in devices have no settings to change, so the dialog only tells so.
        /// </summary>
        public void SetupDialog()
        {
            MessageBox.Show(string.Format("{0} has no settings to change.", _driverId), _driverId);
        }

        public void Dispose()
        {
            Connected = false;
        }

        /// <summary>
        /// Device members may only be used while connected, as with a real driver.
        /// </summary>
        protected void CheckConnected()
        {
            if (!Connected)
            {
                throw new InvalidOperationException(_driverId + " is not connected.");
            }
        }
    }
}
