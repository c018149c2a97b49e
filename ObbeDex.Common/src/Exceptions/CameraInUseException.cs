/*
 * Exception for a camera already in use. Each constructor sets the localized
 * SystemText.Error_CameraInUse message, passes it to Logger.LogUI and calls
 * SoundHelper.PlayCameraNotFound, so the log entry and sound happen when the object is created,
 * even if it is never thrown.
 */
using System;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraInUseException : Exception
    {
        public CameraInUseException()
            : base(SystemText.Error_CameraInUse)
        {
            Logger.LogUI(SystemText.Error_CameraInUse);
            SoundHelper.PlayCameraNotFound();
        }

        public CameraInUseException(Exception innerException)
            : base(SystemText.Error_CameraInUse, innerException)
        {
            Logger.LogUI(SystemText.Error_CameraInUse);
            SoundHelper.PlayCameraNotFound();
        }

    }
}
