/*
 * Hook run on a downloaded capture file before it moves to its destination folder.
 */
namespace ObbeDex.Orchestrator.Processors.CameraImageDownloadPostProcessors
{
	public interface IImagePostDownloadProcessor
	{
		string Descritpion { get; }
		void BeforeMoveToTargetFolder(string captureFileName, string destinationFolder);
	}
}
