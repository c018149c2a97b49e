/*
 * Wraps the shell appbar call that reads the taskbar's position and state.
 */
namespace ObbeDex.Controls.ABase.Forms
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The APPBARDATA is passed by reference and can be filled in: GetTaskbarPos writes rc and
    /// uEdge, while GetState returns the ABS bits as its result.
    /// </summary>
    public static class Shell32
    {
        /// <summary>
        /// Registers an appbar or sends an appbar message.
        /// </summary>
        /// <param name="dwMessage">Appbar message value to send.</param>
        /// <param name="pData">Pointer to a structure, the contents of which depend upon the message sent.</param>
        /// <returns>Implementation-dependent.</returns>
        [DllImport("shell32.dll", EntryPoint = "SHAppBarMessage", SetLastError = true)]
        public static extern nint SHAppBarMessage(ABM dwMessage, [In] ref APPBARDATA pData);
    }
}
