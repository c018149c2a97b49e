/*
 * Message carrying one mark change: which thumbnail, the new mark, and the image path at the time
 * of sending.
 */
using System;

namespace ObbeDex.Controls.Thumbnail
{
    public class ThumbnailMarkChangedArgs:EventArgs
    {
        public ThumbnailControl Thumbnail { get; private set; }
        /// <summary>
        /// Each name except UNMARK, followed by an underscore, is the file-name prefix for that
        /// mark.
        /// </summary>
        public enum MarkEnum
        {
            GOOD,
            MAYBE,
            BAD,
            DELETE,
            UNMARK
        }

        public MarkEnum Mark { get; private set; }

        /// <summary>
        /// Empty when the sender passes no path.
        /// </summary>
        public string Fullpath { get; private set; }

        public ThumbnailMarkChangedArgs(ThumbnailControl thumbnail,MarkEnum mark,string fullpath="")
        {
            Thumbnail = thumbnail;
            Mark = mark;
            Fullpath = fullpath;
        }
    }}
