namespace ObbeDex.Common.Exceptions
{
    using System;
    using ObbeDex.Basics.Diagnostics;
    using ObbeDex.Common.Helpers;
    using ObbeDex.Common.Localization;

    /// <summary>
    /// Exception thrown when ASCOM focuser connection is lost
    /// </summary>
    public class AscomFocuserConnectionLostException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AscomFocuserConnectionLostException"/> class.
        /// </summary>
        public AscomFocuserConnectionLostException() : base(SystemText.Error_AscomFocuserConnectionLost)
        {
            // Each construction logs to the UI and plays the error sound, even if the exception is
            // never thrown.
            Logger.LogUI(SystemText.Error_AscomFocuserConnectionLost);
            SoundHelper.PlayError();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AscomFocuserConnectionLostException"/> class.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public AscomFocuserConnectionLostException(Exception innerException)
            : base(SystemText.Error_AscomFocuserConnectionLost, innerException)
        {
            // Same side effects as the parameterless constructor; the inner exception is kept for
            // diagnostics.
            Logger.LogUI(SystemText.Error_AscomFocuserConnectionLost);
            SoundHelper.PlayError();
        }
    }
}
