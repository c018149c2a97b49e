/*
 * Message bus payload carrying one live view image, stored as a serialized string and deserialized
 * back to bytes on every read of Bytes.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    public class CameraLiveviewImageArgs : MessageBusBaseArgs
    {
        string _bytes;
        public byte[] Bytes
        {
            get { return Deserializer<byte[]>.Execute(_bytes); }
            private set { _bytes = Serializer<byte[]>.Execute(value); }
        }

        public CameraLiveviewImageArgs(byte[] bytes)
        {
            Bytes = bytes;
        }
    }
}
