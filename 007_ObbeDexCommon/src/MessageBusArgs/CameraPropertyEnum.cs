namespace ObbeDex.Common.MessageBusArgs
{
    public enum CameraPropertyEnum : uint
    {
        /// <summary>
        /// Camera properties read through PropertyGet, PropertyGetValues and PropertyGetImage. The
        /// order fixes the numeric values.
        /// </summary>
        CameraName,
        ModelNumber,
        ModelxD,
        Firmware,
        Owner,
        Artist,
        Copyright,
        SerialNumber,
        BatteryLevel,
        ShutterCounter,
        AeMode,
        AeModeSelect,
        Tv,
        Av,
        Iso,
        IsAeDialModeForLiveview,
        LiveviewZoom,
        LiveviewZoomMousePosition,
        LiveviewWhiteBalance,
        LiveviewColorTemperature,
        LiveviewAutoFocusMode,
        MirrorLock,
        NoiseReduction,
        CFnExLiveviewExposureSimulation,
        CFnExLcdDisplayWhenPowerOn,
        WhiteBalance,
        LensStatus,
        SaveTo,
        SensorTemperature,
        ImageQuality,
        DriveMode,
        DelayShutterMilliseconds,
        IsSupportFunction
    }
}
