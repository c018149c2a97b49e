// * Update log
// @043   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ImageZoomSetArgs : MessageBusBaseArgs
    {
        public ImageZoomTypeEnum ZoomType { get; private set; }
        public float Increase { get; private set; }

        /// <summary>
        /// Increase defaults to 0, so callers that only choose a zoom type may omit it; neither
        /// value can change after construction.
        /// </summary>
        public ImageZoomSetArgs(ImageZoomTypeEnum zoomtype, float increase = 0f) {
            ZoomType = zoomtype;
            Increase = increase;
        }
    }
}
