/*
 * Screen edge codes that appbar messages read and return in the uEdge field.
 */
namespace ObbeDex.Controls.ABase.Forms
{
    public enum ABE : uint
    {
        Left = 0x0u,
        Top = 0x1u,
        Right = 0x02u,
        Bottom = 0x3u
    }
}
