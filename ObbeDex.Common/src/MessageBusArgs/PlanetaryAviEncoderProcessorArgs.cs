/*
 * Message-bus payload bundling the three inputs of an encoding request: the source folder, the
 * frame rate and whether the JPG files are kept.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class PlanetaryAviEncoderProcessorArgs : MessageBusBaseArgs
    {
        public string SourceFolder { get; private set; }

        public int FramesPerSecond { get; private set; }

        public bool KeepJpgs { get; private set; }

        /// <summary>
        /// Values are stored as passed, so a null folder or zero fps is not rejected here.
        /// </summary>
        public PlanetaryAviEncoderProcessorArgs(string sourcefolder, int fps, bool keepjpgs)
        {
            SourceFolder = sourcefolder;
            KeepJpgs = keepjpgs;
            FramesPerSecond = fps;
        }
    }
}
