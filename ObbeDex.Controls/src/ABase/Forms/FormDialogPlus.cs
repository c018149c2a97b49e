/*
 * The skinned dialog window: a FormPlus with only the close icon in its title bar, kept out of the
 * taskbar and placed at the location given to the constructor. Callers build it off screen
 * (-4000, -4000) and move it to its real place once it is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObbeDex.Controls.ABase.Forms
{
    public class FormDialogPlus : FormPlus
    {
        public FormDialogPlus(Point location) : base(true)
        {
            StartPosition = FormStartPosition.Manual;
            Location = location;
        }
    }
}
