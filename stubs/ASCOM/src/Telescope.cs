// Stand-in for ASCOM.DriverAccess.Telescope of the ASCOM platform 6.0: an equatorial mount whose
// coordinates move while MoveAxis or a slew runs and stop on AbortSlew, with tracking and park
// flags and the altitude/azimuth of its pointing. Written from the callers in ObbeDex.ASCOM.Platform60
// (TelescopeASCOM, ASCOMTelescope).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using ASCOM.DeviceInterface;

namespace ASCOM.DriverAccess
{
    public class Telescope : AscomDriver
    {
        public const string DriverId = "StandIn.Telescope";

        // The mount stands at latitude 45° north on the Greenwich meridian.
        private const double SiteLatitude = 45.0;
        private const double SiteLongitude = 0.0;
        // Degrees per second: the slowest axis rate (the sidereal rate), the fastest, and the goto rate.
        private const double MinimumAxisRate = 15.041 / 3600;
        private const double MaximumAxisRate = 4.0;
        private const double GotoRate = 4.0;
        private const double SiderealHoursPerSecond = 1.00273791 / 3600;

        // The one mount, shared by every connection to it. It starts on the meridian at the
        // celestial equator, tracking, at its home position.
        private static readonly object Device = new object();
        private static double _rightAscension = LocalSiderealTime(DateTime.UtcNow);
        private static double _declination;
        private static bool _tracking = true;
        private static bool _atHome = true;
        private static double _primaryRate;
        private static double _secondaryRate;
        private static bool _gotoActive;
        private static double _targetRightAscension;
        private static double _targetDeclination;
        private static DateTime _lastUpdate = DateTime.UtcNow;

        public Telescope(string driverId) : base(driverId, DriverId)
        {
        }

        /// <summary>
        /// There is one telescope driver, so choosing always gives its id.
        /// </summary>
        public static string Choose(string driverId)
        {
            return DriverId;
        }

        public bool CanSlew => true;

        public bool CanSlewAsync => true;

        public bool CanSlewAltAz => false;

        public bool CanSlewAltAzAsync => false;

        public bool CanMoveAxis(TelescopeAxes axis) => true;

        /// <summary>
        /// One range for each axis, from the sidereal rate to MaximumAxisRate degrees per second.
        /// </summary>
        public IAxisRates AxisRates(TelescopeAxes axis)
        {
            return new AxisRateRanges(new Rate(MinimumAxisRate, MaximumAxisRate));
        }

        /// <summary>
        /// Hours, 0 to 24.
        /// </summary>
        public double RightAscension => OnDevice(() => _rightAscension);

        /// <summary>
        /// Degrees, -90 to 90.
        /// </summary>
        public double Declination => OnDevice(() => _declination);

        public double Altitude => OnDevice(() => ToAltitudeAzimuth(_rightAscension, _declination, DateTime.UtcNow)[0]);

        /// <summary>
        /// Degrees from north through east.
        /// </summary>
        public double Azimuth => OnDevice(() => ToAltitudeAzimuth(_rightAscension, _declination, DateTime.UtcNow)[1]);

        /// <summary>
        /// The mount tracks at the sidereal rate without offsets.
        /// </summary>
        public double RightAscensionRate => OnDevice(() => 0.0);

        public double DeclinationRate => OnDevice(() => 0.0);

        /// <summary>
        /// True from power on until the mount is first moved.
        /// </summary>
        public bool AtHome => OnDevice(() => _atHome);

        /// <summary>
        /// The stand-in mount is never parked: nothing the program calls parks it.
        /// </summary>
        public bool AtPark => OnDevice(() => false);

        public bool Slewing => OnDevice(() => _gotoActive || _primaryRate != 0 || _secondaryRate != 0);

        /// <summary>
        /// While tracking the mount follows the sky and the coordinates hold; otherwise the mount
        /// stands still and the right ascension grows with the sidereal time.
        /// </summary>
        public bool Tracking
        {
            get { return OnDevice(() => _tracking); }
            set { OnDevice(() => _tracking = value); }
        }

        /// <summary>
        /// Moves one axis at rate degrees per second (positive: east or north) until it is called
        /// again with 0 or AbortSlew.
        /// </summary>
        public void MoveAxis(TelescopeAxes axis, double rate)
        {
            if (rate != 0 && (Math.Abs(rate) < MinimumAxisRate || Math.Abs(rate) > MaximumAxisRate))
            {
                throw new ArgumentOutOfRangeException(nameof(rate), rate, string.Format("The rate must be 0 or between {0} and {1} degrees per second.", MinimumAxisRate, MaximumAxisRate));
            }
            OnDevice(() =>
            {
                if (axis == TelescopeAxes.axisPrimary)
                    _primaryRate = rate;
                else
                    _secondaryRate = rate;
                _atHome &= rate == 0;
                return rate;
            });
        }

