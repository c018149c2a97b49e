/*
 * Stand-in for the AForge.NET imaging library: RotateBilinear and RotateBicubic, rotation by an angle
 * in degrees (positive turns counter-clockwise on screen) about the image centre. The result is
 * enlarged to hold the whole rotated image; uncovered corners are black.
 */
using System;

namespace AForge.Imaging.Filters
{
    public abstract class BaseRotateFilter : BaseFilter
    {
        private readonly double _angle;

        protected BaseRotateFilter(double angle)
        {
            _angle = angle;
        }

        /// <summary>
        /// The interpolated value of a plane at the source position (x, y), or null outside the image.
        /// </summary>
        internal abstract double? Sample(PixelImage source, int plane, double x, double y);

        internal override PixelImage Process(PixelImage source)
        {
            double radians = _angle * System.Math.PI / 180;
            double cos = System.Math.Cos(radians);
            double sin = System.Math.Sin(radians);
            int width = (int) System.Math.Ceiling(System.Math.Abs(source.Width * cos) + System.Math.Abs(source.Height * sin) - 1e-9);
            int height = (int) System.Math.Ceiling(System.Math.Abs(source.Width * sin) + System.Math.Abs(source.Height * cos) - 1e-9);
            PixelImage result = new PixelImage(System.Math.Max(1, width), System.Math.Max(1, height), source.Planes.Length);

            double sourceCenterX = (source.Width - 1) / 2.0;
            double sourceCenterY = (source.Height - 1) / 2.0;
            double resultCenterX = (result.Width - 1) / 2.0;
            double resultCenterY = (result.Height - 1) / 2.0;
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    // Back from the result pixel to the source; y grows downwards on screen.
                    double dx = x - resultCenterX;
                    double dy = y - resultCenterY;
                    double sourceX = sourceCenterX + dx * cos - dy * sin;
                    double sourceY = sourceCenterY + dx * sin + dy * cos;
                    for (int c = 0; c < source.Planes.Length; c++)
                    {
                        double? value = Sample(source, c, sourceX, sourceY);
                        result.Planes[c][y * result.Width + x] = value.HasValue ? PixelImage.Clamp(value.Value) : (byte) 0;
                    }
                }
            }
            return result;
        }

        internal static bool Outside(PixelImage source, double x, double y)
        {
            return x < -0.5 || y < -0.5 || x > source.Width - 0.5 || y > source.Height - 0.5;
        }
    }

    public class RotateBilinear : BaseRotateFilter
    {
        public RotateBilinear(double angle) : base(angle)
        {
        }

        internal override double? Sample(PixelImage source, int plane, double x, double y)
        {
            if (Outside(source, x, y))
            {
                return null;
            }
            int x0 = (int) System.Math.Floor(x);
            int y0 = (int) System.Math.Floor(y);
            double fx = x - x0;
            double fy = y - y0;
            double top = source.At(plane, x0, y0) * (1 - fx) + source.At(plane, x0 + 1, y0) * fx;
            double bottom = source.At(plane, x0, y0 + 1) * (1 - fx) + source.At(plane, x0 + 1, y0 + 1) * fx;
            return top * (1 - fy) + bottom * fy;
        }
    }

    public class RotateBicubic : BaseRotateFilter
    {
        public RotateBicubic(double angle) : base(angle)
        {
        }

        /// <summary>
        /// Cubic convolution over the 4x4 neighbourhood (kernel parameter -0.5).
        /// </summary>
        internal override double? Sample(PixelImage source, int plane, double x, double y)
        {
            if (Outside(source, x, y))
            {
                return null;
            }
            int x0 = (int) System.Math.Floor(x);
            int y0 = (int) System.Math.Floor(y);
            double sum = 0;
            for (int j = -1; j <= 2; j++)
            {
                double wy = Kernel(y - (y0 + j));
                for (int i = -1; i <= 2; i++)
                {
                    sum += source.At(plane, x0 + i, y0 + j) * Kernel(x - (x0 + i)) * wy;
                }
            }
            return sum;
        }

        private static double Kernel(double distance)
        {
            const double a = -0.5;
            double d = System.Math.Abs(distance);
            if (d <= 1)
            {
                return ((a + 2) * d - (a + 3)) * d * d + 1;
            }
            if (d < 2)
            {
                return ((a * d - 5 * a) * d + 8 * a) * d - 4 * a;
            }
            return 0;
        }
    }
}
