/*
 * Native rectangle given by its edges, so width is right minus left.
 */
using System.Runtime.InteropServices;

namespace ObbeDex.Controls.ABase.Forms
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
