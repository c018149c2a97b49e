namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Currently used in Platform
    /// </summary>
    public enum ApplicationStateEnum
    {
        /// <summary>
        /// Application modes. Connected is the Capture mode. Capturing, ImageCaptureBusyPreview,
        /// FrameFocusning, PlanetaryBusyRecording, DriftAlignBusyRecording, SavingSingle and
        /// SavingBatch mark a running job; ChangingSettings marks the open settings.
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
