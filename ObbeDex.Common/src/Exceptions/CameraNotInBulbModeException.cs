/*
 * Exception for a dial not in bulb mode. Its message is SystemText.Error_DialB, and each
 * constructor calls SoundHelper.PlayError at creation, even if the exception is never thrown.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotInBulbModeException : Exception
    {
        public CameraNotInBulbModeException()
            : base(SystemText.Error_DialB)
        {
            SoundHelper.PlayError();
        }

        public CameraNotInBulbModeException(Exception innerException)
            : base(SystemText.Error_DialB, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
