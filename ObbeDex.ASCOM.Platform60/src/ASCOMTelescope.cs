/*
 * Wraps an ASCOM DriverAccess Telescope behind ITelescopeProvider and reads position and state
 * straight from the driver on every call, with no caching. Connect creates the driver object when
 * needed, connects it, and sets the four IsSupport flags by comparing each coordinate's text from
 * GetPropertyNoThrow with SystemText.Message_NotSupported. The private CanSlew checks combine
 * those flags with the driver's capabilities to choose one of four slew strategies. Slew then
 * blocks in a loop that keeps moving the target until IsSlewAborted is set by AbortSlew or
 * Disconnect from another thread. Log and GetPropertyNoThrow turn driver values or failures into
 * text.
 */
using System;
using System.Threading;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Localization;
using ObbeDex.Common.ProviderInterfaces;
using ASCOM.DriverAccess;

namespace ObbeDex.ASCOM.Platform60
{
	public class ASCOMTelescope: ITelescopeProvider, IDisposable
	{
		private Telescope Telescope { get; set; }
		/// <summary>
		/// Read by the Slew loops as their only exit condition; set by AbortSlew and Disconnect,
		/// cleared by Slew as it starts.
		/// </summary>
		private bool IsSlewAborted { get; set; }

		/// <summary>
		/// Disconnects first, then calls Choose, which is static on the driver type, so it runs
		/// even when no driver object exists; the result is the selected driver id.
		/// </summary>
		public string Choose (string drivername)
		{
			Disconnect ();

			return Telescope.Choose (drivername);
		}

		public bool IsSupportRightAscension { get; set; }
		public bool IsSupportDeclination { get; set; }
		public bool IsSupportAltitude { get; set; }
		public bool IsSupportAzimuth { get; set; }

		/// <summary>
		/// An existing driver object is disposed and rebuilt when a non-empty name is given; an
		/// empty name reuses the current object. If no object can be made, the method returns
		/// without connecting or changing the support flags.
		/// </summary>
		public void Connect (string drivername)
		{
			Disconnect ();

			if (null != Telescope && !string.IsNullOrEmpty (drivername)) {
				Telescope.Dispose ();
				Telescope = null;
			}
			if(null == Telescope)
				CreateTelescope(drivername);
			if (null == Telescope)
				return;

			Telescope.Connected = true;
			// Pauses 33 ms after connecting, before any property is read.
			Thread.Sleep (33);

			// GetPropertyNoThrow yields "Not Implemented." when a getter throws, and that text is
			// what each flag compares against SystemText.Message_NotSupported.
			IsSupportRightAscension = !GetPropertyNoThrow(() => Telescope.RightAscension).Equals(SystemText.Message_NotSupported);
			IsSupportDeclination = !GetPropertyNoThrow(() => Telescope.Declination).Equals(SystemText.Message_NotSupported);
			IsSupportAltitude = !GetPropertyNoThrow(() => Telescope.Altitude).Equals(SystemText.Message_NotSupported);
			IsSupportAzimuth = !GetPropertyNoThrow(() => Telescope.Azimuth).Equals(SystemText.Message_NotSupported);
			
			LogInfo(false);
		}

		/// <summary>
		/// An empty name leaves Telescope untouched; a constructor failure is shown in the UI,
		/// logged as an error, and also leaves Telescope untouched.
		/// </summary>
		private void CreateTelescope (string drivername)
		{
			if (string.IsNullOrEmpty (drivername)) {
				return;
			}

			try
			{
				Telescope = new Telescope (drivername);
			}
			catch (Exception ex)
			{
				Logger.LogUI (ex);
				Logger.LogError (ex);
			}
		}

		public bool IsDisposed { get; set; }

		/// <summary>
		/// IsDisposed is set even when there is no driver to release; the connection is dropped
		/// before the driver object is disposed.
		/// </summary>
		public void Dispose ()
		{
			IsDisposed = true;
			if (null == Telescope)
				return;

			Disconnect ();
			Telescope.Dispose ();
			Telescope = null;
		}

		/// <summary>
		/// Does nothing unless connected. Setting IsSlewAborted lets a Slew loop running on another
		/// thread leave, and clearing the support flags makes every CanSlew check fail until the
		/// next Connect.
		/// </summary>
		public void Disconnect ()
		{
			if (!IsConnected)
				return;

			IsSlewAborted = true;
			IsSupportRightAscension = false;
			IsSupportDeclination = false;
			IsSupportAltitude = false;
			IsSupportAzimuth = false;

			Thread.Sleep (33);
			Telescope.Connected = false;
		}

		/// <summary>
		/// Any exception thrown by the driver while reading Connected counts as not connected.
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

		public void Configure ()
		{
			if (Telescope == null)
				return;

			Telescope.SetupDialog ();
		}

		public void LogInfo (bool logToUi)
		{
			Log (Logger.LogInfo);

			if (logToUi)
				Log (Logger.LogUI);
		}

