/*
 * Message bus argument carrying one flag that tells subscribers whether the netbook size is now in
 * use.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    using ObbeDex.Basics.MessageBus;

    public class NetbookSizeChangedArgs : MessageBusBaseArgs
    {
        public bool IsNetbookSize { get; private set; }

        public NetbookSizeChangedArgs(bool isnetbooksize)
        {
            IsNetbookSize = isnetbooksize;
        }
    }
}
