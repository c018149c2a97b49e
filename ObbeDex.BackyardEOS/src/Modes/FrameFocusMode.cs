/*
 * Frame & Focus mode: live view, lens focus, snaps and focus metrics. MainForm docks the panel to
 * show it and parks it undocked; docking starts live view (or resumes its frames when another mode
 * kept it alive), and parking with KeepLiveviewAlive false turns it off. Each CameraLiveviewImageArgs
 * frame is measured by the chosen focus metric plug-in (FWHM, HFD or Stdev, by registered name) on
 * the area around the zoom box, the running average over LiveviewFocusMetricAverage frames goes out
 * as LiveviewFocusMetricChangedArgs, the Bahtinov aid (StarHD settings) is applied where the edition
 * allows it, and the frame is shown with the 5x zoom box drawn on it. The buttons drive the lens,
 * switch the 5x zoom at the box position, take a snap and run the autofocus measurement at the box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Aforge;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Extensions;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.ProviderInterfaces;
using ObbeDex.Common.Security;
using ObbeDex.Common.Skins;
using ObbeDex.Controls;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.Imaging;
using StructureMap;

namespace ObbeDex.BackyardEOS.Modes
{
	public partial class FrameFocusMode : UserControl, IModeWithLiveview
	{
		#region Fields

		/// <summary>
		/// Registered names of the focus metric plug-ins are this prefix plus the metric name.
		/// </summary>
		private const string FocusMetricPrefix = "ObbeDex.IFocusMetric.";

		/// <summary>
		/// Area measured around the zoom box centre, the size the autofocus measurement uses.
		/// </summary>
		private static readonly Size FocusMetricArea = new Size(64, 64);

		private volatile bool _isLiveview;
		private volatile bool _isActive;
		private volatile bool _isZoom5X;
		private volatile bool _isZoomPositionLocked;
		private bool _keepLiveviewAlive;
		private int _frameInProgress;

		/// <summary>
		/// Zoom box centre in live-view frame pixels; empty means the frame centre.
		/// </summary>
		private Point _zoomPosition;
		private Size _frameSize;

		private volatile string _focusMetricName = "FWHM";
		private string _averagedFocusMetricName;
		private readonly List<double> _focusMetricValues = new List<double>();

		private volatile StarHdSettings _starHd;
		private readonly List<Bitmap> _stackedFrames = new List<Bitmap>();

		private string _cameraName = "";
		private string _tv = "";
		private string _av = "";
		private string _iso = "";

		#endregion

		#region Constructor

		public FrameFocusMode()
		{
			InitializeComponent();

			btnHfd.Enabled = Features.HasAccess(Feature.FocusHalfFluxDiameter);
			starHdControl.Visible = Features.HasAccess(Feature.FocusBahtinovAide);
			CheckFocusMetricButton();
			EnableLiveviewButtons();

			MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved += CameraLiveviewImageOnMessageRecieved;
			MessageBus<LiveviewFocusMetricChangedArgs>.Instance.MessageRecieved += LiveviewFocusMetricChangedOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += CameraPropertyChangedOnMessageRecieved;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Width of the controls column on the right, set by MainForm.
		/// </summary>
		public int WidthControls
		{
			get { return tableLayoutPanelControls.Width; }
			set { tableLayoutPanelControls.Width = value; }
		}

		/// <summary>
		/// MainForm sets this when it parks the panel: false turns live view off, true leaves it
		/// running for the mode that comes next.
		/// </summary>
		public bool KeepLiveviewAlive
		{
			get { return _keepLiveviewAlive; }
			set
			{
				_keepLiveviewAlive = value;
				if (!value) LiveviewStop();
			}
		}

		#endregion

		#region Activation

		/// <summary>
		/// MainForm docks the panel to show it and undocks it to park it.
		/// </summary>
		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged(e);
			_isActive = Dock != DockStyle.None;
			if (!_isActive) return;

			// The properties sent at connect time may have come before this panel existed.
			if (string.IsNullOrEmpty(_iso))
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.FlushLimboDownloads));

			if (_isLiveview)
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewImageResume));
			else
				LiveviewStart();
		}

		#endregion

		#region Live view

		private void LiveviewStart()
		{
			_isLiveview = true;
			EnableLiveviewButtons();
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewOn));
		}

		private void LiveviewStop()
		{
			if (!_isLiveview) return;
			_isLiveview = false;
			_isZoom5X = false;
			ControlHelper.DoInUiThread(this, EnableLiveviewButtons);
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewOff));
		}

		/// <summary>
		/// Zoom and autofocus need live view; a disabled ButtonPlus also drops its check.
		/// </summary>
		private void EnableLiveviewButtons()
		{
			btnLiveview.IsChecked = _isLiveview;
			btnZoom5X.Enabled = _isLiveview;
			btnAutoFocus.Enabled = _isLiveview;
		}

		private void BtnLiveviewMouseClick(object sender, MouseEventArgs e)
		{
			if (btnLiveview.IsChecked)
				LiveviewStart();
			else
				LiveviewStop();
		}

		/// <summary>
		/// Runs on the camera's push thread, which only hands the frame to the screen thread and
		/// never waits for it. Frames arriving before the previous one is on screen are dropped.
		/// </summary>
		private void CameraLiveviewImageOnMessageRecieved(object sender, MessageBusEventArgs<CameraLiveviewImageArgs> messageBusEventArgs)
		{
			if (!_isLiveview || !_isActive || !IsHandleCreated) return;
			if (Interlocked.CompareExchange(ref _frameInProgress, 1, 0) != 0) return;
			var handedOver = false;
			try
			{
				Bitmap frame;
				using (var stream = new MemoryStream(messageBusEventArgs.Message.Bytes))
				using (var decoded = new Bitmap(stream))
				{
					frame = new Bitmap(decoded);
				}
				_frameSize = frame.Size;

				MeasureFocus(frame);
				frame = Enhance(frame);
				if (!_isZoom5X)
					ImageHelper.DrawZoom5XCrosshair(frame, _zoomPosition, SkinContext.CurrentSkin.Canvas.ForeColor, _isZoomPositionLocked);

				BeginInvoke((Action)(() =>
					{
						try
						{
							ShowFrame(frame);
						}
						finally
						{
							Interlocked.Exchange(ref _frameInProgress, 0);
						}
					}));
				handedOver = true;
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
			finally
			{
				if (!handedOver) Interlocked.Exchange(ref _frameInProgress, 0);
			}
		}

		private void ShowFrame(Bitmap frame)
		{
			var previous = pictureBoxLiveview.Image;
			pictureBoxLiveview.Image = frame;
			DisposeFrame(previous);
		}

		/// <summary>
		/// The zoom box drawing keeps a clean copy of the frame in Tag.
		/// </summary>
		private static void DisposeFrame(Image frame)
		{
			if (frame == null) return;
			var clean = frame.Tag as Image;
			if (clean != null) clean.Dispose();
			frame.Dispose();
		}

		#endregion

		#region Zoom and lens

		/// <summary>
		/// At fit the zoom box follows the mouse until a double click locks it.
		/// </summary>
		private void PictureBoxLiveviewMouseMove(object sender, MouseEventArgs e)
		{
			if (_isZoom5X || _isZoomPositionLocked || pictureBoxLiveview.Image == null) return;
			_zoomPosition = ImageHelper.GetMouseCoordinates(pictureBoxLiveview, e.Location);
		}

		private void PictureBoxLiveviewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (_isZoom5X) return;
			_isZoomPositionLocked = !_isZoomPositionLocked;
		}

		/// <summary>
		/// The camera takes the position on the fit-size frame first, then the zoom factor.
		/// </summary>
		private void BtnZoom5XMouseClick(object sender, MouseEventArgs e)
		{
			_isZoom5X = btnZoom5X.IsChecked;
			if (_isZoom5X)
				MessageBus<CameraPropertySetArgs>.Instance.SendMessage(this, new CameraPropertySetArgs(CameraPropertyEnum.LiveviewZoomMousePosition, _zoomPosition.ToString()));
			MessageBus<CameraPropertySetArgs>.Instance.SendMessage(this, new CameraPropertySetArgs(CameraPropertyEnum.LiveviewZoom, _isZoom5X.ToString()));
		}

		/// <summary>
		/// Each lens button carries its step in Tag: 1 to 3 towards near, -1 to -3 towards far.
		/// </summary>
		private void BtnLensMouseClick(object sender, MouseEventArgs e)
		{
			var step = (int)((Control)sender).Tag;
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LensDriveToFocus, step.ToString(CultureInfo.InvariantCulture)));
		}

		#endregion

		#region Focus metric

		private void BtnFocusMetricMouseClick(object sender, MouseEventArgs e)
		{
			var button = (ButtonPlus)sender;
			_focusMetricName = button.IsChecked ? (string)button.Tag : null;
			CheckFocusMetricButton();
			if (_focusMetricName == null) labelFocusMetric.Text = "";
		}

		private void CheckFocusMetricButton()
		{
			foreach (var button in new[] { btnFwhm, btnHfd, btnStdev })
				button.IsChecked = Equals(button.Tag, _focusMetricName);
		}

		/// <summary>
		/// Measures the area around the zoom box (the frame centre at 5x) and sends the average of
		/// the last LiveviewFocusMetricAverage values; a frame the plug-in cannot measure is skipped.
		/// </summary>
		private void MeasureFocus(Bitmap frame)
		{
			var name = _focusMetricName;
			if (name == null) return;

			double value;
			try
			{
				var center = _isZoom5X || _zoomPosition.IsEmpty ? frame.Size.Center() : _zoomPosition;
				using (var area = frame.Crop(FocusMetricArea, center, 1))
				using (var metric = ObjectFactory.GetNamedInstance<IFocusMetricProvider>(FocusMetricPrefix + name))
				{
					metric.SetImage(area);
					value = metric.FocusMetric;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
				return;
			}
			if (double.IsNaN(value) || double.IsInfinity(value)) return;

			if (name != _averagedFocusMetricName)
			{
				_focusMetricValues.Clear();
				_averagedFocusMetricName = name;
			}
			_focusMetricValues.Add(value);
			while (_focusMetricValues.Count > Math.Max(1, LiveviewFocusMetricAverage.Value))
				_focusMetricValues.RemoveAt(0);

			var sum = 0d;
			foreach (var measured in _focusMetricValues) sum += measured;
			MessageBus<LiveviewFocusMetricChangedArgs>.Instance.SendMessage(this, new LiveviewFocusMetricChangedArgs(name, sum / _focusMetricValues.Count));
		}

		private void LiveviewFocusMetricChangedOnMessageRecieved(object sender, MessageBusEventArgs<LiveviewFocusMetricChangedArgs> messageBusEventArgs)
		{
			// Sent from the push thread, which must not wait for the screen.
			var message = messageBusEventArgs.Message;
			if (!IsHandleCreated) return;
			BeginInvoke((Action)(() =>
				{
					if (message.Name == _focusMetricName)
						labelFocusMetric.Text = string.Format("{0} {1:0.00}", message.Name, message.FocusMetricValue);
				}));
		}

		#endregion

		#region Bahtinov aid

		/// <summary>
		/// The StarHD settings as read on the screen thread, for the push thread to apply.
		/// </summary>
		private sealed class StarHdSettings
		{
			public int StackCount, Brightness, Contrast, Gamma;
			public bool IsEdge1, IsEdge2, IsLogarithm, IsInvert;
		}

		private void StarHdControlStarHdValueChanged(object sender, StarHdControl.StarHdValueEventArgs e)
		{
			_starHd = new StarHdSettings
				{
					StackCount = starHdControl.StackCount,
					Brightness = starHdControl.Brightness,
					Contrast = starHdControl.Contrast,
					Gamma = starHdControl.Gamma,
					IsEdge1 = starHdControl.IsEdge1,
					IsEdge2 = starHdControl.IsEdge2,
					IsLogarithm = starHdControl.IsLogarihtm,
					IsInvert = starHdControl.IsInvert
				};
		}

		/// <summary>
		/// Stacks the last frames, then gamma, edges and the StarHD levels, in that order.
		/// </summary>
		private Bitmap Enhance(Bitmap frame)
		{
			var settings = _starHd;
			if (settings == null) return frame;

			_stackedFrames.Add(new Bitmap(frame));
			while (_stackedFrames.Count > settings.StackCount)
			{
				_stackedFrames[0].Dispose();
				_stackedFrames.RemoveAt(0);
			}
			if (_stackedFrames.Count > 1)
			{
				var stacked = AforgeWrapper.StackMean(_stackedFrames);
				if (!ReferenceEquals(stacked, _stackedFrames[0])) frame = Replace(frame, stacked);
			}

			if (settings.Gamma > 0) frame = Replace(frame, AforgeWrapper.GammaCorrection(frame, settings.Gamma));
			if (settings.IsEdge1) frame = Replace(frame, AforgeWrapper.EdgeDetector(frame));
			if (settings.IsEdge2) frame = Replace(frame, AforgeWrapper.EdgeSobelDetector(frame));
			ImageHelper.StarHD(frame, settings.IsLogarithm, settings.Contrast, settings.Brightness, settings.IsInvert);
			return frame;
		}

		private static Bitmap Replace(Bitmap current, Bitmap next)
		{
			if (!ReferenceEquals(current, next)) current.Dispose();
			return next;
		}

		#endregion

		#region Snap

		private void CameraPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
		{
			switch (messageBusEventArgs.Message.Property)
			{
				case CameraPropertyEnum.CameraName:
					_cameraName = messageBusEventArgs.Message.NewStringValue;
					break;
				case CameraPropertyEnum.Tv:
					_tv = messageBusEventArgs.Message.NewStringValue;
					break;
				case CameraPropertyEnum.Av:
					_av = messageBusEventArgs.Message.NewStringValue;
					break;
				case CameraPropertyEnum.Iso:
					_iso = messageBusEventArgs.Message.NewStringValue;
					break;
			}
		}

		/// <summary>
		/// A snap is taken with the camera's current exposure settings.
		/// </summary>
		private void BtnSnapMouseClick(object sender, MouseEventArgs e)
		{
			btnSnap.Enabled = false;
			labelStatus.Text = "";
			MessageBus<CameraTakePictureArgs>.Instance.SendMessage(this, new CameraTakePictureArgs(
				new PictureArgs(ImageSourceEnum.Snap, _av, _tv, _iso, progresstext: btnSnap.Text), SnapTaken));
		}

		/// <summary>
		/// With LiveviewSaveSnap the snap goes through the download queue (renamed SNAP_..., tagged,
		/// moved to the capture folder); otherwise it is only shown. The last call, with resume set,
		/// gives the live-view frames back.
		/// </summary>
		private void SnapTaken(string raw = "", string jpg = "", Exception exception = null, bool resume = false, int bulbseconds = -1)
		{
			if (resume)
			{
				if (_isLiveview)
					MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewImageResume));
				ControlHelper.DoInUiThread(this, () => btnSnap.Enabled = true);
				return;
			}
			if (exception != null)
			{
				ShowError(exception);
				return;
			}

			if (LiveviewSaveSnap.Value)
			{
				MessageBus<CameraImageDownloadProcessorArgs>.Instance.SendMessage(this, new CameraImageDownloadProcessorArgs(ImageSourceEnum.Snap, raw, jpg, false, new List<KeyValuePair<FileNamePropertyEnum, string>>
					{
						new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.CameraName, _cameraName),
						new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.FrameType, "SNAP"),
						new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Tv, _tv),
						new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Av, _av),
						new KeyValuePair<FileNamePropertyEnum, string>(FileNamePropertyEnum.Iso, _iso)
					}));
				return;
			}

			var shown = File.Exists(jpg) ? jpg : raw;
			try
			{
				using (var bitmap = Common.ImageLoader.ImageLoader.Load(shown))
				{
					MessageBus<ImageDisplayImageArgs>.Instance.SendMessage(this, new ImageDisplayImageArgs(ImageSourceEnum.Snap, bitmap, Path.GetFileName(shown), null, shown));
				}
			}
			catch (Exception ex)
			{
				ShowError(ex);
			}
		}

		#endregion

		#region Autofocus

		/// <summary>
		/// Maestro pulls the frames itself, so pushing is suspended for the run; the main window
		/// shows the busy state meanwhile.
		/// </summary>
		private void BtnAutoFocusMouseClick(object sender, MouseEventArgs e)
		{
			btnAutoFocus.Enabled = false;
			labelStatus.Text = "";
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewImageSuspend));
			MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.FrameFocusning));
			var point = _zoomPosition.IsEmpty ? _frameSize.Center() : _zoomPosition;
			MessageBus<AutoFocusPerformActionArgs>.Instance.SendMessage(this, new AutoFocusPerformActionArgs(AutoFocusActionEnum.Liveview, point, AutoFocusCompleted));
		}

		private void AutoFocusCompleted(Exception exception = null)
		{
			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.LiveviewImageResume));
			MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(this, new ApplicationStateSetArgs(ApplicationStateEnum.FrameFocusMode));
			ControlHelper.DoInUiThread(this, EnableLiveviewButtons);
			if (exception != null) ShowError(exception);
		}

		#endregion

		private void ShowError(Exception exception)
		{
			SoundHelper.PlayError();
			Logger.LogUI(exception.Message);
			Logger.LogError(exception);
			ControlHelper.DoInUiThread(this, () => labelStatus.Text = exception.Message);
		}

		protected override void Dispose(bool disposing)
		{
			MessageBus<CameraLiveviewImageArgs>.Instance.MessageRecieved -= CameraLiveviewImageOnMessageRecieved;
			MessageBus<LiveviewFocusMetricChangedArgs>.Instance.MessageRecieved -= LiveviewFocusMetricChangedOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= CameraPropertyChangedOnMessageRecieved;
			if (disposing)
			{
				var image = pictureBoxLiveview.Image;
				pictureBoxLiveview.Image = null;
				DisposeFrame(image);
				foreach (var stacked in _stackedFrames) stacked.Dispose();
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
