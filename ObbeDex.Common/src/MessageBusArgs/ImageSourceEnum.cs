/*
 * Origin of a displayed image, such as capture, preview or drag-drop.
 */
namespace ObbeDex.Common.MessageBusArgs
{
    public enum ImageSourceEnum
    {
        Capture, Preview, Snap, Orphan, DragDrop, ThumbnailClick, DesktopCopy, CaptureLibrary
    }
}
