// * Update log
// @047   : moved from Backyard.Windows.Common to Backyard.Common
// @028   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Tells subscribers whether the live-view auto-focus control should be shown; Visible is fixed
    /// once the message is built.
    /// </summary>
    public class LiveviewAutoFocusVisibleChangedArgs : MessageBusBaseArgs
    {
        public bool Visible { get; private set; }

        public LiveviewAutoFocusVisibleChangedArgs(bool visible) {
            Visible = visible;
        }
    }
}
