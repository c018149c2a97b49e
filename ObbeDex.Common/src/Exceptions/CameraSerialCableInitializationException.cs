/*
 * Exception for a serial cable that failed to start. It reuses SystemText.Error_BulbErrorOverUsb,
 * so callers tell it apart from CameraSerialCableRequiredForBulbException by type, not by message;
 * it plays an error sound on construction.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraSerialCableInitializationException : Exception
    {
        public CameraSerialCableInitializationException()
            : base(SystemText.Error_BulbErrorOverUsb)
        {
            SoundHelper.PlayError();
        }

        public CameraSerialCableInitializationException(Exception innerException)
            : base(SystemText.Error_BulbErrorOverUsb, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
