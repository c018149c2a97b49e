namespace ObbeDex.Common
{
    /// <summary>
    /// All possible frame output type.
    /// </summary>
    public enum FrameTypeEnum : uint
    {
        /// <summary>
        /// Frame kinds used to label output. The order fixes the numeric values, starting at 0.
        /// </summary>
        Lights, Darks, Flats, Dark_Flats, Bias, Preview, Snap, AutoFocusLiveview, Test, Orphan, Thumbnail, Planetary, Drift, LIGHT_SAVE
    }
}
