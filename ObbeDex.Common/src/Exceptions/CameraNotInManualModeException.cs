/*
 * Exception for a camera dial not set to manual. It uses SystemText.Error_DialM as its message,
 * and each constructor calls SoundHelper.PlayError immediately on creation.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotInManualModeException : Exception
    {
        public CameraNotInManualModeException()
            : base(SystemText.Error_DialM)
        {
            SoundHelper.PlayError();
        }

        public CameraNotInManualModeException(Exception innerException)
            : base(SystemText.Error_DialM, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
