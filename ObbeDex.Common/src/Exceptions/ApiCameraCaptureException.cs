/*
 * Exception for a failed image capture, with a fixed message and an optional inner exception for
 * the cause. Both constructors play the error sound through SoundHelper, so creating an instance
 * is enough to make the sound.
 */
using System;
using ObbeDex.Common.Helpers;

namespace ObbeDex.Common.Exceptions {
    public class ApiCameraCaptureException : Exception {
        #region Consts
        private const string Text = "An error occured trying to capture the image!";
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
        public ApiCameraCaptureException() : base(Text) {
            SoundHelper.PlayError();
        }
        #endregion

        #region Ctor1
        public ApiCameraCaptureException(Exception innerException) : base(Text, innerException) {
            SoundHelper.PlayError();
        }
        #endregion
    }
}
