/*
 * Contract for a cable that can connect, disconnect and open or close the shutter.
 */
namespace ObbeDex.Common.Cable
{
    public interface ICableProvider
    {
        string DisplayName { get; }
        void Connect();
        void Disconnect();
        void Shutter(bool open);
    }
}
