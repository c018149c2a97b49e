/*
 * Receives one planetary frame as raw bytes for display.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    public delegate void PlanetaryDisplayImageCallback(byte[] bytes);
}
