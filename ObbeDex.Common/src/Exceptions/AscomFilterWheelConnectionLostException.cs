namespace ObbeDex.Common.Exceptions
{
    using System;
    using ObbeDex.Basics.Diagnostics;
    using ObbeDex.Common.Helpers;
    using ObbeDex.Common.Localization;

    /// <summary>
    /// Exception thrown when ASCOM filter wheel connection is lost
    /// </summary>
    public class AscomFilterWheelConnectionLostException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AscomFilterWheelConnectionLostException"/> class.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public AscomFilterWheelConnectionLostException(Exception innerException)
            : base(SystemText.Error_AscomFilterWheelDisconnected, innerException)
        {
            // Each construction logs to the UI and plays the error sound, even if the exception is
            // never thrown.
            Logger.LogUI(SystemText.Error_AscomFilterWheelDisconnected);
            SoundHelper.PlayError();
        }
    }
}
