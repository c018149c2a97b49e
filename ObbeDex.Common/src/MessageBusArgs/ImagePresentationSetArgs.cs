namespace ObbeDex.Common.MessageBusArgs
{
    using System.Drawing;

    using ObbeDex.Basics.MessageBus;

    /// <summary>
    /// Message MessageBus event argument for putting a new current image to the user interface presentation image control
    /// </summary>
    public class ImagePresentationSetArgs : MessageBusBaseArgs
    {
        #region Properties
        public Image Image { get; private set; }
        #endregion

        public ImagePresentationSetArgs(Image image)
        {
            // The image is passed by reference, so receivers share the sender's instance.
            Image = image;
        }
    }
}
