/*
 * Builds 256-level histograms of a bitmap for red, green, blue and a weighted gray level, then
 * works out each histogram's mean and population standard deviation. The constructor copies the
 * image to 24-bit RGB, reads it row by row to fill all four count arrays, and hands each array to
 * a Channel, which computes its figures when it is built.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace ObbeDex.Common.Aforge
{
    /// <summary>
    /// Histogram, mean and standard deviation of each colour channel and of the gray level
    /// (0.299 R + 0.587 G + 0.114 B) of a bitmap. Serializable, so it travels on the message bus.
    /// </summary>
    [Serializable]
    public class Statistics
    {
        [Serializable]
        public class Channel
        {
            /// <summary>
            /// Pixel count per level 0..255.
            /// </summary>
            public int[] Values { get; private set; }
            public double Mean { get; private set; }
            public double StDev { get; private set; }

            internal Channel(int[] values)
            {
                Values = values;
                long count = 0;
                double sum = 0;
                for (var level = 0; level < values.Length; level++)
                {
                    count += values[level];
                    sum += (double)level * values[level];
                }
                // An empty histogram (a zero-size bitmap) leaves Mean and StDev at 0 rather than
                // dividing by zero.
                if (count == 0) return;

                Mean = sum / count;
                double squares = 0;
                for (var level = 0; level < values.Length; level++)
                {
                    squares += values[level] * Math.Pow(level - Mean, 2);
                }
                // Divides by count, not count minus one: one pixel at level 10 and one at 20 give
                // mean 15, squares 50 and StDev 5.
                StDev = Math.Sqrt(squares / count);
            }
        }

        public Channel Red { get; private set; }
        public Channel Green { get; private set; }
        public Channel Blue { get; private set; }
        public Channel Gray { get; private set; }

        public Statistics(Bitmap bitmap)
        {
            var red = new int[256];
            var green = new int[256];
            var blue = new int[256];
            var gray = new int[256];

            // The clone gives a fixed 3-byte-per-pixel layout whatever the source pixel format is.
            using (var copy = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format24bppRgb))
            {
                var data = copy.LockBits(new Rectangle(0, 0, copy.Width, copy.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                try
                {
                    // Stride can include row padding, so only the first Width*3 bytes of each row
                    // are read.
                    var row = new byte[data.Stride];
                    for (var y = 0; y < copy.Height; y++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), row, 0, data.Stride);
                        for (var x = 0; x < copy.Width * 3; x += 3)
                        {
                            // 24bpp pixels are stored in blue, green, red byte order.
                            blue[row[x]]++;
                            green[row[x + 1]]++;
                            red[row[x + 2]]++;
                            // The cast truncates, so R=100, G=50, B=0 gives 59.25, which counts as
                            // gray level 59.
                            gray[(int)(0.299 * row[x + 2] + 0.587 * row[x + 1] + 0.114 * row[x])]++;
                        }
                    }
                }
                finally
                {
                    // The unlock sits in finally so the locked bits are released even if reading
                    // fails.
                    copy.UnlockBits(data);
                }
            }

            Red = new Channel(red);
            Green = new Channel(green);
            Blue = new Channel(blue);
            Gray = new Channel(gray);
        }
    }
}
