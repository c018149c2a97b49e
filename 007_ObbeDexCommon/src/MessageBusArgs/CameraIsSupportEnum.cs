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
        Bulb = 1, Liveview, CanSetAeMode, HasBulbDialSetting, MirrorLockOverUsb
    }
}
