/*
 * ImageHelper holds static GDI+ routines for measuring bitmaps (spread of brightness, per-channel
 * histograms), adjusting pixels in place (grayscale, brightness, contrast, log stretch, gamma,
 * colour offsets, inversion), combining frames (stacking, a drift mask, dark subtraction, a
 * kappa-sigma threshold), drawing overlays, cropping, resizing, rotating and zooming, and mapping
 * mouse positions in a PictureBox back to image pixels. Most pixel routines lock the whole bitmap
 * as Format24bppRgb, walk the buffer in B,G,R byte order through an unsafe pointer while skipping
 * each row's padding, and unlock in a finally block. Overlay routines first store an untouched
 * Clone in bitmap.Tag, and GetZoomImage can read that Tag so the overlays stay out of the zoom.
 * GetMouseCoordinates picks the translation that matches the PictureBox SizeMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Aforge;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Localization;
using ObbeDex.Common.Maths;
using ObbeDex.Common.Skins;
namespace ObbeDex.Common.Helpers
{
    /// <summary>
    /// Has only static members; its one shared field is the read-only Sqrt2Fwhm constant, so
    /// concurrent calls share no state apart from the bitmaps passed in.
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// 2*sqrt(2*ln 2) = 2*1.17741 ≈ 2.35482, the factor that turns a Gaussian standard
        /// deviation into its full width at half maximum. It is the same value FWHM(double) uses as
        /// a literal, and FWHM(Bitmap) multiplies by it.
        /// </summary>
        private static readonly double Sqrt2Fwhm = Math.Sqrt(2*Math.Log(2))*2;

        /// <summary>
        /// Multiplies by the Gaussian width factor and rounds to two decimals; for example stdev 2
        /// gives 4.70964, returned as 4.71.
        /// </summary>
        public static double FWHM(double stdev)
        {
            return Math.Round(stdev*2.35482, 2);
        }

        /// <summary>
        /// Treats the bitmap's 24bpp luma as a sample and returns a width-like value: sqrt(|sum of
        /// squares − sum²/count|) / (count − 1) × Sqrt2Fwhm, then times 10. A null bitmap returns
        /// 0, and any exception is logged and also returns 0. The attribute lets the catch block
        /// receive corrupted-state exceptions such as access violations from the pointer walk under
        /// .NET Framework. For a one-pixel bitmap the expression is 0/0, which in double arithmetic
        /// gives NaN rather than an exception.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static double FWHM(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return 0;
            }

            // Stays 0 when anything in the try block throws, so the final fwhm*10 also returns 0
            // on failure.
            var fwhm = 0.0;
            try
            {
                var avg = 0.0;
                var sqr = 0.0;
                var max = 1.0;
                var min = 20000.0;
                var cnt = 0;

                // Locking as Format24bppRgb makes GDI+ present any source format as 3 bytes per
                // pixel. The pointer arithmetic below depends on that. With ReadWrite the buffer
                // is copied back on UnlockBits.
                var bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                try
                {
                    var luma = new double[bitmapData.Height*bitmapData.Width];
                    unsafe
                    {
                        var pixel = (byte*) bitmapData.Scan0;
                        // Bytes of padding at the end of each row, because Stride is rounded up to
                        // a multiple of 4; for example width 5 uses 15 bytes, Stride is 16, so 1
                        // byte is skipped per row.
                        var nOffset = bitmapData.Stride - bitmapData.Width*3;
                        for (var y = 0; y < bitmapData.Height; ++y)
                        {
                            for (var x = 0; x < bitmapData.Width; ++x)
                            {
                                // Byte 0 is blue and byte 2 is red in GDI+ 24bpp data, so this is
                                // 0.114B + 0.587G + 0.299R. The weights sum to 1, and the int cast
                                // truncates, so the result stays in 0..255.
                                double intensity = (int) (0.114*pixel[0] + 0.587*pixel[1] + 0.299*pixel[2]);
                                luma[cnt] = intensity;

                                if (intensity < min)
                                {
                                    min = intensity;
                                }

                                if (intensity > max)
                                {
                                    max = intensity;
                                }

                                avg += intensity;
                                sqr += Math.Pow(intensity, 2.0);
                                cnt++;

                                pixel += 3;
                            }

                            pixel += nOffset;
                        }
                    }
                }
                finally
                {
                    bitmap.UnlockBits(bitmapData);
                }
                fwhm = Math.Sqrt(Math.Abs(sqr - avg*avg/cnt))/(cnt - 1)*Sqrt2Fwhm;
            }
            catch (Exception ex)
            {
                Logger.LogUI(SystemText.Error_CalculatingFWHM);
                Logger.LogWarning(ex);
            }
            // The result is scaled by 10 on every path, so the error path's 0 stays 0.
            return fwhm*10;
        }

        /// <summary>
        /// Population standard deviation (divides by count, not count − 1). Empty input returns 0.
        /// Example [2, 4]: average 3, squared deviations sum to 2, 2/2 = 1, sqrt gives 1.
        /// </summary>
        private static double StandardDeviation(double[] data)
        {
            var result = 0.0;
            var avg = 0.0;
            var sumsqr = 0.0;
            var count = 0;

            count = data.Length;
            if (count == 0)
            {
                return result;
            }

            // Average routes through SafeDivide, so an all-zero array gives 0 and the squared
            // deviations below also come out 0.
            avg = Average(data);
            for (var iPoint = 0; iPoint < count; iPoint++)
            {
                sumsqr += Math.Pow((data[iPoint] - avg), 2);
            }

            // SafeDivide returns 0 when sumsqr is 0, so uniform data gives exactly 0 rather than
            // dividing.
            result = Math.Sqrt(SafeDivide(sumsqr, count));
            return result;
        }

        /// <summary>
        /// Sum of the elements over their count. An empty array sums to 0, and SafeDivide then
        /// returns 0, so no division by zero occurs.
        /// </summary>
        private static double Average(double[] data)
        {
            var sum = data.Sum();
            return SafeDivide(sum, data.Length);
        }

        /// <summary>
        /// Returns 0 whenever either operand is 0, so x/0 yields 0 instead of Infinity or NaN and
        /// 0/x short-circuits to 0; otherwise it is a plain double division.
        /// </summary>
        private static double SafeDivide(double value1, double value2)
        {
            var result = 0.0;
            try
            {
                if (value1 == 0 || value2 == 0)
                {
                    return result;
                }
                result = value1/value2;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Steps a 24 bpp pixel pointer to the next pixel, over the padding at the end of each row:
        /// column counts the pixels of the current row and is back at 0 when a new row begins.
        /// </summary>
        private static unsafe byte* NextPixel(byte* pixel, ref int column, BitmapData data)
        {
            // Each 24bpp pixel is 3 bytes, so this moves to the next pixel in the same row before
            // the end-of-row check.
            pixel += 3;
            // column is shared with the caller through ref and must start at 0 with the pointer at
            // Scan0, or row ends are detected at the wrong place.
            if (++column < data.Width) return pixel;
            column = 0;
            // After the last pixel of a row the pointer sits Width*3 bytes into it. Adding Stride
            // − Width*3 reaches the next row start; with width 5 and Stride 16 the pointer moves
            // from 15 to 16. After the final row it lands exactly on Scan0 + Stride*Height, which
            // is the end value the callers' loops compare against.
            return pixel + data.Stride - data.Width*3;
        }

        public static void DrawStarCrosshair(Bitmap bitmap, CartesianPoint centroid, int rayon = 10)
        {
            if (bitmap == null)
            {
                return;
            }

            if (centroid == null)
            {
                return;
            }

            // The first overlay stores an untouched Clone in Tag; later overlays skip this because
            // Tag is already set, so Tag keeps the image from before any overlay.
            if (bitmap.Tag == null)
            {
                bitmap.Tag = bitmap.Clone();
            }

            // Alpha 250 over the current skin's canvas foreground colour, so the mark follows the
            // active skin.
            var pen = new Pen(System.Drawing.Color.FromArgb(250, SkinContext.CurrentSkin.Canvas.ForeColor), 1);
            pen.DashStyle = DashStyle.Dot;

            var graphics = Graphics.FromImage(bitmap);
            pen.DashStyle = DashStyle.Solid;
            // The ellipse's bounding square starts rayon pixels up and left of the integer
            // centroid and is 2*rayon wide, which centres the circle on (Xint, Yint).
            graphics.DrawEllipse(pen, centroid.Xint - rayon, centroid.Yint - rayon, rayon*2, rayon*2);

            var varDegree = 45f;
            // Degrees to radians: 45/360 × 2π = π/4. With sin and cos both about 0.7071, the point
            // goes 2*rayon*0.7071 right and up, since Y is subtracted.
            var varRadians = 2*Math.PI*(varDegree/360f);
            var pointX = centroid.X + rayon*2*Math.Sin(varRadians);
            var pointY = centroid.Y - rayon*2*Math.Cos(varRadians);
            // Adding 180 degrees flips both sine and cosine, giving the opposite end of the line
            // through the centroid.
            var varRadians2 = 2 * Math.PI * ((varDegree+180f) / 360f);
            var pointX2 = centroid.X + rayon * 2 * Math.Sin(varRadians2);
            var pointY2 = centroid.Y - rayon * 2 * Math.Cos(varRadians2);

            pen.DashStyle = DashStyle.Solid;
            graphics.DrawLine(pen, (float) pointX, (float) pointY, (float) pointX2, (float) pointY2);
            graphics.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Asks TypeDescriptor for the converter registered for the bitmap's type and has it
        /// produce a byte array. The byte layout is whatever that converter writes.
        /// </summary>
        public static byte[] BitmapToBytes(Bitmap bmp)
        {
            var converter = TypeDescriptor.GetConverter(bmp);
            return (byte[]) converter.ConvertTo(bmp, typeof (byte[]));
        }

        /// <summary>
        /// Returns the gray-channel standard deviation from the statistics object that
        /// AforgeWrapper.Statistics builds for the bitmap.
        /// </summary>
        public static double StdDev(Bitmap bitmap)
        {
            var statistics = AforgeWrapper.Statistics(bitmap);
            return statistics.Gray.StDev;
        }

        /// <summary>
        /// Returns one truncated luma value per pixel in row-major order, Width*Height long, with
        /// row padding skipped. A null bitmap gives an empty array. KappaSigma takes its starting
        /// threshold from the maximum of this array.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private static double[] CalculateLuminance(Bitmap inBitmap)
        {
            if (inBitmap == null)
            {
                return new double[0];
            }

            // The lock is taken before try, so if LockBits itself throws there is nothing to
            // unlock and the finally block is not entered.
            var bitmapData1 = inBitmap.LockBits(new Rectangle(0, 0, inBitmap.Width, inBitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            double[] luma;

            try
            {
                unsafe
                {
                    luma = new double[bitmapData1.Height*bitmapData1.Width];
                    var cnt = 0;
                    //retrieve pixel info
                    var pixel = (byte*) bitmapData1.Scan0;
                    var nOffset = bitmapData1.Stride - bitmapData1.Width*3;
                    for (var y = 0; y < bitmapData1.Height; ++y)
                    {
                        for (var x = 0; x < bitmapData1.Width; ++x)
                        {
                            // The luma is truncated to an int before being stored as a double, so
                            // every element is a whole number from 0 to 255.
                            luma[cnt] = (int) (0.114*pixel[0] + 0.587*pixel[1] + 0.299*pixel[2]);
                            cnt++;
                            pixel += 3;
                        }
                        pixel += nOffset;
                    }
                }
            }
            finally
            {
                inBitmap.UnlockBits(bitmapData1);
            }


            return luma;
        }

        /// <summary>
        /// Returns five 256-element arrays: a[0] holds the bin values 0..255 for plotting, a[1]
        /// counts pixels per luma value, and a[2], a[3] and a[4] count red, green and blue values.
        /// A pixel of R=255, G=0, B=0 adds one to a[2][255], a[3][0], a[4][0] and, with luma 76,
        /// a[1][76].
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static double[][] Histogram(Bitmap bitmap)
        {
            // Each bin counts pixels; a pixel adds exactly 1 to one bin in each of a[1] to a[4],
            // so every one of those arrays sums to Width*Height after a full pass.
            var a = new double[][]
            {
                new double[256], //x axis
                new double[256], //Average
                new double[256], //red
                new double[256], //green
                new double[256] //blue
            };
            for (var j = 0; j < 256; j++)
            {
                a[0][j] = j;
                a[1][j] = 0;
                a[2][j] = 0;
                a[3][j] = 0;
                a[4][j] = 0;
            }

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var pixel = (byte*) bitmapData1.Scan0;
                    var nOffset = bitmapData1.Stride - bitmapData1.Width*3;
                    for (var y = 0; y < bitmapData1.Height; ++y)
                    {
                        for (var x = 0; x < bitmapData1.Width; ++x)
                        {
                            // The weights sum to 1 and the cast truncates, so intensity is at most
                            // 255 and is always a valid index into the 256-bin arrays.
                            var intensity = (int) (0.114*pixel[0] + 0.587*pixel[1] + 0.299*pixel[2]);
                            var red = pixel[2];
                            var green = pixel[1];
                            var blue = pixel[0];
                            //intensity
                            a[1][intensity]++;
                            //red
                            a[2][red]++;
                            //green
                            a[3][green]++;
                            //blue
                            a[4][blue]++;

                            pixel += 3;
                        }
                        pixel += nOffset;
                    }
                }
            }
            catch (Exception ex)
            {
                // Counting errors are logged and swallowed, and the partly filled arrays are still
                // returned.
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return a;
        }

        /// <summary>
        /// Uses dark gray (48, 48, 48) and an empty Size, so the bitmap width comes from the
        /// measured text alone.
        /// </summary>
        public static Bitmap CreateBitmapFromText(string text, Font font)
        {
            return CreateBitmapFromText(text, font, System.Drawing.Color.FromArgb(48, 48, 48), new Size());
        }

        /// <summary>
        /// Measures the text, renders it anti-aliased on a transparent bitmap of width
        /// max(measured, size.Width) and the measured height, and returns it. When size is given,
        /// the text is centred horizontally. Each failure is logged, followed by a 33 ms pause and
        /// another attempt; after three failures a 1x1 bitmap is returned instead of throwing.
        /// </summary>
        public static Bitmap CreateBitmapFromText(string text, Font font, Color color, Size size = new Size())
        {
            for (var N = 3; N > 0; N--)
            {
                try
                {
                    // An empty string is swapped for a single space so the measurement still
                    // yields a line height for the bitmap below.
                    if (text == String.Empty)
                    {
                        text = @" ";
                    }

                    var bitmap = new Bitmap(1, 1);
                    var width = 0;
                    var height = 0;
                    using (var measureBitmap = bitmap)
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        width = (int) graphics.MeasureString(text, font).Width;
                        height = (int) graphics.MeasureString(text, font).Height;
                        // Scales the 1x1 bitmap up to the target size; its content is cleared to
                        // transparent straight after. Example: text measuring 120 wide with
                        // size.Width 200 gives a 200-wide bitmap.
                        bitmap = new Bitmap(measureBitmap, new Size(Math.Max(width, size.Width), height));
                        using (var drawing = Graphics.FromImage(bitmap))
                        {
                            var offset = size.Equals(new Size())
                                ? 0
                                : (size.Width - width)/2;
                            drawing.Clear(System.Drawing.Color.Transparent);
                            drawing.SmoothingMode = SmoothingMode.HighQuality;
                            drawing.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                            using (var textBrush = new SolidBrush(color))
                            {
                                drawing.DrawString(text, font, textBrush, Math.Max(0, offset), 0);
                                drawing.Flush();

                                return bitmap;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }
                // Reached only after a failed attempt, because a successful attempt returns from
                // inside the using blocks.
                System.Threading.Thread.Sleep(33);
            }
            // Fallback after three failed attempts, so callers always get a bitmap and never null.
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Applies, in this order, a log stretch, contrast, brightness and inversion to every pixel
        /// in place. Each step reads the output of the step before. Returns false without touching
        /// the bitmap when it is null or when every option is off. Otherwise it returns true, even
        /// if an exception in the pixel loop was logged and swallowed.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool StarHD(Bitmap bitmap, bool logarithm, int contrast, int brightness, bool invert)
        {
            if (bitmap == null)
            {
                return false;
            }
            if (!logarithm && contrast == 0 && brightness == 0 && !invert)
            {
                return false;
            }

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    var pPixelInitial = (byte*) bitmapData1.Scan0.ToPointer();
                    // This walks Stride*Height in 3-byte steps and skips the row padding at the
                    // end of each row, so the end is hit exactly. The pointer is cast to int,
                    // which assumes the addresses fit in 32 bits.
                    var ePixel = (int) pPixelInitial + bitmapData1.Stride*bitmapData1.Height;
                    // The column counter for NextPixel, starting at 0 together with the pointer at
                    // Scan0.
                    var rowPixels = 0;
                    while ((int) pPixelInitial != ePixel)
                    {
                        // The log step turns the pixel gray, which the later steps rely on when
                        // logarithm is set.
                        if (logarithm)
                        {
                            // The luma is cast to byte, truncating the fraction before the log
                            // curve is applied.
                            var gray = (byte)
                                (0.299*pPixelInitial[2] + 0.587*pPixelInitial[1] + 0.114*pPixelInitial[0]);
                            pPixelInitial[0] = (byte) CalculateLogarithm(gray);
                            pPixelInitial[1] = pPixelInitial[0];
                            pPixelInitial[2] = pPixelInitial[0];
                        }
                        if (contrast != 0)
                        {
                            pPixelInitial[0] = (byte) CalculateContrast(pPixelInitial[0], contrast);
                            // With logarithm on, all three channels are equal, so blue is computed
                            // once and copied; this gives the same result as computing each
                            // channel and keeps the pixel gray.
                            pPixelInitial[1] = logarithm
                                ? pPixelInitial[0]
                                : (byte) CalculateContrast(pPixelInitial[1], contrast);
                            pPixelInitial[2] = logarithm
                                ? pPixelInitial[0]
                                : (byte) CalculateContrast(pPixelInitial[2], contrast);
                        }
                        if (brightness != 0)
                        {
                            pPixelInitial[0] = (byte) CalculateBrightness(pPixelInitial[0], brightness);
                            pPixelInitial[1] = logarithm
                                ? pPixelInitial[0]
                                : (byte) CalculateBrightness(pPixelInitial[1], brightness);
                            pPixelInitial[2] = logarithm
                                ? pPixelInitial[0]
                                : (byte) CalculateBrightness(pPixelInitial[2], brightness);
                        }
                        // Runs last, so it inverts the already stretched, contrasted and
                        // brightened value.
                        if (invert)
                        {
                            pPixelInitial[0] = (byte) CalculateInvert(pPixelInitial[0]);
                            pPixelInitial[1] = logarithm
                                ? pPixelInitial[0]
                                : (byte) CalculateInvert(pPixelInitial[1]);
                            pPixelInitial[2] = logarithm
                                ? pPixelInitial[0]
                                : (byte) CalculateInvert(pPixelInitial[2]);
                        }

                        // NextPixel handles row padding, so the loop meets ePixel exactly after
                        // the last pixel of the last row.
                        pPixelInitial = NextPixel(pPixelInitial, ref rowPixels, bitmapData1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            // true means an adjustment was requested and attempted, not that every pixel was
            // processed.
            return true;
        }

        /// <summary>
        /// Maps 0..255 onto a log curve: 45.986 × ln(1 + p), rounded by Convert.ToInt32, then
        /// clamped. p = 0 gives 0, p = 255 gives 45.986 × ln 256 ≈ 255, and p = 3 gives 45.986 ×
        /// 1.3863 ≈ 63.75, which rounds to 64, so dark values are lifted strongly.
        /// </summary>
        private static int CalculateLogarithm(int pixel)
        {
            return Clamp(Convert.ToInt32(45.986*Math.Log(1 + Convert.ToDouble(pixel), Math.E)), 0, 255);
        }

        /// <summary>
        /// Normalises the pixel to 0..1, moves it so 0.5 is the pivot, scales by ((100 +
        /// contrast/10)/100)², shifts back and rescales to 0..255, truncating and clamping. For
        /// contrast 100 the factor is 1.1² = 1.21, so pixel 200 becomes 215 and pixel 50 becomes
        /// 33. For contrast −100 the factor is 0.81.
        /// </summary>
        private static int CalculateContrast(int pixel, int contrast)
        {
            double Result = 0;
            // contrast is divided by 10 first, so the full ±100 range used by ContrastFast moves
            // the base factor only between 0.9 and 1.1 before squaring.
            double New = (100 + contrast/10d)/100;
            New *= New;
            Result = pixel/255.0;
            Result -= 0.5;
            Result *= New;
            Result += 0.5;
            Result *= 255;

            // The clamp keeps the result inside a byte for any contrast, since large factors push
            // values past both ends.
            return Clamp((int) Result, 0, 255);
        }

        /// <summary>
        /// Adds brightness percent of 255, truncated and clamped: brightness 10 adds 25.5, so 100
        /// becomes 125. Any brightness above 100 or below −100 adds at least ±255 and saturates
        /// every channel to 255 or 0.
        /// </summary>
        private static int CalculateBrightness(int pixel, int brightness)
        {
            return Clamp((int) (pixel + (brightness/100d)*255), 0, 255);
        }

        /// <summary>
        /// For byte inputs 0..255 the result also stays within 0..255, so no clamp is needed.
        /// </summary>
        private static int CalculateInvert(int pixel)
        {
            return 255 - pixel;
        }

        /// <summary>
        /// Returns min if value is below it, max if above, and value otherwise; callers always pass
        /// 0 and 255.
        /// </summary>
        private static int Clamp(int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        /// <summary>
        /// Replaces every colour byte with 255 minus itself, walking Width*3 bytes per row and
        /// skipping the padding. Returns false only for a null bitmap; errors in the loop are
        /// logged, and true is still returned.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool Invert(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return false;
            }

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    var width = bitmapData1.Stride;
                    var ptr = bitmapData1.Scan0;
                    var pixel = (byte*) ptr;
                    // Row padding in bytes; the inner loop steps one byte at a time, so it must
                    // cover exactly Width*3 bytes before skipping this amount.
                    var nOffset = width - bitmap.Width*3;
                    var widthMaximum = bitmap.Width*3;

                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        for (var x = 0; x < widthMaximum; x++)
                        {
                            pixel[0] = (byte) (255 - pixel[0]);
                            pixel++;
                        }
                        pixel += nOffset;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return true;
        }

        /// <summary>
        /// Returns a new gray bitmap drawn through a ColorMatrix; the input bitmap is left
        /// unchanged. Null gives null. The result gets the same Tag object as the input, not a copy
        /// of it.
        /// </summary>
        public static Bitmap GrayScaleNew(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }
            var tag = bitmap.Tag;
            var results = new Bitmap(bitmap.Width, bitmap.Height);
            using (var graphics = Graphics.FromImage(results))
            {
                // GDI+ multiplies a row vector (R, G, B, A, 1) by this matrix, so each output
                // colour channel becomes 0.3R + 0.59G + 0.11B. Rows 3 and 4 pass alpha through and
                // add no offset.
                var colorMatrix = new ColorMatrix(
                    new[]
                    {
                        new[] {.3f, .3f, .3f, 0, 0},
                        new[] {.59f, .59f, .59f, 0, 0},
                        new[] {.11f, .11f, .11f, 0, 0},
                        new float[] {0, 0, 0, 1, 0},
                        new float[] {0, 0, 0, 0, 1}
                    });

                //create some image attributes
                var attributes = new ImageAttributes();

                //set the color matrix attribute
                attributes.SetColorMatrix(colorMatrix);

                //draw the original image on the new image
                //using the grayscale color matrix
                graphics.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
                attributes.Dispose();
            }
            // The Tag is shared by reference with the input bitmap.
            results.Tag = tag;
            return results;
        }

        /// <summary>
        /// Makes the bitmap gray in place: each pixel gets 0.299R + 0.587G + 0.114B, truncated, in
        /// all three channels. A null bitmap is ignored. Exceptions are logged and swallowed, and
        /// there is no return value to signal them.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static void GrayScaleFast(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return;
            }
            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var pPixelInitial = (byte*) bitmapData1.Scan0.ToPointer();
                    var ePixel = (int) pPixelInitial + bitmapData1.Stride*bitmapData1.Height;
                    var rowPixels = 0;
                    while ((int) pPixelInitial != ePixel)
                    {
                        //apply luminance
                        pPixelInitial[0] = (byte) (0.299*pPixelInitial[2] + 0.587*pPixelInitial[1] +
                                                   0.114*pPixelInitial[0]);
                        // The right-hand side on the previous line read all three original
                        // channels before blue was overwritten, so copying blue into green and red
                        // gives a neutral gray.
                        pPixelInitial[1] = pPixelInitial[0];
                        pPixelInitial[2] = pPixelInitial[0];
                        pPixelInitial = NextPixel(pPixelInitial, ref rowPixels, bitmapData1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
        }

        /// <summary>
        /// Brightens or darkens every channel in place via CalculateBrightness. Returns false with
        /// no change for brightness 0 or a null bitmap, and true otherwise, including when a loop
        /// error was logged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool BrightnessFast(Bitmap bitmap, int brightness)
        {
            if (brightness == 0)
            {
                return false;
            }

            if (bitmap == null)
            {
                return false;
            }

            // The input is clamped to ±255, but in CalculateBrightness anything beyond ±100
            // already adds at least ±255, so inputs from 100 to 255 all turn every channel white,
            // and −100 to −255 all turn it black.
            if (brightness < -255)
            {
                brightness = -255;
            }
            if (brightness > 255)
            {
                brightness = 255;
            }

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var pPixelInitial = (byte*) bitmapData1.Scan0.ToPointer();
                    var ePixel = (int) pPixelInitial + bitmapData1.Stride*bitmapData1.Height;
                    var rowPixels = 0;
                    while ((int) pPixelInitial != ePixel)
                    {
                        // Each channel is adjusted separately, so colour pixels keep their hue
                        // apart from clipping at 0 or 255.
                        pPixelInitial[0] = (byte) CalculateBrightness(pPixelInitial[0], brightness);
                        pPixelInitial[1] = (byte) CalculateBrightness(pPixelInitial[1], brightness);
                        pPixelInitial[2] = (byte) CalculateBrightness(pPixelInitial[2], brightness);
                        pPixelInitial = NextPixel(pPixelInitial, ref rowPixels, bitmapData1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return true;
        }

        /// <summary>
        /// Applies CalculateContrast to every channel in place. Returns false for contrast 0 or a
        /// null bitmap, and true otherwise.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool ContrastFast(Bitmap bitmap, int contrast)
        {
            if (contrast == 0)
            {
                return false;
            }

            if (bitmap == null)
            {
                return false;
            }

            // After clamping to ±100, the contrast factor stays between 0.81 and 1.21.
            if (contrast < -100)
            {
                contrast = -100;
            }
            if (contrast > 100)
            {
                contrast = 100;
            }

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var pPixelInitial = (byte*) bitmapData1.Scan0.ToPointer();
                    var ePixel = (int) pPixelInitial + bitmapData1.Stride*bitmapData1.Height;
                    var rowPixels = 0;
                    while ((int) pPixelInitial != ePixel)
                    {
                        pPixelInitial[0] = (byte) CalculateContrast(pPixelInitial[0], contrast);
                        pPixelInitial[1] = (byte) CalculateContrast(pPixelInitial[1], contrast);
                        pPixelInitial[2] = (byte) CalculateContrast(pPixelInitial[2], contrast);
                        pPixelInitial = NextPixel(pPixelInitial, ref rowPixels, bitmapData1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return true;
        }

        /// <summary>
        /// Converts each pixel to truncated luma, passes it through the log curve and writes it to
        /// all three channels, so the output is always gray. Returns false only for a null bitmap.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool LogFast(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return false;
            }

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var pPixelInitial = (byte*) bitmapData1.Scan0.ToPointer();
                    var ePixel = (int) pPixelInitial + bitmapData1.Stride*bitmapData1.Height;
                    var rowPixels = 0;
                    while ((int) pPixelInitial != ePixel)
                    {
                        var gray = (byte)
                            (0.299*pPixelInitial[2] + 0.587*pPixelInitial[1] + 0.114*pPixelInitial[0]);
                        pPixelInitial[0] = (byte) CalculateLogarithm(gray);
                        pPixelInitial[1] = pPixelInitial[0];
                        pPixelInitial[2] = pPixelInitial[0];
                        pPixelInitial = NextPixel(pPixelInitial, ref rowPixels, bitmapData1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return true;
        }

        /// <summary>
        /// Applies a separate gamma curve to red, green and blue through 256-entry lookup tables
        /// built before locking, so the lock is held only for the lookups. Each factor must lie in
        /// 0.2..5, or false is returned with no change. A factor of 1 leaves that channel
        /// unchanged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool Gamma(Bitmap bitmap, double red, double green, double blue)
        {
            if (bitmap == null)
            {
                return false;
            }
            // Each bound check returns before any table is built or the bitmap is locked, so a
            // rejected call costs nothing.
            if (red < 0.2 || red > 5)
            {
                return false;
            }
            if (green < 0.2 || green > 5)
            {
                return false;
            }
            if (blue < 0.2 || blue > 5)
            {
                return false;
            }
            var gamma = new byte[256];
            var gammaG = new byte[256];
            var gammaR = new byte[256];
            int i;
            for (i = 0; i < 256; i++)
            {
                // 255 × (i/255)^(1/g), plus 0.5 and truncated, which rounds. With g = 2 and i =
                // 64: 0.251^0.5 ≈ 0.501, × 255 = 127.75, + 0.5 gives 128, so factors above 1
                // brighten the midtones.
                gamma[i] = (byte) Math.Min(255, (int) ((255*Math.Pow(i/255.0, 1/red)) + 0.5));
                gammaG[i] = (byte) Math.Min(255, (int) ((255*Math.Pow(i/255.0, 1/green)) + 0.5));
                gammaR[i] = (byte) Math.Min(255, (int) ((255*Math.Pow(i/255.0, 1/blue)) + 0.5));
            }
            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var width = bitmapData1.Stride;
                    var ptr = bitmapData1.Scan0;
                    var pixel = (byte*) ptr;
                    var nOffset = width - bitmap.Width*3;

                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        for (var x = 0; x < bitmap.Width; x++)
                        {
                            // gamma is built from red and applied to byte 2 (red), gammaG from
                            // green to byte 1, and gammaR from blue to byte 0 (blue).
                            pixel[2] = gamma[(pixel[2])];
                            pixel[1] = gammaG[(pixel[1])];
                            pixel[0] = gammaR[(pixel[0])];

                            pixel += 3;
                        }

                        pixel += nOffset;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return true;
        }


        /// <summary>
        /// Adds a fixed offset to each channel and clamps to 0..255; for example red +40 turns 230
        /// into 255 and 100 into 140. Every offset must be within ±255, or false is returned and
        /// the bitmap is left alone.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool Color(Bitmap bitmap, int red, int green, int blue)
        {
            if (bitmap == null)
            {
                return false;
            }
            if (red < -255 || red > 255)
            {
                return false;
            }
            if (green < -255 || green > 255)
            {
                return false;
            }
            if (blue < -255 || blue > 255)
            {
                return false;
            }
            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    //retrieve pixel info
                    var width = bitmapData1.Stride;
                    var ptr = bitmapData1.Scan0;
                    var pixel = (byte*) ptr;
                    var offset = width - bitmap.Width*3;
                    int result;

                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        for (var x = 0; x < bitmap.Width; x++)
                        {
                            // Byte 2 is red in 24bpp data, so red goes here and blue to byte 0
                            // further down.
                            result = pixel[2] + red;
                            result = Math.Max(result, 0);
                            pixel[2] = (byte) Math.Min(255, result);
                            result = pixel[1] + green;
                            result = Math.Max(result, 0);
                            pixel[1] = (byte) Math.Min(255, result);
                            result = pixel[0] + blue;
                            result = Math.Max(result, 0);
                            pixel[0] = (byte) Math.Min(255, result);

                            pixel += 3;
                        }

                        pixel += offset;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex);
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
            }
            return true;
        }

        /// <summary>
        /// Averages the frames rather than adding them.
        /// </summary>
        public static Bitmap Stack(List<Bitmap> bitmaps)
        {
            return Stack(bitmaps, false);
        }

        /// <summary>
        /// Combines frames into a new bitmap the size of the largest width and height. Each channel
        /// is summed per position, and the result is either the sum divided by the frame count or
        /// the sum capped at 255. Frames line up at the top-left; a smaller frame adds nothing
        /// where it doesn't reach, yet still counts in the divisor. Input bitmaps are only read.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static Bitmap Stack(List<Bitmap> bitmaps, bool add)
        {
            // An empty list returns null; a null list throws at Count.
            if (bitmaps.Count < 1)
            {
                return null;
            }
            if (bitmaps.Count == 1)
            {
                // A single frame is returned as the same instance, not a copy, and its Tag is not
                // set.
                return bitmaps[0];
            }
            //First loop: determine maximum resolution
            var maxHeight = 0;
            var maxWidth = 0;
            // determine the maximum resolution
            foreach (var bitmap in bitmaps)
            {
                maxWidth = bitmap.Width > maxWidth ? bitmap.Width : maxWidth;
                maxHeight = bitmap.Height > maxHeight ? bitmap.Height : maxHeight;
            }

            uint index;
            // prepare the arrays for storing the samples
            var luminance = new uint[maxWidth*maxHeight];

            unsafe
            {
                // Per-channel sums, indexed [channel, row × maxWidth + column]. A uint holds 255 ×
                // n for any realistic frame count n, so the sums do not wrap.
                var temps = new uint[3, maxWidth*maxHeight];
                var result = new Bitmap(maxWidth, maxHeight);

                foreach (var bitmap in bitmaps)
                {
                    // index restarts for each frame so every frame adds into the same grid
                    // positions.
                    index = 0;
                    var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                        ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);


                    try
                    {
                        //Retrieve our image info
                        IntPtr ptr1 = bitmapData1.Scan0;
                        var p = (byte*) ptr1.ToPointer();
                        var e = (int) p + bitmapData1.Stride*bitmapData1.Height;
                        // This pass covers each frame row by row, skipping row padding, and
                        // indexes by row times maxWidth plus column, so frames line up at the
                        // top-left and stay within the arrays sized maxWidth*maxHeight.
                        var column = 0;
                        while ((int) p != e)
                        {
                            //this is our grey value
                            try
                            {
                                luminance[index] += (uint) (0.299*p[2] + 0.587*p[1] + 0.114*p[0]);
                            }
                            catch (Exception)
                            {
                            }

                            //put the color for all individual images into a 3d array

                            try
                            {
                                temps[0, index] += p[0];
                            }
                            catch (Exception)
                            {
                            }
                            try
                            {
                                temps[1, index] += p[1];
                            }
                            catch
                            {
                            }
                            try
                            {
                                temps[2, index] += p[2];
                            }
                            catch (Exception)
                            {
                            }
                            //Next pixel
                            p = NextPixel(p, ref column, bitmapData1);
                            index++;
                            // When NextPixel wraps to a new row, index jumps over the columns this
                            // frame doesn't cover. With maxWidth 100 and a frame width of 80,
                            // index goes from 80 to 100, the next row's start.
                            if (column == 0) index += (uint) (maxWidth - bitmapData1.Width);
                        }
                    }
                    finally
                    {
                        bitmap.UnlockBits(bitmapData1);
                    }
                }
                //Destination Bitmap
                var bitmapData3 = result.LockBits(new Rectangle(0, 0, result.Width, result.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                try
                {
                    unsafe
                    {
                        index = 0;

                        //Get our output data
                        var p = (byte*) bitmapData3.Scan0.ToPointer();
                        var e = (int) p + bitmapData3.Stride*bitmapData3.Height;
                        var column = 0;
                        while ((int) p != e)
                        {
                            try
                            {
                                // With three frames of value 100: add mode gives min(255, 300) =
                                // 255, and average mode gives 300/3 = 100. The division is integer
                                // and truncates.
                                p[0] = add
                                    ? (byte) Math.Min(255, temps[0, index])
                                    : (byte) (temps[0, index]/bitmaps.Count);
                                p[1] = add
                                    ? (byte) Math.Min(255, temps[1, index])
                                    : (byte) (temps[1, index]/bitmaps.Count);
                                p[2] = add
                                    ? (byte) Math.Min(255, temps[2, index])
                                    : (byte) (temps[2, index]/bitmaps.Count);
                            }
                            catch
                            {
                                throw;
                            }

                            p = NextPixel(p, ref column, bitmapData3);
                            index++;
                        }
                    }
                }
                finally
                {
                    result.UnlockBits(bitmapData3);
                }
                // The result's Tag holds a clone of itself, so overlays drawn on the result later
                // leave an unmarked copy for zoom views.
                result.Tag = result.Clone();
                return result;
            }
        }

        /// <summary>
        /// Builds a gray mask from two frames and writes both inputs over in place: bitmap1 becomes
        /// gray capped at 40, and bitmap2 becomes plain gray. Each result pixel is the average of
        /// the two when their sum is below 25, and the larger value otherwise. If either input is
        /// null, the other is returned as is, and null is returned when both are.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static Bitmap StackDrift(Bitmap bitmap1, Bitmap bitmap2)
        {
            if (bitmap1 == null && bitmap2 == null)
            {
                return null;
            }
            if (bitmap1 == null)
            {
                return bitmap2;
            }
            if (bitmap2 == null)
            {
                return bitmap1;
            }

            // The walk below is driven by the result's width and height while the input pointers
            // advance in step, so pixels line up only when both inputs have the same size as the
            // result, which holds when they are equal in size.
            var maxHeight = Math.Max(bitmap1.Height, bitmap2.Height);
            var maxWidth = Math.Max(bitmap1.Width, bitmap2.Width);

            var result = new Bitmap(maxWidth, maxHeight);

            var bitmapData1 = bitmap1.LockBits(new Rectangle(0, 0, bitmap1.Width, bitmap1.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            var bitmapData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            var bitmapData3 = result.LockBits(new Rectangle(0, 0, result.Width, result.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    byte* p1, p2, p0;
                    var ptr = bitmapData1.Scan0;
                    p1 = (byte*) ptr.ToPointer();

                    ptr = bitmapData2.Scan0;
                    p2 = (byte*) ptr.ToPointer();

                    p0 = (byte*) bitmapData3.Scan0.ToPointer();
                    var pe = (int) p0 + bitmapData3.Stride*bitmapData3.Height;
                    var column = 0;

                    while ((int) p0 != pe)
                    {
                        //create mask
                        p1[0] = (byte) Math.Min(40, (int) (0.299*p1[2] + 0.587*p1[1] + 0.114*p1[0]));
                        // Blue already holds the capped gray, so copying it makes bitmap1 a
                        // neutral gray of at most 40.
                        p1[1] = p1[0];
                        p1[2] = p1[0];

                        // bitmap2 gets the uncapped truncated luma, written in place.
                        p2[0] = (byte) (0.299*p2[2] + 0.587*p2[1] + 0.114*p2[0]);
                        p2[1] = p2[0];
                        p2[2] = p2[0];


                        // The sum is taken in uint so two bytes can't wrap before the < 25 test.
                        var c = p1[0] + (uint) p2[0];
                        // Example: gray 100 capped to 40 plus 10 gives 50, so the larger value,
                        // 40, is used. Gray 8 plus 12 gives 20, below 25, so the result is 20/2 =
                        // 10.
                        p0[0] = c < 25 ? (byte) (c/2) : (byte) Math.Max(p1[0], p2[0]);
                        p0[1] = p0[0];
                        p0[2] = p0[0];

                        p1 += 3;
                        p2 += 3;
                        p0 += 3;
                        // All three pointers skip their own row padding at the same moment, using
                        // the result's column count to decide when a row ends.
                        if (++column == bitmapData3.Width)
                        {
                            p1 += bitmapData1.Stride - bitmapData1.Width*3;
                            p2 += bitmapData2.Stride - bitmapData2.Width*3;
                            p0 += bitmapData3.Stride - bitmapData3.Width*3;
                            column = 0;
                        }
                    }
                }
            }
            finally
            {
                bitmap1.UnlockBits(bitmapData1);
                bitmap2.UnlockBits(bitmapData2);
                result.UnlockBits(bitmapData3);
            }
            // Same self-clone Tag as in Stack, keeping an unmarked copy for later overlays.
            result.Tag = result.Clone();
            return result;
        }

        /// <summary>
        /// Subtracts the dark frame channel by channel into a new bitmap, flooring at 0; for
        /// example 120 − 30 = 90 and 20 − 30 = 0. A null dark returns the input bitmap itself, and
        /// both null returns null. The inputs are only read and are expected to share the result's
        /// size, as in StackDrift.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static Bitmap CalibrateDark(Bitmap bitmap, Bitmap dark)
        {
            if (bitmap == null && dark == null)
            {
                return null;
            }
            if (dark == null)
            {
                return bitmap;
            }
            var maxHeight = Math.Max(bitmap.Height, dark.Height);
            var maxWidth = Math.Max(bitmap.Width, dark.Width);

            var result = new Bitmap(maxWidth, maxHeight);

            var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            var bitmapData2 = dark.LockBits(new Rectangle(0, 0, dark.Width, dark.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            var bitmapData3 = result.LockBits(new Rectangle(0, 0, result.Width, result.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            try
            {
                unsafe
                {
                    byte* p1, p2, p0;
                    var ptr = bitmapData1.Scan0;
                    p1 = (byte*) ptr.ToPointer();

                    ptr = bitmapData2.Scan0;
                    p2 = (byte*) ptr.ToPointer();

                    p0 = (byte*) bitmapData3.Scan0.ToPointer();
                    var pe = (int) p0 + bitmapData3.Stride*bitmapData3.Height;
                    var column = 0;

                    while ((int) p0 != pe)
                    {
                        // Byte subtraction is done in int, so a negative difference is floored by
                        // Math.Max before the byte cast instead of wrapping.
                        p0[0] = (byte) Math.Max(0, p1[0] - p2[0]);
                        p0[1] = (byte) Math.Max(0, p1[1] - p2[1]);
                        p0[2] = (byte) Math.Max(0, p1[2] - p2[2]);

                        p1 += 3;
                        p2 += 3;
                        p0 += 3;
                        if (++column == bitmapData3.Width)
                        {
                            p1 += bitmapData1.Stride - bitmapData1.Width*3;
                            p2 += bitmapData2.Stride - bitmapData2.Width*3;
                            p0 += bitmapData3.Stride - bitmapData3.Width*3;
                            column = 0;
                        }
                    }
                }
            }
            finally
            {
                bitmap.UnlockBits(bitmapData1);
                dark.UnlockBits(bitmapData2);
                result.UnlockBits(bitmapData3);
            }
            // Same self-clone Tag as in Stack, keeping an unmarked copy for later overlays.
            result.Tag = result.Clone();
            return result;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null list and ArgumentOutOfRangeException when it has
        /// fewer than minCount bitmaps; otherwise it returns quietly.
        /// </summary>
        private static void AssertBitmapMinCount(List<Bitmap> bitmaps, int minCount)
        {
            if (bitmaps == null)
            {
                throw new ArgumentNullException("AssertBitmapCount: List<Bitmap> is NULL.");
            }
            if (bitmaps.Count < minCount)
            {
                throw new ArgumentOutOfRangeException("AssertBitmapCount: List<Bitmap> count must be " + minCount +
                                                      " or greater.");
            }
        }

        /// <summary>
        /// Throws ArgumentException if any bitmap's Size differs from the first one's. An empty
        /// list throws at bitmaps[0], so the count check has to run first.
        /// </summary>
        private static void AssertBitmapSize(List<Bitmap> bitmaps)
        {
            // Size equality compares width and height only; pixel format and resolution may
            // differ.
            Size size = bitmaps[0].Size;

            foreach (Bitmap bitmap in bitmaps)
            {
                if (bitmap.Size.Equals(size) == false)
                {
                    throw new ArgumentException("AssertBitmapSize: List<Bitmap> images are not all the same size.");
                }
            }
        }

        /// <summary>
        /// Makes the input gray in place, then lowers a brightness threshold step by step. Each
        /// pass takes the mean of pixels at or below the threshold and an accumulated spread, logs
        /// them, and sets the next threshold to mean + sigmafactor; it stops early once the
        /// threshold repeats. The output is black except where a pixel's luma reaches ten times the
        /// final threshold, and those pixels are brightened by 1.25, capped at 255.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static Bitmap KappaSigma(Bitmap bitmap, int interations, int sigmafactor)
        {
            // Running first means the luma read below comes from already gray pixels, and the
            // input bitmap stays gray after the call.
            GrayScaleFast(bitmap);

            var originalLuminance = CalculateLuminance(bitmap);


            // The first threshold is the brightest luma, so the first pass averages every pixel
            // and count is at least 1.
            var maxsample = originalLuminance.Max();

            // Refilled on each pass with the same values, since the bitmap doesn't change between
            // passes; the output loop reads the last fill.
            var luminance = new uint[bitmap.Width*bitmap.Height];

            var result = new Bitmap(bitmap.Width, bitmap.Height);

            double sigma = 0;
            double avg = 0;

            // interations of 0 or less skips the passes entirely, leaving the threshold at the
            // brightest luma.
            for (var i = 1; i <= interations; i++)
            {
                var bitmapData1 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                try
                {
                    unsafe
                    {
                        uint index = 0, count = 0;
                        // The mean is reset every pass, so it reflects only the current threshold.
                        avg = 0.0;


                        //Retrieve our image info

                        IntPtr ptr1 = bitmapData1.Scan0;
                        var p = (byte*) ptr1.ToPointer();
                        var e = (int) p + bitmapData1.Stride*bitmapData1.Height;
                        var column = 0;
                        while ((int) p != e)
                        {
                            //this is our grey value
                            var lumi = (uint) (0.299*p[2] + 0.587*p[1] + 0.114*p[0]);
                            // Luminance is indexed by pixel, row padding skipped, so it matches
                            // its Width*Height size and the output loop, which reads it the same
                            // way.
                            luminance[index] = lumi;

                            // Only pixels at or below the threshold count towards the mean;
                            // brighter ones are left out, which pulls the mean down as stars are
                            // excluded.
                            if (Convert.ToDouble(lumi) <= maxsample)
                            {
                                avg += Convert.ToDouble(lumi);
                                count++;
                            }

                            index++;
                            p = NextPixel(p, ref column, bitmapData1);
                        }
                        // count is the number of pixels under the threshold, so avg is their mean.
                        avg /= Convert.ToDouble(count);

                        //sigma
                        ptr1 = bitmapData1.Scan0;
                        var p1 = (byte*) ptr1.ToPointer();
                        var e1 = (int) p1 + bitmapData1.Stride*bitmapData1.Height;
                        column = 0;
                        while ((int) p1 != e1)
                        {
                            //this is our grey value
                            var lumi = (uint) (0.299*p1[2] + 0.587*p1[1] + 0.114*p1[0]);

                            if (Convert.ToDouble(lumi) <= maxsample)
                            {
                                // Squared deviation from this pass's mean, for pixels under the
                                // threshold only.
                                sigma += (Convert.ToDouble(lumi) - avg)*
                                         (Convert.ToDouble(lumi) - avg);
                            }

                            p1 = NextPixel(p1, ref column, bitmapData1);
                        }

                        // This divides by index minus 1, index being the number of pixels per pass,
                        // not by count, the pixels below the threshold.
                        sigma = Math.Sqrt(sigma/Convert.ToDouble(index - 1));

                        // Argument 4 is the threshold, so the format lists iteration, threshold,
                        // mean, count and spread in that order.
                        Logger.LogUI(string.Format("I={0}  Treshold={4:000.00}  Avg:{1:000.00}  AvgCounter={2}  Sigma:{3:000.00} ",
                                                   i, avg, count, sigma, maxsample));

                        // sigmafactor is added to the mean as a number of gray levels; for a mean
                        // of 12.5 and sigmafactor 5 the next threshold is 17.5.
                        var newmax = avg + Convert.ToDouble(sigmafactor);
                        // An unchanged threshold means the passes have settled; pushing i past the
                        // limit ends the for loop after finally unlocks the bitmap.
                        if (newmax == maxsample)
                        {
                            i = interations + 100;
                        }
                        else
                        {
                            maxsample = newmax;
                        }
                    }
                }
                finally
                {
                    bitmap.UnlockBits(bitmapData1);
                }
            }
            //Destination Bitmap
            var bitmapData3 = result.LockBits(new Rectangle(0, 0, result.Width, result.Height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                unsafe
                {
                    //Get our output data
                    var p = (byte*) bitmapData3.Scan0.ToPointer();
                    var e = (int) p + bitmapData3.Stride*bitmapData3.Height;
                    var i = 0;
                    var column = 0;
                    while ((int) p != e)
                    {
                        // Example: a final threshold of 20 needs luma 200 or more; 220 becomes
                        // min(255, 275) = 255, and 180 becomes black.
                        if (Convert.ToDouble(luminance[i]) >= maxsample*10)
                        {
                            p[0] = (byte) Math.Min(255, Convert.ToDouble(luminance[i])*1.25);
                            p[1] = p[0];
                            p[2] = p[0];
                        }
                        else
                        {
                            p[0] = 0;
                            p[1] = 0;
                            p[2] = 0;
                        }

                        i++;
                        p = NextPixel(p, ref column, bitmapData3);
                    }
                }
            }
            finally
            {
                result.UnlockBits(bitmapData3);
            }
            // Same self-clone Tag as in Stack, keeping an unmarked copy for later overlays.
            result.Tag = result.Clone();
            return result;
        }

        /// <summary>
        /// Crops a rectangle starting at one tenth of each dimension and one fifth as large; a
        /// 1000×800 image gives x 100, y 80, size 200×160. The crop is a new bitmap and the input
        /// is unchanged.
        /// </summary>
        public static Image CropImage5X(Bitmap image)
        {
            var cropZone = new Rectangle(image.Width/10, image.Height/10, image.Width/5, image.Height/5);
            return CropBitmap(image, cropZone);
        }

        /// <summary>
        /// Clones the whole image as a Bitmap, then clones the area out of that copy in the same
        /// pixel format. The whole-image copy is disposed by the using block, and the returned crop
        /// doesn't depend on it.
        /// </summary>
        public static Image CropImage(Image image, Rectangle area)
        {
            using (var img = (Bitmap) image.Clone())
            {
                var cloned = img.Clone(area, img.PixelFormat);
                return cloned;
            }
        }

        /// <summary>
        /// Returns a new bitmap of the area in the source's pixel format; the source is unchanged.
        /// </summary>
        public static Bitmap CropBitmap(Bitmap image, Rectangle area)
        {
            var cloned = image.Clone(area, image.PixelFormat);
            return cloned;
        }

        /// <summary>
        /// Scales the image to fit inside size while keeping its aspect ratio, using the smaller of
        /// the two ratios and bicubic interpolation. Example: 400×300 into 200×200 gives ratios 0.5
        /// and 0.667, uses 0.5, and produces 200×150. An exact size match returns the same instance
        /// instead of a copy.
        /// </summary>
        public static Image ResizeImage(Image image, Size size)
        {
            int originalWidth = image.Width, originalHeight = image.Height;
            if (originalWidth == size.Width && originalHeight == size.Height)
            {
                return image;
            }

            float ratio = 0;
            float ratioWidth = 0;
            float ratioHeight = 0;

            ratioWidth = size.Width/(float) originalWidth;
            ratioHeight = size.Height/(float) originalHeight;

            ratio = (ratioHeight < ratioWidth ? ratioHeight : ratioWidth);

            // The int cast truncates, so the result can be a pixel smaller than an exact fit.
            int newWidth = (int) (originalWidth*ratio);
            int newHeight = (int) (originalHeight*ratio);

            var temp = new Bitmap(newWidth, newHeight);
            Graphics graphics = Graphics.FromImage(temp);

            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            graphics.Dispose();

            return temp;
        }

        /// <summary>
        /// Uses the same fit-inside arithmetic as ResizeImage but lets the Bitmap(image, width,
        /// height) constructor do the scaling, so no interpolation mode is chosen here.
        /// </summary>
        public static Bitmap ResizeBitmap(Bitmap image, Size size)
        {
            int originalWidth = image.Width, originalHeight = image.Height;
            if (originalWidth == size.Width && originalHeight == size.Height)
            {
                return image;
            }

            float ratio = 0;
            float ratioWidth = 0;
            float ratioHeight = 0;

            ratioWidth = size.Width/(float) originalWidth;
            ratioHeight = size.Height/(float) originalHeight;

            ratio = (ratioHeight < ratioWidth ? ratioHeight : ratioWidth);

            int newWidth = (int) (originalWidth*ratio);
            int newHeight = (int) (originalHeight*ratio);

            return new Bitmap(image, newWidth, newHeight);
        }

        /// <summary>
        /// Draws the image scaled to width×height with bicubic interpolation, making up to tries
        /// attempts with a 100 ms pause after each failure. OutOfMemoryException is logged as a
        /// warning and retried; if it happens on every attempt, the method returns without
        /// throwing. Any other exception is logged and rethrown with its original stack on the last
        /// attempt.
        /// </summary>
        private static void TryDrawImage(Bitmap image, Graphics g, int width, int height, int tries = 3)
        {
            for (var N = 1; N <= tries; N++)
            {
                try
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, width, height);
                    break;
                }
                catch (OutOfMemoryException ex)
                {
                    Logger.LogWarning("Graphics.DrawImage warning!");
                    Logger.LogWarning(ex);
                }
                catch (Exception ex)
                {
                    Logger.LogError("Graphics.DrawImage warning!");
                    Logger.LogError(ex);
                    if (N.Equals(tries))
                    {
                        throw;
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Draws a centred target onto the bitmap in place: lines from each edge to a 50-pixel
        /// circle, an 8-pixel cross at the centre, a 200-pixel circle, and grid lines every 150
        /// pixels outward from the centre. The pen uses the skin's canvas colour at alpha 200. A
        /// null bitmap is ignored, and Tag is set to an untouched clone first.
        /// </summary>
        public static void DrawBoxGrid(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return;
            }


            if (bitmap.Tag == null)
            {
                bitmap.Tag = bitmap.Clone();
            }

            var pen = new Pen(System.Drawing.Color.FromArgb(200, SkinContext.CurrentSkin.Canvas.ForeColor), 0.01f);
            pen.DashStyle = DashStyle.Solid;

            // boxsize is the inner circle's diameter; halfbox, 25, is where the edge lines stop
            // short of the centre.
            var boxsize = 50;
            var halfbox = boxsize/2;
            Point center, top, bottom, left, right, lefter, righter, topper, bottomer;
            Graphics graphics;
            center = new Point(bitmap.Size.Width/2, bitmap.Size.Height/2);
            top = new Point(bitmap.Size.Width/2, center.Y - halfbox);
            bottom = new Point(bitmap.Size.Width/2, center.Y + halfbox);
            left = new Point(center.X - halfbox, bitmap.Size.Height/2);
            right = new Point(center.X + halfbox, bitmap.Size.Height/2);
            lefter = new Point(1, center.Y);
            righter = new Point(bitmap.Size.Width, center.Y);
            topper = new Point(center.X, 1);
            bottomer = new Point(center.X, bitmap.Size.Height);
            graphics = Graphics.FromImage(bitmap);
            // Grid spacing, measured from the centre outward, so grid lines never fall on the
            // centre lines themselves.
            var gridsize = 150;

            graphics.DrawLine(pen, lefter, left);
            graphics.DrawLine(pen, right, righter);
            graphics.DrawLine(pen, topper, top);
            graphics.DrawLine(pen, bottom, bottomer);
            graphics.DrawLine(pen, center.X - 4, center.Y,
                center.X + 4, center.Y);

            graphics.DrawLine(pen, center.X, center.Y - 4,
                center.X, center.Y + 4);

            graphics.DrawEllipse(pen, center.X - halfbox, center.Y - halfbox, boxsize, boxsize);
            // Fixed 200-pixel diameter, independent of bitmap size.
            graphics.DrawEllipse(pen, center.X - 100, center.Y - 100, 200, 200);

            // For a 600-pixel-high bitmap (centre 300), the upward loop draws y = 150 and stops at
            // 0 because it needs y > 0; the downward loop draws 450 and stops at 600.
            for (var y = center.Y - gridsize; y > 0; y -= gridsize)
            {
                Point leftx = new Point(0, y), rightx = new Point(bitmap.Size.Width, y);
                graphics.DrawLine(pen, leftx, rightx);
            }
            for (var y = center.Y + gridsize; y < bitmap.Size.Height; y += gridsize)
            {
                Point leftx = new Point(0, y), rightx = new Point(bitmap.Size.Width, y);
                graphics.DrawLine(pen, leftx, rightx);
            }
            for (var x = center.X - gridsize; x > 0; x -= gridsize)
            {
                Point topx = new Point(x, 0), bottomx = new Point(x, bitmap.Size.Height);
                graphics.DrawLine(pen, topx, bottomx);
            }
            for (var x = center.X + gridsize; x < bitmap.Size.Width; x += gridsize)
            {
                Point topx = new Point(x, 0), bottomx = new Point(x, bitmap.Size.Height);
                graphics.DrawLine(pen, topx, bottomx);
            }
            graphics.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Draws a rectangle of at least one fifth of the bitmap, centred on mouse, with two text
        /// lines, onto the bitmap in place, and returns the centre it used. A larger size widens or
        /// heightens the box. Example: a 1000×500 bitmap with no size gives 200×100, and mouse
        /// (400, 300) puts the corners at (300, 250) and (500, 350).
        /// </summary>
        public static Point DrawZoom5XCrosshair(Bitmap bitmap, Point mouse, Color color, bool locked, Size size = new Size())
        {
            if (bitmap != null)
            {
                if (bitmap.Tag == null)
                {
                    bitmap.Tag = bitmap.Clone();
                }

                // Point.IsEmpty is true only for (0, 0), so a position at the origin is also
                // replaced by bitmap.Size.Center().
                if (mouse.IsEmpty)
                {
                    mouse = bitmap.Size.Center();
                }

                using (var pen = new Pen(color, 0.01f) {DashStyle = DashStyle.Solid})
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    // Math.Max lets a requested size only enlarge the box beyond one fifth, never
                    // shrink it.
                    var width = Math.Max(size.Width, Convert.ToInt32(bitmap.Width/5d));
                    var height = Math.Max(size.Height, Convert.ToInt32(bitmap.Height/5d));
                    var p1 = new Point(mouse.X - (width/2), mouse.Y - (height/2));
                    var p2 = new Point(mouse.X + (width/2), p1.Y);
                    var p3 = new Point(mouse.X - (width/2), mouse.Y + (height/2));
                    var p4 = new Point(mouse.X + (width/2), p3.Y);
                    graphics.DrawLine(pen, p1, p2);
                    graphics.DrawLine(pen, p1, p3);
                    graphics.DrawLine(pen, p3, p4);
                    graphics.DrawLine(pen, p2, p4);

                    using (var textBrush = new SolidBrush(color))
                    using (var font = new
                        Font(FontFamily.GenericMonospace, 10))
                    {
                        var text = string.Format("{0}  {1}", "Zoom position", locked ? "(locked)" : "");
                        // The label sits 16 pixels above the top edge and the hint 6 pixels below
                        // the bottom edge, so near the image borders they can fall partly outside
                        // the bitmap.
                        graphics.DrawString(text, font, textBrush, p1.X, p1.Y - 16);
                        graphics.DrawString("Double Click to lock/unlock zoom box position", font, textBrush, p3.X,
                            p3.Y + 6);
                    }
                }
            }
            // Returns the centre actually used, which callers can keep when mouse was empty.
            return mouse;
        }

        /// <summary>
        /// Draws the same one-fifth rectangle fixed at the bitmap centre, without text, and sets
        /// Tag first as the other overlays do.
        /// </summary>
        public static void DrawZoom5XCrosshair(Bitmap bitmap, Color color)
        {
            if (bitmap == null)
            {
                return;
            }


            if (bitmap.Tag == null)
            {
                bitmap.Tag = bitmap.Clone();
            }

            using (var pen = new Pen(color, 0.01f) {DashStyle = DashStyle.Solid})
            using (var graphics = Graphics.FromImage(bitmap))
            {
                // Convert.ToInt32 rounds the fifth rather than truncating it: a width of 1003
                // gives 200.6, which becomes 201.
                var width = Convert.ToInt32(bitmap.Width/5d);
                var height = Convert.ToInt32(bitmap.Height/5d);
                var p1 = new Point((int) bitmap.Size.CenterX() - (width/2), (int) bitmap.Size.CenterY() - (height/2));
                var p2 = new Point((int) bitmap.Size.CenterX() + (width/2), p1.Y);
                var p3 = new Point((int) bitmap.Size.CenterX() - (width/2), (int) bitmap.Size.CenterY() + (height/2));
                var p4 = new Point((int) bitmap.Size.CenterX() + (width/2), p3.Y);
                graphics.DrawLine(pen, p1, p2);
                graphics.DrawLine(pen, p1, p3);
                graphics.DrawLine(pen, p3, p4);
                graphics.DrawLine(pen, p2, p4);
            }
        }

        /// <summary>
        /// Same centre lines and inner 50-pixel circle as DrawBoxGrid but without the grid, with
        /// the 200-pixel circle only when outerCicle is set. The caller picks the colour.
        /// </summary>
        public static void DrawTargetCrosshairCircle(Bitmap bitmap, bool outerCicle, Color color)
        {
            if (bitmap == null)
            {
                return;
            }

            if (bitmap.Tag == null)
            {
                bitmap.Tag = bitmap.Clone();
            }

            // Integer halves, so on odd sizes the centre is rounded down to the upper left.
            var center = new Point(bitmap.Size.Width/2, bitmap.Size.Height/2);
            var top = new Point(bitmap.Size.Width/2, center.Y - 25);
            var bottom = new Point(bitmap.Size.Width/2, center.Y + 25);
            var left = new Point(center.X - 25, bitmap.Size.Height/2);
            var right = new Point(center.X + 25, bitmap.Size.Height/2);
            var lefter = new Point(1, center.Y);
            var righter = new Point(bitmap.Size.Width, center.Y);
            var topper = new Point(center.X, 1);
            var bottomer = new Point(center.X, bitmap.Size.Height);

            using (var pen = new Pen(color, 0.01f) {DashStyle = DashStyle.Solid})
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawLine(pen, lefter, left);
                graphics.DrawLine(pen, right, righter);
                graphics.DrawLine(pen, topper, top);
                graphics.DrawLine(pen, bottom, bottomer);
                graphics.DrawLine(pen, center.X - 4, center.Y,
                    center.X + 4, center.Y);

                graphics.DrawLine(pen, center.X, center.Y - 4,
                    center.X, center.Y + 4);


                graphics.DrawEllipse(pen, center.X - 25, center.Y - 25, 50, 50);
                // Fixed 200-pixel diameter, as in DrawBoxGrid, so it can reach past the edges of
                // small bitmaps.
                if (outerCicle)
                {
                    graphics.DrawEllipse(pen, center.X - 100, center.Y - 100, 200, 200);
                }
            }
        }

        /// <summary>
        /// Returns a new bitmap of the same size, rotated by inAngle degrees about the bitmap
        /// centre or about centeraxis truncated to whole pixels. Corners that rotate out are
        /// clipped, and uncovered areas stay transparent. The new bitmap shares the input's Tag
        /// object. A null input throws ArgumentNullException.
        /// </summary>
        public static Bitmap RotateBitmap(Bitmap inBitmap, float inAngle, CartesianPoint centeraxis = null)
        {
            if (inBitmap == null)
            {
                throw new ArgumentNullException(nameof(inBitmap));
            }


            // Find the right center
            var center = centeraxis == null
                ? inBitmap.Size.Center()
                : new Point((int) centeraxis.X, (int) centeraxis.Y);

            // Create a new compatible bitmap with the same
            // dimensions and resolution
            var outBitmap = new Bitmap(inBitmap.Width, inBitmap.Height);
            // DrawImage with a point draws at physical size, which depends on DPI, so copying the
            // resolution keeps one source pixel per destination pixel.
            outBitmap.SetResolution(
                inBitmap.HorizontalResolution,
                inBitmap.VerticalResolution);
            outBitmap.Tag = inBitmap.Tag;


            // Get the graphics object and apply the transformation
            using (var g = Graphics.FromImage(outBitmap))
            {
                // Transforms are prepended by default, so each drawn point is first shifted by
                // −center, then rotated, then shifted back. The rotation happens about center
                // instead of the origin.
                g.TranslateTransform(center.X, center.Y);
                g.RotateTransform(inAngle);
                g.TranslateTransform(-center.X, -center.Y);

                // Drawing at the origin keeps the unrotated layout aligned with the output before
                // the transform turns it.
                g.DrawImage(inBitmap, new PointF(0, 0));
            }
            return outBitmap;
        }

        /// <summary>
        /// Turns a position in PictureBox coordinates into image coordinates for the box's
        /// SizeMode. Modes other than Zoom, CenterImage and StretchImage return the point
        /// unchanged.
        /// </summary>
        public static Point GetMouseCoordinates(PictureBox pictureBox, Point mouse)
        {
            var mouseClone = new Point(mouse.X, mouse.Y);
            if (pictureBox.SizeMode == PictureBoxSizeMode.Zoom)
            {
                mouseClone = TranslateZoomMousePosition(pictureBox, mouseClone);
            }

            // For CenterImage the offset is added and then subtracted, so the point comes back
            // unchanged when an image is present and as (0, 0) when there is none.
            if (pictureBox.SizeMode == PictureBoxSizeMode.CenterImage)
            {
                mouseClone = TranslateImagePointToPictureBoxPoint(pictureBox, mouseClone);
                mouseClone = TranslateCenterImageMousePosition(pictureBox, mouseClone);
            }

            if (pictureBox.SizeMode == PictureBoxSizeMode.StretchImage)
            {
                mouseClone = TranslateStretchImageMousePosition(pictureBox, mouseClone);
            }

            return mouseClone;
        }

        /// <summary>
        /// Same as GetMouseCoordinates except that CenterImage subtracts the centring offset only,
        /// giving image-relative coordinates.
        /// </summary>
        public static Point GetMouseCoordinatesAbsolute(PictureBox pictureBox, Point mouse)
        {
            var mouseClone = new Point(mouse.X, mouse.Y);
            if (pictureBox.SizeMode == PictureBoxSizeMode.Zoom)
            {
                mouseClone = TranslateZoomMousePosition(pictureBox, mouseClone);
            }

            if (pictureBox.SizeMode == PictureBoxSizeMode.CenterImage)
            {
                mouseClone = TranslateCenterImageMousePosition(pictureBox, mouseClone);
            }

            if (pictureBox.SizeMode == PictureBoxSizeMode.StretchImage)
            {
                mouseClone = TranslateStretchImageMousePosition(pictureBox, mouseClone);
            }

            return mouseClone;
        }

        /// <summary>
        /// Defaults: sample from the bitmap itself, not its Tag, with bicubic interpolation.
        /// </summary>
        public static Bitmap GetZoomImage(Bitmap bitmap, Point mouse, Size zoom, double factor)
        {
            return GetZoomImage(bitmap, mouse, zoom, factor, false);
        }

        /// <summary>
        /// Samples from the bitmap itself, not its Tag, with the given interpolation mode.
        /// </summary>
        public static Bitmap GetZoomImage(Bitmap bitmap, Point mouse, Size zoom, double factor,
            InterpolationMode interpolationMode)
        {
            return GetZoomImage(bitmap, mouse, zoom, factor, false, interpolationMode);
        }

        /// <summary>
        /// Uses bicubic interpolation with the chosen source.
        /// </summary>
        public static Bitmap GetZoomImage(Bitmap bitmap, Point mouse, Size zoom, double factor, bool doTagImage)
        {
            return GetZoomImage(bitmap, mouse, zoom, factor, doTagImage, InterpolationMode.HighQualityBicubic);
        }

        /// <summary>
        /// The output is zoom.Width/factor by zoom.Height/factor pixels, copied 1:1 from the region
        /// of the same size centred on mouse. With zoom 400×300 and factor 4, a 100×75 region from
        /// (mouse.X − 50, mouse.Y − 37) is returned as a 100×75 bitmap.
        /// </summary>
        public static Bitmap GetZoomImage(Bitmap bitmap, Point mouse, Size zoom, double factor, bool doTagImage,
            InterpolationMode interpolationMode)
        {
            /**
             * Zoom mode uses a portion of the original picture. Here a rectangle is defined
             * centering on the current mouse coordinates for zooming purposes. A 24bpp bitmap
             * is created and the selected portion is drawn into it using the requested
             * interpolation mode.
             * 
             * When doTagImage is set, the tagged image (the untouched original) is used
             * as the source, so overlays drawn on the bitmap do not show in the zoom.
             */


            var mouseClone = new Point(mouse.X, mouse.Y);


            // The int cast truncates, so for example 300/4 = 75 but 300/7 ≈ 42.86 gives 42.
            var zoomWidth = (int) (zoom.Width/factor);
            var zoomHeight = (int) (zoom.Height/factor);
            var zoomWidth2 = zoomWidth/2;
            var zoomHeight2 = zoomHeight/2;
            // A new 24bpp bitmap starts black, so any part of the region outside the source image
            // stays black.
            var zoomedBmp = new Bitmap(zoomWidth, zoomHeight, PixelFormat.Format24bppRgb);
            var graphics = Graphics.FromImage(zoomedBmp);
            graphics.InterpolationMode = interpolationMode;

            // Falls back to the bitmap itself when no Tag exists, so doTagImage has no effect on
            // bitmaps that never had an overlay drawn.
            var outputImage = doTagImage && bitmap != null && bitmap.Tag != null
                ? (Bitmap) bitmap.Tag
                : bitmap;

            // Source and destination rectangles are the same size, so the interpolation mode
            // matters only at sub-pixel edges and no enlarging happens here.
            graphics.DrawImage(outputImage, new Rectangle(0, 0, zoomWidth, zoomHeight),
                new Rectangle(mouseClone.X - zoomWidth2, mouseClone.Y - zoomHeight2, zoomWidth, zoomHeight),
                GraphicsUnit.Pixel);
            graphics.Dispose();

            return zoomedBmp;
        }

        /// <summary>
        /// Half the space left around the image in each direction; box 500×400 with a 300×300 image
        /// gives (100, 50). The values go negative when the image is larger than the box, and a
        /// missing image gives (0, 0).
        /// </summary>
        public static Point ImageOffset(PictureBox pictureBox)
        {
            if (pictureBox.Image == null)
            {
                return new Point();
            }
            var x = pictureBox.Width - pictureBox.Image.Width;
            var y = pictureBox.Height - pictureBox.Image.Height;
            x /= 2;
            y /= 2;
            return new Point(x, y);
        }

        /// <summary>
        /// Adds the centring offset, turning an image point into the matching PictureBox point for
        /// a centred image. A missing image gives (0, 0).
        /// </summary>
        public static Point TranslateImagePointToPictureBoxPoint(PictureBox pictureBox, Point mouse)
        {
            if (pictureBox.Image == null)
            {
                return new Point();
            }
            var offset = ImageOffset(pictureBox);
            return new Point(offset.X + mouse.X, offset.Y + mouse.Y);
        }

        /// <summary>
        /// The inverse of TranslateImagePointToPictureBoxPoint: in a 500×400 box with a 300×300
        /// image, mouse (150, 100) becomes (50, 50). A missing image returns the point unchanged.
        /// </summary>
        public static Point TranslateCenterImageMousePosition(PictureBox pictureBox, Point mouse)
        {
            if (pictureBox.Image == null)
            {
                return mouse;
            }

            var x = pictureBox.Width - pictureBox.Image.Width;
            var y = pictureBox.Height - pictureBox.Image.Height;
            x /= 2;
            y /= 2;
            mouse.X -= x;
            mouse.Y -= y;

            return mouse;
        }

        public static Point TranslateZoomMousePosition(PictureBox pictureBox, Point mouse)
        {
            /**
             * Zoom mode strecthes x or y as much as possible, some of the
             * picture is often out of view due to canvas size. 
             * We need to translate where the mouse is in the original
             * image
             */

            if (pictureBox.Image == null)
            {
                return mouse;
            }

            // Guards every division below against zero sizes and returns the point unchanged.
            if (pictureBox.Width == 0 || pictureBox.Height == 0 || pictureBox.Image.Width == 0 ||
                pictureBox.Image.Height == 0)
            {
                return mouse;
            }
            // Comparing aspect ratios shows which side touches the box edge: a wider image fills
            // the width and leaves bands above and below, a taller one fills the height and leaves
            // bands at the sides.
            float imageRatio = (float) pictureBox.Image.Width/(float) pictureBox.Image.Height;
            float picRatio = (float) pictureBox.Width/(float) pictureBox.Height;
            float mouseY = mouse.Y;
            float mouseX = mouse.X;

            // Example: a 400×400 box showing an 800×400 image. The ratio is 2 > 1, X 100 × 2 =
            // 200; the shown height is 0.5 × 400 = 200, leaving 100-pixel bands, so Y 150 becomes
            // (150 − 100)/0.5 = 100. A click in a band yields Y outside 0..Height.
            if (imageRatio > picRatio)
            {
                //x reaches edge of canvasPicture and is stretched as much as possible
                //this means the coordinates are off

//Calculate stretch factor
                var scaleFactor = ((float) pictureBox.Image.Width/(float) pictureBox.Width);
                mouseX *= scaleFactor;
//Calculate new scaling based on stretching
                var heightRatio = ((float) pictureBox.Width/(float) pictureBox.Image.Width);

//Determine the height of the stretched picture
                var stretchedPictureHeight = (heightRatio*pictureBox.Image.Height);

//Determine empty space from picturebox to stretched picture
                var emptyCanvasPixels = (pictureBox.Height - stretchedPictureHeight);

//Get the half of the empty space (top and bottom)
                emptyCanvasPixels /= 2;

//Determine the y coordinate in the new image
                mouseY -= emptyCanvasPixels;
//Carefully scale down the y coordinate to what it is in the original image
                mouseY /= heightRatio;
            }
            else
            {
                //y reaches edge of canvasPicture and is stretched as much as possible
                //coordinates are off

//Calculate stretch factor
                var scaleFactor = ((float) pictureBox.Image.Height/(float) pictureBox.Height);
                mouseY *= scaleFactor;

//Calculate new scaling based on stretching
                var imgWidthRatio = ((float) pictureBox.Height/(float) pictureBox.Image.Height);

//Determine the width of the stretched picture
                var stretchedPictureWidth = (imgWidthRatio*pictureBox.Image.Width);

//Determine empty space from picturebox to stretched picture
                var emptyCanvasPixels = (pictureBox.Width - stretchedPictureWidth);

//Get the half of the empty space (left and right)
                emptyCanvasPixels /= 2;

//Determine the x coordinate in the new image
                mouseX -= emptyCanvasPixels;
//Carefully scale down the x coordinate to what it is in the original image
                mouseX /= imgWidthRatio;
            }


//It should now return the correct mouse coordinates for the original image which fits the view

            return new Point((int) mouseX, (int) mouseY);
        }

        /// <summary>
        /// Scales each axis by image size over box size, since StretchImage fills the box with no
        /// bands. A 400×300 box showing 800×600 turns (10, 20) into (20, 40), truncating fractions.
        /// </summary>
        public static Point TranslateStretchImageMousePosition(PictureBox pictureBox, Point mouse)
        {
            if (pictureBox.Image == null)
            {
                return mouse;
            }

            if (pictureBox.Width == 0 || pictureBox.Height == 0)
            {
                return mouse;
            }
            // Only the box size is checked for zero; a zero-size image gives 0 ratios and maps
            // every point to (0, 0).
            float imageRatioX = (float) pictureBox.Image.Width/(float) pictureBox.Width;
            float imageRatioY = (float) pictureBox.Image.Height/(float) pictureBox.Height;

            float mouseY = mouse.Y;
            float mouseX = mouse.X;

            //Calculate stretch factor
            mouseX *= imageRatioX;
            mouseY *= imageRatioY;

            return new Point((int) mouseX, (int) mouseY);
        }


        /// <summary>
        /// Scales the live view position by Liveview size over zoom5X size, rounded to two
        /// decimals, then moves it left and up by the zoom5X centre and rounds to whole pixels.
        /// </summary>
        public static Point TranslateZoomPosition(Size largejpg, Size zoom5X, Size Liveview, Point Liveviewmouse)
        {
            // Example: zoom5X width 1000 and live view width 500 give a divisor of 2, so mouse X
            // 300 becomes 150 before the centre is subtracted.
            var ratiox = Math.Round(Liveviewmouse.X/(zoom5X.WidthToDouble()/Liveview.WidthToDouble()), 2);
            var ratioy = Math.Round(Liveviewmouse.Y/(zoom5X.HeightToDouble()/Liveview.HeightToDouble()), 2);

            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour.
            var cropx = Convert.ToInt32(ratiox - zoom5X.CenterX());
            var cropy = Convert.ToInt32(ratioy - zoom5X.CenterY());
            var drawingpoint = new Point(cropx, cropy);
            return drawingpoint;
        }
    }
}
