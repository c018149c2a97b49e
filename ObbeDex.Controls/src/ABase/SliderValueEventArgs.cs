/*
 * Payload of IconSliderControl.SliderValueChanged: the slider's value after the change.
 */
using System;

namespace ObbeDex.Controls.ABase
{
    public class SliderValueEventArgs : EventArgs
    {
        public int NewValue { get; set; }

        public SliderValueEventArgs(int newvalue)
        {
            NewValue = newvalue;
        }
    }
}
