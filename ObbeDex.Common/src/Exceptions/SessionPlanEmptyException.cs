/*
 * Exception for a session plan with nothing in it. It carries SystemText.Error_PlanEmpty, and both
 * constructors call SoundHelper.PlayError as soon as the object is created.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class SessionPlanEmptyException : Exception
    {
        public SessionPlanEmptyException()
            : base(SystemText.Error_PlanEmpty)
        {
            SoundHelper.PlayError();
        }


        public SessionPlanEmptyException(Exception innerException)
            : base(SystemText.Error_PlanEmpty, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
