/*
 * Remote request to take one picture: the exposure settings and the callback that receives the
 * saved file paths or the error. PictureArgs is kept as a serialized string, so each read
 * returns a new copy; Callback is held directly.
 */
using System;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class ApiTakePictureArgs : MessageBusBaseArgs
    {
        private string _pictureArgs;

        public ApiTakePictureCallback Callback { get; private set; }

        public PictureArgs PictureArgs
        {
            get { return Deserializer<PictureArgs>.Execute(_pictureArgs); }
            private set { _pictureArgs = Serializer<PictureArgs>.Execute(value); }
        }

        public ApiTakePictureArgs(PictureArgs pictureargs, ApiTakePictureCallback callback)
        {
            PictureArgs = pictureargs;
            Callback = callback;
        }

        /// <summary>
        /// Does nothing when no callback was given; otherwise passes the paths, or the exception,
        /// to the caller.
        /// </summary>
        public void InvokeCallback(string rawfullpath = "", string jpgfullpath = "", Exception exception = null)
        {
            if (Callback == null) return;

            Callback(rawfullpath, jpgfullpath, exception);
        }
    }
}
