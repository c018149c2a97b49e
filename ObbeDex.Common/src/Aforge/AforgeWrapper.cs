/*
 * Wraps AForge.NET image filters behind static methods that take a Bitmap and return a new Bitmap
 * carrying the input's Tag. Gamma, contrast, brightness, invert, sepia and basic edge filters run
 * on a temporary 24 bpp RGB copy that is disposed once the filter has produced its output. The
 * rotate and greyscale filters are applied to the input as it is. Integer overloads turn UI slider
 * values into filter parameters and return the input itself for zero or negative values. Each
 * filter helper logs an exception and hands back the input bitmap. The stack methods fold a list
 * of frames pairwise through Merge or Add, disposing each intermediate result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using AForge.Imaging.Filters;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Aforge
{
    /// <summary>
    /// Callers get either a new Bitmap, which they own and must dispose, or the very reference they
    /// passed in when nothing was done or a step failed, so they should compare references before
    /// disposing the input.
    /// </summary>
    public class AforgeWrapper
    {
        /// <summary>
        /// The class is never instantiated from outside; only RotateBilinear creates an instance,
        /// which holds no state, to reach its instance helper.
        /// </summary>
        private AforgeWrapper()
        {
        }

        #region ESSENTIAL, KEEP CLONE
        /// <summary>
        /// Converts to 24 bpp RGB; the colour filters below run on this copy rather than on the
        /// caller's bitmap.
        /// </summary>
        public static Bitmap CloneFormat24bppRgb(Bitmap bitmap)
        {
            // The rectangle covers the whole image, so only the pixel format changes; the returned
            // copy belongs to the caller.
            return bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                PixelFormat.Format24bppRgb);
        }

        public static Bitmap Clone(Bitmap bitmap)
        {
            // Unlike CloneFormat24bppRgb this keeps the source pixel format.
            return (Bitmap) bitmap.Clone();
        }
        #endregion

        #region Gamma
        /// <summary>
        /// The double is passed to the filter as given, with no range check and no early return for
        /// non-positive values.
        /// </summary>
        public static Bitmap GammaCorrection(Bitmap bitmap, double gamma)
        {
            return DoGammaCorrection(bitmap, gamma);
        }

        /// <summary>
        /// Values of zero or less return the input unchanged; positive ones map linearly, e.g. 100
        /// gives 3.7+1.3 = 5.0.
        /// </summary>
        public static Bitmap GammaCorrection(Bitmap bitmap, int gamma)
        {
            if (gamma > 0)
            {
                //UI-posssible values: -250 to 127, UI default: 0
                //UI 50: 1,5498 | UI 100: 2 | UI 127: 2,2619 
                //Values  1,0 to 5,0, AF default 1
                double g = (gamma/100.0)*3.7 + 1.3;
                // The mapping has no upper clamp, e.g. 127 gives 1.27*3.7+1.3 = 5.999, and the
                // smallest positive step, 1, already gives 1.337.
                return DoGammaCorrection(bitmap, g);
            }
            // No copy is made on this path, so the caller holds one bitmap, not two.
            return bitmap;
        }

        /// <summary>
        /// On null or a filter error the original bitmap is returned, so callers cannot tell
        /// failure from success; the Tag is carried to the result.
        /// </summary>
        private static Bitmap DoGammaCorrection(Bitmap bitmap, double gamma)
        {
            // The result starts as the input, so a null input and any failure below both end by
            // returning the caller's own reference.
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // Apply writes into a new bitmap, so the temporary 24 bpp copy can be disposed
                    // as soon as it returns.
                    using (Bitmap clone = CloneFormat24bppRgb(bitmap))
                        result = new GammaCorrection(gamma).Apply(clone);
                    // The Tag is copied after filtering because the filter output is a fresh
                    // bitmap. If Apply throws, result still points at the input, whose Tag is
                    // already right.
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }        
        
        #endregion Gamma

        #region Contrast
        public static Bitmap ContrastCorrection(Bitmap bitmap, int contrast)
        {
            // Negative settings never lower contrast through this overload; only the float
            // overload passes factors below 1.0 to the filter.
            if (contrast <= 0)
                return bitmap;
            // Positive UI values map to a factor, e.g. 10 gives 2.0; zero or less returns the
            // input.
            return DoContrastCorrection(bitmap, (contrast/10.0f) + 1.0f);
        }

        /// <summary>
        /// The factor is used as given; 1.0 means no change and returns the input.
        /// </summary>
        public static Bitmap ContrastCorrection(Bitmap bitmap, float contrast)
        {
            return DoContrastCorrection(bitmap, contrast);
        }

        private static Bitmap DoContrastCorrection(Bitmap bitmap, float contrast)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                // A factor of exactly 1.0 leaves the image unchanged, so no copy is made.
                if (contrast < 1.0f || contrast > 1.0f)
                {
                    try
                    {
                        using (Bitmap clone = CloneFormat24bppRgb(bitmap))
                            result = new ContrastCorrection(contrast).Apply(clone);
                        result.Tag = bitmap.Tag;
                    }
                    catch (Exception exception)
                    {
                        Logger.LogError(exception);
                    }
                }
            }
            return result;
        }        
        #endregion Contrast

        #region BrightnessCorrection
        public static Bitmap BrightnessCorrection(Bitmap bitmap, int brightness)
        {
            // Negative settings are ignored here rather than darkening; only the float overload
            // passes a negative adjustment to the filter.
            if (brightness <= 0)
                return bitmap;

            // Positive UI values are divided by 10, e.g. 5 gives 0.5; zero or less returns the
            // input.
            return DoBrightnessCorrection(bitmap, (brightness/10.0f));
        }

        /// <summary>
        /// The float is passed unchanged, so a negative value reaches the filter.
        /// </summary>
        public static Bitmap BrightnessCorrection(Bitmap bitmap, float brightness)
        {
            return DoBrightnessCorrection(bitmap, brightness);
        }

        private static Bitmap DoBrightnessCorrection(Bitmap bitmap, float brightness)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                // Zero brightness change returns the input itself.
                if (brightness < 0f || brightness > 0f)
                {
                    try
                    {
                        using (Bitmap clone = CloneFormat24bppRgb(bitmap))
                            result = new BrightnessCorrection(brightness).Apply(clone);
                        result.Tag = bitmap.Tag;
                    }
                    catch (Exception exception)
                    {
                        Logger.LogError(exception);
                    }
                }
            }
            return result;
        }
        #endregion

        #region Invert

        public static Bitmap Invert(Bitmap bitmap)
        {
            return DoInvert(bitmap);
        }

        private static Bitmap DoInvert(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // The inverted output comes from the 24 bpp copy, so an input in another
                    // format comes back as 24 bpp.
                    using (Bitmap clone = CloneFormat24bppRgb(bitmap))
                        result = new Invert().Apply(clone);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        #endregion

        #region Rotate

        public static Bitmap RotateBicubic(Bitmap bitmap, double angle)
        {
            return DoRotateBicubic(bitmap, angle);
        }

        /// <summary>
        /// No 24 bpp copy is made here, so the output's pixel format follows what the rotate filter
        /// produces for the input's format.
        /// </summary>
        private static Bitmap DoRotateBicubic(Bitmap bitmap, double angle)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // Rotation filters are applied to the bitmap directly, without the 24 bpp
                    // conversion.
                    result = new RotateBicubic(angle).Apply(bitmap);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        public static Bitmap RotateBilinear(Bitmap bitmap, double angle)
        {
            return new AforgeWrapper().doRotateBilinear(bitmap, angle);
        }

        /// <summary>
        /// This follows the same contract as DoRotateBicubic, with bilinear instead of bicubic
        /// interpolation. It is an instance method, so it is reached through the throwaway instance
        /// created in RotateBilinear.
        /// </summary>
        private Bitmap doRotateBilinear(Bitmap bitmap, double angle)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    result = new RotateBilinear(angle).Apply(bitmap);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        #endregion Rotate

        #region Sepia

        public static Bitmap Sepia(Bitmap bitmap)
        {
            return DoSepia(bitmap);
        }

        private static Bitmap DoSepia(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // Sepia runs on the 24 bpp copy like the other colour filters, so a paletted
                    // or 32 bpp input is converted first.
                    using (Bitmap clone = CloneFormat24bppRgb(bitmap))
                        result = new Sepia().Apply(clone);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        #endregion

        #region GrayScale

        public static Bitmap GrayScaleBT709(Bitmap bitmap)
        {
            return DoGrayScaleBt709(bitmap);
        }

        private static Bitmap DoGrayScaleBt709(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // Greyscale filters run on the input as given, so its pixel format must be one
                    // the filter accepts.
                    result = Grayscale.CommonAlgorithms.BT709.Apply(bitmap);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        public static Bitmap GrayScaleRMY(Bitmap bitmap)
        {
            return doGrayScaleRMY(bitmap);
        }

        /// <summary>
        /// This follows the same contract as DoGrayScaleBt709 with a different channel weighting.
        /// DoEdgeSobelDetector relies on it returning either a new greyscale bitmap or the input
        /// itself.
        /// </summary>
        private static Bitmap doGrayScaleRMY(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    result = Grayscale.CommonAlgorithms.RMY.Apply(bitmap);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        public static Bitmap GrayScaleToRGB(Bitmap bitmap)
        {
            return DoGrayScaleToRGB(bitmap);
        }

        private static Bitmap DoGrayScaleToRGB(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // The filter reads the input directly, so the input must already be greyscale
                    // in a format the filter takes; otherwise the catch returns the input.
                    result = new GrayscaleToRGB().Apply(bitmap);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        #endregion

        #region Edge Detection
        public static Bitmap EdgeDetector(Bitmap bitmap)
        {
            return DoEdgeDetector(bitmap);
        }

        private static Bitmap DoEdgeDetector(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // The basic edge filter works on all three colour channels of the 24 bpp copy,
                    // whereas the Sobel path below first reduces the image to one channel.
                    using (Bitmap clone = CloneFormat24bppRgb(bitmap))
                        result = new Edges().Apply(clone);
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }

        public static Bitmap EdgeSobelDetector(Bitmap bitmap)
        {
            return DoEdgeSobelDetector(bitmap);
        }

        private static Bitmap DoEdgeSobelDetector(Bitmap bitmap)
        {
            Bitmap result = bitmap;
            if (bitmap != null)
            {
                try
                {
                    // Converted to greyscale first for the Sobel filter, then back to RGB so the
                    // result matches the colour outputs.
                    Bitmap gray = GrayScaleRMY(bitmap);
                    Bitmap sobel = new SobelEdgeDetector().Apply(gray);
                    // GrayScaleRMY and GrayScaleToRGB return their argument itself on failure. The
                    // reference comparisons therefore dispose only intermediates this method
                    // created, never the caller's bitmap or the returned one.
                    if (gray != bitmap)
                        gray.Dispose();
                    result = GrayScaleToRGB(sobel);
                    // If GrayScaleToRGB fails, result is the Sobel output itself, which is then
                    // returned in greyscale rather than RGB.
                    if (result != sobel)
                        sobel.Dispose();
                    result.Tag = bitmap.Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            return result;
        }
        #endregion

        #region Math Statistics
        /// <summary>
        /// Histogram counts are truncated to int before the standard deviation is taken.
        /// </summary>
        public static double StdDev(double[] histogram)
        {
            List<int> pixels = new List<int>();
            for (int i = 0; i < histogram.Count(); i++)
            {
                // Convert.ToInt32 rounds to the nearest integer with ties to even, e.g. 2.5
                // becomes 2 and 3.5 becomes 4; a count above int.MaxValue throws
                // OverflowException, which is not caught here.
                pixels.Add(Convert.ToInt32(histogram[i]));
            }
            return AForge.Math.Statistics.StdDev(pixels.ToArray()); //std dev
        }

        public static Statistics Statistics(Bitmap bitmap)
        {
            // Unlike the filter helpers, nothing here catches exceptions, so any thrown while
            // building the Statistics object reach the caller.
            return new Statistics(bitmap);
        }

        #endregion

        #region Resize

        public static Bitmap ResizeBicubic(Bitmap bitmap, Size size)
        {
            return DoResizeBicubic(bitmap, size);
        }

        private static Bitmap DoResizeBicubic(Bitmap bitmap, Size size)
        {
            // Resizing is left to ImageHelper.ResizeBitmap; this method adds no error handling or
            // Tag copying of its own.
            return ImageHelper.ResizeBitmap(bitmap, size);
        }
        #endregion

        #region Stack

        public static Bitmap StackMerge(List<Bitmap> lstBitmapToStack)
        {
            return DoStackMerge(lstBitmapToStack);
        }

        /// <summary>
        /// The list must hold at least one bitmap; an empty list throws on the first index. A
        /// failed step is logged and the running result kept.
        /// </summary>
        private static Bitmap DoStackMerge(List<Bitmap> lstBitmapToStack)
        {

            // The first frame is the starting accumulator and is never disposed here, so it stays
            // owned by the caller. With a single-element list it is returned as is.
            Bitmap result = lstBitmapToStack[0];
            // For frames A, B, C the loop makes M1 = Merge(A) applied to B, keeping A. It then
            // makes M2 = Merge(M1) applied to C, disposes M1, and returns M2.
            for (int i = 1; i <= lstBitmapToStack.Count - 1; i++)
            {
                try
                {
                    // Merge keeps the larger value of each pixel, so the stack holds the brightest
                    // value seen at every position across all frames.
                    Bitmap merged = new Merge(result).Apply(lstBitmapToStack[i]);
                    // The comparison protects the caller's first frame; only accumulators created
                    // by earlier iterations are disposed.
                    if (result != lstBitmapToStack[0])
                        result.Dispose();
                    result = merged;
                    // Every intermediate result gets the first frame's Tag.
                    result.Tag = lstBitmapToStack[0].Tag;
                }
                catch (Exception exception)
                {
                    // A failing frame is skipped: result still holds the previous accumulator, so
                    // later frames are merged onto it.
                    Logger.LogError(exception);
                }
            }
            result.Tag = lstBitmapToStack[0].Tag;
            return result;
        }

        public static Bitmap StackAdd(List<Bitmap> lstBitmapToStack)
        {
            return DoStackAdd(lstBitmapToStack);
        }

        private static Bitmap DoStackAdd(List<Bitmap> lstBitmapToStack)
        {

            // This has the same ownership rules as DoStackMerge: the first frame seeds the sum and
            // is never disposed, and an empty list throws at this index.
            Bitmap result = lstBitmapToStack[0];
            for (int i = 1; i <= lstBitmapToStack.Count - 1; i++)
            {
                try
                {
                    // Pixel values are summed and clamped at the channel maximum, e.g. 200 + 100
                    // gives 255 in an 8-bit channel, so a long stack can saturate to white.
                    Bitmap added = new Add(result).Apply(lstBitmapToStack[i]);
                    if (result != lstBitmapToStack[0])
                        result.Dispose();
                    result = added;
                    result.Tag = lstBitmapToStack[0].Tag;
                }
                catch (Exception exception)
                {
                    // As in DoStackMerge, the failed frame is left out and the running sum carries
                    // on.
                    Logger.LogError(exception);
                }
            }
            result.Tag = lstBitmapToStack[0].Tag;
            return result;
        }

        public static Bitmap StackMean(List<Bitmap> lstBitmapToStack)
        {
            return DoStackMean(lstBitmapToStack);
        }

        /// <summary>
        /// Uses the same Merge filter as StackMerge, so the output matches it.
        /// </summary>
        private static Bitmap DoStackMean(List<Bitmap> lstBitmapToStack)
        {
            // A single frame is returned itself, not a copy, exactly as in the other two stack
            // methods.
            Bitmap result = lstBitmapToStack[0];
            for (int i = 1; i <= lstBitmapToStack.Count - 1; i++)
            {
                try
                {
                    Bitmap merged = new Merge(result).Apply(lstBitmapToStack[i]);
                    if (result != lstBitmapToStack[0])
                        result.Dispose();
                    result = merged;
                    result.Tag = lstBitmapToStack[0].Tag;
                }
                catch (Exception exception)
                {
                    Logger.LogError(exception);
                }
            }
            result.Tag = lstBitmapToStack[0].Tag;
            return result;
        }

        #endregion
    }
}
