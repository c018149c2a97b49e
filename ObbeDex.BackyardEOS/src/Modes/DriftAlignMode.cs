/*
 * Drift Align mode: live view of a star with a reticle and drift recordings.
 * While the panel is in front the camera's live view runs and each frame shows with a reticle over
 * it: the grid with its two circles where the edition has DriftAlignComplexReticle, else the plain
 * crosshair circle. Parked with KeepLiveviewAlive false, the panel switches live view off. Record
 * runs a drift recording of the seconds set: the main window goes to DriftAlignBusyRecording, every
 * live-view frame of that time is stacked with ImageHelper.StackDrift into one image of the star's
 * trail, shown as it grows, and the trail is saved as a JPG in the download folder under
 * FileHelper.FileNameDRIFT's name. Abort (AbortChangedArgs) ends a recording without saving it.
 * Either way the main window then returns to DriftAlignMode.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Security;
using ObbeDex.Common.Skins;
using ObbeDex.Controls;

namespace ObbeDex.BackyardEOS.Modes
{
	public partial class DriftAlignMode : UserControl, IModeWithLiveview
	{
		#region Fields

		/// <summary>
		/// Set by every AbortChangedArgs, cleared when a recording starts.
		/// </summary>
		private volatile bool _abort;

		/// <summary>
		/// The trail of the recording in progress, null before its first frame; both guarded by
		/// _stackLocker.
		/// </summary>
		private readonly object _stackLocker = new object();
		private bool _isRecording;
		private Bitmap _stack;

		#endregion

		public DriftAlignMode()
		{
			InitializeComponent();
			lblDuration.Text = SystemText.Label_Seconds;
			btnRecord.Text = SystemText.Button_DriftAlignMode;
			btnRecord.Tooltip = SystemText.Button_DriftAlignMode_TipText;
			btnRecord.TooltipTitle = SystemText.Button_DriftAlignMode_TipTitle;

			MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved += CameraLiveviewImageOnMessageRecieved;
			MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;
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
			MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;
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

		/// <summary>
		/// While recording, the frame joins the trail and the trail is shown instead of the frame.
		/// </summary>
		private void CameraLiveviewImageOnMessageRecieved(object sender, MessageBusEventArgs<CameraLiveviewImageArgs> messageBusEventArgs)
		{
			if (!Enabled)
			{
				return;
			}
			var bytes = messageBusEventArgs.Message.Bytes;
			if (bytes == null)
			{
				return;
			}
			try
			{
				var frame = new Bitmap(new MemoryStream(bytes));
				Bitmap shown;
				lock (_stackLocker)
				{
					if (_isRecording)
					{
						var previous = _stack;
						// The first frame is the trail as it is; StackDrift hands it back.
						_stack = ImageHelper.StackDrift(previous, frame);
						if (previous != null)
						{
							DisposeWithTag(previous);
							frame.Dispose();
						}
						shown = new Bitmap(_stack);
					}
					else
					{
						shown = frame;
					}
				}
				DrawReticle(shown);
				ControlHelper.DoInUiThread(this, () =>
					{
						var old = pictureBoxPlus1.Image;
						pictureBoxPlus1.Image = shown;
						DisposeWithTag(old);
					});
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
		}

		private static void DrawReticle(Bitmap bitmap)
		{
			if (Features.HasAccess(Feature.DriftAlignComplexReticle))
			{
				ImageHelper.DrawBoxGrid(bitmap);
			}
			else
			{
				ImageHelper.DrawTargetCrosshairCircle(bitmap, false, SkinContext.CurrentSkin.Canvas.ForeColor);
			}
		}

		/// <summary>
		/// The drawing and stacking helpers keep a copy of the image in its Tag.
		/// </summary>
		private static void DisposeWithTag(Image image)
		{
			if (image == null)
			{
				return;
			}
			var tag = image.Tag as Image;
			if (tag != null)
			{
				tag.Dispose();
			}
			image.Dispose();
		}

		#endregion

		#region Drift recording

		private void BtnRecordMouseClick(object sender, MouseEventArgs e)
		{
			StartRecording((int) spinDuration.Value);
		}

		/// <summary>
		/// The recording runs on a thread of its own; a second start while one runs is ignored.
		/// </summary>
		internal void StartRecording(int seconds)
		{
			lock (_stackLocker)
			{
				if (_isRecording)
				{
					return;
				}
				_isRecording = true;
				_stack = null;
			}
			EnableSettings(false);
			_abort = false;
			MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(false));
			MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.DriftAlignBusyRecording));
			new Thread(() => Record(seconds)) { Name = "DriftAlignMode", IsBackground = true }.Start();
		}

		/// <summary>
		/// The seconds count from the start, whatever number of frames arrives meanwhile; a
		/// recording that got no frame saves nothing.
		/// </summary>
		private void Record(int seconds)
		{
			var start = DateTime.Now;
			Bitmap stack = null;
			try
			{
				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs { Title = SystemText.Button_DriftAlignMode, TitleMini = "", Text = "", TimeSpan = "" });
				while (!_abort && DateTime.Now.Subtract(start).TotalSeconds < seconds)
				{
					MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs { TimeSpan = (seconds - DateTime.Now.Subtract(start).TotalSeconds).ToString("0") });
					Thread.Sleep(250);
				}

				lock (_stackLocker)
				{
					_isRecording = false;
					stack = _stack;
					_stack = null;
				}
				if (_abort || stack == null)
				{
					return;
				}

				var file = Path.Combine(CaptureImageDownloadFolder.Value, FileHelper.FileNameDRIFT(start, seconds));
				stack.Save(file, ImageFormat.Jpeg);
				Logger.LogUI(SystemText.Format_Downloaded.SafeFormat(Path.GetFileName(file)));
			}
			catch (Exception ex)
			{
				Logger.LogUI(ex.Message);
				Logger.LogError(ex);
			}
			finally
			{
				lock (_stackLocker)
				{
					_isRecording = false;
				}
				DisposeWithTag(stack);
				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs { Text = "", TimeSpan = "" });
				MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.DriftAlignMode));
				ControlHelper.DoInUiThread(this, () => EnableSettings(true));
			}
		}

		private void EnableSettings(bool enabled)
		{
			tableSettings.Enabled = enabled;
			btnRecord.Enabled = enabled;
		}

		private void AbortChangedOnMessageRecieved(object sender, MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs)
		{
			_abort = messageBusEventArgs.Message.Abort;
		}

		#endregion
	}
}
