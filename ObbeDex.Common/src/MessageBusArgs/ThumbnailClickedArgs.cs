/*
 * Message bus payload that names a clicked thumbnail and its full path. The constructor sets both
 * once, and their setters are private, so other classes can only read them.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ThumbnailClickedArgs : MessageBusBaseArgs
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ThumbnailClickedArgs" /> class.
        /// </summary>
        public ThumbnailClickedArgs(string name, string fullpath)
        {
            Name = name;
            Fullpath = fullpath;
        }
        #endregion

        #region Properties
        public string Name { get; private set; }
        public string Fullpath { get; private set; }
        #endregion
    }
}
