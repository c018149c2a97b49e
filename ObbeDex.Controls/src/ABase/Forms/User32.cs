/*
 * Looks up a top-level window handle by class name and title through user32.
 */
namespace ObbeDex.Controls.ABase.Forms
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// No CharSet is set, so strings are marshalled as ANSI and the runtime binds to the ANSI
    /// FindWindow export. A null class name is sent as NULL, so only the title is matched. A zero
    /// result means no window matched. Because SetLastError is on, Marshal.GetLastWin32Error can
    /// then report the reason.
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// Retrieves a handle to the top-level window whose class name and window name match 
        /// the specified strings. This function does not search child windows. This function 
        /// does not perform a case-sensitive search.
        /// </summary>
        /// <param name="lpClassName">A null-terminated string that specifies the class name 
        /// or an atom that identifies the class name of the window to be found. If this 
        /// parameter is an atom, it must be a global atom created by a previous call to the 
        /// GlobalAddAtom function. The atom, a 16-bit value, must be placed in the low-order 
        /// word of lpClassName; the high-order word must be zero.</param>
        /// <param name="lpWindowName">The window name (the window's title). If this parameter 
        /// is NULL, all window names match.</param>
        /// <returns>If the function succeeds, the return value is the handle to the window 
        /// that has the specified class name and window name. If the function fails, the 
        /// return value is NULL. To get extended error information, call GetLastError.</returns>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        public static extern nint FindWindow(string lpClassName, string lpWindowName);
    }
}
