namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// This list must sync with interface ITelescopeProvider, __DO NOT__ change
    /// </summary>
    public enum TelescopePropertyEnum : uint
    {
        /// <summary>
        /// RightAscension and Declination values are meant for the ConvertToMinutes and ConvertToDegrees helpers.
        /// </summary>
        RightAscension, Declination, Altitude, Azimuth, IsParked, IsTracking, IsHome, Status,
        AlignState, GPSMode, Mode, EncoderState
    }
}
