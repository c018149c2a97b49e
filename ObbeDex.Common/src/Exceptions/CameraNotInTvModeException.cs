/*
 * Exception for a dial not in Tv mode, with SystemText.Error_DialTv as its message and an alert
 * sound at construction.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotInTvModeException : Exception
    {
        /// <summary>
        /// Passing silent as true suppresses SoundHelper.PlayError, letting a caller create the
        /// exception without any audible alert; the default is false.
        /// </summary>
        public CameraNotInTvModeException(bool silent = false)
            : base(SystemText.Error_DialTv)
        {
            if (!silent)
            {
                SoundHelper.PlayError();                
            }
        }

        public CameraNotInTvModeException(Exception innerException, bool silent = false)
            : base(SystemText.Error_DialTv, innerException)
        {
            if (!silent)
            {
                SoundHelper.PlayError();
            }
        }
    }
}
