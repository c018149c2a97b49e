/*
 * Stand-in for the AForge.NET imaging library: Grayscale (weighted sum of red, green and blue into
 * an 8 bpp grey image, with the common weightings BT709 and RMY) and GrayscaleToRGB (back to 24 bpp).
 */
using System;

namespace AForge.Imaging.Filters
{
    public class Grayscale : BaseFilter
    {
        /// <summary>
        /// Ready-made instances for the usual weightings.
        /// </summary>
        public static class CommonAlgorithms
        {
            /// <summary>ITU-R BT.709 luma weights.</summary>
            public static readonly Grayscale BT709 = new Grayscale(0.2126, 0.7152, 0.0722);

            /// <summary>Red-weighted RMY weights.</summary>
            public static readonly Grayscale RMY = new Grayscale(0.5, 0.419, 0.081);
        }

        private readonly double _red;
        private readonly double _green;
        private readonly double _blue;

        public Grayscale(double red, double green, double blue)
        {
            _red = red;
            _green = green;
            _blue = blue;
        }

        /// <summary>
        /// Takes a colour image only; an image that is already grey is refused.
        /// </summary>
        internal override PixelImage Process(PixelImage source)
        {
            if (source.IsGray)
            {
                throw new ArgumentException("The source image is already greyscale.");
            }
            PixelImage result = new PixelImage(source.Width, source.Height, 1);
            for (int i = 0; i < result.Planes[0].Length; i++)
            {
                result.Planes[0][i] = PixelImage.Clamp(_red * source.Planes[0][i] + _green * source.Planes[1][i] + _blue * source.Planes[2][i]);
            }
            return result;
        }
    }

    public class GrayscaleToRGB : BaseFilter
    {
        /// <summary>
        /// Takes an 8 bpp grey image only.
        /// </summary>
        internal override PixelImage Process(PixelImage source)
        {
            if (!source.IsGray)
            {
                throw new ArgumentException("The source image is not greyscale.");
            }
            return source.ToColor();
        }
    }
}
