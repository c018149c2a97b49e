/*
 * Message bus payload naming which of two icons, Help or About, was clicked; the value is passed to
 * the constructor and can be changed later through its setter.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Controls.ABase.Forms
{
    public class FormPlusIconClickedArgs : MessageBusBaseArgs
    {
        public enum IconEnum
        {
            Help,
            About
        }

        public IconEnum IconClicked { get; set; }

        public FormPlusIconClickedArgs(IconEnum iconClicked)
        {
            IconClicked = iconClicked;
        }
    }
}
