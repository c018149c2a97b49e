/*
 * Planetary mode: records live-view frames to folders and encodes each loop to AVI.
 */
using System.Windows.Forms;

namespace ObbeDex.BackyardEOS.Modes
{
	public class PlanetaryMode : UserControl, IModeWithLiveview
	{
		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls { get; set; }

		public bool KeepLiveviewAlive { get; set; }
	}
}
