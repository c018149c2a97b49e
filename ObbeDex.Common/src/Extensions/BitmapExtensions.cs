using System;
using System.Drawing;
using System.Linq;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Maths;

namespace ObbeDex.Common.Extensions
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Thumbnails fit in this box, keeping the picture's aspect ratio.
        /// </summary>
        private static readonly Size ThumbnailSize = new Size(160, 120);

        /// <summary>
        /// Luminosity along the row through the brightest pixel, one value per column: the
        /// bell-shaped profile of a star for the focus graph.
        /// </summary>
        public static double[] StarPatternBellCurveData(Bitmap bitmap)
        {
            var pixels = CartesianPoint.Pixels(bitmap, 0);
            var brightest = pixels.Aggregate((a, b) => b.Luminosity > a.Luminosity ? b : a);
            return pixels.Where(p => p.Y == brightest.Y).Select(p => p.Luminosity).ToArray();
        }

        /// <summary>
        /// The area of the given size around the centre of the picture.
        /// </summary>
        public static Bitmap Crop(this Bitmap bitmap, Size size)
        {
            return bitmap.Crop(size, bitmap.Size.Center(), 1);
        }

        /// <summary>
        /// The area of size/factor around center, scaled back up to size; parts beyond the picture
        /// come out black.
        /// </summary>
        public static Bitmap Crop(this Bitmap bitmap, Size size, Point center, int factor)
        {
            var area = ImageHelper.GetZoomImage(bitmap, center, size, factor);
            if (factor == 1) return area;

            using (area)
            {
                return new Bitmap(area, size);
            }
        }

        public static Bitmap Resize(this Bitmap bitmap, int width, int height)
        {
            return new Bitmap(bitmap, width, height);
        }

        /// <summary>
        /// A small copy for the thumbnail strip; the original is left as it is.
        /// </summary>
        public static Bitmap Thumbnail(this Bitmap bitmap)
        {
            var thumbnail = ImageHelper.ResizeBitmap(bitmap, ThumbnailSize);
            return ReferenceEquals(thumbnail, bitmap) ? new Bitmap(bitmap) : thumbnail;
        }
    }
}
