/*
 * Taskbar edge, with values matching ABE, plus Unknown when the edge can't be read.
 */
namespace ObbeDex.Controls.ABase.Forms
{
    public enum TaskbarPosition
    {
        Unknown = -1,
        Left,
        Top,
        Right,
        Bottom,
    }
}
