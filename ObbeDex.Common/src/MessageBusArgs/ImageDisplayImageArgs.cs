/*
 * Carries an image, its name, path, optional statistics and a thumbnail-strip flag as a message
 * bus argument, with every property set once by the constructor. The bitmap and statistics are
 * held only as serialized strings and rebuilt through their getters. InitializeStatistics rebuilds
 * the bitmap, derives statistics from it when none were given, and disposes that rebuilt copy.
 */
using System.Drawing;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Aforge;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ImageDisplayImageArgs : MessageBusBaseArgs
    {
        public ImageSourceEnum ImageSource { get; private set; }

        /// <summary>
        /// Stored serialized; each Bitmap read builds a new object.
        /// </summary>
        string _bitmap;
        public Bitmap Bitmap
        {
            get { return Deserializer<Bitmap>.Execute(_bitmap); }
            private set { _bitmap = Serializer<Bitmap>.Execute(value); }
        }

        public string Name { get; private set; }
        public string Fullpath { get; private set; }

        string _statistics;
        public Statistics Statistics
        {
            get { return Deserializer<Statistics>.Execute(_statistics); }
            private set { _statistics = Serializer<Statistics>.Execute(value); }
        }
        public bool AddToThumbnailStrip { get; private set; }

        /// <summary>
        /// The bitmap is serialized at construction, so later changes to the caller's bipmap object
        /// do not reach this argument.
        /// </summary>
        public ImageDisplayImageArgs(ImageSourceEnum imagesource, Bitmap bipmap, string name, Statistics stats=null, string fullpath = "", bool addtothumbnailstrip = false)
        {
            ImageSource = imagesource;
            Bitmap = bipmap;
            Name = name;
            Statistics = stats;
            Fullpath = fullpath;
            AddToThumbnailStrip = addtothumbnailstrip;
        }

        /// <summary>
        /// Computes statistics only when an image exists and none were supplied.
        /// </summary>
        public void InitializeStatistics()
        {
            // The using disposes only this rebuilt copy, on every exit including both early
            // returns; the serialized string in _bitmap stays intact.
            using (Bitmap bitmap = Bitmap)
            {
                if (bitmap == null) return;

                if (Statistics != null) return;

                // The setter serializes the statistics again.
                Statistics = new Statistics(bitmap);
            }
        }
    }
}
