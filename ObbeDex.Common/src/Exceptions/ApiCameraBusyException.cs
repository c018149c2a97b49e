/*
 * Signals that the camera is busy with another action, using one fixed message. Both constructors
 * play the error sound when the exception is created, so the sound plays even if the exception is
 * caught quietly.
 */
using ObbeDex.Common.Helpers;
using System;

namespace ObbeDex.Common.Exceptions
{
    public class ApiCameraBusyException : Exception
    {
        private const string Text = "The camera is busy performaing another action, try again later!";

        public ApiCameraBusyException() : base(Text)
        {
            SoundHelper.PlayError();
        }

        public ApiCameraBusyException(Exception innerException) : base(Text, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
