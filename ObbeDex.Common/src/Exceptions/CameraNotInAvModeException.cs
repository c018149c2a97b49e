/*
 * Exception for a dial not in Av mode. It carries SystemText.Error_DialAv, and both constructors
 * call SoundHelper.PlayError when the object is built, not when it is thrown.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotInAvModeException : Exception
    {
        public CameraNotInAvModeException()
            : base(SystemText.Error_DialAv)
        {
            SoundHelper.PlayError();
        }

        public CameraNotInAvModeException(Exception innerException)
            : base(SystemText.Error_DialAv, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
