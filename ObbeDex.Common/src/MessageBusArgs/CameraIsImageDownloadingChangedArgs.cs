/*
 * Message-bus payload carrying a single flag for whether an image download is under way, set only
 * by the constructor.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class CameraIsImageDownloadingChangedArgs : MessageBusBaseArgs
    {
        public bool IsDownloading { get; private set; }

        public CameraIsImageDownloadingChangedArgs(bool isdownloading)
        {
            IsDownloading = isdownloading;
        }
    }
}
