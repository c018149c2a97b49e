/*
 * Maps a FrameTypeEnum value to an upper-case singular label. Dark_Flats gets a space rather than
 * an underscore.
 */
namespace ObbeDex.Common.Helpers
{
    public class FrameTypeHelper
    {
        public static string FrameTypeSingular(FrameTypeEnum type)
        {
            FrameTypeEnum frameType = type;
            switch(frameType)
            {
                case FrameTypeEnum.Lights:      return "LIGHT";     
                case FrameTypeEnum.Darks:       return "DARK";
                case FrameTypeEnum.Flats:       return "FLAT";
                case FrameTypeEnum.Dark_Flats:  return "DARK FLAT";
                case FrameTypeEnum.Bias:        return "BIAS";
                case FrameTypeEnum.Snap:        return "SNAP";
                case FrameTypeEnum.Test:        return "TEST";    
                // Members not listed here fall back to their enum name upper-cased, with any
                // underscore kept.
                default:                        return type.ToString().ToUpper();
            }
        }
    }
}
