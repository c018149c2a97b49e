using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Progress text of a running AVI encoding, fixed at construction.
    /// </summary>
    public class AviEncoderProgressChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        public AviEncoderProgressChangedArgs(string text)
        {
            Text = text;
        }

        #endregion

        #region Properties

        public string Text { get; private set; }

        #endregion
    }
}
