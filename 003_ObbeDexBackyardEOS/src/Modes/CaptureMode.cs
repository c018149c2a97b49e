/*
 * Capture mode: runs a capture plan from the plan editor to images in the destination folder.
 */
using System.Windows.Forms;
using ObbeDex.Common.MessageBusArgs;

namespace ObbeDex.BackyardEOS.Modes
{
	public class CaptureMode : UserControl
	{
		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls { get; set; }

		/// <summary>
		/// Runs one remote request and answers its callback with the file paths.
		/// </summary>
		public void StartCapture(ApiTakePictureArgs args)
		{
		}
	}
}
