// Stand-in for ASCOM.DriverAccess.Focuser of the ASCOM platform 6.0: an absolute focuser whose
// position runs towards the target given to Move, stops on Halt, and reads a temperature.
// Written from the callers in ObbeDex.ASCOM.Platform60 (FocuserASCOM, ASCOMFocuser).
using System;

namespace ASCOM.DriverAccess
{
    public class Focuser : AscomDriver
    {
        public const string DriverId = "StandIn.Focuser";
        private const int StepsPerSecond = 500;

        // The one focuser device, shared by every connection to it.
        private static readonly object Device = new object();
        private static double _position = 5000;
        private static int _target = 5000;
        private static DateTime _lastUpdate = DateTime.UtcNow;
        private static readonly DateTime PoweredOn = DateTime.UtcNow;

        public Focuser(string driverId) : base(driverId, DriverId)
        {
        }

        /// <summary>
        /// There is one focuser driver, so choosing always gives its id.
        /// </summary>
        public static string Choose(string driverId)
        {
            return DriverId;
        }

        public bool Link
        {
            get { return Connected; }
            set { Connected = value; }
        }

        public bool Absolute => true;

        public int MaxStep => 10000;

        public int MaxIncrement => MaxStep;

        /// <summary>
        /// Microns per step.
        /// </summary>
        public double StepSize => 4.0;

        public bool TempCompAvailable => false;

        /// <summary>
        /// Without temperature compensation only "off" can be set.
        /// </summary>
        public bool TempComp
        {
            get { return false; }
            set
            {
                if (value)
                {
                    throw new NotSupportedException(DriverId + " has no temperature compensation.");
                }
            }
        }

        /// <summary>
        /// The air cools through the night: 15 °C at power on, one degree less each hour, down to -10 °C.
        /// </summary>
        public double Temperature
        {
            get
            {
                CheckConnected();
                return Math.Max(15.0 - DateTime.UtcNow.Subtract(PoweredOn).TotalHours, -10.0);
            }
        }

        public int Position
        {
            get
            {
                CheckConnected();
                lock (Device)
                {
                    Update();
                    return (int)Math.Round(_position);
                }
            }
        }

        public bool IsMoving
        {
            get
            {
                CheckConnected();
                lock (Device)
                {
                    Update();
                    return (int)Math.Round(_position) != _target;
                }
            }
        }

        /// <summary>
        /// Starts the run to the absolute position; it returns at once and the position follows
        /// at StepsPerSecond.
        /// </summary>
        public void Move(int position)
        {
            CheckConnected();
            if (position < 0 || position > MaxStep)
            {
                throw new ArgumentOutOfRangeException(nameof(position), position, string.Format("The position must be between 0 and {0}.", MaxStep));
            }
            lock (Device)
            {
                Update();
                _target = position;
            }
        }

        public void Halt()
        {
            CheckConnected();
            lock (Device)
            {
                Update();
                _position = Math.Round(_position);
                _target = (int)_position;
            }
        }

        private static void Update()
        {
            var now = DateTime.UtcNow;
            var steps = now.Subtract(_lastUpdate).TotalSeconds * StepsPerSecond;
            _lastUpdate = now;
            var distance = _target - _position;
            _position = Math.Abs(distance) <= steps ? _target : _position + Math.Sign(distance) * steps;
        }
    }
}
