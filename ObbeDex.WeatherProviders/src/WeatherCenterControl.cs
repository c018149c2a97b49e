/*
 * Shows current temperature, humidity and dew point in a small panel, filled by a background
 * thread that loads weather readings in a loop. The constructor subscribes to two message bus
 * events. A camera download counter makes the loop pause while any download is running. A
 * perform-read message sets ForceRead so the loop cuts its wait short. Each cycle fills the shared
 * WeatherHelper.CurrentConditions, updates the labels through the UI thread, and broadcasts the
 * result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Helpers;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls;
using ObbeDex.Controls.ABase;
using StructureMap;

namespace ObbeDex.WeatherProviders
{
public class WeatherCenterControl : UserControl
	{
		/// <summary>
		/// The first read happens 20000 ms after load; later cycles wait Interval_Subsequent_ms
		/// (120000 ms, two minutes).
		/// </summary>
		const int Interval_Initial_ms    = 20000;
		int             Interval_Subsequent_ms = 120000;

		/// <summary>
		/// Guards _downloading, which the message handler and the background thread both use.
		/// </summary>
		readonly object _isdownloadingLocker = new object();
		/// <summary>
		/// Counts camera downloads in progress; any value above zero makes the loop skip reading.
		/// </summary>
		int             _downloading;

		System.ComponentModel.IContainer components;
		PanelPlus panelWeatherCenter;
		TableLayoutPanel tableLayoutPanel2;
		IconLabelPlus iconLabelTemperature;
		IconLabelPlus iconLabelHumidity;
		IconLabelPlus iconLabelDewPoint;

		#region Init

		public WeatherCenterControl()
		{
			InitializeComponent();

			InitializeText();

			MessageBus<CameraIsImageDownloadingChangedArgs>.Instance.MessageRecieved += IsImageDownloadingChangedOnMessageRecieved;

			MessageBus<WeatherProviderPerformReadArgs>.Instance.MessageRecieved += WeatherProviderPerformReadOnMessageRecieved;
		}

		void WeatherProviderPerformReadOnMessageRecieved(object sender, MessageBusEventArgs<WeatherProviderPerformReadArgs> messageBusEventArgs)
		{
			// The message's own flag is copied, so a message carrying false clears a pending
			// forced read.
			ForceRead = messageBusEventArgs.Message.Read;
		}

		void IsImageDownloadingChangedOnMessageRecieved(object sender, MessageBusEventArgs<CameraIsImageDownloadingChangedArgs> messageBusEventArgs)
		{
			if (messageBusEventArgs.Message.IsDownloading)
			{
				// Each step reads and writes the counter under a single lock.
				lock (_isdownloadingLocker)
				{
					_downloading++;
				}
			}
			else
			{
				lock (_isdownloadingLocker)
				{
					_downloading--;
				}
			}
		}

		bool ForceRead { get; set; }
		int  Downloading
		{
			get
			{
				lock (_isdownloadingLocker)
				{
					return _downloading;
				}
			}
			set
			{
				lock (_isdownloadingLocker)
				{
					_downloading = value;
				}
			}
		}

		#endregion Init

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				MessageBus<CameraIsImageDownloadingChangedArgs>.Instance.MessageRecieved -= IsImageDownloadingChangedOnMessageRecieved;
				MessageBus<WeatherProviderPerformReadArgs>.Instance.MessageRecieved -= WeatherProviderPerformReadOnMessageRecieved;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Component Designer generated code

		void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(WeatherCenterControl));
			this.panelWeatherCenter = new PanelPlus();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.iconLabelTemperature = new IconLabelPlus();
			this.iconLabelHumidity = new IconLabelPlus();
			this.iconLabelDewPoint = new IconLabelPlus();
			this.panelWeatherCenter.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelWeatherCenter
			// 
			this.panelWeatherCenter.BackColorMaskAngle = 70F;
			this.panelWeatherCenter.BorderRadius = 0u;
			this.panelWeatherCenter.BorderSize = 1u;
			this.panelWeatherCenter.Controls.Add(this.tableLayoutPanel2);
			this.panelWeatherCenter.Dock = DockStyle.Fill;
			this.panelWeatherCenter.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.panelWeatherCenter.Image = ((Image)(resources.GetObject("panelWeatherCenter.Image")));
			this.panelWeatherCenter.Location = new Point(0, 0);
			this.panelWeatherCenter.Margin = new Padding(0);
			this.panelWeatherCenter.Name = "panelWeatherCenter";
			this.panelWeatherCenter.Size = new Size(252, 68);
			this.panelWeatherCenter.SkinProfile = PanelPlus.PanelSkinProfileEnum.Header;
			this.panelWeatherCenter.TabIndex = 5;
			this.panelWeatherCenter.Text = "Weather Center";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.BackColor = Color.Transparent;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
			this.tableLayoutPanel2.Controls.Add(this.iconLabelTemperature, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.iconLabelHumidity, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.iconLabelDewPoint, 2, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new Point(1, 13);
			this.tableLayoutPanel2.Margin = new Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.Padding = new Padding(0, 4, 0, 0);
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new Size(250, 54);
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// iconLabelTemperature
			// 
			this.iconLabelTemperature.BackColorMask = Color.Empty;
			this.iconLabelTemperature.BackColorMaskAngle = 70F;
			this.iconLabelTemperature.BorderColor = Color.Red;
			this.iconLabelTemperature.BorderRadius = 0u;
			this.iconLabelTemperature.BorderSize = 1u;
			this.iconLabelTemperature.Dock = DockStyle.Fill;
			this.iconLabelTemperature.DoubleBuffered = true;
			this.iconLabelTemperature.Font = new Font("Arial Narrow", 6F);
			this.iconLabelTemperature.Image = null;
			this.iconLabelTemperature.ImageAlign = ContentAlignment.MiddleCenter;
			this.iconLabelTemperature.ImageColorMask = Color.Empty;
			this.iconLabelTemperature.ImagePaddingBottom = 0;
			this.iconLabelTemperature.ImageSize = new Size(44, 44);
			this.iconLabelTemperature.Location = new Point(4, 4);
			this.iconLabelTemperature.Margin = new Padding(4, 0, 3, 3);
			this.iconLabelTemperature.Name = "iconLabelTemperature";
			this.iconLabelTemperature.Padding = new Padding(1);
			this.iconLabelTemperature.ReadOnly = true;
			this.iconLabelTemperature.ShowLabel = IconLabelPlus.ShowLabelEnum.Always;
			this.iconLabelTemperature.Size = new Size(93, 47);
			this.iconLabelTemperature.TabIndex = 0;
			this.iconLabelTemperature.Text = "Temperature";
			// 
			// iconLabelHumidity
			// 
			this.iconLabelHumidity.BackColorMask = Color.Empty;
			this.iconLabelHumidity.BackColorMaskAngle = 70F;
			this.iconLabelHumidity.BorderColor = Color.Red;
			this.iconLabelHumidity.BorderRadius = 0u;
			this.iconLabelHumidity.BorderSize = 1u;
			this.iconLabelHumidity.Dock = DockStyle.Fill;
			this.iconLabelHumidity.DoubleBuffered = true;
			this.iconLabelHumidity.Font = new Font("Arial Narrow", 6F);
			this.iconLabelHumidity.Image = null;
			this.iconLabelHumidity.ImageAlign = ContentAlignment.MiddleCenter;
			this.iconLabelHumidity.ImageColorMask = Color.Empty;
			this.iconLabelHumidity.ImagePaddingBottom = 0;
			this.iconLabelHumidity.ImageSize = new Size(44, 44);
			this.iconLabelHumidity.Location = new Point(100, 4);
			this.iconLabelHumidity.Margin = new Padding(0, 0, 3, 3);
			this.iconLabelHumidity.Name = "iconLabelHumidity";
			this.iconLabelHumidity.Padding = new Padding(1);
			this.iconLabelHumidity.ReadOnly = true;
			this.iconLabelHumidity.ShowLabel = IconLabelPlus.ShowLabelEnum.Always;
			this.iconLabelHumidity.Size = new Size(77, 47);
			this.iconLabelHumidity.TabIndex = 1;
			this.iconLabelHumidity.Text = "Humidity";
			// 
			// iconLabelDewPoint
			// 
			this.iconLabelDewPoint.BackColorMask = Color.Empty;
			this.iconLabelDewPoint.BackColorMaskAngle = 70F;
			this.iconLabelDewPoint.BorderColor = Color.Red;
			this.iconLabelDewPoint.BorderRadius = 0u;
			this.iconLabelDewPoint.BorderSize = 1u;
			this.iconLabelDewPoint.Dock = DockStyle.Fill;
			this.iconLabelDewPoint.DoubleBuffered = true;
			this.iconLabelDewPoint.Font = new Font("Arial Narrow", 6F);
			this.iconLabelDewPoint.Image = null;
			this.iconLabelDewPoint.ImageAlign = ContentAlignment.MiddleCenter;
			this.iconLabelDewPoint.ImageColorMask = Color.Empty;
			this.iconLabelDewPoint.ImagePaddingBottom = 0;
			this.iconLabelDewPoint.ImageSize = new Size(44, 44);
			this.iconLabelDewPoint.Location = new Point(180, 4);
			this.iconLabelDewPoint.Margin = new Padding(0, 0, 4, 3);
			this.iconLabelDewPoint.Name = "iconLabelDewPoint";
			this.iconLabelDewPoint.Padding = new Padding(1);
			this.iconLabelDewPoint.ReadOnly = true;
			this.iconLabelDewPoint.ShowLabel = IconLabelPlus.ShowLabelEnum.Always;
			this.iconLabelDewPoint.Size = new Size(66, 47);
			this.iconLabelDewPoint.TabIndex = 2;
			this.iconLabelDewPoint.Text = "Dew Point";
			// 
			// WeatherCenterControl
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.panelWeatherCenter);
			this.Name = "WeatherCenterControl";
			this.Size = new Size(252, 68);
			this.panelWeatherCenter.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Methods

		void InitializeText()
		{
			panelWeatherCenter.Text = SystemText.Title_WeatherCenter;

			iconLabelTemperature.Text = SystemText.Label_Temperature;
			iconLabelHumidity.Text    = SystemText.Label_Humidity;
			iconLabelDewPoint.Text    = SystemText.Label_DewPoint;

			// Clears the three values so the labels start empty until the first successful read.
			Reset();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Keeps the designer from starting the reading thread.
			if (DesignMode) return;

			StartReadWeatherBackgroundThread();
		}

		void Reset()
		{
			Title = SystemText.Title_WeatherCenter;

			Temperature = string.Empty;
			Humidity    = string.Empty;
			DewPoint    = string.Empty;
		}

		string Title
		{
			get { return panelWeatherCenter.Text;}
			set
			{
				ControlHelper.DoInUiThread(this, () => panelWeatherCenter.Text = value);
			}
		}
		string Temperature
		{
			set
			{
				// Every setter goes through DoInUiThread because the background thread calls them.
				ControlHelper.DoInUiThread(this, () => iconLabelTemperature.ImageFromText(value, 20, RotateFlipType.RotateNoneFlipNone));
			}
		}
		string Humidity
		{
			set
			{
				// The percent sign is added only to non-blank text, so Reset's empty string stays
				// empty.
				ControlHelper.DoInUiThread(this, () => iconLabelHumidity.ImageFromText(string.IsNullOrWhiteSpace(value) ? value : value + "%", 20, RotateFlipType.RotateNoneFlipNone));
			}
		}
		string DewPoint
		{
			set
			{
				ControlHelper.DoInUiThread(this, () => iconLabelDewPoint.ImageFromText(value, 20, RotateFlipType.RotateNoneFlipNone));
			}
		}

		void StartReadWeatherBackgroundThread()
		{
			// Handle is read here, on the UI thread, before the worker starts; providers receive
			// it in Read.
			var controlHandle = Handle;

			var backgroundThread = new Thread(() =>
			{
				Thread.CurrentThread.Name = "WeatherCenterControl " + DateTime.Now.Millisecond;
				Thread.CurrentThread.IsBackground = true;

				Thread.Sleep(Interval_Initial_ms);

				// IsDisposed is checked only once per cycle, after the wait.
				while (!IsDisposed)
				{
					try
					{
						if (Downloading > 0)
						{
							Logger.LogDebug("Reading Weather Center information skipped during image download.");

							Thread.Sleep(5 * 1000);
							// The continue still runs the finally block, which sends the
							// not-in-progress message. It also skips the long wait, so a blocked
							// read is retried every 5 seconds.
							continue;
						}

						MessageBus<WeatherReadingInProgressChangedArgs>.Instance.SendMessage(this, new WeatherReadingInProgressChangedArgs(true));

						// FirstOrDefault stops at the first match. Providers are tried in
						// ascending Order, Read runs only when IsProviderToUse is true, and later
						// providers are not read once one succeeds.
						var provider = ObjectFactory.GetAllInstances<IWeatherProvider>().OrderBy(x => x.Order).FirstOrDefault(x => x.IsProviderToUse() && x.Read(controlHandle));

						if (provider != null)
						{
							WeatherHelper.CurrentConditions.IsBlank     = false;
							WeatherHelper.CurrentConditions.Provider    = provider.Provider;
							WeatherHelper.CurrentConditions.Location    = provider.Location;
							WeatherHelper.CurrentConditions.Unit        = provider.Unit;
							WeatherHelper.CurrentConditions.Temperature = provider.Temperature;
							WeatherHelper.CurrentConditions.Humidity    = provider.Humidity;

							WeatherHelper.CurrentConditions.ConvertToC();
							// The dew point is calculated after ConvertToC and before the optional
							// ConvertToF.
							WeatherHelper.CurrentConditions.CalculateDewPoint();

							if (WeatherUnit.IsFahrenheit())
							{
								WeatherHelper.CurrentConditions.ConvertToF();
							}

							// When the values are invalid, the labels keep their previous text and
							// no WeatherChangedArgs is sent.
							if (WeatherHelper.CurrentConditions.IsValid)
							{
								Title       = string.Format("{0} ({1})", SystemText.Title_WeatherCenter, WeatherHelper.CurrentConditions.Location);
								Temperature = WeatherHelper.CurrentConditions.TemperatureString;
								Humidity    = WeatherHelper.CurrentConditions.HumidityStringRounded;
								DewPoint    = WeatherHelper.CurrentConditions.DewPointString;

								MessageBus<WeatherChangedArgs>.Instance.SendMessage(this, new WeatherChangedArgs(WeatherHelper.CurrentConditions.Temperature, WeatherHelper.CurrentConditions.Humidity, WeatherHelper.CurrentConditions.DewPoint));

								WeatherHelper.CurrentConditions.Log();
							}
						}
						else
						{
							// No provider read successfully, so the shared conditions are marked
							// blank and the display is cleared.
							WeatherHelper.CurrentConditions.IsBlank = true;

							Reset();
						}
					}
					catch (Exception ex)
					{
						// Errors are logged and the loop goes on to its next cycle.
						Logger.LogError(ex);
					}
					finally
					{
						MessageBus<WeatherReadingInProgressChangedArgs>.Instance.SendMessage(this, new WeatherReadingInProgressChangedArgs(false));
					}

					// The wait polls once per second, so a forced read starts within about one
					// second of being requested.
					var interval = DateTime.Now.AddMilliseconds(Interval_Subsequent_ms);
					while (DateTime.Now < interval)
					{
						if (ForceRead)
						{
							ForceRead = false;
							break;
						}

						Thread.Sleep(1000);
					}
				}
			});

			backgroundThread.Start();
		}

		#endregion Methods
	}
}
