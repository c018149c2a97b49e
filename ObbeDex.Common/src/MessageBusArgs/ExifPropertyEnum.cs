/*
 * EXIF properties addressable by message; Sensor is the only one.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    public enum ExifPropertyEnum : uint
    {
        Sensor
    }
}
