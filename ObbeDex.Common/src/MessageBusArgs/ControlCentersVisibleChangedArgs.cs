// * Update log
// @036   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Reports that one control center was shown or hidden; Center names which one and IsVisible
    /// gives its new state.
    /// </summary>
    public class ControlCentersVisibleChangedArgs : MessageBusBaseArgs
    {
        public ControlCentersVisibeEnum Center { get; private set; }
        public bool IsVisible { get; private set; }

        public ControlCentersVisibleChangedArgs(ControlCentersVisibeEnum center, bool isvisible) {
            Center = center;
            IsVisible = isvisible;
        }
    }
}
