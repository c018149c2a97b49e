/*
 * The first piece of the settings dialog's designer code. InitializeComponent creates every control
 * declared in Setting.Designer.cs, lays out the button bar and the image capture, live view, general
 * and third-party panels, hands the weather and PHD panels to InitializeComponentPart2 and
 * InitializeComponentPart3, and wires the handlers of Setting.LoadAndSave.cs and Setting.EventHandlers.cs. The panels sit
 * in four columns: image capture across the first three and live view in the fourth on top, then
 * PHD, weather, general and third-party integration below, with the buttons along the bottom.
 */
using DevExpress.XtraEditors.Controls;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.BackyardEOS.Settings
{
    public partial class Setting : FormDialogPlus2
    {
        /// <summary>
        /// Creates the dialog's controls with layout suspended, fills each settings table inside
        /// its panel and wires the button and editor handlers. InitializeComponentPart2 and
        /// InitializeComponentPart3 run before spinDitherFreq and textPhdHostIP are finished and
        /// before the layouts resume, inner tables before their panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdvanceSetting = new ObbeDex.Controls.ABase.ButtonPlus();
            this.labelRestart = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnApply = new ObbeDex.Controls.ABase.ButtonPlus();
            this.btnSave = new ObbeDex.Controls.ABase.ButtonPlus();
            this.btnCancel = new ObbeDex.Controls.ABase.ButtonPlus();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textDummy = new ObbeDex.Controls.ABase.TextEditPlus();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelImageCapture = new ObbeDex.Controls.ABase.PanelPlus();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFilenameTemplate = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtFilenameTemplate = new ObbeDex.Controls.ABase.TextButtonEditPlus();
            this.lblDownloadFolder = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtImageFolder = new ObbeDex.Controls.ABase.TextButtonEditPlus();
            this.lblSubFolder = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstSubFolder = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblPlanFolder = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtPlanFolder = new ObbeDex.Controls.ABase.TextButtonEditPlus();
            this.lblTempFolder = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtTempFolder = new ObbeDex.Controls.ABase.TextButtonEditPlus();
            this.lblFilterList = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtFilters = new ObbeDex.Controls.ABase.TextEditPlus();
            this.lblQuality = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstImageQuality = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblProgressCenter = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnProgressCenter = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lblBigDisplay = new ObbeDex.Controls.ABase.LabelPlus();
            this.lblCreateExifTxt = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnCreateEXIF = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lblConvertToTIFF = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnConvertToTIFF = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.panelLiveview = new ObbeDex.Controls.ABase.PanelPlus();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMaxAperture = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnSetMaxISO = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lblSaveImages = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnSaveSnap = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lblFWHMAverage = new ObbeDex.Controls.ABase.LabelPlus();
            this.numFWHMAverage = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblFrames = new ObbeDex.Controls.ABase.LabelPlus();
            this.lblThrottle = new ObbeDex.Controls.ABase.LabelPlus();
            this.numFrameSpeed = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblMilliseconds = new ObbeDex.Controls.ABase.LabelPlus();
            this.labelBahtinovRange = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinEditBahtinovRange = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.labelBahtinovPlusMinus = new ObbeDex.Controls.ABase.LabelPlus();
            this.lblSavePlanetaryJpg = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnSavePlanetaryJpg = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.panelPHD = new ObbeDex.Controls.ABase.PanelPlus();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPhdStartUp = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnPHDDefault = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lblDitherAggressiveness = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinDitherAggressiveness = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblSettleDither = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinDitherSettleAt = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblCalmDownPeriod = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinCalmDown = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblDitherFrequency = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinDitherFreq = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lableHostIP = new ObbeDex.Controls.ABase.LabelPlus();
            this.textPhdHostIP = new ObbeDex.Controls.ABase.TextEditPlus();
            this.lblPhdTestResult = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnPhdTest = new ObbeDex.Controls.ABase.ButtonPlus();
            this.panelWeather = new ObbeDex.Controls.ABase.PanelPlus();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.lblWeatherProvider = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstWeatherProvider = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblDisplayUnit = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstUnit = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblYahooWOEID = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtYahooWOEID = new ObbeDex.Controls.ABase.TextEditPlus();
            this.lblTextFileMapping = new ObbeDex.Controls.ABase.LabelPlus();
            this.txtWeatherFilename = new ObbeDex.Controls.ABase.TextButtonEditPlus();
            this.lblCalibrationTEMP = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinCalibrationTEMP = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblCalibrationHUM = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinCalibrationHUM = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.panelGeneral = new ObbeDex.Controls.ABase.PanelPlus();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLanguage = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstLanguage = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblDaylightColor = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstDaylightSkin = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblSound = new ObbeDex.Controls.ABase.LabelPlus();
            this.lstSounds = new ObbeDex.Controls.ABase.ComboBoxEditPlus();
            this.lblAbortDelay = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinAbortDelay = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblSeconds = new ObbeDex.Controls.ABase.LabelPlus();
            this.lblLowBattery = new ObbeDex.Controls.ABase.LabelPlus();
            this.numLowBatteryAlarm = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.lblBatteryAlarmDisable = new ObbeDex.Controls.ABase.LabelPlus();
            this.lblForceNetbook = new ObbeDex.Controls.ABase.LabelPlus();
            this.ForceNetbookResolution = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lbl1024x600 = new ObbeDex.Controls.ABase.LabelPlus();
            this.panel3rdPartyIntegration = new ObbeDex.Controls.ABase.PanelPlus();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.lblEnableTCPServer = new ObbeDex.Controls.ABase.LabelPlus();
            this.btnEnableTCPServer = new ObbeDex.Controls.ABase.CheckBoxPlus();
            this.lblTCPServerPort = new ObbeDex.Controls.ABase.LabelPlus();
            this.spinTCPServerPort = new ObbeDex.Controls.ABase.SpinEditPlus();
            this.TopContentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelImageCapture.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panelLiveview.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panelPHD.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelWeather.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel3rdPartyIntegration.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopContentPanel
            // 
            this.TopContentPanel.Controls.Add(this.panel1);
            this.TopContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.TopContentPanel.Location = new System.Drawing.Point(2, 32);
            this.TopContentPanel.Size = new System.Drawing.Size(1015, 428);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnAdvanceSetting, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelRestart, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 396);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1015, 32);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // btnAdvanceSetting
            // 
            this.btnAdvanceSetting.BorderColor = System.Drawing.Color.Red;
            this.btnAdvanceSetting.BorderRadius = 0U;
            this.btnAdvanceSetting.BorderSize = 1U;
            this.btnAdvanceSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdvanceSetting.DoubleBuffered = true;
            this.btnAdvanceSetting.ImageSize = new System.Drawing.Size(0, 0);
            this.btnAdvanceSetting.IsCheckable = false;
            this.btnAdvanceSetting.Location = new System.Drawing.Point(4, 4);
            this.btnAdvanceSetting.Margin = new System.Windows.Forms.Padding(2);
            this.btnAdvanceSetting.Name = "btnAdvanceSetting";
            this.btnAdvanceSetting.Size = new System.Drawing.Size(136, 24);
            this.btnAdvanceSetting.TabIndex = 4;
            this.btnAdvanceSetting.Text = "Advanced Settings";
            this.btnAdvanceSetting.Click += new System.EventHandler(this.BtnAdvanceSettingClick);
            // 
            // labelRestart
            // 
            this.labelRestart.AutoSize = true;
            this.labelRestart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRestart.Location = new System.Drawing.Point(145, 2);
            this.labelRestart.Name = "labelRestart";
            this.labelRestart.Size = new System.Drawing.Size(564, 28);
            this.labelRestart.TabIndex = 5;
            this.labelRestart.Text = "Changing the language will take effect at next start up.";
            this.labelRestart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelRestart.Visible = false;
            // 
            // btnApply
            // 
            this.btnApply.BorderColor = System.Drawing.Color.Red;
            this.btnApply.BorderRadius = 0U;
            this.btnApply.BorderSize = 1U;
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnApply.DoubleBuffered = true;
            this.btnApply.ImageSize = new System.Drawing.Size(0, 0);
            this.btnApply.IsCheckable = false;
            this.btnApply.Location = new System.Drawing.Point(714, 4);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(96, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.BtnApplyClick);
            // 
            // btnSave
            // 
            this.btnSave.BorderColor = System.Drawing.Color.Red;
            this.btnSave.BorderRadius = 0U;
            this.btnSave.BorderSize = 1U;
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.DoubleBuffered = true;
            this.btnSave.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSave.IsCheckable = false;
            this.btnSave.Location = new System.Drawing.Point(814, 4);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 24);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.Red;
            this.btnCancel.BorderRadius = 0U;
            this.btnCancel.BorderSize = 1U;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.DoubleBuffered = true;
            this.btnCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.btnCancel.IsCheckable = false;
            this.btnCancel.Location = new System.Drawing.Point(914, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelImageCapture);
            this.panel1.Controls.Add(this.panelLiveview);
            this.panel1.Controls.Add(this.panelPHD);
            this.panel1.Controls.Add(this.panelWeather);
            this.panel1.Controls.Add(this.panelGeneral);
            this.panel1.Controls.Add(this.panel3rdPartyIntegration);
            this.panel1.Controls.Add(this.textDummy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1015, 396);
            this.panel1.TabIndex = 1;
            // 
            // textDummy
            // 
            this.textDummy.Location = new System.Drawing.Point(-4000, -4000);
            this.textDummy.Name = "textDummy";
            this.textDummy.Size = new System.Drawing.Size(10, 20);
            this.textDummy.TabIndex = 0;
            // 
            // panelImageCapture
            // 
            this.panelImageCapture.BorderRadius = 0U;
            this.panelImageCapture.BorderSize = 1U;
            this.panelImageCapture.Controls.Add(this.tableLayoutPanel3);
            this.panelImageCapture.Location = new System.Drawing.Point(4, 4);
            this.panelImageCapture.Name = "panelImageCapture";
            this.panelImageCapture.Size = new System.Drawing.Size(751, 184);
            this.panelImageCapture.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.Effect2;
            this.panelImageCapture.TabIndex = 51;
            this.panelImageCapture.Text = "Image Capture";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel3.Controls.Add(this.lblFilenameTemplate, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtFilenameTemplate, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblQuality, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lstImageQuality, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDownloadFolder, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtImageFolder, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblProgressCenter, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnProgressCenter, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblBigDisplay, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblSubFolder, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lstSubFolder, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblCreateExifTxt, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnCreateEXIF, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblPlanFolder, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtPlanFolder, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.lblConvertToTIFF, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.btnConvertToTIFF, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.lblTempFolder, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.txtTempFolder, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.lblFilterList, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.txtFilters, 1, 5);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel3.RowCount = 7;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(749, 170);
            this.tableLayoutPanel3.TabIndex = 60;
            // 
            // lblFilenameTemplate
            // 
            this.lblFilenameTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFilenameTemplate.AutoSize = true;
            this.lblFilenameTemplate.Location = new System.Drawing.Point(6, 9);
            this.lblFilenameTemplate.Name = "lblFilenameTemplate";
            this.lblFilenameTemplate.Size = new System.Drawing.Size(98, 14);
            this.lblFilenameTemplate.TabIndex = 50;
            this.lblFilenameTemplate.Text = "File name template";
            // 
            // txtFilenameTemplate
            // 
            this.txtFilenameTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFilenameTemplate.Location = new System.Drawing.Point(116, 6);
            this.txtFilenameTemplate.Name = "txtFilenameTemplate";
            this.txtFilenameTemplate.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.txtFilenameTemplate.Size = new System.Drawing.Size(287, 20);
            this.txtFilenameTemplate.TabIndex = 1001;
            this.txtFilenameTemplate.ButtonClick += new ButtonPressedEventHandler(this.TextButtonEditPlus1PropertiesButtonClick);
            // 
            // lblQuality
            // 
            this.lblQuality.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblQuality.AutoSize = true;
            this.lblQuality.Location = new System.Drawing.Point(409, 9);
            this.lblQuality.Name = "lblQuality";
            this.lblQuality.Size = new System.Drawing.Size(40, 14);
            this.lblQuality.TabIndex = 56;
            this.lblQuality.Text = "Quality";
            // 
            // lstImageQuality
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.lstImageQuality, 2);
            this.lstImageQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstImageQuality.Location = new System.Drawing.Point(609, 6);
            this.lstImageQuality.Name = "lstImageQuality";
            this.lstImageQuality.Properties.DropDownRows = 12;
            this.lstImageQuality.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.lstImageQuality.Size = new System.Drawing.Size(134, 20);
            this.lstImageQuality.TabIndex = 1007;
            // 
            // lblDownloadFolder
            // 
            this.lblDownloadFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDownloadFolder.AutoSize = true;
            this.lblDownloadFolder.Location = new System.Drawing.Point(6, 35);
            this.lblDownloadFolder.Name = "lblDownloadFolder";
            this.lblDownloadFolder.Size = new System.Drawing.Size(86, 14);
            this.lblDownloadFolder.TabIndex = 51;
            this.lblDownloadFolder.Text = "Download folder";
            // 
            // txtImageFolder
            // 
            this.txtImageFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtImageFolder.Location = new System.Drawing.Point(116, 32);
            this.txtImageFolder.Name = "txtImageFolder";
            this.txtImageFolder.Size = new System.Drawing.Size(287, 20);
            this.txtImageFolder.TabIndex = 1002;
            this.txtImageFolder.ButtonClick += new ButtonPressedEventHandler(this.TextButtonEditPlus2ButtonClick);
            // 
            // lblProgressCenter
            // 
            this.lblProgressCenter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProgressCenter.AutoSize = true;
            this.lblProgressCenter.Location = new System.Drawing.Point(409, 35);
            this.lblProgressCenter.Name = "lblProgressCenter";
            this.lblProgressCenter.Size = new System.Drawing.Size(84, 14);
            this.lblProgressCenter.TabIndex = 57;
            this.lblProgressCenter.Text = "Progress Center";
            // 
            // btnProgressCenter
            // 
            this.btnProgressCenter.BorderColor = System.Drawing.Color.Red;
            this.btnProgressCenter.BorderRadius = 0U;
            this.btnProgressCenter.BorderSize = 1U;
            this.btnProgressCenter.DoubleBuffered = true;
            this.btnProgressCenter.Location = new System.Drawing.Point(609, 32);
            this.btnProgressCenter.Name = "btnProgressCenter";
            this.btnProgressCenter.Padding = new System.Windows.Forms.Padding(1);
            this.btnProgressCenter.ReadOnly = false;
            this.btnProgressCenter.Size = new System.Drawing.Size(18, 20);
            this.btnProgressCenter.TabIndex = 1008;
            // 
            // lblBigDisplay
            // 
            this.lblBigDisplay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBigDisplay.AutoSize = true;
            this.lblBigDisplay.Location = new System.Drawing.Point(639, 35);
            this.lblBigDisplay.Name = "lblBigDisplay";
            this.lblBigDisplay.Size = new System.Drawing.Size(58, 14);
            this.lblBigDisplay.TabIndex = 58;
            this.lblBigDisplay.Text = "big display";
            // 
            // lblSubFolder
            // 
            this.lblSubFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSubFolder.AutoSize = true;
            this.lblSubFolder.Location = new System.Drawing.Point(6, 61);
            this.lblSubFolder.Name = "lblSubFolder";
            this.lblSubFolder.Size = new System.Drawing.Size(58, 14);
            this.lblSubFolder.TabIndex = 52;
            this.lblSubFolder.Text = "Subfolders";
            // 
            // lstSubFolder
            // 
            this.lstSubFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSubFolder.Location = new System.Drawing.Point(116, 58);
            this.lstSubFolder.Name = "lstSubFolder";
            this.lstSubFolder.Properties.DropDownRows = 12;
            this.lstSubFolder.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.lstSubFolder.Size = new System.Drawing.Size(287, 20);
            this.lstSubFolder.TabIndex = 1003;
            // 
            // lblCreateExifTxt
            // 
            this.lblCreateExifTxt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCreateExifTxt.AutoSize = true;
            this.lblCreateExifTxt.Location = new System.Drawing.Point(409, 61);
            this.lblCreateExifTxt.Name = "lblCreateExifTxt";
            this.lblCreateExifTxt.Size = new System.Drawing.Size(194, 14);
            this.lblCreateExifTxt.TabIndex = 59;
            this.lblCreateExifTxt.Text = "Create an EXIF text file for each image";
            // 
            // btnCreateEXIF
            // 
            this.btnCreateEXIF.BorderColor = System.Drawing.Color.Red;
            this.btnCreateEXIF.BorderRadius = 0U;
            this.btnCreateEXIF.BorderSize = 1U;
            this.btnCreateEXIF.DoubleBuffered = true;
            this.btnCreateEXIF.Location = new System.Drawing.Point(609, 58);
            this.btnCreateEXIF.Name = "btnCreateEXIF";
            this.btnCreateEXIF.Padding = new System.Windows.Forms.Padding(1);
            this.btnCreateEXIF.ReadOnly = false;
            this.btnCreateEXIF.Size = new System.Drawing.Size(18, 20);
            this.btnCreateEXIF.TabIndex = 1009;
            // 
            // lblPlanFolder
            // 
            this.lblPlanFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPlanFolder.AutoSize = true;
            this.lblPlanFolder.Location = new System.Drawing.Point(6, 87);
            this.lblPlanFolder.Name = "lblPlanFolder";
            this.lblPlanFolder.Size = new System.Drawing.Size(61, 14);
            this.lblPlanFolder.TabIndex = 53;
            this.lblPlanFolder.Text = "Plan folder";
            // 
            // txtPlanFolder
            // 
            this.txtPlanFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPlanFolder.Location = new System.Drawing.Point(116, 84);
            this.txtPlanFolder.Name = "txtPlanFolder";
            this.txtPlanFolder.Size = new System.Drawing.Size(287, 20);
            this.txtPlanFolder.TabIndex = 1004;
            this.txtPlanFolder.ButtonClick += new ButtonPressedEventHandler(this.TxtPlanFolderButtonClick);
            // 
            // lblConvertToTIFF
            // 
            this.lblConvertToTIFF.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConvertToTIFF.AutoSize = true;
            this.lblConvertToTIFF.Location = new System.Drawing.Point(409, 87);
            this.lblConvertToTIFF.Name = "lblConvertToTIFF";
            this.lblConvertToTIFF.Size = new System.Drawing.Size(163, 14);
            this.lblConvertToTIFF.TabIndex = 60;
            this.lblConvertToTIFF.Text = "Convert each RAW image to TIFF";
            // 
            // btnConvertToTIFF
            // 
            this.btnConvertToTIFF.BorderColor = System.Drawing.Color.Red;
            this.btnConvertToTIFF.BorderRadius = 0U;
            this.btnConvertToTIFF.BorderSize = 1U;
            this.btnConvertToTIFF.DoubleBuffered = true;
            this.btnConvertToTIFF.Location = new System.Drawing.Point(609, 84);
            this.btnConvertToTIFF.Name = "btnConvertToTIFF";
            this.btnConvertToTIFF.Padding = new System.Windows.Forms.Padding(1);
            this.btnConvertToTIFF.ReadOnly = false;
            this.btnConvertToTIFF.Size = new System.Drawing.Size(18, 20);
            this.btnConvertToTIFF.TabIndex = 1010;
            // 
            // lblTempFolder
            // 
            this.lblTempFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTempFolder.AutoSize = true;
            this.lblTempFolder.Location = new System.Drawing.Point(6, 113);
            this.lblTempFolder.Name = "lblTempFolder";
            this.lblTempFolder.Size = new System.Drawing.Size(65, 14);
            this.lblTempFolder.TabIndex = 54;
            this.lblTempFolder.Text = "Temp folder";
            // 
            // txtTempFolder
            // 
            this.txtTempFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTempFolder.Location = new System.Drawing.Point(116, 110);
            this.txtTempFolder.Name = "txtTempFolder";
            this.txtTempFolder.Size = new System.Drawing.Size(287, 20);
            this.txtTempFolder.TabIndex = 1005;
            this.txtTempFolder.ButtonClick += new ButtonPressedEventHandler(this.TxtTempFolderButtonClick);
            // 
            // lblFilterList
            // 
            this.lblFilterList.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFilterList.AutoSize = true;
            this.lblFilterList.Location = new System.Drawing.Point(6, 139);
            this.lblFilterList.Name = "lblFilterList";
            this.lblFilterList.Size = new System.Drawing.Size(49, 14);
            this.lblFilterList.TabIndex = 55;
            this.lblFilterList.Text = "Filter list";
            // 
            // txtFilters
            // 
            this.txtFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFilters.Location = new System.Drawing.Point(116, 136);
            this.txtFilters.Name = "txtFilters";
            this.txtFilters.Size = new System.Drawing.Size(287, 20);
            this.txtFilters.TabIndex = 1006;
            // 
            // panelLiveview
            // 
            this.panelLiveview.BorderRadius = 0U;
            this.panelLiveview.BorderSize = 1U;
            this.panelLiveview.Controls.Add(this.tableLayoutPanel5);
            this.panelLiveview.Location = new System.Drawing.Point(759, 4);
            this.panelLiveview.Name = "panelLiveview";
            this.panelLiveview.Size = new System.Drawing.Size(248, 184);
            this.panelLiveview.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.Effect2;
            this.panelLiveview.TabIndex = 52;
            this.panelLiveview.Text = "Liveview";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.lblMaxAperture, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnSetMaxISO, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblSaveImages, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnSaveSnap, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblFWHMAverage, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.numFWHMAverage, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblFrames, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblThrottle, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.numFrameSpeed, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.lblMilliseconds, 2, 3);
            this.tableLayoutPanel5.Controls.Add(this.labelBahtinovRange, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.spinEditBahtinovRange, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.labelBahtinovPlusMinus, 2, 4);
            this.tableLayoutPanel5.Controls.Add(this.lblSavePlanetaryJpg, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.btnSavePlanetaryJpg, 1, 5);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel5.RowCount = 7;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(246, 170);
            this.tableLayoutPanel5.TabIndex = 60;
            // 
            // lblMaxAperture
            // 
            this.lblMaxAperture.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMaxAperture.AutoSize = true;
            this.lblMaxAperture.Location = new System.Drawing.Point(6, 9);
            this.lblMaxAperture.Name = "lblMaxAperture";
            this.lblMaxAperture.Size = new System.Drawing.Size(92, 14);
            this.lblMaxAperture.TabIndex = 50;
            this.lblMaxAperture.Text = "Maximum aperture";
            // 
            // btnSetMaxISO
            // 
            this.btnSetMaxISO.BorderColor = System.Drawing.Color.Red;
            this.btnSetMaxISO.BorderRadius = 0U;
            this.btnSetMaxISO.BorderSize = 1U;
            this.btnSetMaxISO.DoubleBuffered = true;
            this.btnSetMaxISO.Location = new System.Drawing.Point(109, 6);
            this.btnSetMaxISO.Name = "btnSetMaxISO";
            this.btnSetMaxISO.Padding = new System.Windows.Forms.Padding(1);
            this.btnSetMaxISO.ReadOnly = false;
            this.btnSetMaxISO.Size = new System.Drawing.Size(18, 20);
            this.btnSetMaxISO.TabIndex = 1011;
            // 
            // lblSaveImages
            // 
            this.lblSaveImages.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSaveImages.AutoSize = true;
            this.lblSaveImages.Location = new System.Drawing.Point(6, 35);
            this.lblSaveImages.Name = "lblSaveImages";
            this.lblSaveImages.Size = new System.Drawing.Size(89, 14);
            this.lblSaveImages.TabIndex = 51;
            this.lblSaveImages.Text = "Save snap images";
            // 
            // btnSaveSnap
            // 
            this.btnSaveSnap.BorderColor = System.Drawing.Color.Red;
            this.btnSaveSnap.BorderRadius = 0U;
            this.btnSaveSnap.BorderSize = 1U;
            this.btnSaveSnap.DoubleBuffered = true;
            this.btnSaveSnap.Location = new System.Drawing.Point(109, 32);
            this.btnSaveSnap.Name = "btnSaveSnap";
            this.btnSaveSnap.Padding = new System.Windows.Forms.Padding(1);
            this.btnSaveSnap.ReadOnly = false;
            this.btnSaveSnap.Size = new System.Drawing.Size(18, 20);
            this.btnSaveSnap.TabIndex = 1012;
            // 
            // lblFWHMAverage
            // 
            this.lblFWHMAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFWHMAverage.AutoSize = true;
            this.lblFWHMAverage.Location = new System.Drawing.Point(6, 61);
            this.lblFWHMAverage.Name = "lblFWHMAverage";
            this.lblFWHMAverage.Size = new System.Drawing.Size(97, 14);
            this.lblFWHMAverage.TabIndex = 52;
            this.lblFWHMAverage.Text = "FWHM average over";
            // 
            // numFWHMAverage
            // 
            this.numFWHMAverage.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.numFWHMAverage.Location = new System.Drawing.Point(109, 58);
            this.numFWHMAverage.Name = "numFWHMAverage";
            this.numFWHMAverage.Properties.DisplayFormat.FormatString = "##0";
            this.numFWHMAverage.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numFWHMAverage.Properties.EditFormat.FormatString = "##0";
            this.numFWHMAverage.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numFWHMAverage.Properties.Mask.EditMask = "##0";
            this.numFWHMAverage.Properties.MaxValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.numFWHMAverage.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numFWHMAverage.Size = new System.Drawing.Size(60, 20);
            this.numFWHMAverage.TabIndex = 1013;
            // 
            // lblFrames
            // 
            this.lblFrames.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFrames.AutoSize = true;
            this.lblFrames.Location = new System.Drawing.Point(175, 61);
            this.lblFrames.Name = "lblFrames";
            this.lblFrames.Size = new System.Drawing.Size(39, 14);
            this.lblFrames.TabIndex = 53;
            this.lblFrames.Text = "frames";
            // 
            // lblThrottle
            // 
            this.lblThrottle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblThrottle.AutoSize = true;
            this.lblThrottle.Location = new System.Drawing.Point(6, 87);
            this.lblThrottle.Name = "lblThrottle";
            this.lblThrottle.Size = new System.Drawing.Size(44, 14);
            this.lblThrottle.TabIndex = 54;
            this.lblThrottle.Text = "Throttle";
            // 
            // numFrameSpeed
            // 
            this.numFrameSpeed.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.numFrameSpeed.Location = new System.Drawing.Point(109, 84);
            this.numFrameSpeed.Name = "numFrameSpeed";
            this.numFrameSpeed.Properties.DisplayFormat.FormatString = "##0";
            this.numFrameSpeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numFrameSpeed.Properties.EditFormat.FormatString = "##0";
            this.numFrameSpeed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numFrameSpeed.Properties.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numFrameSpeed.Properties.Mask.EditMask = "##0";
            this.numFrameSpeed.Properties.MaxValue = new decimal(new int[] { 500, 0, 0, 0 });
            this.numFrameSpeed.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFrameSpeed.Size = new System.Drawing.Size(60, 20);
            this.numFrameSpeed.TabIndex = 1014;
            // 
            // lblMilliseconds
            // 
            this.lblMilliseconds.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMilliseconds.AutoSize = true;
            this.lblMilliseconds.Location = new System.Drawing.Point(175, 87);
            this.lblMilliseconds.Name = "lblMilliseconds";
            this.lblMilliseconds.Size = new System.Drawing.Size(64, 14);
            this.lblMilliseconds.TabIndex = 55;
            this.lblMilliseconds.Text = "milliseconds";
            // 
            // labelBahtinovRange
            // 
            this.labelBahtinovRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelBahtinovRange.AutoSize = true;
            this.labelBahtinovRange.Location = new System.Drawing.Point(6, 113);
            this.labelBahtinovRange.Name = "labelBahtinovRange";
            this.labelBahtinovRange.Size = new System.Drawing.Size(81, 14);
            this.labelBahtinovRange.TabIndex = 56;
            this.labelBahtinovRange.Text = "Bahtinov range";
            // 
            // spinEditBahtinovRange
            // 
            this.spinEditBahtinovRange.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEditBahtinovRange.Location = new System.Drawing.Point(109, 110);
            this.spinEditBahtinovRange.Name = "spinEditBahtinovRange";
            this.spinEditBahtinovRange.Properties.DisplayFormat.FormatString = "0.0";
            this.spinEditBahtinovRange.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditBahtinovRange.Properties.EditFormat.FormatString = "0.0";
            this.spinEditBahtinovRange.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditBahtinovRange.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinEditBahtinovRange.Properties.Mask.EditMask = "0.0";
            this.spinEditBahtinovRange.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.spinEditBahtinovRange.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinEditBahtinovRange.Size = new System.Drawing.Size(60, 20);
            this.spinEditBahtinovRange.TabIndex = 1015;
            // 
            // labelBahtinovPlusMinus
            // 
            this.labelBahtinovPlusMinus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelBahtinovPlusMinus.AutoSize = true;
            this.labelBahtinovPlusMinus.Location = new System.Drawing.Point(175, 113);
            this.labelBahtinovPlusMinus.Name = "labelBahtinovPlusMinus";
            this.labelBahtinovPlusMinus.Size = new System.Drawing.Size(40, 14);
            this.labelBahtinovPlusMinus.TabIndex = 57;
            this.labelBahtinovPlusMinus.Text = "+/- pixels";
            // 
            // lblSavePlanetaryJpg
            // 
            this.lblSavePlanetaryJpg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSavePlanetaryJpg.AutoSize = true;
            this.lblSavePlanetaryJpg.Location = new System.Drawing.Point(6, 139);
            this.lblSavePlanetaryJpg.Name = "lblSavePlanetaryJpg";
            this.lblSavePlanetaryJpg.Size = new System.Drawing.Size(97, 14);
            this.lblSavePlanetaryJpg.TabIndex = 58;
            this.lblSavePlanetaryJpg.Text = "Save planetary JPGs";
            // 
            // btnSavePlanetaryJpg
            // 
            this.btnSavePlanetaryJpg.BorderColor = System.Drawing.Color.Red;
            this.btnSavePlanetaryJpg.BorderRadius = 0U;
            this.btnSavePlanetaryJpg.BorderSize = 1U;
            this.btnSavePlanetaryJpg.DoubleBuffered = true;
            this.btnSavePlanetaryJpg.Location = new System.Drawing.Point(109, 136);
            this.btnSavePlanetaryJpg.Name = "btnSavePlanetaryJpg";
            this.btnSavePlanetaryJpg.Padding = new System.Windows.Forms.Padding(1);
            this.btnSavePlanetaryJpg.ReadOnly = false;
            this.btnSavePlanetaryJpg.Size = new System.Drawing.Size(18, 20);
            this.btnSavePlanetaryJpg.TabIndex = 1016;
            // 
            // panelGeneral
            // 
            this.panelGeneral.BorderRadius = 0U;
            this.panelGeneral.BorderSize = 1U;
            this.panelGeneral.Controls.Add(this.tableLayoutPanel4);
            this.panelGeneral.Location = new System.Drawing.Point(507, 192);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(248, 200);
            this.panelGeneral.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.Effect2;
            this.panelGeneral.TabIndex = 62;
            this.panelGeneral.Text = "General";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.lblLanguage, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lstLanguage, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblDaylightColor, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lstDaylightSkin, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblSound, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lstSounds, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblAbortDelay, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.spinAbortDelay, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblSeconds, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblLowBattery, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.numLowBatteryAlarm, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblBatteryAlarmDisable, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblForceNetbook, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.ForceNetbookResolution, 1, 5);
            this.tableLayoutPanel4.Controls.Add(this.lbl1024x600, 2, 5);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel4.RowCount = 7;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(246, 186);
            this.tableLayoutPanel4.TabIndex = 60;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(6, 9);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(54, 14);
            this.lblLanguage.TabIndex = 50;
            this.lblLanguage.Text = "Language";
            // 
            // lblDaylightColor
            // 
            this.lblDaylightColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDaylightColor.AutoSize = true;
            this.lblDaylightColor.Location = new System.Drawing.Point(6, 35);
            this.lblDaylightColor.Name = "lblDaylightColor";
            this.lblDaylightColor.Size = new System.Drawing.Size(46, 14);
            this.lblDaylightColor.TabIndex = 51;
            this.lblDaylightColor.Text = "Daylight";
            // 
            // lstDaylightSkin
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lstDaylightSkin, 2);
            this.lstDaylightSkin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDaylightSkin.Location = new System.Drawing.Point(109, 32);
            this.lstDaylightSkin.Name = "lstDaylightSkin";
            this.lstDaylightSkin.Properties.DropDownRows = 12;
            this.lstDaylightSkin.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.lstDaylightSkin.Size = new System.Drawing.Size(132, 20);
            this.lstDaylightSkin.TabIndex = 1106;
            this.lstDaylightSkin.Properties.SelectedValueChanged += new System.EventHandler(this.LstDaylightSkinPropertiesSelectedValueChanged);
            // 
            // lblSound
            // 
            this.lblSound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSound.AutoSize = true;
            this.lblSound.Location = new System.Drawing.Point(6, 61);
            this.lblSound.Name = "lblSound";
            this.lblSound.Size = new System.Drawing.Size(37, 14);
            this.lblSound.TabIndex = 52;
            this.lblSound.Text = "Sound";
            // 
            // lstSounds
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lstSounds, 2);
            this.lstSounds.Location = new System.Drawing.Point(109, 58);
            this.lstSounds.Name = "lstSounds";
            this.lstSounds.Properties.DropDownRows = 12;
            this.lstSounds.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // lblLowBattery
            // 
            this.lblLowBattery.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLowBattery.AutoSize = true;
            this.lblLowBattery.Location = new System.Drawing.Point(6, 113);
            this.lblLowBattery.Name = "lblLowBattery";
            this.lblLowBattery.Size = new System.Drawing.Size(94, 14);
            this.lblLowBattery.TabIndex = 53;
            this.lblLowBattery.Text = "Low battery alarm";
            // 
            // lblForceNetbook
            // 
            this.lblForceNetbook.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblForceNetbook.AutoSize = true;
            this.lblForceNetbook.Location = new System.Drawing.Point(6, 139);
            this.lblForceNetbook.Name = "lblForceNetbook";
            this.lblForceNetbook.Size = new System.Drawing.Size(97, 14);
            this.lblForceNetbook.TabIndex = 55;
            this.lblForceNetbook.Text = "Force netbook resolution";
            // 
            // panel3rdPartyIntegration
            // 
            this.panel3rdPartyIntegration.BorderRadius = 0U;
            this.panel3rdPartyIntegration.BorderSize = 1U;
            this.panel3rdPartyIntegration.Controls.Add(this.tableLayoutPanel7);
            this.panel3rdPartyIntegration.Location = new System.Drawing.Point(759, 192);
            this.panel3rdPartyIntegration.Name = "panel3rdPartyIntegration";
            this.panel3rdPartyIntegration.Size = new System.Drawing.Size(248, 200);
            this.panel3rdPartyIntegration.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.Effect2;
            this.panel3rdPartyIntegration.TabIndex = 63;
            this.panel3rdPartyIntegration.Text = "3rd Party Integration";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.lblEnableTCPServer, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnEnableTCPServer, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblTCPServerPort, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.spinTCPServerPort, 1, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(246, 186);
            this.tableLayoutPanel7.TabIndex = 60;
            // 
            // lblEnableTCPServer
            // 
            this.lblEnableTCPServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEnableTCPServer.AutoSize = true;
            this.lblEnableTCPServer.Location = new System.Drawing.Point(6, 9);
            this.lblEnableTCPServer.Name = "lblEnableTCPServer";
            this.lblEnableTCPServer.Size = new System.Drawing.Size(60, 14);
            this.lblEnableTCPServer.TabIndex = 50;
            this.lblEnableTCPServer.Text = "Enable TCP";
            // 
            // btnEnableTCPServer
            // 
            this.btnEnableTCPServer.BorderColor = System.Drawing.Color.Red;
            this.btnEnableTCPServer.BorderRadius = 0U;
            this.btnEnableTCPServer.BorderSize = 1U;
            this.btnEnableTCPServer.DoubleBuffered = true;
            this.btnEnableTCPServer.Location = new System.Drawing.Point(109, 6);
            this.btnEnableTCPServer.Name = "btnEnableTCPServer";
            this.btnEnableTCPServer.Padding = new System.Windows.Forms.Padding(1);
            this.btnEnableTCPServer.ReadOnly = false;
            this.btnEnableTCPServer.Size = new System.Drawing.Size(18, 20);
            this.btnEnableTCPServer.TabIndex = 1201;
            this.btnEnableTCPServer.Click += new System.EventHandler(this.btnEnableTCPServer_Click);
            // 
            // lblTCPServerPort
            // 
            this.lblTCPServerPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTCPServerPort.AutoSize = true;
            this.lblTCPServerPort.Location = new System.Drawing.Point(6, 35);
            this.lblTCPServerPort.Name = "lblTCPServerPort";
            this.lblTCPServerPort.Size = new System.Drawing.Size(26, 14);
            this.lblTCPServerPort.TabIndex = 51;
            this.lblTCPServerPort.Text = "Port";
            // 
            // spinTCPServerPort
            // 
            this.spinTCPServerPort.EditValue = new decimal(new int[] { 1499, 0, 0, 0 });
            this.spinTCPServerPort.Location = new System.Drawing.Point(109, 32);
            this.spinTCPServerPort.Name = "spinTCPServerPort";
            this.spinTCPServerPort.Properties.DisplayFormat.FormatString = "0";
            this.spinTCPServerPort.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinTCPServerPort.Properties.EditFormat.FormatString = "0";
            this.spinTCPServerPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinTCPServerPort.Properties.Mask.EditMask = "0";
            this.spinTCPServerPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.spinTCPServerPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinTCPServerPort.Size = new System.Drawing.Size(60, 20);
            this.spinTCPServerPort.TabIndex = 1202;
            this.spinTCPServerPort.ValueChanged += new System.EventHandler(this.spinTCPServerPort_ValueChanged);
            // 
            // the general panel's remaining editors, the weather panel and the start of the PHD panel
            // 
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            // 
            // spinDitherFreq
            // 
            this.spinDitherFreq.Properties.Mask.EditMask = "##0";
            this.spinDitherFreq.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.spinDitherFreq.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinDitherFreq.Size = new System.Drawing.Size(64, 20);
            this.spinDitherFreq.TabIndex = 1098;
            // 
            // textPhdHostIP
            // 
            this.textPhdHostIP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPhdHostIP.Location = new System.Drawing.Point(147, 136);
            this.textPhdHostIP.Name = "textPhdHostIP";
            this.textPhdHostIP.Size = new System.Drawing.Size(93, 20);
            this.textPhdHostIP.TabIndex = 1099;
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 462);
            this.Name = "Setting";
            this.Text = "Settings";
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.panel3rdPartyIntegration.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panelGeneral.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.panelWeather.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelPHD.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panelLiveview.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panelImageCapture.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.TopContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
