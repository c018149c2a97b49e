// Stand-in for ASCOM.DriverAccess.FilterWheel of the ASCOM platform 6.0: a wheel of named slots
// with focus offsets that turns one way, one slot at a time, and reports position -1 while
// turning. Written from the callers in ObbeDex.ASCOM.Platform60 (FilterWheelASCOM, ASCOMFilterWheel).
using System;

namespace ASCOM.DriverAccess
{
    public class FilterWheel : AscomDriver
    {
        public const string DriverId = "StandIn.FilterWheel";
        private const double SecondsPerSlot = 0.2;

        private static readonly string[] SlotNames = { "Luminance", "Red", "Green", "Blue", "Hydrogen-alpha" };
        private static readonly int[] SlotFocusOffsets = { 0, 12, 8, 20, 35 };

        // The one wheel, shared by every connection to it.
        private static readonly object Device = new object();
        private static int _slot;
        private static int _targetSlot;
        private static DateTime _turnStarted = DateTime.UtcNow;

        public FilterWheel(string driverId) : base(driverId, DriverId)
        {
        }

        /// <summary>
        /// There is one filter wheel driver, so choosing always gives its id.
        /// </summary>
        public static string Choose(string driverId)
        {
            return DriverId;
        }

        public string[] Names
        {
            get
            {
                CheckConnected();
                return (string[])SlotNames.Clone();
            }
        }

        public int[] FocusOffsets
        {
            get
            {
                CheckConnected();
                return (int[])SlotFocusOffsets.Clone();
            }
        }

        /// <summary>
        /// The slot counted from 0, or -1 while the wheel turns. Setting it starts the turn.
        /// </summary>
        public short Position
        {
            get
            {
                CheckConnected();
                lock (Device)
                {
                    Update();
                    return (short)(_slot == _targetSlot ? _slot : -1);
                }
            }
            set
            {
                CheckConnected();
                if (value < 0 || value >= SlotNames.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, string.Format("The slot must be between 0 and {0}.", SlotNames.Length - 1));
                }
                lock (Device)
                {
                    Update();
                    if (_slot != _targetSlot)
                    {
                        throw new InvalidOperationException(DriverId + " is still turning.");
                    }
                    _targetSlot = value;
                    _turnStarted = DateTime.UtcNow;
                }
            }
        }

        private static void Update()
        {
            if (_slot == _targetSlot)
            {
                return;
            }
            var slotsToTurn = (_targetSlot - _slot + SlotNames.Length) % SlotNames.Length;
            var slotsTurned = (int)(DateTime.UtcNow.Subtract(_turnStarted).TotalSeconds / SecondsPerSlot);
            if (slotsTurned >= slotsToTurn)
            {
                _slot = _targetSlot;
            }
        }
    }
}
