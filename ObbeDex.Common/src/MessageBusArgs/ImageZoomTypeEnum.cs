namespace ObbeDex.Common.MessageBusArgs
{
    public enum ImageZoomTypeEnum : uint
    {
        /// <summary>
        /// Image is sized to fit in picture box
        /// </summary>
        Fit,
        /// <summary>
        /// Zoomed image is displayed centered.
        /// </summary>
        Center,
        /// <summary>
        /// The zoomed image is displayed by mouse position.
        /// This mode is lock for camera with MousePositionSupport
        /// </summary>
        None
    };
}
