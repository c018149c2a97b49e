using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// LIST OF ALL CAMERA RELATED ACTIONS
    /// USED TO INTEGRATE WITH UI ELEMENTS
    /// EACH PROVIDER MUST IMPLEMENT THESE ACTIONS
    /// </summary>
    public enum CameraActionEnum : uint
    {
        /// <summary>
        /// SDK setup and connection actions come first, then property refresh, then live view and
        /// lens actions.
        /// </summary>
        NewInstance, DisposeInstance, Choose, Connect, Disconnect,
        PropertyValuesFire,
        LiveviewOn, LiveviewOff, LiveviewImageSuspend, LiveviewImageResume, LensDriveToFocus, ValidatePlan,
        FlushLimboDownloads
    }
}
