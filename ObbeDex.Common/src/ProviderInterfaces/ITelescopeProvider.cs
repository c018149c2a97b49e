/*
 * Contract for telescope mount drivers: connection, coordinates, park, home, slewing and tracking
 * state, plus manual directional slews. TelescopeSlewEnum defines the slew directions.
 */
using System;

namespace ObbeDex.Common.ProviderInterfaces
{
    public interface ITelescopeProvider : IDisposable
    {
        bool IsConnected { get; }

        void Configure();

        void Connect(string drivername);

        void Disconnect();

        string Choose(string drivername);

        void LogInfo(bool logToUi);

        void AbortSlew();

        double RightAscension { get; }
        double Declination { get; }
        double Altitude { get; }
        double Azimuth { get; }

        /// <summary>
        /// Moves in one TelescopeSlewEnum direction at the given speed; Stop ends the motion.
        /// </summary>
        void Slew(TelescopeSlewEnum direction, int speed);

        bool IsParked { get; }
        bool IsHome { get; }
        
        bool IsSlewing { get; }
        bool IsTracking { get; }
    }

    /// <summary>
    /// Directions for manual slews. Stop stops motion.
    /// </summary>
    public enum TelescopeSlewEnum
    {
        North,
        South,
        East,
        West,
        /// <summary>
        /// Numbered 0 through 4 from North. Abort is an alias with Stop's value 4, so the two
        /// cannot be told apart at runtime.
        /// </summary>
        Stop,
        /// <summary>
        /// The providers' name for Stop.
        /// </summary>
        Abort = Stop
    }
}
