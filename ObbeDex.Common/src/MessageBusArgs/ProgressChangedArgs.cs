/*
 * Message bus payload for progress updates in which each value comes with a flag that records
 * whether it was assigned. Every setter raises its matching Is...Set flag, so a reader can tell an
 * explicit value from an untouched default.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ProgressChangedArgs : MessageBusBaseArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressChangedArgs" /> class. 
        /// </summary>
        public ProgressChangedArgs()
        {
        }

        #endregion

        #region Members
        bool   _activated;
        /// <summary>
        /// The strings start empty rather than null, so an unset value reads as an empty string.
        /// </summary>
        string _text      = string.Empty;
        string _title     = string.Empty;
        string _titlemini = string.Empty;
        string _timespan  = string.Empty;
        #endregion

        #region Properties
        public bool   IsActivatedSet { get; private set; }
        /// <summary>
        /// Assigning false still sets IsActivatedSet, so a false sent on purpose differs from one
        /// never set.
        /// </summary>
        public bool   Activated      { get { return _activated; } set { IsActivatedSet = true; _activated = value; } }
        public bool   IsTitleSet     { get; private set; }
        public string Title          { get { return _title;     } set { IsTitleSet     = true; _title     = value; } }
        public bool   IsTitleMiniSet { get; private set; }
        public string TitleMini      { get { return _titlemini; } set { IsTitleMiniSet = true; _titlemini = value; } }
        public bool   IsTextSet      { get; private set; }
        public string Text           { get { return _text;      } set { IsTextSet      = true; _text      = value; } }
        public bool   IsTimeSpanSet  { get; private set; }
        public string TimeSpan       { get { return _timespan;  } set { IsTimeSpanSet  = true; _timespan  = value; } }
        #endregion
    }
}
