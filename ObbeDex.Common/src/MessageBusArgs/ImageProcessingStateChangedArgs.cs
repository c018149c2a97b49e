/*
 * Message bus payload reporting whether image processing is running, plus an average value that
 * defaults to 0 when omitted.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ImageProcessingStateChangedArgs : MessageBusBaseArgs
    {
        public bool Processing { get; private set; }
        public double Average { get; private set; }

        public ImageProcessingStateChangedArgs(bool processing, double average = 0)
        {
            Processing = processing;
            Average = average;
        }
    }
}
