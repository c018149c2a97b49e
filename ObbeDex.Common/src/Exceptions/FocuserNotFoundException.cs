/*
 * Exception for a missing focuser; both constructors use the same fixed English message, the
 * second also wrapping an inner exception.
 */
using System;

namespace ObbeDex.Common.Exceptions
{
    public class FocuserNotFoundException : Exception
    {
        private const string Text = "Focuser not found exception!";

        public FocuserNotFoundException()
            : base(Text)
        {

        }

        public FocuserNotFoundException(Exception innerException)
            : base(Text, innerException)
        {

        }
    }
}
