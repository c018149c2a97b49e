/*
 * Exception for bulb exposure requested without the serial cable. It carries
 * SystemText.Error_BulbErrorOverUsb, and SoundHelper.PlayError runs in both constructors when the
 * object is created.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class CameraSerialCableRequiredForBulbException : Exception
    {
        public CameraSerialCableRequiredForBulbException()
            : base(SystemText.Error_BulbErrorOverUsb)
        {
            SoundHelper.PlayError();
        }

        public CameraSerialCableRequiredForBulbException(Exception innerException)
            : base(SystemText.Error_BulbErrorOverUsb, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
