/*
 * Message bus payload that carries the new application state, which only the constructor can set
 * because the setter is private.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ApplicationStateChangedArgs : MessageBusBaseArgs
    {
        public ApplicationStateEnum ApplicationState { get; private set; }

        public ApplicationStateChangedArgs(ApplicationStateEnum applicationstate)
        {
            ApplicationState = applicationstate;
        }
    }
}
