/*
 * Message-bus payload announcing whether dithering is enabled. The value is fixed at construction.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class DitherChangedArgs : MessageBusBaseArgs
    {
        public bool Enabled { get; private set; }

        public DitherChangedArgs(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
