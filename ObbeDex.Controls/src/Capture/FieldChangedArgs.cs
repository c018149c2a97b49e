/*
 * Carries one change to a capture field as a message-bus argument: which field changed, its new
 * value as text, and an optional default value. All three are set once in the constructor and
 * cannot be changed by other code afterwards.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Controls.Capture
{
    public class FieldChangedArgs : MessageBusBaseArgs
    {
        #region Field Structure

        /// <summary>
        /// Names the field that changed; its value travels as text in NewValue, whatever kind of
        /// value the field holds.
        /// </summary>
        public enum FieldEnum
        {
            FrameType,
            MirrorLock,
            TargetName,
            Gear,
            Delay
        }

        #endregion

        //-------------------------------------------------------------------
        // PROPERTIES
        //-------------------------------------------------------------------
        #region PROPERTIES

        public FieldEnum Field { get; private set; }
        public string NewValue { get; private set; }
        public string DefaultValue { get; private set; }

        #endregion

        //-------------------------------------------------------------------
        // CONSTRUCTORS
        //-------------------------------------------------------------------
        #region CONSTRUCTORS

        public FieldChangedArgs(FieldEnum field, string newvalue,string defaultvalue="")
        {
            Field = field;
            NewValue = newvalue;
            // When the caller leaves out defaultvalue it becomes the empty string, so an omitted
            // default looks the same as an explicit empty one.
            DefaultValue = defaultvalue;
        }

        #endregion
    }
}
