namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// This list must sync with interface ITelescopeProvider, __DO NOT__ change
    /// </summary>
    public enum TelescopePropertyEnum : uint
    {
        /// <summary>
        /// Ra and Dec values are meant for the ConvertToMinutes and ConvertToDegrees helpers.
        /// </summary>
        Ra, Dec, Alt, Az, IsParked, IsTracking, IsHome, Status,
        AlignState, GPSMode, Mode, EncoderState
    }
}
