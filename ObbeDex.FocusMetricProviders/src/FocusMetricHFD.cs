/*
 * Scores focus as a diameter: the distance from the brightness centroid at which luminosity,
 * plotted against distance, reaches half its maximum, doubled. SetImage copies the image into an
 * owned Bitmap and gets noise-filtered pixels and the centroid from CartesianPoint. It then sorts
 * the pixels from farthest to nearest and passes the resulting profile to Integrals.ApproximateX.
 * Any exception in that chain, including the size checks, sets the metric to the image width.
 * GraphData2D is built lazily and separately from the Bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Maths;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.FocusMetricProviders
{
    // HFD => Half Flux Diameter
    public class FocusMetricHFD : IFocusMetricProvider
    {
        double[] _graphicData2D;
        /// <summary>
        /// Passed to CartesianPoint.Pixels when filtering out background noise.
        /// </summary>
        const int NoiseThreshold = 32;

        string IFocusMetricProvider.Name
        {
            get { return Name; }
        }

        public static string Name
        {
            get { return "HFD"; }
        }
      
        public void Dispose()
        {
            try
            {
                if (Bitmap != null)
                {
                    Bitmap.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        public Bitmap Bitmap { get; private set; }

        public double FocusMetric { get; private set; }

        public CartesianPoint CentroidPoint { get; private set; }

        private List<CartesianPoint.Pixel> PixelArray { get; set; }

        private List<CartesianPoint.Pixel> PixelArrayCentroidLine { get; set; }

        public double[] GraphData2D
        {
            get
            {
                return (_graphicData2D ??
                        (_graphicData2D = BitmapExtensions.StarPatternBellCurveData(Bitmap)));
            }
            private set { _graphicData2D = value; }
        }

        public void SetImage(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image", "can not be null.");
            }

            if (Bitmap != null)
            {
                Bitmap.Dispose();
            }

            Bitmap = new Bitmap(image);
            GraphData2D = null;

            // metric falls back to image.Width if the algorithm fails
            try
            {
                // Accepted sizes are 4 to 256 pixels on each side; outside that range the catch
                // below sets the metric to the width.
                if (Bitmap.Width < 4 || Bitmap.Height < 4)
                {
                    throw new ArgumentException("Image must be at least 4 pixels wide by 4 pixels high.");
                }
                if (Bitmap.Width > 256 || Bitmap.Height > 256)
                {
                    throw new ArgumentException("Image is too big, maximum width and height is 256 pixels.");
                }

                //filter out background noise
                PixelArray = CartesianPoint.Pixels(Bitmap, NoiseThreshold);

                double maxLuminosity;
                CentroidPoint = CartesianPoint.Centroid(Bitmap, PixelArray, out maxLuminosity, true);

                PixelArrayCentroidLine = new List<CartesianPoint.Pixel>();
                for (var indx = 0; indx < Bitmap.Width; indx++)
                {
                    // Copies the row at the centroid's rounded absolute Y, which requires
                    // PixelArray to hold one entry per pixel in row-major order. For example,
                    // width 10 and Y 3.6 give row 4, entries 40 to 49.
                    PixelArrayCentroidLine.Add(PixelArray[Convert.ToInt32(Math.Abs(CentroidPoint.Y))*Bitmap.Width + indx]
                        );
                }

                // sort list ... highest DistanceFromCentroid first
                PixelArray.Sort(
                    (p1, p2) => p2.DistanceFromCentroid.CompareTo(p1.DistanceFromCentroid));
                var pointArray = new List<CartesianPoint>();

                // get maximum luminosity
                var maximumLuminosity = 0d;
                var validPoint = false;

                foreach (var pixel in PixelArray)
                {
                    // skip black pixels 
                    // except first one
                    if ((pixel.Luminosity <= 0d) && !validPoint)
                    {
                        continue;
                    }

                    if (Convert.ToDouble(pixel.Luminosity) > maximumLuminosity)
                    {
                        maximumLuminosity = pixel.Luminosity;
                    }

                    validPoint = true;
                    // Negating the distance makes x rise toward the centroid, so the profile runs
                    // from the edge inward.
                    pointArray.Add(new CartesianPoint(-pixel.DistanceFromCentroid, pixel.Luminosity));
                }

                var p = Integrals.ApproximateX(pointArray, maximumLuminosity/2, 1000u);
                var distance = Math.Abs(p.X);
                // The distance is a radius from the centroid; doubling it gives a diameter in
                // pixels.
                FocusMetric = distance*2;
            }
            catch (Exception)
            {
                FocusMetric = Bitmap.Width;
            }
        }
    }
}
