/*
 * Exception for a rejected session plan. Its message is SystemText.Error_InvalidShutterCombo, and
 * SoundHelper.PlayError runs at construction in both overloads, whether or not the object is
 * thrown.
 */
using System;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;

namespace ObbeDex.Common.Exceptions
{
    public class SessionPlanInvalid : Exception
    {
        public SessionPlanInvalid()
            : base(SystemText.Error_InvalidShutterCombo)
        {
            SoundHelper.PlayError();
        }


        public SessionPlanInvalid(Exception innerException)
            : base(SystemText.Error_InvalidShutterCombo, innerException)
        {
            SoundHelper.PlayError();
        }
    }
}
