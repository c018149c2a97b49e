using System;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Exceptions
{
    /// <summary>
    /// Exception for a failed capture that keeps the numeric error code in Err, set once in the
    /// constructor. The message is always the fixed text Capture error, without the code, and
    /// SoundHelper.PlayError runs on construction.
    /// </summary>
    public class CameraCaptureException : Exception
    {
        public uint Err { get; private set; }

        public CameraCaptureException(uint err)
            : base("Capture error")
        {
            Err = err;
            SoundHelper.PlayError();
        }

        public CameraCaptureException(uint err, Exception innerException)
            : base("Capture error", innerException)
        {
            Err = err;
            SoundHelper.PlayError();
        }
    }
}
