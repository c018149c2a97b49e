/*
 * Lets a form take the screen rectangle it should fill when maximized.
 */
namespace ObbeDex.Controls.ABase.Forms
{
    using System.Drawing;

    public interface IMaximizable
    {
        void SetMaximizedBounds(Rectangle bounds);
    }
}
