/*
 * The skinned dialog window opened from another window: a FormPlus with only the close icon in its
 * title bar, kept out of the taskbar and centred on the window that opens it.
 */
using System.Windows.Forms;

namespace ObbeDex.Controls.ABase.Forms
{
    public class FormDialogPlus2 : FormPlus
    {
        public FormDialogPlus2() : base(true)
        {
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
