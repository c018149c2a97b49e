/*
 * Message-bus payload for a zoom change. Zoom defaults to 0 when only the type matters.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ImageZoomChangedArgs : MessageBusBaseArgs
    {
        public ImageZoomTypeEnum ZoomType { get; private set; }
        public float Zoom { get; private set; }

        public ImageZoomChangedArgs(ImageZoomTypeEnum zoomtype, float zoom = 0)
        {
            ZoomType = zoomtype;
            Zoom = zoom;
        }
    }
}
