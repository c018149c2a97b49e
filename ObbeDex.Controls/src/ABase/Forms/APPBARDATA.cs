/*
 * Sequential layout matches the native appbar block that SHAppBarMessage reads and fills in.
 */
using System.Runtime.InteropServices;

namespace ObbeDex.Controls.ABase.Forms
{
    [StructLayout(LayoutKind.Sequential)]
    public struct APPBARDATA
    {
        /// <summary>
        /// Set to the struct's marshalled size before each call.
        /// </summary>
        public uint cbSize;
        public nint hWnd;
        public uint uCallbackMessage;
        public ABE uEdge;
        public RECT rc;
        public int lParam;
    }
}
