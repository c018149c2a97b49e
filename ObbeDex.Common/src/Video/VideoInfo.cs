/*
 * Holds the capture settings for a video and builds an AVI file name from them.
 */
namespace ObbeDex.Common.Video
{
    using ObbeDex.Common.Helpers;

    public class VideoInfo
    {
        public int Height { get; set; }
        public int Width { get; set; }
        public int FrameRate { get; set; }

        public string Iso { get; set; }
        public string Shutter { get; set; }

        public string Target { get; set; }

        private string DatePart { get; set; }

        public string FileName
        {
            get
            {
                // The timestamp is taken on first access and reused, so later reads return the
                // same name. For example, target M42, ISO 800, shutter 30s and 1920x1080 give
                // "M42_800iso_30s_1920x1080_<timestamp>.avi".
                if (string.IsNullOrEmpty(DatePart))
                {
                    DatePart = FileHelper.DateYMDHMS();
                }

                return string.Format("{0}_{4}iso_{5}_{1}x{2}_{3}.avi", 
                    this.Target, this.Width, this.Height, DatePart, this.Iso, this.Shutter );
            }
        }
    }
}
