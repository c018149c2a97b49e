/*
 * Message bus payload reporting the planetary AVI encoder queue count.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class PlanetaryAviEncoderQueueCountChangedArgs : MessageBusBaseArgs
    {
        public int Count { get; private set; }

        public PlanetaryAviEncoderQueueCountChangedArgs(int count)
        {
            Count = count;
        }
    }
}
