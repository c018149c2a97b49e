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
        MaestroInitializeSdk, MaestroTerminateSdk, MaestroChoose, MaestroConnect, MaestroDisconnect,
        FirePropertyValues,
        LiveviewStart, LiveviewStop, LiveviewPause, LiveviewResume, DriveLens, ValidateCapturePlan
    }
}
