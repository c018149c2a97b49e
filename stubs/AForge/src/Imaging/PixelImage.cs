/*
 * Stand-in for the AForge.NET imaging library (no package serves it): the pixel access the filters
 * of this stand-in share. A bitmap is read into one byte plane per channel (one plane for an 8 bpp
 * grey image, red, green and blue planes for anything else) and written back as an 8 bpp grey or a
 * 24 bpp RGB bitmap. Alpha is dropped.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    internal sealed class PixelImage
    {
        public readonly int Width;
        public readonly int Height;

        /// <summary>
        /// One plane for a grey image, three (red, green, blue) for a colour one; index y * Width + x.
        /// </summary>
        public readonly byte[][] Planes;

        public PixelImage(int width, int height, int planeCount)
        {
            Width = width;
            Height = height;
            Planes = new byte[planeCount][];
            for (int i = 0; i < planeCount; i++)
            {
                Planes[i] = new byte[width * height];
            }
        }

        public bool IsGray
        {
            get { return Planes.Length == 1; }
        }

        public static PixelImage FromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                throw new ArgumentNullException("bitmap");
            }
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                Color[] palette = bitmap.Palette.Entries;
                bool gray = true;
                foreach (Color entry in palette)
                {
                    gray &= entry.R == entry.G && entry.G == entry.B;
                }
                byte[] indices = ReadRows(bitmap, PixelFormat.Format8bppIndexed, width);
                PixelImage image = new PixelImage(width, height, gray ? 1 : 3);
                for (int i = 0; i < indices.Length; i++)
                {
                    Color color = indices[i] < palette.Length ? palette[indices[i]] : Color.Black;
                    image.Planes[0][i] = color.R;
                    if (!gray)
                    {
                        image.Planes[1][i] = color.G;
                        image.Planes[2][i] = color.B;
                    }
                }
                return image;
            }

            Bitmap rgb = bitmap;
            if (bitmap.PixelFormat != PixelFormat.Format24bppRgb)
            {
                rgb = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                using (Graphics graphics = Graphics.FromImage(rgb))
                {
                    graphics.DrawImage(bitmap, new Rectangle(0, 0, width, height));
                }
            }
            try
            {
                byte[] bgr = ReadRows(rgb, PixelFormat.Format24bppRgb, width * 3);
                PixelImage image = new PixelImage(width, height, 3);
                for (int i = 0; i < width * height; i++)
                {
                    image.Planes[2][i] = bgr[i * 3];
                    image.Planes[1][i] = bgr[i * 3 + 1];
                    image.Planes[0][i] = bgr[i * 3 + 2];
                }
                return image;
            }
            finally
            {
                if (!ReferenceEquals(rgb, bitmap))
                {
                    rgb.Dispose();
                }
            }
        }

        public Bitmap ToBitmap()
        {
            if (IsGray)
            {
                Bitmap gray = new Bitmap(Width, Height, PixelFormat.Format8bppIndexed);
                ColorPalette palette = gray.Palette;
                for (int i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                gray.Palette = palette;
                WriteRows(gray, PixelFormat.Format8bppIndexed, Planes[0], Width);
                return gray;
            }
            byte[] bgr = new byte[Width * Height * 3];
            for (int i = 0; i < Width * Height; i++)
            {
                bgr[i * 3] = Planes[2][i];
                bgr[i * 3 + 1] = Planes[1][i];
                bgr[i * 3 + 2] = Planes[0][i];
            }
            Bitmap rgb = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            WriteRows(rgb, PixelFormat.Format24bppRgb, bgr, Width * 3);
            return rgb;
        }

        /// <summary>
        /// A copy of this image as a colour one (a grey plane repeated three times).
        /// </summary>
        public PixelImage ToColor()
        {
            PixelImage color = new PixelImage(Width, Height, 3);
            for (int c = 0; c < 3; c++)
            {
                Array.Copy(Planes[IsGray ? 0 : c], color.Planes[c], Planes[0].Length);
            }
            return color;
        }

        public static byte Clamp(double value)
        {
            return value <= 0 ? (byte) 0 : value >= 255 ? (byte) 255 : (byte) (value + 0.5);
        }

        /// <summary>
        /// The value of a plane at (x, y), with coordinates outside the image moved to its nearest edge.
        /// </summary>
        public byte At(int plane, int x, int y)
        {
            x = x < 0 ? 0 : x >= Width ? Width - 1 : x;
            y = y < 0 ? 0 : y >= Height ? Height - 1 : y;
            return Planes[plane][y * Width + x];
        }

        private static byte[] ReadRows(Bitmap bitmap, PixelFormat format, int rowBytes)
        {
            byte[] pixels = new byte[rowBytes * bitmap.Height];
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, format);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), pixels, y * rowBytes, rowBytes);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return pixels;
        }

        private static void WriteRows(Bitmap bitmap, PixelFormat format, byte[] pixels, int rowBytes)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, format);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(pixels, y * rowBytes, new IntPtr(data.Scan0.ToInt64() + (long) y * data.Stride), rowBytes);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
