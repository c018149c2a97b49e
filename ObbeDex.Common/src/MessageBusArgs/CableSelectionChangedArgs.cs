using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Announces the shutter cable chosen in the plan editor; the name is fixed at construction.
    /// </summary>
    public class CableSelectionChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        public CableSelectionChangedArgs(string cablename)
        {
            CableName = cablename;
        }

        #endregion

        #region Properties

        public string CableName { get; private set; }

        #endregion
    }
}
