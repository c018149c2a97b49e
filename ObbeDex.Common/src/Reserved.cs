// * Update log
// @038   : create
namespace ObbeDex.Common
{
    /// <summary>
    /// PictureArgs compares shutter text against the PROGRAM, AV and AV-Flat values here with
    /// case-sensitive Equals, so these must match the incoming text exactly.
    /// </summary>
    public class Reserved
    {
        // text for camera simulator
        public const string RESERVED_SIMULATOR = "Simulator";
        public const string RESERVED_ABORT = "ABORT";
        public const string RESERVED_AUTO = "AUTO";
        public const string RESERVED_BULB = "BULB";
        public const string RESERVED_MANUAL = "MANUAL";
        public const string RESERVED_PROGRAM = "PROGRAM";
        public const string RESERVED_ADEP = "A-DEP";
        public const string RESERVED_MOVIE = "MOVIE";
        public const string RESERVED_AV_FLAT = "AV-Flat";
        public const string RESERVED_AV = "AV";
        public const string RESERVED_TV = "TV";
        public const string RESERVED_ISO = "1600";
        /// <summary>
        /// Prefix for aperture text; the default aperture value below starts with it.
        /// </summary>
        public const string RESERVED_AV_PREFIX = "f/";
        public const string RESERVED_AV_DEFAULT = "f/5.6";
        /// <summary>
        /// Shutter times use the double-quote mark for whole seconds, the usual camera notation;
        /// the 2 and 30 second values follow the same form.
        /// </summary>
        public const string RESERVED_TV_DEFAULT = "1\"";
        public const string RESERVED_TV_2sec = "2\"";
        public const string RESERVED_TV_30sec = "30\"";
        public const string RESERVED_UNKNOWN = "Unknown";
        public const string RESERVED_SOUND_OFF = "Off";

        /// <summary>
        /// These are lower-case, unlike most values here, so any exact comparison against them must
        /// keep that case.
        /// </summary>
        public const string RESERVED_ON = "on";
        public const string RESERVED_OFF = "off";

        // might as well stay as constant
        public const string RESERVED_AFModeQuick = "Quick";
    }
}
