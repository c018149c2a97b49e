/*
 * Control centers whose visibility can be toggled, from Camera to SystemState.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    public enum ControlCentersVisibeEnum
    {
        Camera,
        Focuser,
        Telescope,
        FilterWheel,
        Weather,
        ImageCenter,
        SystemState
    }
}
