/*
 * Exception for a dial position where live view cannot run. It carries
 * SystemText.Error_DialModeNotForLV, and both constructors call SoundHelper.PlayError at creation
 * time, before the object is thrown or caught.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotInDialModeWhereLiveviewIsPossibleException : Exception
    {
        public CameraNotInDialModeWhereLiveviewIsPossibleException()
            : base(SystemText.Error_DialModeNotForLV)
        {
            SoundHelper.PlayError();
        }

        public CameraNotInDialModeWhereLiveviewIsPossibleException(Exception innerException)
            : base(SystemText.Error_DialModeNotForLV, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
