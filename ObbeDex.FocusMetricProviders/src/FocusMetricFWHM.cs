/*
 * Scores focus as the width at half maximum of a one-dimensional brightness curve taken from the
 * image. SetImage copies the image into an owned Bitmap and nulls the cached curve. It then reads
 * GraphData2D, which rebuilds the curve from the new Bitmap through
 * BitmapExtensions.StarPatternBellCurveData, and passes that curve to Fwhm. The width is the count
 * of samples at or above half maximum plus interpolated fractions at the rising and falling
 * crossings. The centroid is always reported as the origin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Maths;
using ObbeDex.Common.ProviderInterfaces;

namespace ObbeDex.FocusMetricProviders
{
    public class FocusMetricFWHM : IFocusMetricProvider
    {
        double[] _graphicData2D;

        string IFocusMetricProvider.Name
        {
            get { return Name; }
        }

        public static string Name
        {
            get { return "FWHM"; }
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
            // This must follow the line above. The getter only recomputes when the cache is null,
            // so otherwise Fwhm would measure the previous image's curve.
            GraphData2D = null;
            FocusMetric = Fwhm(GraphData2D);
            CentroidPoint = new CartesianPoint(0, 0);
        }

        /// <summary>
        /// FWHM ... get first half maximum floating point, full maximum as integer, then second half maximum floating point.
        /// </summary>
        /// <param name="bellcurve"></param>
        /// <returns></returns>
        private static double Fwhm(IList<double> bellcurve)
        {
            if (bellcurve == null)
            {
                return 0;
            }

            if (!bellcurve.Any())
            {
                return 0;
            }

            // Worked example: for the curve 0, 2, 10, 4, 0 the maximum is 10 and half maximum is
            // 5. One sample reaches 5, the rising crossing gives (10-5)/(10-2)=0.625 and the
            // falling one gives (10-5)/(10-4)=0.833, so the result is about 2.46.
            var xMax = bellcurve.Max();
            var halfMaximum = xMax/2;
            // Counts every sample at or above half maximum, whether or not those samples are
            // contiguous.
            var fullMaximum = Convert.ToDouble(bellcurve.Count(value => value >= halfMaximum));
            var value1 = 0d; // first half pixel
            var value2 = 0d; // second half pixel
            var getValue1 = false;
            var getValue2 = false;

            for (var indx = 0; indx < bellcurve.Count(); indx++)
            {
                // find first half-maximum
                if (!getValue1 && bellcurve[indx] >= halfMaximum)
                {
                    try
                    {
                        // If the very first sample already reaches half maximum, reading index -1
                        // throws. The exception is swallowed, finally still marks the crossing
                        // found, and value1 stays 0.
                        var deltaY = bellcurve[indx] - bellcurve[indx - 1];
                        value1 = (bellcurve[indx] - halfMaximum)/deltaY;
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        getValue1 = true;
                    }
                }

                // find second half-maximum
                if (!getValue2 && bellcurve[indx] <= halfMaximum)
                {
                    if (getValue1)
                    {
                        try
                        {
                            var deltaY = bellcurve[indx - 1] - bellcurve[indx];
                            value2 = (bellcurve[indx - 1] - halfMaximum)/deltaY;
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            getValue2 = true;
                        }
                    }
                }
            }

            return value1 + fullMaximum + value2;
        }
    }
}
