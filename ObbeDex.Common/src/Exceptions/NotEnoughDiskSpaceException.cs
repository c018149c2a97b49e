/*
 * Exception for low disk space whose message names the path. Each constructor plays the error
 * sound, so merely creating one is audible.
 */
using System;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Exceptions
{
    public class NotEnoughDiskSpaceException : Exception
    {
        public NotEnoughDiskSpaceException(string path)
            : base(string.Format("LOW DISK SPACE at {0}", path))
        {
            SoundHelper.PlayError();
        }

        public NotEnoughDiskSpaceException(string path, Exception innerException)
            : base(string.Format("LOW DISK SPACE at {0}", path), innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
