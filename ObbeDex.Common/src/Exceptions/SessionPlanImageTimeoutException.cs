/*
 * Exception for an image that did not arrive in time, with the wait length built into its message.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class SessionPlanImageTimeoutException : Exception
    {
        /// <summary>
        /// The message is the timeout text, the number and the seconds label lowered with the
        /// current culture; for 30 it reads as that text, then 30, then the lowered label.
        /// </summary>
        public SessionPlanImageTimeoutException(int inSeconds)
            : base(string.Format("{0} {1} {2}", SystemText.Error_DownloadTimeout, inSeconds,
                                 SystemText.Label_Seconds.ToLower()))
        {
            SoundHelper.PlayError();
        }


        public SessionPlanImageTimeoutException(int inSeconds, Exception innerException)
            : base(string.Format("{0} {1} {2}", SystemText.Error_DownloadTimeout, inSeconds,
                                 SystemText.Label_Seconds.ToLower()), innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
