/*
 * Exception carrying SystemText.Error_EOSUtilityRunning. Both constructors call
 * SoundHelper.PlayError at construction time; unlike the camera-not-found exceptions, nothing is
 * written to the log.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class EOSUtilityRunningException : Exception
    {
        public EOSUtilityRunningException()
            : base(SystemText.Error_EOSUtilityRunning)
        {
            SoundHelper.PlayError();
        }

        public EOSUtilityRunningException(Exception innerException)
            : base(SystemText.Error_EOSUtilityRunning, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
