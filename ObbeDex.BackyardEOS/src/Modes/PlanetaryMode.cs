/*
 * Planetary mode: records live-view frames to folders and encodes each loop to AVI.
 * While the panel is in front the camera's live view runs and its frames show in the picture box;
 * parked with KeepLiveviewAlive false, the panel switches live view off. Record switches live view
 * to pull mode and hands the target, the camera's Tv, Av and ISO, the frame size, the frame count,
 * loops, pause and the 10x option to Maestro (PlanetaryPerformRecordingArgs). Maestro's recording
 * processor writes the frames of each loop to a folder and queues it for AVI encoding; the frames
 * it previews come back through the display callback, and its completion callback brings push mode
 * and the idle state back. Abort (AbortChangedArgs from the main window) stops the recording. The
 * AVI queue count shows under the settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls;
using ObbeDex.Controls.ABase;

namespace ObbeDex.BackyardEOS.Modes
{
	public partial class PlanetaryMode : UserControl, IModeWithLiveview
	{
		#region Fields

		/// <summary>
		/// Tv, Av and ISO as the camera last reported them; the recording is named after these.
		/// </summary>
		private string _shutter = string.Empty;
		private string _aperture = string.Empty;
		private string _iso = string.Empty;

		/// <summary>
		/// Size of the last live-view frame, the size of the recorded frames.
		/// </summary>
		private Size _frameSize;

		/// <summary>
		/// Set while the lists are filled from the camera, so only a user's choice goes back to it.
		/// </summary>
		private bool _isFilling;

		#endregion

		public PlanetaryMode()
		{
			InitializeComponent();
			lblTarget.Text = SystemText.Label_PlanTargetName;
			lblShutter.Text = SystemText.Label_Short_Tv;
			lblAperture.Text = SystemText.Label_Short_Av;
			lblIso.Text = SystemText.Label_Short_Iso;
			lblFrames.Text = SystemText.Label_Frames;
			btnRecord.Text = SystemText.Button_PlanetaryMode;
			btnRecord.Tooltip = SystemText.Button_PlanetaryMode_TipText;

			MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved += CameraLiveviewImageOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += CameraPropertyChangedOnMessageRecieved;
			MessageBus<PlanetaryAviEncoderQueueCountChangedArgs>.Instance.MessageRecieved += PlanetaryAviEncoderQueueCountChangedOnMessageRecieved;
		}

		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls
		{
			get { return panelControls.Width; }
			set { panelControls.Width = value; }
		}

		/// <summary>
		/// Set by MainForm as it parks the panel: true when another live-view mode comes to the
		/// front, which keeps the camera's live view running.
		/// </summary>
		public bool KeepLiveviewAlive { get; set; }

		private void UnsubscribeMessages()
		{
			MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved -= CameraLiveviewImageOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= CameraPropertyChangedOnMessageRecieved;
			MessageBus<PlanetaryAviEncoderQueueCountChangedArgs>.Instance.MessageRecieved -= PlanetaryAviEncoderQueueCountChangedOnMessageRecieved;
		}

		#region Live view

		/// <summary>
		/// MainForm docks the panel to bring it in front, a new one included, and undocks it to park
		/// it. In front the panel starts live view; parked without KeepLiveviewAlive it stops it.
		/// </summary>
		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			if (Dock != DockStyle.None)
			{
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewOn));
			}
			else if (!KeepLiveviewAlive)
			{
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewOff));
			}
		}

		private void CameraLiveviewImageOnMessageRecieved(object sender, MessageBusEventArgs<CameraLiveviewImageArgs> messageBusEventArgs)
		{
			if (!Enabled)
			{
				return;
			}
			ShowFrame(messageBusEventArgs.Message.Bytes);
		}

		/// <summary>
		/// Shows a live-view frame (pushed by the camera, or previewed by the recording) and takes
		/// its size.
		/// </summary>
		private void ShowFrame(byte[] bytes)
		{
			if (bytes == null)
			{
				return;
			}
			try
			{
				var bitmap = new Bitmap(new MemoryStream(bytes));
				ControlHelper.DoInUiThread(this, () =>
					{
						_frameSize = bitmap.Size;
						lblSizeValue.Text = string.Format("{0}x{1}", bitmap.Width, bitmap.Height);
						var old = pictureBoxPlus1.Image;
						pictureBoxPlus1.Image = bitmap;
						if (old != null)
						{
							old.Dispose();
						}
					});
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
		}

		#endregion

		#region Recording

		private void BtnRecordMouseClick(object sender, MouseEventArgs e)
		{
			StartRecording();
		}

		/// <summary>
		/// The settings stay locked until the completion callback; Maestro refuses a recording
		/// without a camera, in a dial mode without live view, or while one runs.
		/// </summary>
		internal void StartRecording()
		{
			EnableSettings(false);
			MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(false));
			MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.PlanetaryBusyRecording));
			// The camera hands frames to the recording only while it does not push them.
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewImageSuspend));
			MessageBus<PlanetaryPerformRecordingArgs>.Instance.SendMessage(this, new PlanetaryPerformRecordingArgs(
				txtTarget.Text, _shutter, _aperture, _iso, _frameSize.Width, _frameSize.Height,
				(int) spinFrames.Value, (int) spinLoops.Value, (int) spinPause.Value, chkZoom10x.IsChecked,
				ShowFrame, RecordingCompleted));
		}

		/// <summary>
		/// Maestro calls back with the exception that stopped the recording, then once more with
		/// null when it is over.
		/// </summary>
		private void RecordingCompleted(Exception exception)
		{
			if (exception != null)
			{
				SoundHelper.PlayError();
				Logger.LogUI(exception.Message);
				Logger.LogError(exception);
				return;
			}
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewImageResume));
			MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.PlanetaryMode));
			ControlHelper.DoInUiThread(this, () => EnableSettings(true));
		}

		private void EnableSettings(bool enabled)
		{
			tableSettings.Enabled = enabled;
			btnRecord.Enabled = enabled;
		}

		private void PlanetaryAviEncoderQueueCountChangedOnMessageRecieved(object sender, MessageBusEventArgs<PlanetaryAviEncoderQueueCountChangedArgs> messageBusEventArgs)
		{
			var count = messageBusEventArgs.Message.Count;
			ControlHelper.DoInUiThread(this, () => lblQueue.Text = count > 0 ? string.Format("AVI queue: {0}", count) : string.Empty);
		}

		#endregion

		#region Camera settings

		/// <summary>
		/// Tv, Av and ISO lists and values come from the camera.
		/// </summary>
		private void CameraPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
		{
			var message = messageBusEventArgs.Message;
			ComboBoxEditPlus list;
			switch (message.Property)
			{
				case CameraPropertyEnum.Tv:
					list = lstShutter;
					break;
				case CameraPropertyEnum.Av:
					list = lstAperture;
					break;
				case CameraPropertyEnum.Iso:
					list = lstIso;
					break;
				default:
					return;
			}
			var value = message.NewStringValue == null || message.IsNotSupported ? string.Empty : message.NewStringValue;
			var values = message.Values;
			if (list == lstShutter) _shutter = value;
			if (list == lstAperture) _aperture = value;
			if (list == lstIso) _iso = value;

			ControlHelper.DoInUiThread(this, () =>
				{
					_isFilling = true;
					try
					{
						list.SetItems(values ?? new List<string>());
						list.EditValue = value;
					}
					finally
					{
						_isFilling = false;
					}
				});
		}

		private void CameraSettingSelectedIndexChanged(object sender, EventArgs e)
		{
			if (_isFilling)
			{
				return;
			}
			var property = sender == lstShutter ? CameraPropertyEnum.Tv : sender == lstAperture ? CameraPropertyEnum.Av : CameraPropertyEnum.Iso;
			MessageBus<CameraPropertySetArgs>.Instance.SendMessage(this, new CameraPropertySetArgs(property, ((ComboBoxEditPlus) sender).Text));
		}

		#endregion
	}
}
