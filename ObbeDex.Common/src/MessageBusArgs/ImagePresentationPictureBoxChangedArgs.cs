/*
 * Message bus payload announcing a new presentation picture box, typed as object and null when
 * none is given.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ImagePresentationPictureBoxChangedArgs : MessageBusBaseArgs
    {
        public object PictureBox { get; private set; }

        public ImagePresentationPictureBoxChangedArgs(object picturebox = null) : base()
        {
            PictureBox = picturebox;
        }
    }
}
