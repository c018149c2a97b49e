/*
 * Message bus payload carrying one flag, Show, which is set once at construction and read by
 * listeners.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ImagePresentationShowChangedArgs : MessageBusBaseArgs
    {
        public bool Show { get; private set; }

        public ImagePresentationShowChangedArgs(bool show)
            : base()
        {
            Show = show;
        }
    }
}
