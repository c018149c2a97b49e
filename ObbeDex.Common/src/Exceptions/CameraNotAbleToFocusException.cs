/*
 * Exception raised when focusing fails. It carries SystemText.Error_UnableToFocus, and both
 * constructors call SoundHelper.PlayError immediately, even if the object is never thrown.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotAbleToFocusException : Exception
    {
        public CameraNotAbleToFocusException()
            : base(SystemText.Error_UnableToFocus)
        {
            SoundHelper.PlayError();
        }

        public CameraNotAbleToFocusException(Exception innerException)
            : base(SystemText.Error_UnableToFocus, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
