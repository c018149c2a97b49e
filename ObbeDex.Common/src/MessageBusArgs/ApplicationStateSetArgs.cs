/*
 * Message bus payload carrying the application state to set; the state is fixed at construction.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ApplicationStateSetArgs : MessageBusBaseArgs
    {
        public ApplicationStateEnum ApplicationState { get; private set; }

        public ApplicationStateSetArgs(ApplicationStateEnum applicationstate)
            : base()
        {
            ApplicationState = applicationstate;
        }
    }
}
