/*
 * Extension methods on System.Drawing.Size that give its centre, its aspect ratio and five crop
 * rectangles: four corners and the centre. Each crop takes a requested width and rounds it up to a
 * multiple of 12. It then derives the height from the frame's aspect ratio and clamps both sides
 * to the frame. Any request below 12, including zero or negative values, yields Rectangle.Empty.
 */
using System;
using System.Drawing;

namespace ObbeDex.Common.Extensions
{
    public static class SizeExtensions
    {
        public static double WidthToDouble(this Size size)
        {
            return Convert.ToDouble(size.Width);
        }

        public static double HeightToDouble(this Size size)
        {
            return Convert.ToDouble(size.Height);
        }

        /// <summary>
        /// Width over height as doubles, e.g. 6000x4000 gives 1.5; a zero height yields Infinity or
        /// NaN rather than an exception.
        /// </summary>
        public static double Ratio(this Size size)
        {
            return size.WidthToDouble() / size.HeightToDouble();
        }

        /// <summary>
        /// Math.Round without a mode rounds halves to even, so a height of 5 gives 2.5 and then 2,
        /// while 7 gives 3.5 and then 4.
        /// </summary>
        public static double CenterY(this Size size)
        {
            return Math.Round((size.HeightToDouble() / 2), 0);
        }

        public static double CenterX(this Size size)
        {
            return Math.Round((size.WidthToDouble() / 2), 0);
        }

        public static Point Center(this Size size)
        {
            return new Point((int)size.CenterX(), (int)size.CenterY());
        }

        /// <summary>
        /// Rounds up to the next multiple of 12, e.g. 301 becomes 312 and 300 stays 300; values
        /// below 12 come back unchanged so callers can detect them.
        /// </summary>
        private static int CropWidth(this Size size, int cropwidth)
        {
            if (cropwidth < 12)
                return cropwidth;
            if(cropwidth % 12 > 0)
                return cropwidth + (12 - (cropwidth % 12));
            return cropwidth;
        }

        /// <summary>
        /// Divides the rounded width by the aspect ratio and truncates, e.g. 6000x4000 with crop
        /// 300 gives 300 / 1.5 = 200.
        /// </summary>
        private static int CropHeight(this Size size, int cropwidth)
        {
            return (int)(size.CropWidth(cropwidth)/ size.Ratio());
        }

        /// <summary>
        /// Top left corner top left corner of source bitmap.
        /// </summary>
        public static Rectangle TopLeftCornerCrop(this Size size, int cropwidth = 300)
        {
            // Requests below 12 survive CropWidth unchanged, so this check rejects them, negatives
            // included.
            if (size.CropWidth(cropwidth) < 12)
                return Rectangle.Empty;

            // Clamping keeps the rectangle inside the frame, e.g. a 500-wide frame with crop 600
            // gets width 500.
            return new Rectangle(0,0,
                                 Math.Min(size.CropWidth(cropwidth), size.Width), 
                                 Math.Min(size.CropHeight(cropwidth), size.Height));
        }

        public static Rectangle TopRightCornerCrop(this Size size, int cropwidth = 300)
        {
            if (size.CropWidth(cropwidth) < 12)
                return Rectangle.Empty;

            // The crop sits flush with the right edge, e.g. width 6000 and crop 300 start
            // at x 5700.
            return new Rectangle(size.Width - Math.Min(size.CropWidth(cropwidth), size.Width), 0,
                                 Math.Min(size.CropWidth(cropwidth), size.Width),
                                 Math.Min(size.CropHeight(cropwidth), size.Height));
        }

        public static Rectangle BottomLeftCornerCrop(this Size size, int cropwidth = 300)
        {
            if(size.CropWidth(cropwidth) < 12)
                return Rectangle.Empty;

            // Bottom crops sit flush with the bottom edge, e.g. height 4000 and crop height 200
            // start at y 3800.
            return new Rectangle(0, size.Height - Math.Min(size.CropHeight(cropwidth), size.Height),
                                 Math.Min(size.CropWidth(cropwidth), size.Width),
                                 Math.Min(size.CropHeight(cropwidth), size.Height));
        }

        public static Rectangle BottomRightCornerCrop(this Size size, int cropwidth = 300)
        {
            if (size.CropWidth(cropwidth) < 12)
                return Rectangle.Empty;

            // Combines the right-edge and bottom-edge offsets, e.g. 6000x4000 with crop 300 starts
            // at 5700,3800.
            return new Rectangle(size.Width - Math.Min(size.CropWidth(cropwidth), size.Width),
                                 size.Height - Math.Min(size.CropHeight(cropwidth), size.Height),
                                 Math.Min(size.CropWidth(cropwidth), size.Width),
                                 Math.Min(size.CropHeight(cropwidth), size.Height));
        }


        public static Rectangle CenterCrop(this Size size, int cropwidth = 300)
        {
            if (size.CropWidth(cropwidth) < 12)
                return Rectangle.Empty;

            // Centred on the rounded frame centre, e.g. 6000x4000 with crop 300 starts at
            // 2850,1900; the offset uses the clamped crop size.
            return new Rectangle(Convert.ToInt32(size.CenterX() - (Math.Min(size.CropWidth(cropwidth), size.Width) / 2d)),
                                 Convert.ToInt32(size.CenterY() - (Math.Min(size.CropHeight(cropwidth), size.Height) / 2d)),
                                 Math.Min(size.CropWidth(cropwidth), size.Width), 
                                 Math.Min(size.CropHeight(cropwidth), size.Height));
        }
    }
}
