/*
 * Message asking the camera code to take one picture, carrying the exposure settings, a completion
 * callback and the local time of the request. Created and PictureArgs are kept only as serialized
 * strings: each setter serializes its value into a string field, and each getter deserializes that
 * string again on every read. Callback is held directly.
 */
using ObbeDex.Basics.MessageBus;
using System;

namespace ObbeDex.Common.MessageBusArgs {
    public class CameraTakePictureArgs : MessageBusBaseArgs {
        private string _created;
        private string _pictureArgs;

        /// <summary>
        /// Stores the callback from the cameramechanism, to be used when the image taken is completed.
        /// </summary>
        public TakePictureCallback Callback { get; private set; }

        /// <summary>
        /// Time when the request is made to take picture. Serialized.
        /// </summary>
        public DateTime Created {
            get {
                // Every read rebuilds the value from _created, so keep the result in a local when
                // it is needed several times.
                return Deserializer<DateTime>.Execute(_created);
            }
            private set {
                _created = Serializer<DateTime>.Execute(value);
            }
        }

        /// <summary>
        /// When taking picture, we need to pass arguments in. The Picture Args consists exposure-related information.
        /// </summary>
        public PictureArgs PictureArgs {
            get {
                return Deserializer<PictureArgs>.Execute(_pictureArgs);
            }
            private set {
                _pictureArgs = Serializer<PictureArgs>.Execute(value);
            }
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="pictureargs"></param>
        /// <param name="callback"></param>
        public CameraTakePictureArgs(PictureArgs pictureargs, TakePictureCallback callback) {
            PictureArgs = pictureargs;
            Callback = callback;

            // DateTime.Now gives local time, taken after the settings and callback have been
            // stored.
            Created = DateTime.Now;
        }
    }
}
