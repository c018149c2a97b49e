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
        None,
        Disconnected,
        Connecting,
        Connected,
        Capturing,
        ImageCaptureBusyPreview,
        FrameFocusMode,
        FrameFocusning,
        PlanetaryMode,
        PlanetaryBusyRecording,
        DriftAlignMode,
        DriftAlignBusyRecording,
        SavingSingle,
        SavingBatch,
        ChangingSettings
    }
}
