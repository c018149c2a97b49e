/*
 * Exception for an image file that could not be loaded. Its message is a fixed English string
 * rather than SystemText, and no sound is played or log written.
 */
using System;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotAbleToLoadImageException : Exception
    {
        public CameraNotAbleToLoadImageException()
            : base("Unable to load image file error")
        {
        }

        public CameraNotAbleToLoadImageException(Exception innerException)
            : base("Unable to load image file error", innerException)
        {
        }
                
    }
}
