/*
 * Stand-in for the AForge.NET imaging library: the tone filters AforgeWrapper applies to a 24 bpp
 * copy (GammaCorrection, ContrastCorrection, BrightnessCorrection, Invert, Sepia), each a plain
 * per-pixel mapping on grey or RGB images.
 */
using System;

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// value' = 255 * (value / 255) ^ (1 / gamma): a gamma above 1 brightens the mid-tones, 1 keeps them.
    /// </summary>
    public class GammaCorrection : BaseFilter
    {
        private readonly double _gamma;

        public GammaCorrection(double gamma)
        {
            if (gamma <= 0)
            {
                throw new ArgumentOutOfRangeException("gamma", "Gamma must be positive.");
            }
            _gamma = gamma;
        }

        internal override PixelImage Process(PixelImage source)
        {
            return MapEachValue(source, Table(v => 255 * System.Math.Pow(v / 255.0, 1 / _gamma)));
        }
    }

    /// <summary>
    /// Stretches every value away from mid-grey (128) by the factor: 2.0 doubles the distance, 1.0 keeps it.
    /// </summary>
    public class ContrastCorrection : BaseFilter
    {
        private readonly double _factor;

        public ContrastCorrection(double factor)
        {
            _factor = factor;
        }

        internal override PixelImage Process(PixelImage source)
        {
            return MapEachValue(source, Table(v => 128 + (v - 128) * _factor));
        }
    }

    /// <summary>
    /// Adds the brightness, a fraction of full scale in [-1, 1], to every value: 0.5 adds 127.5.
    /// </summary>
    public class BrightnessCorrection : BaseFilter
    {
        private readonly double _brightness;

        public BrightnessCorrection(double brightness)
        {
            _brightness = System.Math.Max(-1, System.Math.Min(1, brightness));
        }

        internal override PixelImage Process(PixelImage source)
        {
            return MapEachValue(source, Table(v => v + _brightness * 255));
        }
    }

    public class Invert : BaseFilter
    {
        internal override PixelImage Process(PixelImage source)
        {
            return MapEachValue(source, Table(v => 255 - v));
        }
    }

    /// <summary>
    /// Brown toning of an RGB image: each pixel's luminance is tinted with a warm brown.
    /// </summary>
    public class Sepia : BaseFilter
    {
        internal override PixelImage Process(PixelImage source)
        {
            PixelImage color = source.IsGray ? source.ToColor() : source;
            PixelImage result = new PixelImage(source.Width, source.Height, 3);
            for (int i = 0; i < color.Planes[0].Length; i++)
            {
                double luminance = 0.299 * color.Planes[0][i] + 0.587 * color.Planes[1][i] + 0.114 * color.Planes[2][i];
                result.Planes[0][i] = PixelImage.Clamp(luminance * 1.07 + 20);
                result.Planes[1][i] = PixelImage.Clamp(luminance * 0.98 + 8);
                result.Planes[2][i] = PixelImage.Clamp(luminance * 0.80 - 10);
            }
            return result;
        }
    }
}
