// Stand-in for the ASCOM platform 6.0 device interface types (namespace ASCOM.DeviceInterface)
// that ObbeDex.ASCOM.Platform60's TelescopeASCOM names: the mount axes and the axis rate ranges. Written from those callers.
using System.Collections;

namespace ASCOM.DeviceInterface
{
    /// <summary>
    /// The mount axes: primary is right ascension, secondary is declination.
    /// </summary>
    public enum TelescopeAxes
    {
        axisPrimary,
        axisSecondary
    }

    /// <summary>
    /// One range of rates, in degrees per second, that an axis can be moved at.
    /// </summary>
    public interface IRate
    {
        double Minimum { get; }
        double Maximum { get; }
    }

    /// <summary>
    /// The rate ranges of one axis; enumerates IRate items.
    /// </summary>
    public interface IAxisRates : IEnumerable
    {
        int Count { get; }
    }
}
