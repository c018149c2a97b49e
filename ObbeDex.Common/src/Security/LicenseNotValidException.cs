/*
 * Defines the license exceptions. Each is a plain Exception subclass whose type names the failure:
 * a validation error, expiry, run-count limits, a license copied from another computer, or an
 * invalid computer date. Each has a fixed English message. Only the validation and expiry
 * exceptions accept an inner exception.
 */
using System;

namespace ObbeDex.Common.Security
{
    public class LicenseNotValidException : Exception
    {
        public LicenseNotValidException() : base("License validation error!")
        {
        }

        public LicenseNotValidException(Exception innerException) : base("License validation error!", innerException)
        {
        }
    }

    public class LicenseExpiredException : Exception
    {
        public LicenseExpiredException() : base("License has expired!")
        {
        }

        public LicenseExpiredException(Exception innerException) : base("License has expired!", innerException)
        {
        }
    }

    public class LicenseMaximumRunCountExceededException : Exception
    {
        /// <summary>
        /// The limit is formatted into the message, so a count of 30 gives "License maximum (30)
        /// execution count exceeded exception!".
        /// </summary>
        public LicenseMaximumRunCountExceededException(int count) : base(string.Format("License maximum ({0}) execution count exceeded exception!", count))
        {
        }
    }

    public class LicenseMaximumDailyRunCountExceededException : Exception
    {
        /// <summary>
        /// Same as the total-count exception but for the daily limit, so a count of 5 reads "Daily
        /// maximum (5) execution exceeded exception!".
        /// </summary>
        public LicenseMaximumDailyRunCountExceededException(int count) : base(string.Format("Daily maximum ({0}) execution exceeded exception!", count))
        {
        }
    }

    public class LicenseCopyFromAnotherComputerException : Exception
    {
        /// <summary>
        /// The message is worded as an instruction to the user to provide the activation key again
        /// and press ok.
        /// </summary>
        public LicenseCopyFromAnotherComputerException() : base("License was copied from another computer exception!  You need to provide your activation key again.  Press ok to continue.")
        {
        }
    }
    public class LicenseComputerDateInvalidException : Exception
    {
        public LicenseComputerDateInvalidException() : base("Computer date is invalid!")
        {
        }
    }
}