        public void AbortSlew()
        {
            OnDevice(() =>
            {
                _gotoActive = false;
                _primaryRate = 0;
                _secondaryRate = 0;
                return 0;
            });
        }

        /// <summary>
        /// Returns when the mount has reached the coordinates, or when the slew is aborted.
        /// </summary>
        public void SlewToCoordinates(double rightAscension, double declination)
        {
            SlewToCoordinatesAsync(rightAscension, declination);
            while (Slewing)
            {
                Thread.Sleep(50);
            }
        }

        public void SlewToCoordinatesAsync(double rightAscension, double declination)
        {
            if (rightAscension < 0 || rightAscension >= 24 || declination < -90 || declination > 90)
            {
                throw new ArgumentOutOfRangeException(nameof(rightAscension), string.Format("RA {0} h, Dec {1}° is not a place in the sky.", rightAscension, declination));
            }
            OnDevice(() =>
            {
                _targetRightAscension = rightAscension;
                _targetDeclination = declination;
                _gotoActive = true;
                _atHome = false;
                return 0;
            });
        }

        public void SlewToAltAz(double azimuth, double altitude)
        {
            throw new NotSupportedException(DriverId + " slews by right ascension and declination only (CanSlewAltAz is false).");
        }

        public void SlewToAltAzAsync(double azimuth, double altitude)
        {
            throw new NotSupportedException(DriverId + " slews by right ascension and declination only (CanSlewAltAzAsync is false).");
        }

        /// <summary>
        /// Brings the mount up to now, then reads or changes its state, all under the device lock.
        /// </summary>
        private TResult OnDevice<TResult>(Func<TResult> action)
        {
            CheckConnected();
            lock (Device)
            {
                var now = DateTime.UtcNow;
                var seconds = now.Subtract(_lastUpdate).TotalSeconds;
                _lastUpdate = now;

                if (!_tracking)
                    _rightAscension += seconds * SiderealHoursPerSecond;
                _rightAscension += _primaryRate * seconds / 15;
                _declination = Math.Min(Math.Max(_declination + _secondaryRate * seconds, -90), 90);

                if (_gotoActive)
                {
                    // Each axis runs towards the target at GotoRate, right ascension the short way round.
                    var raDegrees = (((_targetRightAscension - _rightAscension) % 24 + 36) % 24 - 12) * 15;
                    var decDegrees = _targetDeclination - _declination;
                    var step = GotoRate * seconds;
                    _rightAscension += Math.Sign(raDegrees) * Math.Min(Math.Abs(raDegrees), step) / 15;
                    _declination += Math.Sign(decDegrees) * Math.Min(Math.Abs(decDegrees), step);
                    _gotoActive = Math.Abs(raDegrees) > step || Math.Abs(decDegrees) > step;
                }
                _rightAscension = (_rightAscension % 24 + 24) % 24;
                return action();
            }
        }

        /// <summary>
        /// Local sidereal time in hours at the site, from the days since J2000.0.
        /// </summary>
        private static double LocalSiderealTime(DateTime utc)
        {
            var days = utc.Subtract(new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
            var hours = 18.697374558 + 24.06570982441908 * days + SiteLongitude / 15;
            return (hours % 24 + 24) % 24;
        }

        /// <summary>
        /// Altitude and azimuth (degrees) of a place in the sky seen from the site.
        /// </summary>
        private static double[] ToAltitudeAzimuth(double rightAscension, double declination, DateTime utc)
        {
            const double radians = Math.PI / 180;
            var hourAngle = (LocalSiderealTime(utc) - rightAscension) * 15 * radians;
            var dec = declination * radians;
            var lat = SiteLatitude * radians;
            var altitude = Math.Asin(Math.Sin(dec) * Math.Sin(lat) + Math.Cos(dec) * Math.Cos(lat) * Math.Cos(hourAngle));
            var azimuth = Math.Atan2(-Math.Cos(dec) * Math.Sin(hourAngle), Math.Sin(dec) * Math.Cos(lat) - Math.Cos(dec) * Math.Sin(lat) * Math.Cos(hourAngle));
            return new[] { altitude / radians, ((azimuth / radians) + 360) % 360 };
        }
    }

    /// <summary>
    /// A range of axis rates in degrees per second.
    /// </summary>
    internal class Rate : IRate
    {
        public Rate(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }
        public double Maximum { get; }
    }

    internal class AxisRateRanges : IAxisRates
    {
        private readonly List<IRate> _rates;

        public AxisRateRanges(params IRate[] rates)
        {
            _rates = new List<IRate>(rates);
        }

        public int Count => _rates.Count;

        public IEnumerator GetEnumerator() => _rates.GetEnumerator();
    }
}
