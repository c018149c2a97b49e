/*
 * Plays short WAV cues from the sounds folder under the application start path, gated by the
 * system sound setting. Any failure while loading or playing is swallowed, so a missing file never
 * interrupts the caller.
 */
using ObbeDex.Common.Configurations;

namespace ObbeDex.Common.Helpers
{
	public class SoundHelper
	{
		public static void PlayError()
		{
			try
			{
				if (SystemSound.IsSoundOff()) return;

				var sp = new System.Media.SoundPlayer(string.Format("{0}\\sounds\\error.wav", System.Windows.Forms.Application.StartupPath));
				// Play returns without waiting for the sound to finish.
				sp.Play();
			}
			catch { }
		}
		public static void PlayCameraNotFound()
		{
			try
			{
				if (SystemSound.IsSoundOff()) return;

				var sp = new System.Media.SoundPlayer(string.Format("{0}\\sounds\\CameraNotFound.wav", System.Windows.Forms.Application.StartupPath));
				sp.Play();
			}
			catch { }
		}

		public static void PlaySessionComplete()
		{
			try
			{
				if (SystemSound.IsSoundOff()) return;
				// Unlike the other cues, this one also stays silent when the stored value is none
				// of the three modes. It still plays in "Errors" mode because IsSoundErrors
				// accepts both "On" and "Errors".
				if (!SystemSound.IsSoundErrors()) return;

				var sp = new System.Media.SoundPlayer(string.Format("{0}\\sounds\\SessionComplete.wav", System.Windows.Forms.Application.StartupPath));
				sp.Play();
			}
			catch {}
		}

		public static void PlayLowBattery()
		{
			try
			{
				if (SystemSound.IsSoundOff()) return;

				var sp = new System.Media.SoundPlayer(string.Format("{0}\\sounds\\BatteryLow.wav", System.Windows.Forms.Application.StartupPath));
				sp.Play();
			}
			catch { }
		}
	}
}
