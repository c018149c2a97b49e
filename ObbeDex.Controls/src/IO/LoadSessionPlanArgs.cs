/*
 * Message-bus argument that carries the full path of a saved session plan to load; the path is
 * fixed when constructed.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Controls.IO
{
    public class LoadSessionPlanArgs : MessageBusBaseArgs
    {
        #region *** public properties ***

        public string Fullpath { get; private set; }
        #endregion

        public LoadSessionPlanArgs(string fullpath)
        {
            Fullpath = fullpath;
        }
    }
}
