namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Currently used in Platform
    /// </summary>
    public enum ApplicationStateEnum
    {
        /// <summary>
        /// Application modes. The Busy values mark a running job inside the mode before them.
        /// </summary>
        Default,
        Disconnected,
        Connecting,
        ImageCapture,
        ImageCaptureBusySessionPlan,
        ImageCaptureBusyPreview,
        FrameFocus,
        FrameFocusBusySnap,
        Planetary,
        PlanetaryBusyRecording,
        DriftAlign,
        DriftAlignBusyRecording
    }
}
