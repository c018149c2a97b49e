/*
 * Scores focus as the standard deviation of the image's gray levels. SetImage copies the image
 * into an owned Bitmap, clears the cached curve and computes the metric at once. GraphData2D
 * builds its curve lazily from that Bitmap on first read, so SetImage must run first.
 */
using System;
using System.Drawing;
using ObbeDex.Common.Aforge;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Maths;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.FocusMetricProviders
{
    public class FocusMericStdev : IFocusMetricProvider
    {
        /// <summary>
        /// Cache behind GraphData2D; null means the curve is rebuilt from the current Bitmap on the
        /// next read.
        /// </summary>
        double[] _graphicData2D;

        string IFocusMetricProvider.Name
        {
            get { return Name; }
        }

        public static string Name
        {
            get { return "Stdev"; }
        }

        public CartesianPoint CentroidPoint { get; private set; }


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
            // Clearing the cache stops GraphData2D from returning the previous image's curve.
            GraphData2D = null;
            FocusMetric = new Statistics(Bitmap).Gray.StDev;
            // This metric locates no centroid, so the origin is reported.
            CentroidPoint = new CartesianPoint(0, 0);
        }
    }
}
