// * Update log
// @047   : moved from Backyard.Windows.Common to Backyard.Common
// @041   : create

using System.Drawing;
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
    /// <summary>
    /// Reports a live-view lock zoom setting together with a mouse position. The Point is held only
    /// as a serialized string, so each read of Position deserializes a fresh Point from _position.
    /// </summary>
    public class LiveviewLockMousePositionChangedArgs : MessageBusBaseArgs
    {
        private string _position;
        public LiveviewLockMousePositionEnum Zoom { get; private set; }

        public Point Position
        {
            get { return Deserializer<Point>.Execute(_position); }
            private set { _position = Serializer<Point>.Execute(value); }
        }

        public LiveviewLockMousePositionChangedArgs(LiveviewLockMousePositionEnum zoom, Point position) {
            Zoom = zoom;
            Position = position;
        }
    }
}
