/*
 * Exception for a request to start auto focus while a session is already running; both
 * constructors use the same fixed message. Each constructor also plays the error sound through
 * SoundHelper, so the sound plays as soon as the exception is created, even if it is never thrown.
 */
using System;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Exceptions {
    public class AutoFocusAlreadyInProgressException : Exception {
        #region Consts
        private const string Text = "Auto focus session is already in progress, try again later!";
        #endregion 

        #region Properties

            #region Function(s)
        #endregion

        #region Callback(s)
        #endregion 

        #region Method(s)
        #endregion 
        #endregion

        #region Sub-class(es)
        #endregion

        #region Ctor0
        public AutoFocusAlreadyInProgressException() : base(Text) {
            SoundHelper.PlayError();
        }
        #endregion

        #region Ctor1
        public AutoFocusAlreadyInProgressException(Exception innerException) : base(Text, innerException) {
            SoundHelper.PlayError();
        }
        #endregion
    }
}
