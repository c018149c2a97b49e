using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    /// <summary>
    /// Exception for an operation tried with no camera connected. Its message comes from the
    /// private constant Text rather than SystemText, and both constructors call
    /// SoundHelper.PlayError when the object is created.
    /// </summary>
    public class ApiCameraNotConnectedException : Exception
    {
        private const string Text = "No camera connected.  Operation cancelled!";

        public ApiCameraNotConnectedException()
            : base(Text)
        {
            SoundHelper.PlayError();
        }

        public ApiCameraNotConnectedException(Exception innerException)
            : base(Text, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
