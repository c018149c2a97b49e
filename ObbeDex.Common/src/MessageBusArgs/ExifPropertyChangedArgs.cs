// * Update log
// @031   : create

using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Carries a change of one EXIF property to message bus subscribers, with the new value always
    /// passed as text and fixed at construction.
    /// </summary>
    public class ExifPropertyChangedArgs : MessageBusBaseArgs
    {
        public ExifPropertyEnum Property { get; private set; }
        public string NewStringValue { get; private set; }

        public ExifPropertyChangedArgs(ExifPropertyEnum property, string newstringvalue) {
            Property = property;
            NewStringValue = newstringvalue;
        }
    }
}
