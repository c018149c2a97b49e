// * Update log
// @034   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common
{
    /// <summary>
    /// Announces a new suspend state on the message bus; the state is fixed at construction.
    /// </summary>
    public class SuspendChangedArgs : MessageBusBaseArgs
    {
        public SuspendStateEnum State { get; private set; }

        public SuspendChangedArgs(SuspendStateEnum state) {
            State = state;
        }
    }
}
