/*
 * Capture mode: runs a capture plan from the plan editor to images in the destination folder.
 * The start button expands the editor's session items into one PictureArgs per frame. An empty
 * plan is refused with the plan-empty message; otherwise the camera first gets the whole plan with
 * ValidatePlan, and an abort it broadcasts refuses the plan. Each frame then goes to the camera as
 * CameraTakePictureArgs; the downloaded files are handed to the download queue with the file-name
 * properties of the frame, and the queue renames, tags and moves them and sends them back here
 * for display and the thumbnail strip. Between frames the guider dithers (Maestro decides whether
 * it is on and due) and the exposure row's pause runs; the plan's delay runs before the first
 * frame. An abort (AbortChangedArgs) stops the plan after the frame in progress. A remote request
 * (StartCapture) runs one frame the same way and answers its callback with the final file paths.
 * While a plan runs the main window is in the Capturing state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Aforge;
using ObbeDex.Common.Exceptions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using ObbeDex.Controls;
using ObbeDex.Controls.Capture;
using ObbeDex.Controls.Histogram;
using ObbeDex.Controls.Imaging;
using ObbeDex.Controls.Thumbnail;
using ObbeDex.Orchestrator;

namespace ObbeDex.BackyardEOS.Modes
{
	public partial class CaptureMode : UserControl
	{
		#region Fields

		/// <summary>
		/// Set by every AbortChangedArgs, cleared when a plan starts.
		/// </summary>
		private volatile bool _abort;
		private volatile bool _isCapturing;

		/// <summary>
		/// Plan fields as last reported by the editor's FieldChanged; a remote request takes its
		/// frame type, target and filter from here.
		/// </summary>
		private string _frameType = FileHelper.FrameTypeSingular(FrameTypeEnum.Lights);
		private string _targetName = string.Empty;
		private string _filter = string.Empty;

		/// <summary>
		/// Latest camera, mount and focuser values for the file-name template and the EXIF tags.
		/// </summary>
		private string _cameraName = string.Empty;
		private string _sensorTemperature = string.Empty;
		private readonly Dictionary<TelescopePropertyEnum, string> _telescope = new Dictionary<TelescopePropertyEnum, string>();
		private readonly Dictionary<FocuserPropertyEnum, string> _focuser = new Dictionary<FocuserPropertyEnum, string>();

		#endregion

		public CaptureMode()
		{
			InitializeComponent();
			btnStart.Text = SystemText.Title_ImageCapture;
			btnStart.Tooltip = SystemText.Button_ImagingMode_TipText;
			btnStart.TooltipTitle = SystemText.Title_ImageCapture;
			iconHistogram.Tooltip = SystemText.Title_Histogram;
			iconContrast.Tooltip = SystemText.Label_Contrast;
			iconStarHd.Tooltip = SystemText.Label_StarHD;
			iconPresentation.Tooltip = SystemText.Label_BigDisplay;
			imageZoomControl1.PictureBoxPlus = pictureBoxPlus1;
			ApplySkin(SkinContext.CurrentSkin);

			MessageBus<AbortChangedArgs>.Instance.MessageRecieved += AbortChangedOnMessageRecieved;
			MessageBus<ImageDisplayImageArgs>.Instance.MessageRecieved += ImageDisplayImageOnMessageRecieved;
			MessageBus<ThumbnailClickedArgs>.Instance.MessageRecieved += ThumbnailClickedOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += CameraPropertyChangedOnMessageRecieved;
			MessageBus<TelescopePropertyChangedArgs>.Instance.MessageRecieved += TelescopePropertyChangedOnMessageRecieved;
			MessageBus<FocuserPropertyChangedArgs>.Instance.MessageRecieved += FocuserPropertyChangedOnMessageRecieved;
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedOnMessageRecieved;
		}

		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls
		{
			get { return panelControls.Width; }
			set { panelControls.Width = value; }
		}

		private void UnsubscribeMessages()
		{
			MessageBus<AbortChangedArgs>.Instance.MessageRecieved -= AbortChangedOnMessageRecieved;
			MessageBus<ImageDisplayImageArgs>.Instance.MessageRecieved -= ImageDisplayImageOnMessageRecieved;
			MessageBus<ThumbnailClickedArgs>.Instance.MessageRecieved -= ThumbnailClickedOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= CameraPropertyChangedOnMessageRecieved;
			MessageBus<TelescopePropertyChangedArgs>.Instance.MessageRecieved -= TelescopePropertyChangedOnMessageRecieved;
			MessageBus<FocuserPropertyChangedArgs>.Instance.MessageRecieved -= FocuserPropertyChangedOnMessageRecieved;
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedOnMessageRecieved;
		}

		#region Capture

		/// <summary>
		/// One exposure of the session: what the camera gets, the row's pause after it, and the
		/// plan fields the file name is built from.
		/// </summary>
		private class CaptureFrame
		{
			internal PictureArgs PictureArgs;
			internal int Pause;
			internal string FrameType;
			internal string TargetName;
			internal string Filter;
		}

		private void BtnStartMouseClick(object sender, MouseEventArgs e)
		{
			if (_isCapturing)
			{
				return;
			}

			var items = planItemDslrCapture1.ImageSessionItems;
			var saveto = planItemDslrCapture1.SaveTo;
			var cable = planItemDslrCapture1.Cable;
			var total = items.Sum(item => Math.Max(0, item.Exposures));
			var frames = new List<CaptureFrame>();
			foreach (var item in items)
			{
				for (var exposure = 0; exposure < item.Exposures; exposure++)
				{
					var frametype = FileHelper.FrameTypeSingular(item.Plan.FrameType);
					var isbulb = item.Shutter.Equals(Reserved.RESERVED_BULB, StringComparison.InvariantCultureIgnoreCase);
					frames.Add(new CaptureFrame
						{
							PictureArgs = new PictureArgs(ImageSourceEnum.Capture, item.Fstop, isbulb ? Reserved.RESERVED_BULB : item.Shutter, item.Iso,
							                              item.Plan.MirrorLock, isbulb ? item.BulbDuration : 0f,
							                              string.Format("{0} {1} / {2}", frametype, frames.Count + 1, total), saveto, cable),
							Pause = item.Pause,
							FrameType = frametype,
							TargetName = item.Plan.TargetName,
							Filter = item.Plan.Filter
						});
				}
			}
			var delay = items.Count > 0 ? items[0].Plan.Delay : 0;

			Start(() => RunPlan(frames, delay, null));
		}

		/// <summary>
		/// Runs one remote request and answers its callback with the file paths.
		/// </summary>
		public void StartCapture(ApiTakePictureArgs args)
		{
			if (_isCapturing)
			{
				args.InvokeCallback("", "", new ApiCameraBusyException());
				return;
			}

			var frame = new CaptureFrame
				{
					PictureArgs = args.PictureArgs,
					FrameType = _frameType,
					TargetName = _targetName,
					Filter = _filter
				};
			Start(() => RunPlan(new List<CaptureFrame> { frame }, 0, args));
		}

		private void Start(Action run)
		{
			_isCapturing = true;
			ControlHelper.DoInUiThread(this, () =>
				{
					btnStart.Enabled = false;
					planItemDslrCapture1.Enabled = false;
				});
			new Thread(() =>
				{
					try
					{
						run();
					}
					catch (Exception ex)
					{
						Logger.LogUI(ex.Message);
						Logger.LogError(ex);
					}
					finally
					{
						Idle();
					}
				}) { Name = "CaptureMode", IsBackground = true }.Start();
		}

		private void Idle()
		{
			_isCapturing = false;
			ControlHelper.DoInUiThread(this, () =>
				{
					btnStart.Enabled = true;
					planItemDslrCapture1.Enabled = true;
				});
		}

		/// <summary>
		/// Refuses an empty plan and one the camera cannot run; otherwise the main window is busy
		/// (Capturing) while the frames run, and idle again, with the panel ready, when they end.
		/// </summary>
		private void RunPlan(List<CaptureFrame> frames, int delay, ApiTakePictureArgs api)
		{
			if (frames.Count == 0)
			{
				Logger.LogUI(new SessionPlanEmptyException().Message);
				return;
			}

			_abort = false;
			MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(false));

			// A camera that cannot run the plan broadcasts an abort while handling the message.
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.ValidatePlan,
				Serializer<IEnumerable<PictureArgs>>.Execute(frames.Select(frame => frame.PictureArgs).ToList())));
			if (_abort)
			{
				var invalid = new SessionPlanInvalid();
				Logger.LogUI(invalid.Message);
				if (api != null) api.InvokeCallback("", "", invalid);
				return;
			}

			MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.Capturing));
			try
			{
				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs { Title = SystemText.Title_ImageCapture, TitleMini = "", Text = "", TimeSpan = "" });
				if (RunFrames(frames, delay, api) && api == null)
				{
					SoundHelper.PlaySessionComplete();
				}
			}
			finally
			{
				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs { Text = "", TimeSpan = "" });
				Idle();
				MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.None));
			}
		}

		/// <summary>
		/// The plan's delay, then each frame with dithering and the row's pause between frames.
		/// True when every frame ran. With api set, the one frame answers the remote caller: the
		/// final paths from the download queue, or the exception that stopped it.
		/// </summary>
		private bool RunFrames(List<CaptureFrame> frames, int delay, ApiTakePictureArgs api)
		{
			Pause.Execute(delay, SystemText.Label_Delay);
			for (var i = 0; i < frames.Count; i++)
			{
				if (_abort)
				{
					if (api != null) api.InvokeCallback("", "", new ApiCameraCaptureException());
					return false;
				}
				MessageBus<ProgressChangedArgs>.Instance.SendMessage(this, new ProgressChangedArgs { TitleMini = string.Format("{0} / {1}", i + 1, frames.Count) });

				Exception error;
				if (!TakePicture(frames[i], api, out error))
				{
					if (api != null) api.InvokeCallback("", "", new ApiCameraCaptureException(error));
					if (error != null) Logger.LogUI(error.Message);
					return false;
				}

				if (i == frames.Count - 1 || _abort)
				{
					continue;
				}
				MessageBus<DitherPerformActionArgs>.Instance.SendMessage(this, new DitherPerformActionArgs(DitherActionEnum.Dither, "", ex =>
					{
						if (ex != null) Logger.LogUI(ex.Message);
					}));
				if (!_abort)
				{
					Pause.Execute(frames[i].Pause);
				}
			}
			return !_abort;
		}

		/// <summary>
		/// Takes one frame and waits for the camera's last callback. The files it reports go to
		/// the download queue (also after an abort, which still leaves a file); false when the
		/// camera reported an error or no file.
		/// </summary>
		private bool TakePicture(CaptureFrame frame, ApiTakePictureArgs api, out Exception error)
		{
			var done = new ManualResetEvent(false);
			Exception cameraerror = null;
			var queued = false;

			MessageBus<CameraTakePictureArgs>.Instance.SendMessage(this, new CameraTakePictureArgs(frame.PictureArgs,
				(raw, jpg, exception, completed, bulbseconds) =>
				{
					if (completed)
					{
						done.Set();
						return;
					}
					if (exception != null)
					{
						cameraerror = exception;
						return;
					}
					if (string.IsNullOrEmpty(raw) && string.IsNullOrEmpty(jpg))
					{
						return;
					}

					queued = true;
					MessageBus<CameraImageDownloadProcessorArgs>.Instance.SendMessage(this, new CameraImageDownloadProcessorArgs(
						ImageSourceEnum.Capture, raw, jpg, false, FileNameProperties(frame, bulbseconds),
						api == null ? (CameraImageDownloadProcessorArgs.SychronousCallback)null : (r, j, ex) => api.InvokeCallback(r, j, ex)));
				}));
			done.WaitOne();

			error = cameraerror;
			return cameraerror == null && queued;
		}

		/// <summary>
		/// The values the file-name template and the EXIF tags are filled from. A bulb cut short
		/// reports its actual seconds, which replace the planned duration.
		/// </summary>
		private List<KeyValuePair<FileNamePropertyEnum, string>> FileNameProperties(CaptureFrame frame, int bulbseconds)
		{
			var picture = frame.PictureArgs;
			var duration = picture.IsBulb && bulbseconds >= 0 ? bulbseconds : picture.BulbDurationSeconds;
			var properties = new Dictionary<FileNamePropertyEnum, string>
				{
					{ FileNamePropertyEnum.CameraName, _cameraName },
					{ FileNamePropertyEnum.FrameType, frame.FrameType },
					{ FileNamePropertyEnum.Target, frame.TargetName },
					{ FileNamePropertyEnum.GearProfile, frame.Filter },
					{ FileNamePropertyEnum.Filter, frame.Filter },
					{ FileNamePropertyEnum.BulbDuration, duration.ToString(CultureInfo.InvariantCulture) },
					{ FileNamePropertyEnum.Tv, picture.IsBulb ? Reserved.RESERVED_BULB : picture.Tv },
					{ FileNamePropertyEnum.Av, picture.Av },
					{ FileNamePropertyEnum.Iso, picture.Iso },
					{ FileNamePropertyEnum.Sensor, _sensorTemperature },
					{ FileNamePropertyEnum.WeatherTemperature, WeatherHelper.CurrentConditions.TemperatureString },
					{ FileNamePropertyEnum.WeatherHumitidy, WeatherHelper.CurrentConditions.HumidityString },
					{ FileNamePropertyEnum.WeatherDewpoint, WeatherHelper.CurrentConditions.DewPointString },
					{ FileNamePropertyEnum.TelescopeRa, Value(_telescope, TelescopePropertyEnum.RightAscension) },
					{ FileNamePropertyEnum.TelescopeDec, Value(_telescope, TelescopePropertyEnum.Declination) },
					{ FileNamePropertyEnum.TelescopeAlt, Value(_telescope, TelescopePropertyEnum.Altitude) },
					{ FileNamePropertyEnum.TelescopeAz, Value(_telescope, TelescopePropertyEnum.Azimuth) },
					{ FileNamePropertyEnum.FocuserPosition, Value(_focuser, FocuserPropertyEnum.Position) },
					{ FileNamePropertyEnum.FocuserTemperature, Value(_focuser, FocuserPropertyEnum.Temperature) }
				};
			return properties.Select(p => new KeyValuePair<FileNamePropertyEnum, string>(p.Key, p.Value ?? "")).ToList();
		}

		private static string Value<T>(Dictionary<T, string> values, T key)
		{
			lock (values)
			{
				string value;
				return values.TryGetValue(key, out value) ? value : "";
			}
		}

		private void AbortChangedOnMessageRecieved(object sender, MessageBusEventArgs<AbortChangedArgs> messageBusEventArgs)
		{
			_abort = messageBusEventArgs.Message.Abort;
		}

		/// <summary>
		/// The filter is reported as Gear.
		/// </summary>
		private void PlanItemDslrCaptureFieldChanged(FieldChangedArgs args)
		{
			switch (args.Field)
			{
				case FieldChangedArgs.FieldEnum.FrameType:
					_frameType = FileHelper.FrameTypeSingular(FileHelper.FrameTypeFromString(args.NewValue));
					break;
				case FieldChangedArgs.FieldEnum.TargetName:
					_targetName = args.NewValue;
					break;
				case FieldChangedArgs.FieldEnum.Gear:
					_filter = args.NewValue;
					break;
			}
		}

		private void CameraPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
		{
			var message = messageBusEventArgs.Message;
			var value = message.NewStringValue == null || message.IsNotSupported ? "" : message.NewStringValue;
			switch (message.Property)
			{
				case CameraPropertyEnum.CameraName:
					_cameraName = value;
					break;
				case CameraPropertyEnum.SensorTemperature:
					_sensorTemperature = value;
					break;
			}
		}

		private void TelescopePropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<TelescopePropertyChangedArgs> messageBusEventArgs)
		{
			lock (_telescope)
			{
				_telescope[messageBusEventArgs.Message.Property] = messageBusEventArgs.Message.NewStringValue;
			}
		}

		private void FocuserPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<FocuserPropertyChangedArgs> messageBusEventArgs)
		{
			lock (_focuser)
			{
				_focuser[messageBusEventArgs.Message.Property] = messageBusEventArgs.Message.NewStringValue;
			}
		}

		#endregion

		#region Image display

		/// <summary>
		/// Shows what the download queue processed (snaps and previews belong to Frame &amp;
		/// Focus) and adds it to the thumbnail strip when asked.
		/// </summary>
		private void ImageDisplayImageOnMessageRecieved(object sender, MessageBusEventArgs<ImageDisplayImageArgs> messageBusEventArgs)
		{
			var message = messageBusEventArgs.Message;
			if (message.ImageSource == ImageSourceEnum.Snap || message.ImageSource == ImageSourceEnum.Preview)
			{
				return;
			}

			var bitmap = message.Bitmap;
			if (bitmap == null)
			{
				return;
			}
			ControlHelper.DoInUiThread(this, () =>
				{
					if (message.AddToThumbnailStrip)
					{
						thumbnailStripControl1.AddThumbail(bitmap, message.Fullpath);
					}
					ShowImage(bitmap);
				});
		}

		/// <summary>
		/// A thumbnail of this strip shows its image again, as the file is now named.
		/// </summary>
		private void ThumbnailClickedOnMessageRecieved(object sender, MessageBusEventArgs<ThumbnailClickedArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, () =>
				{
					if (!thumbnailStripControl1.GetAllChildControls(typeof(ThumbnailControl)).Contains<object>(sender))
					{
						return;
					}
					try
					{
						ShowImage(Common.ImageLoader.ImageLoader.Load(messageBusEventArgs.Message.Fullpath));
					}
					catch (Exception ex)
					{
						Logger.LogUI(ex.Message);
						Logger.LogError(ex);
					}
				});
		}

		/// <summary>
		/// The picture box shows the image through the StarHD settings; the original travels in
		/// the shown image's Tag, which the presentation window and the tools read.
		/// </summary>
		private void ShowImage(Bitmap original)
		{
			var old = pictureBoxPlus1.Image;
			pictureBoxPlus1.Image = Render(original);
			if (old != null && !ReferenceEquals(old, pictureBoxPlus1.Image))
			{
				var oldoriginal = old.Tag as Image;
				if (oldoriginal != null && !ReferenceEquals(oldoriginal, original)) oldoriginal.Dispose();
				old.Dispose();
			}
			MessageBus<ImagePresentationSetArgs>.Instance.SendMessage(pictureBoxPlus1, new ImagePresentationSetArgs(pictureBoxPlus1.Image));
		}

		private Bitmap Render(Bitmap original)
		{
			var shown = AforgeWrapper.CloneFormat24bppRgb(original);
			if (iconStarHd.IsChecked)
			{
				ImageHelper.StarHD(shown, starHdControl1.IsLogarihtm, starHdControl1.Contrast, starHdControl1.Brightness, starHdControl1.IsInvert);
				shown = Replace(shown, AforgeWrapper.GammaCorrection(shown, starHdControl1.Gamma));
				if (starHdControl1.IsEdge1) shown = Replace(shown, AforgeWrapper.EdgeDetector(shown));
				if (starHdControl1.IsEdge2) shown = Replace(shown, AforgeWrapper.EdgeSobelDetector(shown));
			}
			shown.Tag = original;
			return shown;
		}

		private static Bitmap Replace(Bitmap old, Bitmap result)
		{
			if (!ReferenceEquals(old, result)) old.Dispose();
			return result;
		}

		private void StarHdControlStarHdValueChanged(object sender, StarHdControl.StarHdValueEventArgs e)
		{
			var original = pictureBoxPlus1.Image == null ? null : pictureBoxPlus1.Image.Tag as Bitmap;
			if (original != null)
			{
				ShowImage(original);
			}
		}

		/// <summary>
		/// Contrast stretch and StarHD share one row under the icons; each shows while its icon is
		/// checked, and a tool switched off no longer changes the image. The contrast tool starts
		/// from its near-identity curve.
		/// </summary>
		private void IconStretchToolsClick(object sender, EventArgs e)
		{
			panelStretch.Visible = iconContrast.IsChecked || iconStarHd.IsChecked;
			contrastStretchControl1.Visible = iconContrast.IsChecked;
			starHdControl1.Visible = iconStarHd.IsChecked;
			if (sender == iconContrast)
			{
				contrastStretchControl1.Reset();
				ContrastStretchControlContrastMouseUp(sender, e);
			}
			if (sender == iconStarHd)
			{
				StarHdControlStarHdValueChanged(sender, null);
			}
		}

		/// <summary>
		/// The control refills one table in place, so the picture box gets a copy each time and
		/// sees a new curve.
		/// </summary>
		private void ContrastStretchControlContrastMouseUp(object sender, EventArgs e)
		{
			pictureBoxPlus1.Curve = iconContrast.IsChecked ? (byte[])contrastStretchControl1.LookUpTable.Clone() : null;
		}

		private void IconHistogramClick(object sender, EventArgs e)
		{
			if (pictureBoxPlus1.Image == null)
			{
				return;
			}
			var histogram = new HistogramViewerWindow(iconHistogram.PointToScreen(new Point(0, iconHistogram.Height)), null);
			histogram.SetPictureBox(pictureBoxPlus1);
			histogram.Show(this);
		}

		/// <summary>
		/// Back in front, this picture box is the one the second-monitor window mirrors.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (Enabled)
			{
				MessageBus<ImagePresentationPictureBoxChangedArgs>.Instance.SendMessage(this, new ImagePresentationPictureBoxChangedArgs(pictureBoxPlus1));
			}
		}

		private void IconPresentationClick(object sender, EventArgs e)
		{
			MessageBus<ImagePresentationPictureBoxChangedArgs>.Instance.SendMessage(this, new ImagePresentationPictureBoxChangedArgs(pictureBoxPlus1));
			MessageBus<ImagePresentationShowChangedArgs>.Instance.SendMessage(this, new ImagePresentationShowChangedArgs(true));
		}

		private void SkinChangedOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, () => ApplySkin(messageBusEventArgs.Message.NewSkin));
		}

		private void ApplySkin(ISkinPlus skin)
		{
			pictureBoxPlus1.BackColor = skin.PictureBox.BackColor;
			pictureBoxPlus1.ForeColor = skin.PictureBox.ForeColor;
			contrastStretchControl1.BackColor = skin.Panel.BackColor;
		}

		#endregion
	}
}
