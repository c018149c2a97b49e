using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    /// <summary>
    /// Exception about eclipse image size, carrying SystemText.Message_EclipseImageSize. Both
    /// constructors call SoundHelper.PlayError immediately on creation, whether or not the object
    /// is thrown.
    /// </summary>
    public class EclipseImageSizeException : Exception
    {
        public EclipseImageSizeException()
            : base(SystemText.Message_EclipseImageSize)
        {
            SoundHelper.PlayError();
        }

        public EclipseImageSizeException(Exception innerException)
            : base(SystemText.Message_EclipseImageSize, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
