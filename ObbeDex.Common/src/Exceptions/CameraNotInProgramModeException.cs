/*
 * Exception for a dial not in program mode. It carries SystemText.Error_DialP and calls
 * SoundHelper.PlayError in both constructors, as soon as the object is created.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotInProgramModeException : Exception
    {
        public CameraNotInProgramModeException()
            : base(SystemText.Error_DialP)
        {
            SoundHelper.PlayError();
        }

        public CameraNotInProgramModeException(Exception innerException)
            : base(SystemText.Error_DialP, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
