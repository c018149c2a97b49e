/*
 * Drift Align mode: live view of a star with a reticle and drift recordings.
 */
using System.Windows.Forms;

namespace ObbeDex.BackyardEOS.Modes
{
	public class DriftAlignMode : UserControl, IModeWithLiveview
	{
		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls { get; set; }

		public bool KeepLiveviewAlive { get; set; }
	}
}
