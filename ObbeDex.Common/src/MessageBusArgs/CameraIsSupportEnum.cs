using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// All features that may be supported by the provider.
    /// Not all providers support them.
    /// </summary>
    public enum CameraIsSupportEnum : uint
    {
        /// <summary>
        /// Starts at 1, so 0 means no feature. Use with ICameraProvider.IsSupport.
        /// </summary>
        NOT_SET = 0,
        Bulb = 1, Liveview, CanSetAeMode, BulbSetting, MirrorLockOverUsb,
        BulbShutter, UnlimitedBulb, Play, CameraLiveviewWhereInDialMode, CanUseCableMirrorLock, IgnoreCable,
        ExposureManual, ManualSettings, AeBracket, AFPointSelectExtAndAutoSelectOut, DpofSupportEvent, HDCapability,
        EvfAFMode, FocusPoint, IsSizeJpegLargeAvailable, IsSizeJpegSmallAvailable, LiveView_Silent, PhaseAF,
        PictureStyleTunings_IsSupported, PictureStyleTunings_IsSupported_Contrast, SetWhenTaking, SpotMetering, TimelapseShot
    }
}
