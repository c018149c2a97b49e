/*
 * Dither message kinds: perform a dither or handle its connection.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public enum DitherActionEnum : uint
    {
        Dither, Connection
    }
}
