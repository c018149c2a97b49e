/*
 * Appbar message codes sent through SHAppBarMessage, plus the state flags that GetState returns as
 * a bitmask.
 */
namespace ObbeDex.Controls.ABase.Forms
{
    public enum ABM : uint
    {
        New = 0x0u,
        Remove = 0x1u,
        QueryPos = 0x2u,
        SetPos = 0x3u,
        GetState = 0x4u,
        GetTaskbarPos = 0x5u,
        Activate = 0x6u,
        GetAutoHideBar = 0x7u,
        SetAutoHideBar = 0x8u,
        WindowPosChanged = 0x9u,
        SetState = 0xau
    }

    /// <summary>
    /// Test each bit on its own, because both can be set at once.
    /// </summary>
    public static class ABS
    {
        public const int Autohide = 0x0001;
        public const int AlwaysOnTop = 0x0002;

    }
}
