/*
 * Exception for a missing camera. Both constructors set SystemText.Error_CameraNotFound, write it
 * through Logger.LogUI and call SoundHelper.PlayCameraNotFound, so merely constructing the object
 * logs and plays the sound, before any throw or catch.
 */
using System;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraNotFoundException : Exception
    {
        public CameraNotFoundException()
            : base(SystemText.Error_CameraNotFound)
        {
            Logger.LogUI(SystemText.Error_CameraNotFound);
            SoundHelper.PlayCameraNotFound();
        }

        public CameraNotFoundException(Exception innerException)
            : base(SystemText.Error_CameraNotFound, innerException)
        {
            Logger.LogUI(SystemText.Error_CameraNotFound);
            SoundHelper.PlayCameraNotFound();
        }
    }
}
