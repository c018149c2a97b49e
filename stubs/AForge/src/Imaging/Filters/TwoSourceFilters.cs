/*
 * Stand-in for the AForge.NET imaging library: Merge (the brighter of two images, pixel by pixel)
 * and Add (their saturated sum), the overlay image given to the constructor.
 */
using System;
using System.Drawing;

namespace AForge.Imaging.Filters
{
    public abstract class TwoSourceFilter : BaseFilter
    {
        private readonly Bitmap _overlay;

        protected TwoSourceFilter(Bitmap overlay)
        {
            _overlay = overlay;
        }

        internal abstract byte Combine(byte source, byte overlay);

        /// <summary>
        /// The overlay must have the source's size; a grey and a colour image combine as colour.
        /// </summary>
        internal override PixelImage Process(PixelImage source)
        {
            PixelImage overlay = PixelImage.FromBitmap(_overlay);
            if (overlay.Width != source.Width || overlay.Height != source.Height)
            {
                throw new ArgumentException("The overlay image must have the size of the source image.");
            }
            if (overlay.IsGray != source.IsGray)
            {
                source = source.ToColor();
                overlay = overlay.ToColor();
            }
            PixelImage result = new PixelImage(source.Width, source.Height, source.Planes.Length);
            for (int c = 0; c < source.Planes.Length; c++)
            {
                for (int i = 0; i < source.Planes[c].Length; i++)
                {
                    result.Planes[c][i] = Combine(source.Planes[c][i], overlay.Planes[c][i]);
                }
            }
            return result;
        }
    }

    public class Merge : TwoSourceFilter
    {
        public Merge(Bitmap overlay) : base(overlay)
        {
        }

        internal override byte Combine(byte source, byte overlay)
        {
            return System.Math.Max(source, overlay);
        }
    }

    public class Add : TwoSourceFilter
    {
        public Add(Bitmap overlay) : base(overlay)
        {
        }

        internal override byte Combine(byte source, byte overlay)
        {
            return PixelImage.Clamp(source + overlay);
        }
    }
}
