/*
 * Signals that an exif tool command could not run; every constructor starts the message with the
 * localized exif tool failure text and plays the error sound.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class ExifToolUnableToExecuteCommandException : Exception
    {
        /// <summary>
        /// The sound plays when the object is constructed, even if it is never thrown.
        /// </summary>
        public ExifToolUnableToExecuteCommandException()
            : base(SystemText.Message_ExifToolUnableToExecute)
        {
            SoundHelper.PlayError();
        }

        public ExifToolUnableToExecuteCommandException(Exception innerException)
            : base(SystemText.Message_ExifToolUnableToExecute, innerException)
        {
            SoundHelper.PlayError();
        }

        /// <summary>
        /// Any detail is appended after " : ", so "timeout" gives the localized text followed by "
        /// : timeout".
        /// </summary>
        public ExifToolUnableToExecuteCommandException(string message, Exception innerException)
            : base(SystemText.Message_ExifToolUnableToExecute + " : " + message, innerException)
        {
            SoundHelper.PlayError();
        }

        public ExifToolUnableToExecuteCommandException(string message)
            : base(SystemText.Message_ExifToolUnableToExecute + " : " + message)
        {
            SoundHelper.PlayError();
        }
    }
}
