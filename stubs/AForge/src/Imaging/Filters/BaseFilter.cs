/*
 * Stand-in for the AForge.NET imaging library: the common form of its filters, `Bitmap Apply(Bitmap)`,
 * which leaves the source untouched and returns a new bitmap.
 */
using System.Drawing;

namespace AForge.Imaging.Filters
{
    public abstract class BaseFilter
    {
        public Bitmap Apply(Bitmap image)
        {
            return Process(PixelImage.FromBitmap(image)).ToBitmap();
        }

        internal abstract PixelImage Process(PixelImage source);

        /// <summary>
        /// Runs every plane of the source through one 256-entry table.
        /// </summary>
        internal static PixelImage MapEachValue(PixelImage source, byte[] table)
        {
            PixelImage result = new PixelImage(source.Width, source.Height, source.Planes.Length);
            for (int c = 0; c < source.Planes.Length; c++)
            {
                byte[] from = source.Planes[c];
                byte[] to = result.Planes[c];
                for (int i = 0; i < from.Length; i++)
                {
                    to[i] = table[from[i]];
                }
            }
            return result;
        }

        internal static byte[] Table(System.Func<int, double> map)
        {
            byte[] table = new byte[256];
            for (int v = 0; v < 256; v++)
            {
                table[v] = PixelImage.Clamp(map(v));
            }
            return table;
        }
    }
}
