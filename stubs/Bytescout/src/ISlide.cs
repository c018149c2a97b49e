/*
 * Stand-in for BytescoutImageToVideoLib.ISlide of the Bytescout ImageToVideo COM component: one
 * image of the video and how long it is shown. Written from ObbeDex.AviEncoderProviders' AviEncoderByteScout.
 */
namespace BytescoutImageToVideoLib
{
    public interface ISlide
    {
        /// <summary>
        /// How long the image is shown, in milliseconds.
        /// </summary>
        int Duration { get; set; }
    }

    internal class Slide : ISlide
    {
        public Slide(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public int Duration { get; set; }
    }
}
