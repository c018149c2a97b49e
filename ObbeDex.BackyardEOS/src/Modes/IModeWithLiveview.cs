/*
 * Gives a mode one readable and writable flag, KeepLiveviewAlive.
 */
namespace ObbeDex.BackyardEOS.Modes
{
    public interface IModeWithLiveview
    {
        bool KeepLiveviewAlive { get; set; }
    }
}
