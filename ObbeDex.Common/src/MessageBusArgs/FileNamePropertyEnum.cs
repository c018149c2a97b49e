/*
 * Properties that can be placed into generated file names. Values are implicit, CameraName 0
 * through HdrStep 22, so inserting or reordering members shifts every later number.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Keep sync with FileNameProvider
    /// </summary>
    public enum FileNamePropertyEnum
    {
        CameraName,
        FrameType,
        Target,
        GearProfile,
        BulbDuration,
        AeMode,
        Tv,
        Av,
        Iso,
        Sensor,
        WeatherTemperature,
        WeatherHumitidy,
        WeatherDewpoint,
        Fwhm,
        Stdev,
        TelescopeRa,
        TelescopeDec,
        TelescopeAlt,
        TelescopeAz,
        FocuserPosition,
        FocuserTemperature,
        Filter,
        HdrStep
    }
}
