/*
 * Message-bus request to slew the telescope in one direction. Speed defaults to 1 when omitted,
 * and neither value changes after construction.
 */
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.Common.MessageBusArgs
{
    public class TelescopePerformSlewArgs : MessageBusBaseArgs
    {

        /// <summary>
        /// Indicate the direction to slew the telescope.
        /// </summary>
        public TelescopeSlewEnum Direction { get; private set; }

        public int Speed { get; private set; }

        public TelescopePerformSlewArgs(TelescopeSlewEnum direction, int speed = 1)
        {
            Direction = direction;
            Speed = speed;
        }
    }
}
