/*
 * Hosts the main window. A state machine held in FormMode decides which toolbar buttons are
 * enabled or checked and which mode panel fills the content area. Camera, dithering, skin,
 * setting, queue and remote API events arrive over the MessageBus, are marshalled to the UI thread
 * and mostly end by setting FormMode or a button state. Mode panels are created lazily and hidden
 * by parking them off-screen rather than removing them; on disconnect, all panels except the
 * capture panel are disposed. Loading pre-builds the panels behind the splash screen. Closing asks
 * for confirmation when busy or when images are still queued, then saves window settings and
 * releases the camera.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

using ObbeDex.BackyardEOS.Modes;
using ObbeDex.BackyardEOS.Settings;
using ObbeDex.BackyardEOS.SplashScreen;
using ObbeDex.Basics;
using ObbeDex.Basics.Configurations;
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
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.ABase.Forms;
using ObbeDex.Controls.License;
using ObbeDex.Orchestrator;

using Logger = ObbeDex.Basics.Diagnostics.Logger;

namespace ObbeDex.BackyardEOS
{
	public class MainForm : FormPlus
	{
		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanel1;
		private ButtonPlus btnConnect;
		private ButtonPlus btnCapture;
		private ButtonPlus btnFrameFocus;
		private ButtonPlus btnPlanetary;
		private ButtonPlus btnDriftAlign;
		private ObbeDex.Controls.Logging.LogUiControl logUiControl1;
		private TableLayoutPanel tableLayoutPanel2;
		private ButtonPlus btnSettings;
		private ButtonPlus btnNightVision;
		private ButtonPlus btnDither;
		private ButtonPlus buttonPlus3;
		private ObbeDex.WeatherProviders.WeatherCenterControl weatherCenterControl1;
		private ButtonPlus btnAbort;
		private ObbeDex.Controls.Progress.ProgressWheelControl progressWheelControl1;
		private Panel panelProgressContainer;
		private ObbeDex.Controls.Centers.CenterStripControl centerStripControl1;

		/// <summary>
		/// Mode panels, each null until first needed. ActivateMode and the Initialize*Mode methods
		/// create them, and DisposeFormModes resets all but the capture panel to null on
		/// disconnect.
		/// </summary>
		private DisconnectedMode _disconnectedMode;
		private CaptureMode _captureMode;
		private FrameFocusMode _framefocusMode;
		private PlanetaryMode _planetaryMode;
		private DriftAlignMode _driftMode;
		/// <summary>
		/// Backing value of FormMode, read and written only under _applicationstatelocker.
		/// </summary>
		private ApplicationStateEnum _applicationstate;

		/// <summary>
		/// Lays out mode buttons and the log on the left, the center strip in the middle, dither,
		/// night vision and settings over the weather panel on the right, and the progress wheel
		/// above Abort at the far right. Mode buttons and Abort start disabled until FormMode
		/// enables them, and double-clicks go to the same handlers as single clicks. Opacity starts
		/// near zero and OnLoad raises it to 1.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(MainForm));
			tableLayoutPanel1 = new TableLayoutPanel();
			btnConnect = new ButtonPlus();
			logUiControl1 = new ObbeDex.Controls.Logging.LogUiControl();
			btnCapture = new ButtonPlus();
			btnFrameFocus = new ButtonPlus();
			btnPlanetary = new ButtonPlus();
			btnDriftAlign = new ButtonPlus();
			tableLayoutPanel2 = new TableLayoutPanel();
			buttonPlus3 = new ButtonPlus();
			btnSettings = new ButtonPlus();
			btnNightVision = new ButtonPlus();
			btnDither = new ButtonPlus();
			weatherCenterControl1 = new ObbeDex.WeatherProviders.WeatherCenterControl();
			btnAbort = new ButtonPlus();
			progressWheelControl1 = new ObbeDex.Controls.Progress.ProgressWheelControl();
			panelProgressContainer = new Panel();
			centerStripControl1 = new ObbeDex.Controls.Centers.CenterStripControl();
			TopTitleExtendedPanel.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			panelProgressContainer.SuspendLayout();
			SuspendLayout();
			// 
			// TopTitlePanel
			// 
			TopTitlePanel.Dock = DockStyle.Top;
			TopTitlePanel.Location = new Point(7, 7);
			TopTitlePanel.Padding = new Padding(0, 0, 0, 2);
			TopTitlePanel.Size = new Size(1006, 30);
			TopTitlePanel.TabIndex = 1;
			// 
			// TopTitleExtendedPanel
			// 
			TopTitleExtendedPanel.Controls.Add(centerStripControl1);
			TopTitleExtendedPanel.Controls.Add(tableLayoutPanel2);
			TopTitleExtendedPanel.Controls.Add(panelProgressContainer);
			TopTitleExtendedPanel.Controls.Add(tableLayoutPanel1);
			TopTitleExtendedPanel.Dock = DockStyle.Top;
			TopTitleExtendedPanel.Font = new Font("Arial", 8F);
			TopTitleExtendedPanel.Location = new Point(7, 37);
			TopTitleExtendedPanel.Padding = new Padding(4, 0, 0, 5);
			TopTitleExtendedPanel.Size = new Size(1006, 144);
			TopTitleExtendedPanel.TabIndex = 2;
			// 
			// TopContentPanel
			// 
			TopContentPanel.BackColor = Color.FromArgb(0, 0, 0);
			TopContentPanel.Dock = DockStyle.Fill;
			TopContentPanel.Location = new Point(7, 181);
			TopContentPanel.Padding = new Padding(2);
			TopContentPanel.Size = new Size(1006, 287);
			TopContentPanel.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.AutoSize = true;
			tableLayoutPanel1.ColumnCount = 5;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.Controls.Add(btnConnect, 0, 0);
			tableLayoutPanel1.Controls.Add(logUiControl1, 0, 1);
			tableLayoutPanel1.Controls.Add(btnCapture, 1, 0);
			tableLayoutPanel1.Controls.Add(btnFrameFocus, 2, 0);
			tableLayoutPanel1.Controls.Add(btnPlanetary, 3, 0);
			tableLayoutPanel1.Controls.Add(btnDriftAlign, 4, 0);
			tableLayoutPanel1.Dock = DockStyle.Left;
			tableLayoutPanel1.Location = new Point(4, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.Padding = new Padding(0, 5, 0, 0);
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Size = new Size(370, 139);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// btnConnect
			// 
			btnConnect.BackColorMask = Color.Empty;
			btnConnect.BackColorMaskAngle = 70F;
			btnConnect.BorderColor = Color.Red;
			btnConnect.BorderRadius = 0U;
			btnConnect.BorderSize = 1U;
			btnConnect.DoubleBuffered = true;
			btnConnect.Font = new Font("Arial", 8F);
			btnConnect.Image = Properties.Resources.Camera;
			btnConnect.ImageAlign = ContentAlignment.MiddleCenter;
			btnConnect.ImageColorMask = Color.Empty;
			btnConnect.ImagePaddingBottom = 8;
			btnConnect.ImageSize = new Size(64, 54);
			btnConnect.Location = new Point(0, 5);
			btnConnect.Margin = new Padding(0, 0, 2, 0);
			btnConnect.Name = "btnConnect";
			btnConnect.Padding = new Padding(1);
			btnConnect.Size = new Size(72, 82);
			btnConnect.TabIndex = 0;
			btnConnect.Text = "Connect";
			btnConnect.Tooltip = resources.GetString("btnConnect.Tooltip");
			btnConnect.MouseClick += BtnConnectMouseClick;
			btnConnect.MouseDoubleClick += BtnConnectMouseClick;
			// 
			// logUiControl1
			// 
			tableLayoutPanel1.SetColumnSpan(logUiControl1, 5);
			logUiControl1.Dock = DockStyle.Fill;
			logUiControl1.Location = new Point(0, 87);
			logUiControl1.Margin = new Padding(0);
			logUiControl1.Name = "logUiControl1";
			logUiControl1.Size = new Size(370, 52);
			logUiControl1.TabIndex = 3;
			// 
			// btnCapture
			// 
			btnCapture.BackColorMask = Color.Empty;
			btnCapture.BackColorMaskAngle = 70F;
			btnCapture.BorderColor = Color.Red;
			btnCapture.BorderRadius = 0U;
			btnCapture.BorderSize = 1U;
			btnCapture.DoubleBuffered = true;
			btnCapture.Enabled = false;
			btnCapture.Font = new Font("Arial", 8F);
			btnCapture.Image = Properties.Resources.capture;
			btnCapture.ImageAlign = ContentAlignment.MiddleCenter;
			btnCapture.ImageColorMask = Color.Empty;
			btnCapture.ImagePaddingBottom = 12;
			btnCapture.ImageSize = new Size(48, 48);
			btnCapture.Location = new Point(74, 5);
			btnCapture.Margin = new Padding(0, 0, 2, 0);
			btnCapture.Name = "btnCapture";
			btnCapture.Padding = new Padding(1);
			btnCapture.Size = new Size(72, 82);
			btnCapture.TabIndex = 1;
			btnCapture.Text = "Image Capture";
			btnCapture.MouseClick += BtnCaptureMouseClick;
			btnCapture.MouseDoubleClick += BtnCaptureMouseClick;
			// 
			// btnFrameFocus
			// 
			btnFrameFocus.BackColorMask = Color.Empty;
			btnFrameFocus.BackColorMaskAngle = 70F;
			btnFrameFocus.BorderColor = Color.Red;
			btnFrameFocus.BorderRadius = 0U;
			btnFrameFocus.BorderSize = 1U;
			btnFrameFocus.DoubleBuffered = true;
			btnFrameFocus.Enabled = false;
			btnFrameFocus.Font = new Font("Arial", 8F);
			btnFrameFocus.Image = Properties.Resources.Saturn;
			btnFrameFocus.ImageAlign = ContentAlignment.MiddleCenter;
			btnFrameFocus.ImageColorMask = Color.Empty;
			btnFrameFocus.ImagePaddingBottom = 8;
			btnFrameFocus.ImageSize = new Size(56, 56);
			btnFrameFocus.Location = new Point(148, 5);
			btnFrameFocus.Margin = new Padding(0, 0, 2, 0);
			btnFrameFocus.Name = "btnFrameFocus";
			btnFrameFocus.Padding = new Padding(1);
			btnFrameFocus.Size = new Size(72, 82);
			btnFrameFocus.TabIndex = 2;
			btnFrameFocus.Text = "Frame & Focus";
			btnFrameFocus.MouseClick += BtnFrameFocusMouseClick;
			btnFrameFocus.MouseDoubleClick += BtnFrameFocusMouseClick;
			// 
			// btnPlanetary
			// 
			btnPlanetary.BackColorMask = Color.Empty;
			btnPlanetary.BackColorMaskAngle = 70F;
			btnPlanetary.BorderColor = Color.Red;
			btnPlanetary.BorderRadius = 0U;
			btnPlanetary.BorderSize = 1U;
			btnPlanetary.DoubleBuffered = true;
			btnPlanetary.Enabled = false;
			btnPlanetary.Font = new Font("Arial", 8F);
			btnPlanetary.Image = Properties.Resources.Jupiter;
			btnPlanetary.ImageAlign = ContentAlignment.MiddleCenter;
			btnPlanetary.ImageColorMask = Color.Empty;
			btnPlanetary.ImagePaddingBottom = 12;
			btnPlanetary.ImageSize = new Size(48, 48);
			btnPlanetary.Location = new Point(222, 5);
			btnPlanetary.Margin = new Padding(0, 0, 2, 0);
			btnPlanetary.Name = "btnPlanetary";
			btnPlanetary.Padding = new Padding(1);
			btnPlanetary.Size = new Size(72, 82);
			btnPlanetary.TabIndex = 3;
			btnPlanetary.Text = "Planetary";
			btnPlanetary.MouseClick += BtnPlanetaryMouseClick;
			btnPlanetary.MouseDoubleClick += BtnPlanetaryMouseClick;
			// 
			// btnDriftAlign
			// 
			btnDriftAlign.BackColorMask = Color.Empty;
			btnDriftAlign.BackColorMaskAngle = 70F;
			btnDriftAlign.BorderColor = Color.Red;
			btnDriftAlign.BorderRadius = 0U;
			btnDriftAlign.BorderSize = 1U;
			btnDriftAlign.DoubleBuffered = true;
			btnDriftAlign.Enabled = false;
			btnDriftAlign.Font = new Font("Arial", 8F);
			btnDriftAlign.Image = Properties.Resources.DriftAlign;
			btnDriftAlign.ImageAlign = ContentAlignment.MiddleCenter;
			btnDriftAlign.ImageColorMask = Color.Empty;
			btnDriftAlign.ImagePaddingBottom = 12;
			btnDriftAlign.ImageSize = new Size(52, 52);
			btnDriftAlign.Location = new Point(296, 5);
			btnDriftAlign.Margin = new Padding(0, 0, 2, 0);
			btnDriftAlign.Name = "btnDriftAlign";
			btnDriftAlign.Padding = new Padding(1);
			btnDriftAlign.Size = new Size(72, 82);
			btnDriftAlign.TabIndex = 4;
			btnDriftAlign.Text = "Drift Alignment";
			btnDriftAlign.MouseClick += BtnDriftAlignMouseClick;
			btnDriftAlign.MouseDoubleClick += BtnDriftAlignMouseClick;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.AutoSize = true;
			tableLayoutPanel2.ColumnCount = 4;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			tableLayoutPanel2.Controls.Add(buttonPlus3, 3, 0);
			tableLayoutPanel2.Controls.Add(btnSettings, 2, 0);
			tableLayoutPanel2.Controls.Add(btnNightVision, 1, 0);
			tableLayoutPanel2.Controls.Add(btnDither, 0, 0);
			tableLayoutPanel2.Controls.Add(weatherCenterControl1, 0, 1);
			tableLayoutPanel2.Dock = DockStyle.Right;
			tableLayoutPanel2.Location = new Point(656, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.Padding = new Padding(6, 5, 6, 0);
			tableLayoutPanel2.RowCount = 2;
			tableLayoutPanel2.RowStyles.Add(new RowStyle());
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.Size = new Size(264, 139);
			tableLayoutPanel2.TabIndex = 2;
			// 
			// buttonPlus3
			// 
			buttonPlus3.BackColorMask = Color.Empty;
			buttonPlus3.BackColorMaskAngle = 70F;
			buttonPlus3.BorderColor = Color.Red;
			buttonPlus3.BorderRadius = 0U;
			buttonPlus3.BorderSize = 1U;
			buttonPlus3.Dock = DockStyle.Fill;
			buttonPlus3.DoubleBuffered = true;
			buttonPlus3.Enabled = false;
			buttonPlus3.Font = new Font("Arial", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
			buttonPlus3.Image = (Image)resources.GetObject("buttonPlus3.Image");
			buttonPlus3.ImageAlign = ContentAlignment.MiddleCenter;
			buttonPlus3.ImageColorMask = Color.Empty;
			buttonPlus3.ImagePaddingBottom = 8;
			buttonPlus3.ImageSize = new Size(0, 0);
			buttonPlus3.Location = new Point(195, 5);
			buttonPlus3.Margin = new Padding(0, 0, 1, 0);
			buttonPlus3.Name = "buttonPlus3";
			buttonPlus3.Padding = new Padding(1);
			buttonPlus3.Size = new Size(62, 66);
			buttonPlus3.TabIndex = 8;
			buttonPlus3.Text = "";
			buttonPlus3.MouseClick += ButtonPlus3MouseClick;
			// 
			// btnSettings
			// 
			btnSettings.BackColorMask = Color.Empty;
			btnSettings.BackColorMaskAngle = 70F;
			btnSettings.BorderColor = Color.Red;
			btnSettings.BorderRadius = 0U;
			btnSettings.BorderSize = 1U;
			btnSettings.Dock = DockStyle.Fill;
			btnSettings.DoubleBuffered = true;
			btnSettings.Font = new Font("Arial", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnSettings.Image = (Image)resources.GetObject("btnSettings.Image");
			btnSettings.ImageAlign = ContentAlignment.MiddleCenter;
			btnSettings.ImageColorMask = Color.Empty;
			btnSettings.ImagePaddingBottom = 8;
			btnSettings.ImageSize = new Size(48, 48);
			btnSettings.IsCheckable = false;
			btnSettings.Location = new Point(132, 5);
			btnSettings.Margin = new Padding(0, 0, 1, 0);
			btnSettings.Name = "btnSettings";
			btnSettings.Padding = new Padding(1);
			btnSettings.Size = new Size(62, 66);
			btnSettings.TabIndex = 7;
			btnSettings.Text = "Configuration";
			btnSettings.MouseClick += BtnSettingsMouseClick;
			btnSettings.MouseDoubleClick += BtnSettingsMouseClick;
			// 
			// btnNightVision
			// 
			btnNightVision.BackColorMask = Color.Empty;
			btnNightVision.BackColorMaskAngle = 70F;
			btnNightVision.BorderColor = Color.Red;
			btnNightVision.BorderRadius = 0U;
			btnNightVision.BorderSize = 1U;
			btnNightVision.Dock = DockStyle.Fill;
			btnNightVision.DoubleBuffered = true;
			btnNightVision.Font = new Font("Arial", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnNightVision.Image = Properties.Resources.light;
			btnNightVision.ImageAlign = ContentAlignment.MiddleCenter;
			btnNightVision.ImageColorMask = Color.Empty;
			btnNightVision.ImagePaddingBottom = 8;
			btnNightVision.ImageSize = new Size(48, 44);
			btnNightVision.Location = new Point(69, 5);
			btnNightVision.Margin = new Padding(0, 0, 1, 0);
			btnNightVision.Name = "btnNightVision";
			btnNightVision.Padding = new Padding(1);
			btnNightVision.Size = new Size(62, 66);
			btnNightVision.TabIndex = 6;
			btnNightVision.Text = "Night Vision";
			btnNightVision.MouseClick += BtnNightVisionMouseClick;
			btnNightVision.MouseDoubleClick += BtnNightVisionMouseClick;
			// 
			// btnDither
			// 
			btnDither.BackColorMask = Color.Empty;
			btnDither.BackColorMaskAngle = 70F;
			btnDither.BorderColor = Color.Red;
			btnDither.BorderRadius = 0U;
			btnDither.BorderSize = 1U;
			btnDither.Dock = DockStyle.Fill;
			btnDither.DoubleBuffered = true;
			btnDither.Font = new Font("Arial", 7F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnDither.Image = Properties.Resources.PHDbw;
			btnDither.ImageAlign = ContentAlignment.MiddleCenter;
			btnDither.ImageColorMask = Color.Empty;
			btnDither.ImagePaddingBottom = 8;
			btnDither.ImageSize = new Size(42, 42);
			btnDither.Location = new Point(6, 5);
			btnDither.Margin = new Padding(0, 0, 1, 0);
			btnDither.Name = "btnDither";
			btnDither.Padding = new Padding(1);
			btnDither.Size = new Size(62, 66);
			btnDither.TabIndex = 5;
			btnDither.Text = "Dithering";
			btnDither.MouseClick += BtnDitherMouseClick;
			btnDither.MouseDoubleClick += BtnDitherMouseClick;
			// 
			// weatherCenterControl1
			// 
			tableLayoutPanel2.SetColumnSpan(weatherCenterControl1, 4);
			weatherCenterControl1.Dock = DockStyle.Fill;
			weatherCenterControl1.Location = new Point(6, 71);
			weatherCenterControl1.Margin = new Padding(0);
			weatherCenterControl1.Name = "weatherCenterControl1";
			weatherCenterControl1.Padding = new Padding(0, 2, 0, 0);
			weatherCenterControl1.Size = new Size(252, 68);
			weatherCenterControl1.TabIndex = 9;
			// 
			// btnAbort
			// 
			btnAbort.BackColorMask = Color.Empty;
			btnAbort.BackColorMaskAngle = 70F;
			btnAbort.BorderColor = Color.Red;
			btnAbort.BorderRadius = 0U;
			btnAbort.BorderSize = 1U;
			btnAbort.Dock = DockStyle.Bottom;
			btnAbort.DoubleBuffered = true;
			btnAbort.Enabled = false;
			btnAbort.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnAbort.ImageAlign = ContentAlignment.MiddleCenter;
			btnAbort.ImageColorMask = Color.Empty;
			btnAbort.ImagePaddingBottom = 8;
			btnAbort.ImageSize = new Size(48, 48);
			btnAbort.IsCheckable = false;
			btnAbort.Location = new Point(0, 90);
			btnAbort.Margin = new Padding(0);
			btnAbort.Name = "btnAbort";
			btnAbort.Padding = new Padding(1);
			btnAbort.Size = new Size(86, 49);
			btnAbort.SkinProfile = ButtonPlus.ButtonSkinProfileEnum.Alert;
			btnAbort.TabIndex = 8;
			btnAbort.Text = "Abort";
			btnAbort.EnabledChanged += BtnAbortEnabledChanged;
			btnAbort.Click += BtnAbortClick;
			btnAbort.DoubleClick += BtnAbortClick;
			btnAbort.MouseDown += BtnAbortMouseDown;
			btnAbort.MouseUp += BtnAbortMouseUp;
			// 
			// progressWheelControl1
			// 
			progressWheelControl1.BackColor = Color.Transparent;
			progressWheelControl1.Dock = DockStyle.Top;
			progressWheelControl1.Enabled = false;
			progressWheelControl1.Location = new Point(0, 2);
			progressWheelControl1.Margin = new Padding(0);
			progressWheelControl1.Name = "progressWheelControl1";
			progressWheelControl1.Size = new Size(86, 84);
			progressWheelControl1.TabIndex = 10;
			// 
			// panelProgressContainer
			// 
			panelProgressContainer.Controls.Add(progressWheelControl1);
			panelProgressContainer.Controls.Add(btnAbort);
			panelProgressContainer.Dock = DockStyle.Right;
			panelProgressContainer.Location = new Point(920, 0);
			panelProgressContainer.Margin = new Padding(0);
			panelProgressContainer.Name = "panelProgressContainer";
			panelProgressContainer.Padding = new Padding(0, 2, 0, 0);
			panelProgressContainer.Size = new Size(86, 139);
			panelProgressContainer.TabIndex = 12;
			// 
			// centerStripControl1
			// 
			centerStripControl1.Dock = DockStyle.Fill;
			centerStripControl1.Location = new Point(374, 0);
			centerStripControl1.MinimumSizePerCenter = 205;
			centerStripControl1.Name = "centerStripControl1";
			centerStripControl1.Size = new Size(282, 139);
			centerStripControl1.TabIndex = 13;
			// 
			// MainForm
			// 
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.FromArgb(32, 0, 0);
			ClientSize = new Size(1020, 475);
			Controls.Add(TopContentPanel);
			Controls.Add(TopTitleExtendedPanel);
			Controls.Add(TopTitlePanel);
			ForeColor = Color.FromArgb(255, 0, 0);
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "MainForm";
			Opacity = 0.01;
			Padding = new Padding(2);
			ShowExtendedTitleBar = true;
			ShowExtendedTitleBarHeight = 144;
			ShowTime = true;
			StartPosition = FormStartPosition.CenterParent;
			Text = "StartForm";
			Controls.SetChildIndex(TopTitlePanel, 0);
			Controls.SetChildIndex(TopTitleExtendedPanel, 0);
			Controls.SetChildIndex(TopContentPanel, 0);
			TopTitleExtendedPanel.ResumeLayout(false);
			TopTitleExtendedPanel.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			panelProgressContainer.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Camera orchestrator. It is null until the constructor creates it after the first
		/// FormMode assignment, which is why FormMode and the camera methods check it for null.
		/// </summary>
		private Maestro Maestro { get; set; }
		private FormPresentation Presentation { get; set; }
		/// <summary>
		/// Width handed to every mode panel as WidthControls: 345 design pixels translated to the
		/// current screen.
		/// </summary>
		private int RightControlWidth
		{
			get { return ControlHelper.TranslateToScreenResolution(this, 345,  ControlHelper.DirectionEnum.Horizontal); }
		}

		private readonly object _applicationstatelocker = new object();
		/// <summary>
		/// Setting a state reconfigures the buttons and the visible panel, stores the value,
		/// broadcasts ApplicationStateChangedArgs and logs the change. None is never stored: it is
		/// resolved by assigning FormMode again with Connected or Disconnected according to the
		/// camera. A value the switch does not handle leaves the state untouched and sends nothing.
		/// </summary>
		private ApplicationStateEnum FormMode
		{
			get
			{
				lock (_applicationstatelocker)
				{
					return _applicationstate;
				}
			}

			set
			{
				lock (_applicationstatelocker)
				{
					var isstateset = true;
					ControlHelper.DoWithDrawingSuspended(this, 
						() =>
						{
							switch (value)
							{
								case ApplicationStateEnum.None:
									// Maestro is still null during the constructor's first
									// assignment, so startup always resolves to Disconnected.
									if (Maestro != null && Maestro.IsCameraConnected())
									{
										FormMode = ApplicationStateEnum.Connected;
									}
									else
									{
										FormMode = ApplicationStateEnum.Disconnected;
									}
									break;
								case ApplicationStateEnum.Disconnected:
									btnConnect.Text = SystemText.Button_Connect;
									// When offline only connect, dither, night vision and settings
									// stay usable, and every mode button is unchecked.
									DisableButtons(new BindingList<ButtonPlus> { btnCapture, btnFrameFocus, btnPlanetary, btnDriftAlign, btnAbort });
									EnableButtons(new BindingList<ButtonPlus> { btnConnect, btnDither, btnNightVision, btnSettings });
									UnCheckButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnPlanetary, btnDriftAlign });
									// Disposes the frame-focus, planetary and drift panels but
									// keeps the capture panel for the next connection.
									DisposeFormModes(true);
									ActivateMode(value);
									break;
								// Connecting locks the toolbar without changing the visible panel;
								// the outcome arrives later through
								// CameraStateChangedOnMessageRecieved.
								case ApplicationStateEnum.Connecting:
									DisableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnDither, btnNightVision, btnNightVision, btnSettings, btnAbort });
									break;
								// The four idle connected states share one pattern: everything but
								// Abort is enabled, planetary and drift only when the camera
								// supports Play, and exactly the connect button plus the active
								// mode button are checked.
								case ApplicationStateEnum.Connected:
									btnConnect.Text = SystemText.Button_Disconnect;
									DisableButtons(new BindingList<ButtonPlus> { btnAbort });
									EnableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnDither, btnNightVision, btnSettings });
									if (Maestro.IsSupport(CameraIsSupportEnum.Play))
									{
										EnableButtons(new BindingList<ButtonPlus> { btnPlanetary, btnDriftAlign });
									}
									CheckButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture });
									UnCheckButtons(new BindingList<ButtonPlus> { btnFrameFocus, btnPlanetary, btnDriftAlign, btnAbort });
									ActivateMode(value);
									break;
								case ApplicationStateEnum.FrameFocusMode:
									btnConnect.Text = SystemText.Button_Disconnect;
									DisableButtons(new BindingList<ButtonPlus> { btnAbort });
									EnableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnDither, btnNightVision, btnSettings });
									if (Maestro.IsSupport(CameraIsSupportEnum.Play))
									{
										EnableButtons(new BindingList<ButtonPlus> { btnPlanetary, btnDriftAlign });
									}
									CheckButtons(new BindingList<ButtonPlus> { btnConnect, btnFrameFocus });
									UnCheckButtons(new BindingList<ButtonPlus> { btnCapture, btnPlanetary, btnDriftAlign, btnAbort });
									ActivateMode(value);
									break;
								case ApplicationStateEnum.PlanetaryMode:
									btnConnect.Text = SystemText.Button_Disconnect;
									DisableButtons(new BindingList<ButtonPlus> { btnAbort });
									EnableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnDither, btnNightVision, btnSettings });
									if (Maestro.IsSupport(CameraIsSupportEnum.Play))
									{
										EnableButtons(new BindingList<ButtonPlus> { btnPlanetary, btnDriftAlign });
									}
									CheckButtons(new BindingList<ButtonPlus> { btnConnect, btnPlanetary });
									UnCheckButtons(new BindingList<ButtonPlus> { btnCapture, btnFrameFocus, btnDriftAlign, btnAbort });
									ActivateMode(value);
									break;
								case ApplicationStateEnum.DriftAlignMode:
									btnConnect.Text = SystemText.Button_Disconnect;
									DisableButtons(new BindingList<ButtonPlus> { btnAbort });
									EnableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnDither, btnNightVision, btnSettings });
									if (Maestro.IsSupport(CameraIsSupportEnum.Play))
									{
										EnableButtons(new BindingList<ButtonPlus> { btnPlanetary, btnDriftAlign });
									}
									CheckButtons(new BindingList<ButtonPlus> { btnConnect, btnDriftAlign });
									UnCheckButtons(new BindingList<ButtonPlus> { btnCapture, btnFrameFocus, btnPlanetary, btnAbort });

									ActivateMode(value);
									break;
								// Busy states leave only Abort enabled, and BtnAbortEnabledChanged
								// turns that into a progress broadcast.
								case ApplicationStateEnum.Capturing:
								case ApplicationStateEnum.FrameFocusning:
								case ApplicationStateEnum.SavingSingle:
								case ApplicationStateEnum.SavingBatch:
								case ApplicationStateEnum.PlanetaryBusyRecording:
								case ApplicationStateEnum.DriftAlignBusyRecording:
									DisableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnPlanetary, btnDriftAlign, btnDither, btnNightVision, btnSettings });
									EnableButtons(new BindingList<ButtonPlus> { btnAbort });
									break;

								case ApplicationStateEnum.ChangingSettings:
									DisableButtons(new BindingList<ButtonPlus> { btnConnect, btnCapture, btnFrameFocus, btnPlanetary, btnDriftAlign, btnSettings, btnNightVision });
									EnableButtons(new BindingList<ButtonPlus> { btnDither, btnNightVision, btnAbort });
									break;

								default:
									isstateset = false;
									break;
							}
						});
					// Stops here for None, whose nested assignment has already stored the resolved
					// state, and for unhandled values.
					if (value.Equals(ApplicationStateEnum.None) || !isstateset)
					{
						return;
					}

					_applicationstate = value;
					MessageBus<ApplicationStateChangedArgs>.Instance.SendMessage(this, new ApplicationStateChangedArgs(value));

					// Resets the wait cursor set by ConnectCamera and processes pending UI
					// messages so the new button states appear at once.
					Cursor = Cursors.Default;
					Application.DoEvents();

					Logger.LogSeperator();
					Logger.LogInfo(String.Format("Application state changed: '{0}'", _applicationstate));
				}
			}
		}

		/// <summary>
		/// Hides every other panel, creates the requested one on first use and docks it to fill
		/// TopContentPanel. States without a panel change nothing but still refire the skin event.
		/// </summary>
		private void ActivateMode(ApplicationStateEnum state)
		{
			ControlHelper.DoWithDrawingSuspended(this,
				() =>
				{
					switch (state)
					{
						case ApplicationStateEnum.Disconnected:
							// Disconnected and Connected pass false, so hidden panels drop their
							// live view. The frame-focus, planetary and drift cases pass true, so
							// switching among them keeps live view running.
							DeactivateMode(new List<Control> { _captureMode, _framefocusMode, _planetaryMode, _driftMode }, false);
							if (_disconnectedMode == null)
							{
								_disconnectedMode = new DisconnectedMode
									{
										Name = "_disconnectedMode",
										WidthControls = RightControlWidth,
										BackColor = Color.Transparent
									};
								TopContentPanel.Controls.Add(_disconnectedMode);
							}
							_disconnectedMode.Enabled = true;
							_disconnectedMode.Dock = DockStyle.Fill;
							break;
						case ApplicationStateEnum.Connected:
							DeactivateMode(new List<Control> { _disconnectedMode, _framefocusMode, _planetaryMode, _driftMode }, false);
							if (_captureMode == null)
							{
								_captureMode = new CaptureMode
									{
										Name = "_captureMode",
										WidthControls = RightControlWidth,
										BackColor = Color.Transparent
									};
								TopContentPanel.Controls.Add(_captureMode);
							}
							_captureMode.Enabled = true;
							_captureMode.Dock = DockStyle.Fill;
							break;
						case ApplicationStateEnum.FrameFocusMode:
							DeactivateMode(new List<Control> { _disconnectedMode, _captureMode, _planetaryMode, _driftMode }, true);
							if (_framefocusMode == null)
							{
								_framefocusMode = new FrameFocusMode
									{
										Name = "_framefocusMode",
										WidthControls = RightControlWidth,
										BackColor = Color.Transparent
									};
								TopContentPanel.Controls.Add(_framefocusMode);
							}
							_framefocusMode.Enabled = true;
							_framefocusMode.Dock = DockStyle.Fill;
							break;
						case ApplicationStateEnum.PlanetaryMode:
							DeactivateMode(new List<Control> { _disconnectedMode, _captureMode, _framefocusMode, _driftMode }, true);
							if (_planetaryMode == null)
							{
								_planetaryMode = new PlanetaryMode
									{
										Name = "_planetaryMode",
										WidthControls = RightControlWidth,
										BackColor = Color.Transparent
									};
								TopContentPanel.Controls.Add(_planetaryMode);
							}
							_planetaryMode.Enabled = true;
							_planetaryMode.Dock = DockStyle.Fill;
							break;
						case ApplicationStateEnum.DriftAlignMode:
							DeactivateMode(new List<Control> { _disconnectedMode, _captureMode, _framefocusMode, _planetaryMode }, true);
							if (_driftMode == null)
							{
								_driftMode = new DriftAlignMode
									{
										Name = "_driftMode",
										WidthControls = RightControlWidth,
										BackColor = Color.Transparent
									};
								TopContentPanel.Controls.Add(_driftMode);
							}
							_driftMode.Enabled = true;
							_driftMode.Dock = DockStyle.Fill;
							break;
					}
					SkinContext.FireSkinChangedEvent();
				});
		}

		/// <summary>
		/// Hides panels without disposing them. Each non-null panel is undocked, moved to (-4000,
		/// 4000) and disabled, and panels with live view get the keep-alive flag. Null entries are
		/// skipped, so callers may list panels that were never created.
		/// </summary>
		private static void DeactivateMode(IEnumerable<Control> modecontrols, bool liveviewkeepalive = false)
		{
			foreach (var modecontrol in modecontrols.Where(control => control != null))
			{
				var liveviewmode = modecontrol as IModeWithLiveview;
				if (liveviewmode != null)
				{
					liveviewmode.KeepLiveviewAlive = liveviewkeepalive;
				}
				modecontrol.Dock = DockStyle.None;
				modecontrol.Location = new Point(-4000, 4000);
				modecontrol.Enabled = false;
			}
		}

		/// <summary>
		/// Startup order matters: the splash runs on a background thread, then layout and texts are
		/// set. FormMode = None then runs while Maestro is still null, so the Disconnected panel
		/// exists before the camera orchestrator does.
		/// </summary>
		public MainForm()
		{
			new Thread(Splash.ShowSplashScreen) { IsBackground = true }.Start();
			InitializeComponent();
			InitializeText();
			FormMode = ApplicationStateEnum.None;
			Maestro = new Maestro();

			FormPlusIconClicked += OnFormPlusIconClicked;
			MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved += CameraStateChangedOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved += CameraPropertyChangedOnMessageRecieved;
			MessageBus<DitherChangedArgs>.Instance.MessageRecieved += DitherChangedOnMessageRecieved;
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedOnMessageRecieved;
			MessageBus<ApplicationStateSetArgs>.Instance.MessageRecieved += ApplicationStateSetOnMessageRecieved;
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;
			MessageBus<SettingChangedArgs>.Instance.MessageRecieved += SettingChangedArgsOnMessageRecieved;
			MessageBus<TotalQueueItemsChangedArgs>.Instance.MessageRecieved += TotalQueueItemsChangedOnMessageRecieved;
			MessageBus<ApiTakePictureArgs>.Instance.MessageRecieved += ApiTakePictureOnMessageRecieved;
			MessageBus<ApiPerformActionArgs>.Instance.MessageRecieved += ApiPerformActionOnMessageRecieved;

			// Sent after all subscriptions above, so the dither button starts from the configured
			// startup value.
			MessageBus<DitherChangedArgs>.Instance.SendMessage(this, new DitherChangedArgs(DitheringOnAtStartup.Value));
		}

		/// <summary>
		/// Remote actions are answered on the UI thread by passing a NotImplementedException to the
		/// caller's callback.
		/// </summary>
		private void ApiPerformActionOnMessageRecieved(object sender, MessageBusEventArgs<ApiPerformActionArgs> messageBusEventArgs)
		{

			ControlHelper.DoInUiThread(this, () =>
				{
					messageBusEventArgs.Message.Callback(new NotImplementedException());
				});

		}

		/// <summary>
		/// Disconnected replies with a not-connected error. Any idle connected mode switches back
		/// to capture mode and starts a capture with the request. Every other state, Connecting and
		/// the busy states included, replies busy.
		/// </summary>
		private void ApiTakePictureOnMessageRecieved(object sender, MessageBusEventArgs<ApiTakePictureArgs> messageBusEventArgs)
		{
			switch (FormMode)
			{
				case ApplicationStateEnum.Disconnected:
					messageBusEventArgs.Message.Callback("", String.Empty, new Common.Exceptions.ApiCameraNotConnectedException());
					break;

				case ApplicationStateEnum.Connected:
				case ApplicationStateEnum.PlanetaryMode:
				case ApplicationStateEnum.FrameFocusMode:
				case ApplicationStateEnum.DriftAlignMode:
					ControlHelper.DoInUiThread(this, () => { FormMode = ApplicationStateEnum.Connected; });
					_captureMode.StartCapture(messageBusEventArgs.Message);
					break;

				default:
					messageBusEventArgs.Message.Callback("", String.Empty, new Common.Exceptions.ApiCameraBusyException());
					break;

			}
		}

		private void CameraPropertyChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraPropertyChangedArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, 
				() =>
				{
					var propertyid = messageBusEventArgs.Message.Property;
				});
		}

		/// <summary>
		/// Number of images still queued, as last reported on the bus; OnClosing warns while it is
		/// above zero.
		/// </summary>
		public int TotalQueueItems { get; private set; }
		private void TotalQueueItemsChangedOnMessageRecieved(object sender, MessageBusEventArgs<TotalQueueItemsChangedArgs> messageBusEventArgs)
		{
			TotalQueueItems = messageBusEventArgs.Message.Count;
		}

		/// <summary>
		/// Detaches from the shared MessageBus instances so they no longer call into the disposed
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			FormPlusIconClicked -= OnFormPlusIconClicked;
			MessageBus<CameraStateChangedArgs>.Instance.MessageRecieved -= CameraStateChangedOnMessageRecieved;
			MessageBus<CameraPropertyChangedArgs>.Instance.MessageRecieved -= CameraPropertyChangedOnMessageRecieved;
			MessageBus<DitherChangedArgs>.Instance.MessageRecieved -= DitherChangedOnMessageRecieved;
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedOnMessageRecieved;
			MessageBus<ApplicationStateSetArgs>.Instance.MessageRecieved -= ApplicationStateSetOnMessageRecieved;
			MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
			MessageBus<SettingChangedArgs>.Instance.MessageRecieved -= SettingChangedArgsOnMessageRecieved;
			MessageBus<TotalQueueItemsChangedArgs>.Instance.MessageRecieved -= TotalQueueItemsChangedOnMessageRecieved;
			MessageBus<ApiTakePictureArgs>.Instance.MessageRecieved -= ApiTakePictureOnMessageRecieved;
			MessageBus<ApiPerformActionArgs>.Instance.MessageRecieved -= ApiPerformActionOnMessageRecieved;

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Opens a FormPresentation window owned by this form, refires the skin, sizes the window
		/// and maximizes it if it was maximized when last closed.
		/// </summary>
		private void InitializeCanvas()
		{
			Presentation = new FormPresentation();
			Presentation.Show(this);
			SkinContext.FireSkinChangedEvent();

			InitializeWindowSize();
            
            if (SystemScreenMaximized.Value)
			{
				Maximize();
			}
		}

		/// <summary>
		/// Pre-creates the capture panel parked at (-4000, -4000), so the first switch only has to
		/// dock it. It does nothing if the panel already exists; the three Initialize methods below
		/// follow the same pattern.
		/// </summary>
		private void InitializeCaptureMode()
		{
			if (_captureMode != null)
			{
				return;
			}
			_captureMode = new CaptureMode
				{
					Name = "_captureMode",
					WidthControls = RightControlWidth,
					BackColor = Color.Transparent,
					Location = new Point(-4000, -4000)
				};
			TopContentPanel.Controls.Add(_captureMode);
		}

		private void InitializeFrameFocusMode()
		{
			if (_framefocusMode != null)
			{
				return;
			}

			_framefocusMode = new FrameFocusMode
				{
					Name = "_framefocusMode",
					WidthControls = RightControlWidth,
					BackColor = Color.Transparent,
					Location = new Point(-4000, -4000)
				};
			TopContentPanel.Controls.Add(_framefocusMode);
		}

		private void InitializePlanetaryMode()
		{
			if (_planetaryMode != null)
			{
				return;
			}

			_planetaryMode = new PlanetaryMode
				{
					Name = "_planetaryMode",
					WidthControls = RightControlWidth,
					BackColor = Color.Transparent, 
					Location = new Point(-4000, -4000)
				};
			TopContentPanel.Controls.Add(_planetaryMode);
		}

		private void InitializeDriftAlignMode()
		{

			if (_driftMode != null)
			{
				return;
			}

			_driftMode = new DriftAlignMode
				{
					Name = "_driftMode",
					WidthControls = RightControlWidth,
					BackColor = Color.Transparent, 
					Location = new Point(-4000, -4000)
				};
			TopContentPanel.Controls.Add(_driftMode);
		}

		/// <summary>
		/// Formats Major.Minor.Build and drops the revision part.
		/// </summary>
		public static string VersionTextShort(Version version)
		{
			return String.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
		}

		private void InitializeText()
		{

			btnConnect.Text = SystemText.Button_Connect;
			btnConnect.Tooltip = SystemText.Button_Connect_TipText;
			btnConnect.TooltipTitle = SystemText.Button_Connect_TipTitle;

			btnCapture.Text = SystemText.Button_ImagingMode;
			btnCapture.Tooltip = SystemText.Button_ImagingMode_TipText;
			btnCapture.TooltipTitle = SystemText.Button_ImagingMode_TipTitle;

			btnFrameFocus.Text = SystemText.Button_FrameFocusMode;
			btnFrameFocus.Tooltip = SystemText.Button_FrameFocusMode_TipText;
			btnFrameFocus.TooltipTitle = SystemText.Button_FrameFocusMode_TipTitle;

			btnPlanetary.Text = SystemText.Button_PlanetaryMode;
			btnPlanetary.Tooltip = SystemText.Button_PlanetaryMode_TipText;
			btnPlanetary.TooltipTitle = SystemText.Button_PlanetaryMode;

			btnDriftAlign.Text = SystemText.Button_DriftAlignMode;
			btnDriftAlign.Tooltip = SystemText.Button_DriftAlignMode_TipText;
			btnDriftAlign.TooltipTitle = SystemText.Button_DriftAlignMode_TipTitle;

			btnDither.Text = SystemText.Button_PHD;
			btnDither.Tooltip = SystemText.Button_PHD_TipText;
			btnDither.TooltipTitle = SystemText.Button_PHD_TipTitle;

			btnNightVision.Text = SystemText.Button_Daylight;
			btnNightVision.Tooltip = SystemText.Button_Daylight_TipText;
			btnNightVision.TooltipTitle = SystemText.Button_Daylight_TipTitle;

			btnSettings.Text = SystemText.Button_Settings;
			btnSettings.Tooltip = SystemText.Button_Settings_TipText;
			btnSettings.TooltipTitle = SystemText.Button_Settings_TipTitle;

			btnAbort.Text = SystemText.Button_Abort;
		}

		/// <summary>
		/// Rebuilds the title from the application name, short version and license edition on every
		/// paint, except in the designer.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (DesignMode)
			{
				return;
			}

			Text = String.Format("{0} {1} - {2}", 
				BackyardContext.ApplicationName, 
				VersionTextShort(new Version(Application.ProductVersion)),
				BackyardContext.LicenseInstance.EditionDescr);
		}

		/// <summary>
		/// Restores the saved location unless none was stored (Point.Empty) and restores the
		/// maximized state. It then applies night vision or the configured daylight skin according
		/// to the saved startup choice.
		/// </summary>
		private void InitializeWindowLocation()
		{
			if (SystemScreenLocation.Value != Point.Empty)
			{
				Location = SystemScreenLocation.Value;
			}

			if (SystemScreenMaximized.Value)
			{
				Maximize();
			}

			if (SystemNightVisionAtStartUp.Value)
			{
				SkinContext.SetNightVision();
			}
			else
			{
				SkinContext.SetSkin(SystemDaylightColor.Value);
			}
		}

		/// <summary>
		/// Minimum width is the 1020 design width translated to the screen. The starting width is
		/// 1200 only when the screen is wider than 1250 and the NoWatermarks feature is available;
		/// otherwise it equals the minimum. Height starts from 570 when the screen is under 700
		/// tall or netbook resolution is forced, and from 700 otherwise. Example: on a 1366×768
		/// screen with the feature, the window starts 1200 wide and uses 700 before translation.
		/// </summary>
		private void InitializeWindowSize()
		{
			var resolutionEditionless = ControlHelper.TranslateToScreenResolution(this, 1020,  ControlHelper.DirectionEnum.Horizontal);

			int resolutionWatermarkless = (ControlHelper.ScreenResolution(this).Width > 1250) ? 1200 : resolutionEditionless;

			var minresolution = (ControlHelper.ScreenResolution(this).Height < 700) || SystemForceNetbookResolution.Value ? 570 : 700;
			// The value named width is the translated height and is used as Height below.
			var width = ControlHelper.TranslateToScreenResolution(this, minresolution,  ControlHelper.DirectionEnum.Vertical);

			MinimumSize = new Size(resolutionEditionless, width);
			Size = new Size(!Features.HasAccess(Feature.NoWatermarks) ? resolutionEditionless : resolutionWatermarkless, width);
			ShowExtendedTitleBarHeight = ControlHelper.TranslateToScreenResolution(this, 144, ControlHelper.DirectionEnum.Vertical);

			// Subscribers learn whether the resulting height is below 700.
			MessageBus<NetbookSizeChangedArgs>.Instance.SendMessage(this, new NetbookSizeChangedArgs(Size.Height < 700));
		}

		/// <summary>
		/// Resizes the center strip once the window is shown at its final size.
		/// </summary>
		protected override void  OnShown(EventArgs e)
		{
 			 base.OnShown(e);
			 centerStripControl1.ResetSize();
		}

		private void DitherChangedOnMessageRecieved(object sender, MessageBusEventArgs<DitherChangedArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, () => btnDither.IsChecked = messageBusEventArgs.Message.Enabled);
		}

		/// <summary>
		/// Lets any component set FormMode through the bus; ConnectCamera uses this to fall back to
		/// Disconnected.
		/// </summary>
		private void ApplicationStateSetOnMessageRecieved(object sender, MessageBusEventArgs<ApplicationStateSetArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, () => FormMode = messageBusEventArgs.Message.ApplicationState);
		}

		/// <summary>
		/// The night vision button shows checked whenever the new skin is not the default skin.
		/// </summary>
		private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, () =>
				{
					var isDefault = messageBusEventArgs.Message.NewSkin.Name.Equals(SkinContext.DefaultSkin.Name);
					btnNightVision.IsChecked = !isDefault;
					Invalidate();
					Refresh();
				});
		}

		/// <summary>
		/// A System.Restart change to true closes the window through the normal OnClosing prompts.
		/// Netbook resolution re-runs sizing with drawing suspended, and image quality is forwarded
		/// to the camera as a property set.
		/// </summary>
		private void SettingChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SettingChangedArgs> messageBusEventArgs)
		{

			if (messageBusEventArgs.Message.ConfigKey.Equals("System.Restart") && SystemRestart.Value)
			{
				Close();
			}

			switch (messageBusEventArgs.Message.ConfigKey)
			{
				case "System.ForceClassicEditionDisplay":
					Refresh();
					break;
				case "System.ForceNetbookResolution":
					ControlHelper.DoWithDrawingSuspended(this, InitializeWindowSize);
					break;
				case "Capture.ImageQuality":
					MessageBus<CameraPropertySetArgs>.Instance.SendMessage(this, new CameraPropertySetArgs(CameraPropertyEnum.ImageQuality, CaptureImageQuality.Value));
					break;
			}
		}

		protected override void OnLoad(EventArgs e)
		{

			if (DesignMode)
			{
				return;
			}

			try
			{
				// Kept hidden, along with the near-zero designer opacity, until the panels are
				// built and the splash has run.
				Visible = false;
				var timestart = DateTime.Now;

				Logger.LogUI(BackyardContext.LicenseInstance.LicenceTo);

				Splash.UdpateStatusTextWithStatus(BackyardContext.LicenseInstance.SerialNumber, TypeOfMessage.Serial);
				Splash.UdpateStatusTextWithStatus(BackyardContext.LicenseInstance.LicenceTo, TypeOfMessage.LicenseTo);
				Splash.UdpateStatusTextWithStatus(BackyardContext.LicenseInstance.EditionDescr, TypeOfMessage.Edition);
				

				if (StabilityProcessorAffinity.Value)
				{
					Logger.LogUI(SystemText.Label_ProcessorAffinity);
				}

				Splash.UdpateStatusText(SystemText.Label_Loading.ToLowerInvariant() + "...");
				InitializeWindowLocation();
				InitializeCanvas();

				Splash.UdpateStatusText(SystemText.Message_InitCapture);
				InitializeCaptureMode();

				Splash.UdpateStatusText(SystemText.Message_InitFF);
				InitializeFrameFocusMode();

				Splash.UdpateStatusText(SystemText.Message_InitPlanet);
				InitializePlanetaryMode();

				Splash.UdpateStatusText(SystemText.Message_InitDrift);
				InitializeDriftAlignMode();

				// Holds the splash for at least two seconds from the start of loading, polling
				// every 100 ms. If initialization already took longer, the loop body never runs.
				while (DateTime.Now.Subtract(timestart).TotalSeconds < 2)
				{
					Splash.UdpateStatusText(SystemText.Label_Loading.ToLowerInvariant() + "...");
					Thread.Sleep(100);
				}

				base.OnLoad(e);
				Activate();

				Visible = true;
				Opacity = 1;
				Application.DoEvents();
				ControlHelper.BringToFront(this);

				Splash.CloseSplashScreen();

				// DateTime.MaxValue marks a license without expiry. Days are rounded to whole
				// days, and a warning appears at 10 or fewer, zero and negative values included.
				// For example, 3.6 days left rounds to 4 and shows "4 day(s)".
				if (!BackyardContext.LicenseInstance.ExpiryDate.Equals(DateTime.MaxValue))
				{
					var daysuntilexpiry = Math.Round(BackyardContext.LicenseInstance.ExpiryDate.Subtract(DateTime.Now).TotalDays, 0);
					if (daysuntilexpiry <= 10)
					{
						MessageBox.Show(
							String.Format("Your license will expire in {0} day(s).", daysuntilexpiry),
							BackyardContext.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			catch (Exception ex3)
			{
				// Any load failure closes the splash, reports the message and closes the window.
				Splash.CloseSplashScreen();
				MessageBox.Show(
					String.Format("OOPS!  This is embarrassing.  An unhandled error has occurred in MainForm.  \n\r\n\r{0}",
					              ex3.Message), Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Close();
			}
		}

		/// <summary>
		/// This helper and the three below assign only to buttons not already in the target state,
		/// so a button already set, or listed twice, is left untouched.
		/// </summary>
		private static void DisableButtons(IEnumerable<ButtonPlus> buttons)
		{

			foreach (var button in buttons)
			{
				if (!button.Enabled)
				{
					continue;
				}
				button.Enabled = false;
			}
		}

		private static void EnableButtons(IEnumerable<ButtonPlus> buttons)
		{
			foreach (var button in buttons)
			{
				if (button.Enabled)
				{
					continue;
				}
				button.Enabled = true;
			}
		}

		private static void CheckButtons(IEnumerable<ButtonPlus> buttons)
		{
			foreach (var button in buttons)
			{
				if (button.IsChecked)
				{
					continue;
				}
				button.IsChecked = true;
			}
		}

		private static void UnCheckButtons(IEnumerable<ButtonPlus> buttons)
		{
			foreach (var button in buttons)
			{
				if (!button.IsChecked)
				{
					continue;
				}
				button.IsChecked = false;
			}
		}

		/// <summary>
		/// Sends the Disconnect action with the SDK-selector setting as "True" or "False". Nothing
		/// is sent without Maestro or a connected camera. The form changes state only when the
		/// camera's Disconnected message arrives.
		/// </summary>
		private void DisconnectCamera()
		{
			if (Maestro == null)
			{
				return;
			}

			if (!Maestro.IsCameraConnected())
			{
				return;
			}

			MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this, new CameraPerformActionArgs(CameraActionEnum.Disconnect, SystemAskCameraSdkSelector.Value.ToString(CultureInfo.InvariantCulture)));


		}

		/// <summary>
		/// Returns without sending when there is no Maestro or the camera is already connected. If
		/// the driver dialog is declined, ApplicationStateSetArgs moves FormMode from Connecting
		/// back to Disconnected so the toolbar becomes usable again.
		/// </summary>
		private void ConnectCamera()
		{
			if (Maestro == null)
			{
				return;
			}

			if (Maestro.IsCameraConnected())
			{
				return;
			}

			try
			{
				if (!ChooseCanonDriversAndContinue())
				{
					MessageBus<ApplicationStateSetArgs>.Instance.SendMessage(
						this,
						new ApplicationStateSetArgs(ApplicationStateEnum.Disconnected));
					return;
				}

				// The wait cursor stays until FormMode next stores a state.
				Cursor = Cursors.WaitCursor;

				Logger.LogUI(SystemText.Message_ConnectingCamera);
				MessageBus<CameraPerformActionArgs>.Instance.SendMessage(this,
				                                                         new CameraPerformActionArgs(CameraActionEnum.Choose,
				                                                                                      SystemCameraController.Value));
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
		}

		/// <summary>
		/// Returns true without a dialog for the "Simulator" and "Sim" controllers or when SDK
		/// selection is off. Otherwise it shows the driver selector modally and returns its
		/// Continue flag. Errors are logged and count as false.
		/// </summary>
		private bool ChooseCanonDriversAndContinue()
		{
			try
			{
				if (SystemCameraController.Value.Equals("Simulator"))
                {
                    return true;
                }

				if (SystemCameraController.Value.Equals("Sim"))
                {
                    return true;
                }

				if (!SystemAskCameraSdkSelector.Value)
                {
                    return true;
                }

				// Centers the dialog over the form. For example, a form at X 100 and 1020 wide
				// with a dialog 400 wide gives X = 100 + (1020 − 400) / 2 = 410.
				using (var sdkSelector =
					new CanonDriversSelector(
						new Point(Location.X + ((Width - CanonDriversSelector.WindowSize.Width) / 2),
					              Location.Y + ((Height - CanonDriversSelector.WindowSize.Height) / 2))))
				{
					sdkSelector.ShowDialog();

					return sdkSelector.Continue;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}

			return false;
		}

		private void CameraStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraStateChangedArgs> messageBusEventArgs)
		{

			ControlHelper.DoInUiThread(this, 
				() =>
				{
					var newstate = messageBusEventArgs.Message.State;
					switch (newstate)
					{
						// A camera plugged in (Added) starts a connection attempt only while the form
						// is already Disconnected; in any other form state it is ignored.
						case CameraStateEnum.Added:
							if (FormMode != ApplicationStateEnum.Disconnected)
							{
								return;
							}

							TryConnecting(true);
							break;

						// None resolves to Connected when Maestro reports the camera connected,
						// which shows the capture panel.
						case CameraStateEnum.Connected:
							Logger.LogUI(SystemText.Format_Connected.SafeFormat(messageBusEventArgs.Message.Name));
							FormMode = ApplicationStateEnum.None;
							break;

						// The shutdown notice is logged only when the camera was in use, not while
						// already disconnected or still connecting.
						case CameraStateEnum.Disconnected:
							if (FormMode != ApplicationStateEnum.Disconnected && FormMode != ApplicationStateEnum.Connecting)
							{
								Logger.LogUI(SystemText.Text_CameraShutdown);
							}
							FormMode = ApplicationStateEnum.Disconnected;
							break;

						case CameraStateEnum.Removed:
							Logger.LogUI(SystemText.Label_CameraAboutToShutdown);
							break;
					}
				});
		}

		/// <summary>
		/// keepImageCapture true (on disconnect) keeps the capture panel for reuse, and false (on
		/// closing) disposes it too. Disposed panels are set to null so ActivateMode builds fresh
		/// ones.
		/// </summary>
		private void DisposeFormModes(bool keepImageCapture = false)
		{
			if (!keepImageCapture)
			{
				DisposeFormMode(_captureMode);
				_captureMode = null;
			}

			DisposeFormMode(_framefocusMode);
			DisposeFormMode(_planetaryMode);
			DisposeFormMode(_driftMode);

			_framefocusMode = null;
			_planetaryMode = null;
			_driftMode = null;
		}

		/// <summary>
		/// Logs and swallows a dispose failure so the remaining panels are still disposed.
		/// </summary>
		private static void DisposeFormMode(IDisposable controlmode)
		{
			if (controlmode == null)
			{
				return;
			}

			try
			{
				controlmode.Dispose();
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
		}

		/// <summary>
		/// True exactly in the states where FormMode leaves Abort enabled; OnClosing asks for
		/// confirmation in these.
		/// </summary>
		private bool IsBusy
		{
			get
			{
				if (FormMode == ApplicationStateEnum.Capturing)
				{
					return true;
				}

				if (FormMode == ApplicationStateEnum.FrameFocusning)
				{
					return true;
				}

				if (FormMode == ApplicationStateEnum.SavingBatch)
				{
					return true;
				}

				if (FormMode == ApplicationStateEnum.PlanetaryBusyRecording || FormMode == ApplicationStateEnum.DriftAlignBusyRecording)
				{
					return true;
				}

				if (FormMode == ApplicationStateEnum.ChangingSettings)
				{
					return true;
				}

				if (FormMode == ApplicationStateEnum.SavingSingle)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Two prompts can cancel closing, one while busy and one while images are queued.
		/// Answering No to either sets Cancel and skips every shutdown step.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (IsBusy)
			{
				SoundHelper.PlayError();
				var dr =
					MessageBox.Show(
						String.Format("{0}{2}{2}{1}",
						              SystemText.Message_BusyCapturing.SafeFormat(BackyardContext.ApplicationName),
						              SystemText.Message_AreYouSureQuit, Environment.NewLine),
						BackyardContext.ApplicationName, MessageBoxButtons.YesNo,
						MessageBoxIcon.Stop);

				if (dr == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
			}

			if (TotalQueueItems > 0)
			{
				SoundHelper.PlayError();
				var dr =
					MessageBox.Show(
						String.Format("{0}{3}{3}{1}{3}{3}{2}", SystemText.Message_ImagesInQueue.SafeFormat(TotalQueueItems),
						              SystemText.Message_RecommendedNotClose, SystemText.Message_AreYouSureQuit, Environment.NewLine),
						BackyardContext.ApplicationName, MessageBoxButtons.YesNo,
						MessageBoxIcon.Stop);

				if (dr == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
			}

			// The location is saved only in the normal window state, so a maximized or minimized
			// position is not stored. The night-vision flag is saved as the inverse of the button,
			// matching how BtnNightVisionMouseClick reads it.
			try
			{
				if (WindowState == FormWindowState.Normal)
				{
					SystemScreenLocation.Value = Location;
				}
				SystemScreenMaximized.Value = WindowState == FormWindowState.Maximized;
				SystemNightVisionAtStartUp.Value = !btnNightVision.IsChecked;

				DisconnectCamera();
				DisposeFormModes(false);

				if (Maestro != null)
				{
					Maestro.Dispose();
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
			}
			finally
			{
				// Runs even when saving or shutdown throws.
				base.OnClosing(e);
			}
		}

		/// <summary>
		/// Title-bar icons are ignored while connecting. Help starts "&lt;application name&gt; User
		/// Guide.pdf" from the startup folder, and any failure to start it is swallowed.
		/// </summary>
		private void OnFormPlusIconClicked(FormPlusIconClickedArgs args)
		{
			if (FormMode == ApplicationStateEnum.Connecting)
			{
				return;
			}

			switch (args.IconClicked)
			{
				case FormPlusIconClickedArgs.IconEnum.About:
                    using (var frmAbout = new AboutForm(false, true))
                    {
                        frmAbout.ShowDialog(this);
                    }
					break;
				case FormPlusIconClickedArgs.IconEnum.Help:
					try
					{
						Process.Start(String.Format(@"{0}\{1} User Guide.pdf", 
							Application.StartupPath,
							BackyardContext.ApplicationName));
					}
					catch { }

					break;
			}
		}

		/// <summary>
		/// Deferred through the Windows timer with 1, so the skin follows the checked state current
		/// when it fires: checked selects the daylight skin, unchecked selects night vision.
		/// </summary>
		private void BtnNightVisionMouseClick(object sender, MouseEventArgs e)
		{
			ControlHelper.DoInWindowsTimer(this, 
				() =>
				{
					if (btnNightVision.IsChecked)
					{
						SkinContext.SetSkin(SystemDaylightColor.Value);
						return;
					}

					SkinContext.SetNightVision();
				}, 1);

		}

		private void SkinChangedOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
		{
			ControlHelper.DoInUiThread(this, () => btnNightVision.IsChecked = !messageBusEventArgs.Message.IsNightVision);
		}

		private void BtnSettingsMouseClick(object sender, MouseEventArgs e)
		{
			using (var setting = new Setting())
			{
				setting.ShowDialog(this);
				MessageBus<WeatherProviderPerformReadArgs>.Instance.SendMessage(this, new WeatherProviderPerformReadArgs(true));
			}
		}

		/// <summary>
		/// Broadcasts the dither button's checked state to the dithering subscribers.
		/// </summary>
		private void BtnDitherMouseClick(object sender, MouseEventArgs e)
		{
			MessageBus<DitherChangedArgs>.Instance.SendMessage(this, new DitherChangedArgs(btnDither.IsChecked));
		}

		/// <summary>
		/// Ignored while already Connecting. To connect, FormMode moves to Connecting first, then
		/// abort and pause are cleared and dithering is rebroadcast before ConnectCamera sends the
		/// request; false disconnects. An error is logged and followed by a disconnect. TopMost is
		/// raised for the attempt and always lowered in finally.
		/// </summary>
		private void TryConnecting(bool connect)
		{
			if (FormMode == ApplicationStateEnum.Connecting)
			{
				return;
			}

			try
			{
				TopMost = true;
				if (connect)
				{
					FormMode = ApplicationStateEnum.Connecting;

					MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(false));
					MessageBus<PauseChangedArgs>.Instance.SendMessage(this, new PauseChangedArgs(false));
					MessageBus<DitherChangedArgs>.Instance.SendMessage(this, new DitherChangedArgs(btnDither.IsChecked));
					ConnectCamera();
				}
				else
				{
					DisconnectCamera();
				}

			}
			catch (Exception ex)
			{
				Logger.LogError(ex);
				DisconnectCamera();
			}
			finally
			{
				TopMost = false;
			}
		}

		/// <summary>
		/// The same button connects when Disconnected and disconnects in every other state that
		/// leaves it enabled.
		/// </summary>
		private void BtnConnectMouseClick(object sender, MouseEventArgs e)
		{
			TryConnecting(FormMode == ApplicationStateEnum.Disconnected);
		}

		/// <summary>
		/// Checked selects capture mode, and unchecked sets None, which resolves to Connected or
		/// Disconnected. The three mode buttons below work the same way, so unchecking
		/// frame-and-focus returns a connected camera to capture mode.
		/// </summary>
		private void BtnCaptureMouseClick(object sender, MouseEventArgs e)
		{
			TopMost = true;
			FormMode = btnCapture.IsChecked ? ApplicationStateEnum.Connected : ApplicationStateEnum.None;
			TopMost = false;
		}

		private void BtnFrameFocusMouseClick(object sender, MouseEventArgs e)
		{
			TopMost = true;
			FormMode = btnFrameFocus.IsChecked ? ApplicationStateEnum.FrameFocusMode : ApplicationStateEnum.None;
			TopMost = false;
		}

		private void BtnPlanetaryMouseClick(object sender, MouseEventArgs e)
		{
			TopMost = true;
			FormMode = btnPlanetary.IsChecked ? ApplicationStateEnum.PlanetaryMode : ApplicationStateEnum.None;
			TopMost = false;
		}

		private void BtnDriftAlignMouseClick(object sender, MouseEventArgs e)
		{
			TopMost = true;
			FormMode = btnDriftAlign.IsChecked ? ApplicationStateEnum.DriftAlignMode : ApplicationStateEnum.None;
			TopMost = false;
		}

		/// <summary>
		/// Broadcasts progress as active whenever Abort becomes enabled and inactive when it is
		/// disabled.
		/// </summary>
		private void BtnAbortEnabledChanged(object sender, EventArgs e)
		{
			MessageBus<ProgressChangedArgs>.Instance.SendMessage(
				this,
				new ProgressChangedArgs
					{
						Activated = btnAbort.Enabled
					});
		}

		private void ButtonPlus3MouseClick(object sender, MouseEventArgs e)
		{
			Logger.LogUI(Size.ToString());
		}

		/// <summary>
		/// A plain click aborts only when SystemAbortDelay is 0; with a delay set, the abort comes
		/// from holding the button (BtnAbortMouseDown).
		/// </summary>
		private void BtnAbortClick(object sender, EventArgs e)
		{
			if (!SystemAbortDelay.Value.Equals(0))
			{
				return;
			}
			MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
		}

		/// <summary>
		/// Set while Abort is held. The AbortDelay thread polls it and stops once BtnAbortMouseUp
		/// clears it.
		/// </summary>
		bool _isAborting;
		int _abortGeneration;
		/// <summary>
		/// Starts a thread that checks every 333 ms whether the hold has lasted longer than
		/// SystemAbortDelay seconds, then sends one abort. With a delay of 2, checks fall near 0,
		/// 0.333 … 1.998 s, so the abort goes out at about 2.33 s. Releasing earlier ends the
		/// thread without an abort.
		/// </summary>
		private void BtnAbortMouseDown(object sender, MouseEventArgs e)
		{
			_isAborting = true;
			var generation = ++_abortGeneration;

			new Thread(
				() =>
				{
					Thread.CurrentThread.Name = "AbortDelay";
					var dtnow = DateTime.Now;
					while (_isAborting && generation == _abortGeneration)
					{
                        if (DateTime.Now.Subtract(dtnow).TotalSeconds > SystemAbortDelay.Value)
                        {
							MessageBus<AbortChangedArgs>.Instance.SendMessage(this, new AbortChangedArgs(true));
                            return;
                        }
						Thread.Sleep(333);
					}
				}).Start();
		}

		private void BtnAbortMouseUp(object sender, MouseEventArgs e)
		{
			_isAborting = false;
		}
	}
}
