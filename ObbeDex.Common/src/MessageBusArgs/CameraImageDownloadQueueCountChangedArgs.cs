/*
 * Message-bus payload carrying an integer count, fixed at construction, for the camera image
 * download queue.
 */
using ObbeDex.Basics.MessageBus;

namespace ObbeDex.Common.MessageBusArgs
{
	public class CameraImageDownloadQueueCountChangedArgs : MessageBusBaseArgs
	{
		public int Count { get; private set; }

		public CameraImageDownloadQueueCountChangedArgs(int count)
		{
			Count = count;
		}
	}
}
