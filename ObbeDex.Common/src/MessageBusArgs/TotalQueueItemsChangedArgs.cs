/*
 * Message-bus payload reporting a queue item count, fixed at construction because Count has a
 * private setter.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TotalQueueItemsChangedArgs : MessageBusBaseArgs
    {
        public int Count { get; private set; }


        public TotalQueueItemsChangedArgs(int count)
        {
            Count = count;
        }
    }
}
