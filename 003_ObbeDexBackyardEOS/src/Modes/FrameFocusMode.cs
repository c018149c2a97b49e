/*
 * Frame & Focus mode: live view, lens focus, snaps and focus metrics.
 */
using System.Windows.Forms;

namespace ObbeDex.BackyardEOS.Modes
{
	public class FrameFocusMode : UserControl, IModeWithLiveview
	{
		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls { get; set; }

		public bool KeepLiveviewAlive { get; set; }
	}
}
