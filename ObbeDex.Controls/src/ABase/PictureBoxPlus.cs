/*
 * A picture box that shows its image through a display stretch. Curve is a 256-entry level table
 * (from ContrastStretchControl): each colour channel is mapped through it, or with IsLuminosity the
 * brightness is mapped and the colour keeps its hue. The stretched copy is made once per image and
 * table and drawn over the image where PictureBox placed it. ShowHistogram overlays the brightness
 * histogram of what is shown, and SuspendMouseEvents holds back the mouse events while it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObbeDex.Controls.ABase
{
    /// <summary>
    /// Holds two caches, the stretched bitmap and the brightness histogram, each matched to its
    /// source by object reference rather than by contents; the stretched bitmap is created and
    /// disposed by this control.
    /// </summary>
    public class PictureBoxPlus : PictureBox
    {
        #region Private Properties

        /// <summary>
        /// Any array is accepted here; painting uses it only when its length is exactly 256, and
        /// any other length shows the unchanged image.
        /// </summary>
        private byte[] _curve;
        private bool _isLuminosity;
        private bool _showHistogram;

        /// <summary>
        /// Stretched copy of _stretchedFrom made with _stretchedWith; rebuilt when either changes.
        /// </summary>
        private Bitmap _stretched;
        /// <summary>
        /// Together with _stretchedWith and _stretchedLuminosity this forms the key that Stretched
        /// compares before reusing _stretched.
        /// </summary>
        private Image _stretchedFrom;
        private byte[] _stretchedWith;
        private bool _stretchedLuminosity;

        /// <summary>
        /// Brightness histogram of _histogramOf.
        /// </summary>
        private int[] _histogram;
        /// <summary>
        /// Either Image itself or the stretched copy, whichever was last shown; the histogram is
        /// recounted only when a different object is shown.
        /// </summary>
        private Image _histogramOf;

        #endregion

        #region Public Properties

        /// <summary>
        /// Level table of 256 entries; null shows the image as it is.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public byte[] Curve
        {
            get { return _curve; }
            set
            {
                _curve = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool IsLuminosity
        {
            get { return _isLuminosity; }
            set
            {
                _isLuminosity = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool ShowHistogram
        {
            get { return _showHistogram; }
            set
            {
                _showHistogram = value;
                Invalidate();
            }
        }

        /// <summary>
        /// While true, the mouse overrides below skip their base calls, so MouseDown, MouseMove,
        /// MouseUp and MouseWheel handlers are not raised.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool SuspendMouseEvents { get; set; }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paints the background and the original image at its SizeMode position; the
            // stretched copy is then drawn over it in the same rectangle.
            base.OnPaint(pe);
            if (Image == null) return;

            var shown = Image;
            if (Curve != null && Curve.Length == 256)
            {
                shown = Stretched();
                pe.Graphics.DrawImage(shown, ImageRectangle(Image.Size));
            }
            // The histogram describes what was drawn: the stretched copy when a curve applies,
            // otherwise the original image.
            if (ShowHistogram) DrawHistogram(pe.Graphics, shown);
        }

        /// <summary>
        /// Where PictureBox draws an image of the given size for the current SizeMode.
        /// </summary>
        private Rectangle ImageRectangle(Size size)
        {
            var client = ClientRectangle;
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return client;
                case PictureBoxSizeMode.CenterImage:
                    // Integer halves are used, so an image larger than the client gets negative
                    // offsets and is cropped evenly on both sides; for example, 300 wide in 200
                    // gives x = -50.
                    return new Rectangle((client.Width - size.Width) / 2, (client.Height - size.Height) / 2, size.Width, size.Height);
                case PictureBoxSizeMode.Zoom:
                    // Zoom fits the whole image and keeps its aspect: 400x200 in a 200x200 client
                    // gives a ratio of min(0.5, 1) = 0.5, so the image is drawn at 200x100 at (0,
                    // 50).
                    var ratio = Math.Min(client.Width / (float)size.Width, client.Height / (float)size.Height);
                    var width = (int)(size.Width * ratio);
                    var height = (int)(size.Height * ratio);
                    return new Rectangle((client.Width - width) / 2, (client.Height - height) / 2, width, height);
                default:
                    // Normal and AutoSize draw at full size from the top-left corner.
                    return new Rectangle(Point.Empty, size);
            }
        }

        private Bitmap Stretched()
        {
            // Matching is by reference, so editing the entries of the same Curve array does not
            // rebuild the copy; a new array has to be assigned.
            if (_stretched != null && ReferenceEquals(_stretchedFrom, Image) && ReferenceEquals(_stretchedWith, Curve) && _stretchedLuminosity == IsLuminosity)
                return _stretched;

            // The previous copy belongs to this control and is released before its replacement is
            // made.
            if (_stretched != null) _stretched.Dispose();
            _stretched = ApplyCurve(Image, Curve, IsLuminosity);
            _stretchedFrom = Image;
            _stretchedWith = Curve;
            _stretchedLuminosity = IsLuminosity;
            return _stretched;
        }

        private static Bitmap ApplyCurve(Image image, byte[] curve, bool luminosity)
        {
            // Drawing onto a fresh 32-bit ARGB bitmap converts any source format, so the loop
            // below can count on four bytes per pixel.
            var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(image, 0, 0, image.Width, image.Height);
            }
            // Bytes come in blue, green, red, alpha order; the loop steps one pixel at a time and
            // leaves alpha at i + 3 untouched.
            var pixels = ReadPixels(bitmap, out var data);
            for (var i = 0; i < pixels.Length; i += 4)
            {
                if (!luminosity)
                {
                    pixels[i] = curve[pixels[i]];
                    pixels[i + 1] = curve[pixels[i + 1]];
                    pixels[i + 2] = curve[pixels[i + 2]];
                    continue;
                }
                // Scales the three channels by new over old brightness, keeping the hue.
                var level = Brightness(pixels[i + 2], pixels[i + 1], pixels[i]);
                // Example: red 200, green 100 and blue 50 give level 124; if curve[124] is 186,
                // the factor is 1.5, so red 300 clips to 255, green becomes 150 and blue 75.
                var factor = level == 0 ? 0 : curve[level] / (double)level;
                for (var channel = 0; channel < 3; channel++)
                {
                    // A black pixel has no hue to keep, so all three channels take curve[0]
                    // directly, which also avoids dividing by zero.
                    pixels[i + channel] = level == 0 ? curve[0] : (byte)Math.Min(255, pixels[i + channel] * factor);
                }
            }
            // The edited bytes must be copied back before UnlockBits, or the changes never reach
            // the bitmap.
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        /// <summary>
        /// Locks the whole bitmap for reading and writing and leaves it locked; the caller must
        /// hand data back to UnlockBits, as ApplyCurve and DrawHistogram do.
        /// </summary>
        private static byte[] ReadPixels(Bitmap bitmap, out BitmapData data)
        {
            data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            var pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            return pixels;
        }

        private static int Brightness(byte red, byte green, byte blue)
        {
            // The three weights add up to 1, so the result stays in 0..255, which is the index
            // range of both the curve and the histogram.
            return Math.Min(255, (int)(0.299 * red + 0.587 * green + 0.114 * blue));
        }

        /// <summary>
        /// Bars of the brightness histogram, scaled to the highest bin, in the lower left corner.
        /// </summary>
        private void DrawHistogram(Graphics graphics, Image shown)
        {
            if (!ReferenceEquals(_histogramOf, shown))
            {
                byte[] pixels;
                // The copy is locked instead of shown itself, so shown is never left locked or
                // converted.
                using (var copy = new Bitmap(shown))
                {
                    pixels = ReadPixels(copy, out var data);
                    copy.UnlockBits(data);
                }
                _histogram = new int[256];
                for (var i = 0; i < pixels.Length; i += 4)
                {
                    _histogram[Brightness(pixels[i + 2], pixels[i + 1], pixels[i])]++;
                }
                _histogramOf = shown;
            }
            var histogram = _histogram;
            // Starting at 1 keeps the scaling below valid for an image with no pixels.
            var highest = 1;
            foreach (var count in histogram) highest = Math.Max(highest, count);

            // A 256 by 64 box with one pixel column per brightness level, placed 4 pixels in from
            // the left and 4 above the bottom edge.
            var area = new Rectangle(4, Height - 68, 256, 64);
            using (var back = new SolidBrush(Color.FromArgb(128, Color.Black)))
            using (var pen = new Pen(Color.FromArgb(200, ForeColor)))
            {
                graphics.FillRectangle(back, area);
                for (var level = 0; level < 256; level++)
                {
                    // Bars are scaled to the fullest bin: 1250 pixels with a highest bin of 5000
                    // give 1250 * 64 / 5000 = 16 pixels; the long product cannot overflow on large
                    // images.
                    var bar = (int)(histogram[level] * (long)area.Height / highest);
                    graphics.DrawLine(pen, area.X + level, area.Bottom, area.X + level, area.Bottom - bar);
                }
            }
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!SuspendMouseEvents) base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!SuspendMouseEvents) base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!SuspendMouseEvents) base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!SuspendMouseEvents) base.OnMouseWheel(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The stretched copy is the only bitmap this control creates, and it is released here.
            if (disposing && _stretched != null) _stretched.Dispose();
            base.Dispose(disposing);
        }
    }
}