		/// <summary>
		/// Parked and disconnected mounts are ignored, and so is a call with no driver. The flag is
		/// set before the driver abort so that the Slew loop stops issuing new targets.
		/// </summary>
		public void AbortSlew ()
		{
			if (Telescope == null)
				return;

			if (Telescope.AtPark)
				return;

			if (!Telescope.Connected)
				return;

			IsSlewAborted = true;

			Telescope.AbortSlew ();
		}

		/// <summary>
		/// Returns 0 without a driver; exceptions from the driver are not caught here or in the
		/// other coordinate getters.
		/// </summary>
		public double RightAscension {
			get {
				return Telescope != null ? Telescope.RightAscension : 0;
			}
		}

		public double Declination {
			get {
				return Telescope != null ? Telescope.Declination : 0;
			}
		}

		public double Altitude {
			get {
				return Telescope != null ? Telescope.Altitude : 0;
			}
		}

		public double Azimuth {
			get {
				return Telescope != null ? Telescope.Azimuth : 0;
			}
		}

		/// <summary>
		/// Blocks the caller until aborted. It steps the target by a fixed amount on each pass and
		/// prefers synchronous RA/Dec, then synchronous Alt/Az, then the asynchronous forms of
		/// each.
		/// </summary>
		public void Slew (TelescopeSlewEnum direction, int speed)
		{
			if (Telescope == null)
				return;

			if (Telescope.AtPark)
				return;

			if (!Telescope.Connected)
				return;

			if (direction.Equals(TelescopeSlewEnum.Abort)) {
				AbortSlew();
				return;
			}

			IsSlewAborted = false;
			bool oldTracking = Telescope.Tracking;
			try
			{
				Telescope.Tracking = true;

				var ra = Telescope.RightAscension;
				var dec = Telescope.Declination;
				var alt = Telescope.Altitude;
				var az = Telescope.Azimuth;

				// Step size: speed 2 gives 2 degrees, 3 or more gives 5, and any other value,
				// including 0 or a negative number, gives 1.
				var degrees = 1d;
				if (speed == 2)
					degrees = 2d;
				if (speed >= 3)
					degrees = 5d;

				if (CanSlewDecRa)
				{
					while (!IsSlewAborted)
					{
						// Declination is clamped to the range -90 to 90, so 89 plus a 5 degree
						// North step gives 90.
						dec = Math.Max (-90d, Math.Min (90d, dec + (direction.Equals(TelescopeSlewEnum.North) ? degrees : direction.Equals(TelescopeSlewEnum.South) ? 0 - degrees : 0)));
						// The step is divided by 15 to turn degrees into hours, and the double
						// modulo wraps negatives. For example, 0.1 h East at 2 degrees gives 0.1 -
						// 0.1333 = -0.0333, then 23.9667. And 23.95 h West at 5 degrees gives
						// 24.2833, which wraps to 0.2833.
						ra = ((ra + (direction.Equals(TelescopeSlewEnum.West) ? degrees : direction.Equals(TelescopeSlewEnum.East) ? 0 - degrees : 0) / 15d) % 24d + 24d) % 24d;
						Telescope.SlewToCoordinates(ra, dec);
					}
				}
				else if (CanSlewAltAz)
				{
					// Tracking is switched off for Alt/Az moves. Altitude and azimuth below are
					// neither clamped nor wrapped.
					Telescope.Tracking = false;
					while (!IsSlewAborted)
					{
						alt += direction.Equals(TelescopeSlewEnum.North) ? degrees : direction.Equals(TelescopeSlewEnum.South) ? 0 - degrees : 0;
						az += direction.Equals(TelescopeSlewEnum.West) ? degrees : direction.Equals(TelescopeSlewEnum.East) ? 0 - degrees : 0;
						Telescope.SlewToAltAz(az, alt);
					}
				}
				else if (CanSlewDecRaAsync)
				{
					while (!IsSlewAborted)
					{
						dec = Math.Max (-90d, Math.Min (90d, dec + (direction.Equals(TelescopeSlewEnum.North) ? degrees : direction.Equals(TelescopeSlewEnum.South) ? 0 - degrees : 0)));
						ra = ((ra + (direction.Equals(TelescopeSlewEnum.West) ? degrees : direction.Equals(TelescopeSlewEnum.East) ? 0 - degrees : 0) / 15d) % 24d + 24d) % 24d;
						// Waits for the previous asynchronous slew to finish. It checks the abort
						// flag every millisecond so that an abort is not held up by a long move.
						while (Telescope.Slewing && !IsSlewAborted)
							Thread.Sleep (1);
						if (IsSlewAborted)
							break;
						Telescope.SlewToCoordinatesAsync (ra, dec);
					}
				}
				else if (CanSlewAltAzAsync)
				{
					Telescope.Tracking = false;
					while (!IsSlewAborted)
					{
						alt += direction.Equals(TelescopeSlewEnum.North) ? degrees : direction.Equals(TelescopeSlewEnum.South) ? 0 - degrees : 0;
						az += direction.Equals(TelescopeSlewEnum.West) ? degrees : direction.Equals(TelescopeSlewEnum.East) ? 0 - degrees : 0;
						while (Telescope.Slewing && !IsSlewAborted)
							Thread.Sleep(1);
						if (IsSlewAborted)
							break;
						Telescope.SlewToAltAzAsync(az, alt);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and end the slew; the finally block then restores tracking.
				Logger.LogError(ex);
			}
			finally
			{
			    // Tracking is restored even when a slew throws; a setter failure, for example
			    // after a disconnect, is logged rather than thrown out of Slew.
			    try
			    {
			        Telescope.Tracking = oldTracking;
			    }
			    catch (Exception ex)
			    {
			        Logger.LogError(ex);
			    }
			}
		}

		/// <summary>
		/// This getter and the three after it report false when there is no driver or it is
		/// disconnected, and only then ask the driver.
		/// </summary>
		public bool IsSlewing {
			get {
				if (Telescope == null)
					return false;

				if (!Telescope.Connected)
					return false;

				return Telescope.Slewing;
			}
		}

		public bool IsParked {
			get {
				if (Telescope == null)
					return false;

				if (!Telescope.Connected)
					return false;

				return Telescope.AtPark;
			}
		}

		public bool IsTracking {
			get {
				if (Telescope == null)
					return false;

				if (!Telescope.Connected)
					return false;

				return Telescope.Tracking;
			}
		}

		public bool IsHome {
			get {
				if (Telescope == null)
					return false;

				if (!Telescope.Connected)
					return false;

				return Telescope.AtHome;
			}
		}

		/// <summary>
		/// Needs a connected driver that reports CanSlew, plus both RA and Dec support flags from
		/// Connect; the other three checks follow the same pattern for their own capability and
		/// axes.
		/// </summary>
		private bool CanSlewDecRa {
			get {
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

		private bool CanSlewDecRaAsync {
			get {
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

		private bool CanSlewAltAz {
			get {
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

		private bool CanSlewAltAzAsync {
			get {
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
		/// Writes a header, then one line per property. A getter that throws shows as "Not
		/// Implemented.", and a SupportedActions enumeration that fails is reported as a single
		/// line.
		/// </summary>
		private void Log (Action<string> logAction)
		{
			logAction.Invoke ("ASCOM Telescope Information Follows:");

			if (Telescope == null) {
				logAction.Invoke(" ---- Telescope not set. ------");
				return;
			}

			logAction.Invoke(string.Format("Right Ascension      : {0}", GetPropertyNoThrow(()=>Telescope.RightAscension)));
			logAction.Invoke(string.Format("Declanation          : {0}", GetPropertyNoThrow(()=>Telescope.Declination)));
			logAction.Invoke(string.Format("Aaltitude\t\t      : {0}", GetPropertyNoThrow(()=>Telescope.Altitude)));
			logAction.Invoke(string.Format("Azimute\t\t\t  : {0}", GetPropertyNoThrow(()=>Telescope.Azimuth)));
			logAction.Invoke(string.Format("DeclinationRate\t  : {0}", GetPropertyNoThrow(()=>Telescope.DeclinationRate)));
			logAction.Invoke(string.Format("RightAscensionRate\t  : {0}", GetPropertyNoThrow(()=>Telescope.RightAscensionRate)));
			logAction.Invoke(string.Format("AtHome \t          : {0}", GetPropertyNoThrow(()=>Telescope.AtHome)));
			logAction.Invoke(string.Format("AtPark \t          : {0}", GetPropertyNoThrow(()=>Telescope.AtPark)));
			logAction.Invoke(string.Format("Slewing\t          : {0}", GetPropertyNoThrow(()=>Telescope.Slewing)));
			logAction.Invoke(string.Format("CanSlew\t          : {0}", GetPropertyNoThrow(()=>Telescope.CanSlew)));
			logAction.Invoke(string.Format("CanSlewAsync\t      : {0}", GetPropertyNoThrow(()=>Telescope.CanSlewAsync)));
			logAction.Invoke(string.Format("CanSlewAltAz\t      : {0}", GetPropertyNoThrow(()=>Telescope.CanSlewAltAz)));
			logAction.Invoke(string.Format("CanSlewAltAzAsync\t  : {0}", GetPropertyNoThrow(()=>Telescope.CanSlewAltAzAsync)));

			try
			{
				foreach (var supportAction in Telescope.SupportedActions)
					logAction.Invoke (string.Format ("SupportedActions   : {0}", supportAction.ToString ()));
			}
			catch (Exception)
			{
				logAction.Invoke ("SupportedActions   : Not Implemented.");
			}
		}

		/// <summary>
		/// Any exception from the getter, including one from calling ToString on a null result,
		/// becomes the text "Not Implemented.".
		/// </summary>
		private static string GetPropertyNoThrow<TResult> (Func<TResult> property)
		{
			try
			{
				return property().ToString();
			}
			catch (Exception)
			{
				return "Not Implemented.";
			}
		}
	}
}
