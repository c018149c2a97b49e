// * Update log
// @042   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Announces the newly chosen save location as plain text, fixed at construction.
    /// </summary>
    public class SaveToSelectionChangedArgs : MessageBusBaseArgs
    {
        public string SaveTo { get; private set; }

        public SaveToSelectionChangedArgs(string saveto) {
            SaveTo = saveto;
        }
    }
}
