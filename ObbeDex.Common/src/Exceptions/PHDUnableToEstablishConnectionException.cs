using System;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    /// <summary>
    /// Exception for a failed connection, carrying SystemText.Error_PHDConnection. Unlike most
    /// exceptions here, it neither plays a sound nor writes to the log.
    /// </summary>
    public class PHDUnableToEstablishConnectionException : Exception
    {
        public PHDUnableToEstablishConnectionException()
            : base(SystemText.Error_PHDConnection)
        {
        }

        public PHDUnableToEstablishConnectionException(Exception innerException)
            : base(SystemText.Error_PHDConnection, innerException)
        {
        }
    }
}
