/*
 * Exception for a request to start a planetary recording while one is already running. The
 * constructor plays the error sound through SoundHelper, so the sound plays as soon as the
 * exception is created, even if it is never thrown.
 */
using System;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Exceptions {
    public class PlanetaryRecordingAlreadyInSessionException : Exception {
        #region Consts
        private const string Text = "Planetary recording session is already in progress, try again later!";
        #endregion 

        #region Ctor0
        public PlanetaryRecordingAlreadyInSessionException() : base(Text) {
            SoundHelper.PlayError();
        }
        #endregion
    }
}
