using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace ObbeDex.Common.Maths
{
    /// <summary>
    /// A point with double coordinates; Xint and Yint are the nearest pixel.
    /// </summary>
    [Serializable]
    public class CartesianPoint
    {
        public double X { get; private set; }
        public double Y { get; private set; }

        public int Xint
        {
            get { return Convert.ToInt32(X); }
        }

        public int Yint
        {
            get { return Convert.ToInt32(Y); }
        }

        public CartesianPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// One pixel of an image: its position, its luminosity and, once Centroid has measured it,
        /// its distance from the centroid.
        /// </summary>
        [Serializable]
        public class Pixel
        {
            public int X { get; private set; }
            public int Y { get; private set; }
            public double Luminosity { get; private set; }
            public double DistanceFromCentroid { get; set; }

            public Pixel(int x, int y, double luminosity)
            {
                X = x;
                Y = y;
                Luminosity = luminosity;
            }
        }

        /// <summary>
        /// Every pixel of the bitmap, row by row (index = y * Width + x). Luminosity is
        /// 0.299 R + 0.587 G + 0.114 B; at or below noiseThreshold it counts as background, 0.
        /// </summary>
        public static List<Pixel> Pixels(Bitmap bitmap, int noiseThreshold)
        {
            var pixels = new List<Pixel>(bitmap.Width * bitmap.Height);
            using (var copy = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format24bppRgb))
            {
                var data = copy.LockBits(new Rectangle(0, 0, copy.Width, copy.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    var row = new byte[data.Stride];
                    for (var y = 0; y < copy.Height; y++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), row, 0, data.Stride);
                        for (var x = 0; x < copy.Width; x++)
                        {
                            var luminosity = 0.299 * row[x * 3 + 2] + 0.587 * row[x * 3 + 1] + 0.114 * row[x * 3];
                            pixels.Add(new Pixel(x, y, luminosity <= noiseThreshold ? 0d : luminosity));
                        }
                    }
                }
                finally
                {
                    copy.UnlockBits(data);
                }
            }
            return pixels;
        }

        /// <summary>
        /// Luminosity-weighted centre of the pixels; the bitmap centre when all are dark.
        /// maxLuminosity is the brightest pixel. With measureDistances each pixel's
        /// DistanceFromCentroid is set.
        /// </summary>
        public static CartesianPoint Centroid(Bitmap bitmap, List<Pixel> pixels, out double maxLuminosity, bool measureDistances)
        {
            double sum = 0, sumX = 0, sumY = 0;
            maxLuminosity = 0;
            foreach (var pixel in pixels)
            {
                sum += pixel.Luminosity;
                sumX += pixel.X * pixel.Luminosity;
                sumY += pixel.Y * pixel.Luminosity;
                maxLuminosity = Math.Max(maxLuminosity, pixel.Luminosity);
            }

            var centroid = sum > 0
                ? new CartesianPoint(sumX / sum, sumY / sum)
                : new CartesianPoint((bitmap.Width - 1) / 2d, (bitmap.Height - 1) / 2d);

            if (measureDistances)
            {
                foreach (var pixel in pixels)
                {
                    pixel.DistanceFromCentroid = Math.Sqrt(Math.Pow(pixel.X - centroid.X, 2) + Math.Pow(pixel.Y - centroid.Y, 2));
                }
            }
            return centroid;
        }
    }
}
