/*
 * Callback signature that receives a FocusSequence when it is handed back.
 */
namespace ObbeDex.Common.AutoFocus
{
    public delegate void FocusSequenceCallback(FocusSequence focussequence);
}
