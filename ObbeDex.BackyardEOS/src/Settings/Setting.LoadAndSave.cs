/*
 * Loads stored configuration values into a settings dialog's editors, lets the user change them,
 * and writes them back on Apply or Save. The constructor builds the controls, then InitializeText
 * sets captions and runs the Prep methods; PrepData fills scalar editors, and each list Prep
 * method fills a dropdown from a Configurations item list whose keys are stored and whose values
 * are shown. Save does the reverse: it maps each dropdown's text back to a key, converts the spin
 * and text fields, calls Register.Execute, and reapplies the skin only if the daylight colour
 * changed. InitialColorSkin, captured while loading and compared while saving, is the state those
 * two halves share.
 */
#region

using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ObbeDex.Basics.DependencyInjection;
using ObbeDex.Common;
using ObbeDex.Common.Localization;
using ObbeDex.Common.Security;
using ObbeDex.Common.Skins;
using Configurations = ObbeDex.Common.Configurations;

#endregion

namespace ObbeDex.BackyardEOS.Settings
{
    public partial class Setting : Controls.ABase.Forms.FormDialogPlus2
    {
        /// <summary>
        /// Becomes true only in OnClosed, so a caller that still holds the form can tell whether it
        /// has been closed.
        /// </summary>
        public bool IsClosed { get; private set; }
        /// <summary>
        /// Display text of the daylight colour selected when the dialog loaded; Save compares the
        /// current selection with it to decide whether to call SkinContext.SetSkin.
        /// </summary>
        private string InitialColorSkin { get; set; }

        public Setting()
        {
            // Turns on user painting with double buffering, so the form is drawn into an
            // off-screen buffer before it reaches the screen.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // Must run before InitializeText, because the captions and the Prep methods write into
            // the controls created here.
            InitializeComponent();
            InitializeText();
            InitializeEditionFeatures();
            // Gives initial focus to textDummy rather than to one of the settings editors.
            textDummy.Focus();
        }

        /// <summary>
        /// Only hides controls: values for the hidden third-party, TIFF and EXIF options are still
        /// loaded by PrepData and written back by Save from the hidden controls.
        /// </summary>
        public void InitializeEditionFeatures()
        {
            if (!Features.HasAccess(Feature.IntegrationTcpSocket))
            {
                panel3rdPartyIntegration.Visible = false;
            }

            if (!Features.HasAccess(Feature.ImageCreateTiffImageFile))
            {
                lblConvertToTIFF.Visible = false;
                btnConvertToTIFF.Visible = false;
            }

            if (!Features.HasAccess(Feature.ImageSaveExifTextFile))
            {
                lblCreateExifTxt.Visible = false;
                btnCreateEXIF.Visible = false;
            }
        }

        /// <summary>
        /// Sets every caption from SystemText, then loads the values; IsLive is set only after all
        /// loading is finished.
        /// </summary>
        public void InitializeText()
        {
            Text = SystemText.Title_Settings;
            panelImageCapture.Text = SystemText.Title_ImageCapture;
            lblFilenameTemplate.Text = SystemText.Label_FilenameTemplate;
            lblSubFolder.Text = SystemText.Label_SubFolders;
            lblDownloadFolder.Text = SystemText.Label_DownloadFolder;
            lblPlanFolder.Text = SystemText.Label_PlanFolder;

            lblFilterList.Text = SystemText.Label_FilterList;
            lblQuality.Text = SystemText.Label_Quality;
            lblProgressCenter.Text = SystemText.Title_ProgressCenter;
            lblBigDisplay.Text = SystemText.Label_BigDisplay.ToLowerInvariant();
            lblCreateExifTxt.Text = SystemText.Title_ExifProcessorDescription;
            lblConvertToTIFF.Text = SystemText.Title_TiffProcessorDescription;

            panelLiveview.Text = SystemText.Button_Liveview;
            lblMaxAperture.Text = SystemText.Label_MaximumAperture;
            lblSaveImages.Text = SystemText.Label_SaveSnapImages;
            lblFWHMAverage.Text = SystemText.Label_FwhmAverage;
            lblFrames.Text = SystemText.Label_Frames.ToLowerInvariant();
            lblThrottle.Text = SystemText.Label_Throttle;
            lblMilliseconds.Text = SystemText.Label_Milliseconds.ToLowerInvariant();

            lblSavePlanetaryJpg.Text = SystemText.Label_SavePlanetaryJpgs;

            panelPHD.Text = SystemText.Title_PHDGuider;
            lblCalmDownPeriod.Text = SystemText.Label_CalmDownPeriod;
            lblPhdStartUp.Text = SystemText.Label_PHDDitherStartUp;
            lblDitherAggressiveness.Text = SystemText.Label_DitherAggressiveness;
            lblDitherFrequency.Text = SystemText.Label_DitherFrequency;
            lblSettleDither.Text = SystemText.Label_SettleDitherAt;
            btnPhdTest.Text = SystemText.Button_Test;
            lblPhdTestResult.Text = "";

            panelWeather.Text = SystemText.Title_WeatherProvider;
            lblWeatherProvider.Text = SystemText.Label_Provider;
            lblDisplayUnit.Text = SystemText.Label_DisplayUnit;
            lblYahooWOEID.Text = SystemText.Label_YahooWOEID;
            lblTextFileMapping.Text = SystemText.Label_TextFileMapping;
            lblCalibrationTEMP.Text = SystemText.Label_CalibrationTEMP;
            lblCalibrationHUM.Text = SystemText.Label_CalibrationHUM;

            panelGeneral.Text = SystemText.Title_General;
            lblLanguage.Text = SystemText.Label_Language;
            lblDaylightColor.Text = SystemText.Button_Daylight;
            lblAbortDelay.Text = SystemText.Label_AbortDelay;
            lblSeconds.Text = SystemText.Label_Seconds.ToLowerInvariant();
            lblSound.Text = SystemText.Label_Sound;
            lblBatteryAlarmDisable.Text = SystemText.Label_Disabled.ToLowerInvariant();
            lblLowBattery.Text = SystemText.Label_LowBatteryAlarm;
            lblForceNetbook.Text = SystemText.Label_ForceNetbookResolution;
            // Both captions are assigned again in the third-party block below, so the later
            // strings are the ones shown.
            lblTCPServerPort.Text = SystemText.Label_TCPServerPort;
            lblEnableTCPServer.Text = SystemText.Label_EnableTCPServer;

            panel3rdPartyIntegration.Text = SystemText.Title_3rdParty;
            lblEnableTCPServer.Text = SystemText.Label_EnableTCP;
            lblTCPServerPort.Text = SystemText.Label_Port;

            labelRestart.Text = SystemText.Label_LanguageChange;
            btnSave.Text = SystemText.Button_Save;
            btnCancel.Text = SystemText.Button_Cancel;
            btnApply.Text = SystemText.Button_Apply;
            btnAdvanceSetting.Text = SystemText.Title_AdvanceSettings;

            // PrepData runs first and puts raw stored keys into lstSubFolder and lstImageQuality;
            // PrepSubfolder and PrepImageQuality then rebuild those lists and, when a key matches,
            // replace the text with the item's display value.
            PrepData();
            PrepLanguage();
            PrepColor();
            PrepSound();

            PrepSubfolder();
            PrepImageQuality();

            PrepWeatherProvider();
            PrepTemperatureUnit();

            IsLive = true;
        }

        private bool IsLive { get; set; }

        /// <summary>
        /// Copies each stored scalar value into its editor; dropdowns with item lists get their
        /// final selection from the matching Prep method.
        /// </summary>
        private void PrepData()
        {
            txtFilenameTemplate.Text = Configurations.CaptureFileNameTemplate1.Value;
            txtImageFolder.Text = Configurations.CaptureImageDownloadFolder.Value;
            lstSubFolder.Text = Configurations.CaptureImageSubFolder.Value;
            txtFilters.Text = Configurations.CaptureFilters.Value;
            txtPlanFolder.Text = Configurations.CaptureImagePlanFolder.Value;
            txtTempFolder.Text = Basics.Configurations.TempBaseFolder.Value;
            lstImageQuality.Text = Configurations.CaptureImageQuality.Value;
            btnProgressCenter.IsChecked = Configurations.CaptureProgressCenterBigDisplay.Value;
            btnCreateEXIF.IsChecked = Configurations.ImageCreateExifTxtFile.Value;
            btnConvertToTIFF.IsChecked = Configurations.ImageConvertToRawTIFF.Value;

            btnSetMaxISO.IsChecked = Configurations.LiveviewSetMaxISO.Value;
            btnSaveSnap.IsChecked = Configurations.LiveviewSaveSnap.Value;
            numFrameSpeed.Value = Configurations.LiveviewThrottle.Value;
            numFWHMAverage.Value = Configurations.LiveviewFocusMetricAverage.Value;
            // The range and settle values are stored as floating point while the spin editors hold
            // decimal, hence the casts here and back again in Save.
            spinEditBahtinovRange.Value = (decimal) Configurations.FocusBahtinovRange.Value;

            btnSavePlanetaryJpg.IsChecked = Configurations.CapturePlanetarySaveJpgs.Value;

            btnPHDDefault.IsChecked = Configurations.DitheringOnAtStartup.Value;
            spinDitherAggressiveness.Value = Configurations.DitheringAggresiveness.Value;
            spinDitherSettleAt.Value = (decimal) Configurations.DitheringSettleDitterAt.Value;
            spinCalmDown.Value = Configurations.DitheringCalmDown.Value;
            spinDitherFreq.Value = Configurations.DitheringFrequency.Value;
            textPhdHostIP.Text = Configurations.DitheringHostIP.Value;

            txtYahooWOEID.Text = Configurations.WeatherYahooWOEID.Value;
            txtWeatherFilename.Text = Configurations.WeatherTextFileConfig.ValueForKey("Filename");
            // Formatted with the current culture to one decimal place, e.g. 2.34 is shown as
            // "2.3"; Save parses it back with Convert.ToDecimal under the same culture.
            spinCalibrationTEMP.Text = Configurations.WeatherCalibrationTEMP.Value.ToString("0.0");
            spinCalibrationHUM.Text = Configurations.WeatherCalibrationHUM.Value.ToString("0.0");

            // The alarm is stored as a whole percentage and shown as a fraction: 20 becomes 0.20,
            // and any stored value below -1 is floored to -0.01. A negative value means the alarm
            // is off and shows the "disabled" label. Save reads the editor text with "%" removed,
            // so -0.01 is expected to be written back as -1.
            numLowBatteryAlarm.Value = (decimal)Math.Max(Configurations.CameraBatteryAlarm.Value / 100.0, -0.01);
            lblBatteryAlarmDisable.Visible = numLowBatteryAlarm.Value < 0;
            spinAbortDelay.Text = Configurations.SystemAbortDelay.Value.ToString(CultureInfo.InvariantCulture);
            ForceNetbookResolution.IsChecked = Configurations.SystemForceNetbookResolution.Value;

            spinTCPServerPort.Value = Configurations.SystemIntegrationTcpPort.Value;
            btnEnableTCPServer.IsChecked = Configurations.SystemIntegrationTcpEnabled.Value;
        }

        /// <summary>
        /// Every list item shows a display value, and the stored key picks the selection by
        /// case-insensitive comparison. If no key matches, EditValue is not set here; if several
        /// match, the last one wins. The other list Prep methods follow the same pattern.
        /// </summary>
        private void PrepSound()
        {
            lstSounds.Properties.Items.Clear();

            foreach (var pair in Configurations.SystemSound.Items)
            {
                lstSounds.Properties.Items.Add(pair.Value);
                if (Configurations.SystemSound.Value.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    lstSounds.EditValue = pair.Value;
                }
            }
        }

        /// <summary>
        /// Unlike the other lists, the key match here is case-sensitive. If nothing matches and
        /// EditValue is still null, the ToString call that captures InitialColorSkin throws
        /// NullReferenceException.
        /// </summary>
        private void PrepColor()
        {
            lstDaylightSkin.Properties.Items.Clear();

            foreach (var pair in Configurations.SystemDaylightColor.Items)
            {
                lstDaylightSkin.Properties.Items.Add(pair.Value);
                if (Configurations.SystemDaylightColor.Value.Equals(pair.Key))
                {
                    lstDaylightSkin.EditValue = pair.Value;
                }
            }
            InitialColorSkin = lstDaylightSkin.EditValue.ToString();
        }

        private void PrepLanguage()
        {
            lstLanguage.Properties.Items.Clear();

            foreach (var pair in Configurations.SystemCulture.Items)
            {
                lstLanguage.Properties.Items.Add(pair.Value);
                if (Configurations.SystemCulture.Value.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    lstLanguage.EditValue = pair.Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the subfolder list, replacing the raw key that PrepData put into the editor's
        /// text.
        /// </summary>
        private void PrepSubfolder()
        {
            lstSubFolder.Properties.Items.Clear();

            foreach (var pair in Configurations.CaptureImageSubFolder.Items)
            {
                lstSubFolder.Properties.Items.Add(pair.Value);
                if (Configurations.CaptureImageSubFolder.Value.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    lstSubFolder.EditValue = pair.Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the quality list, replacing the raw key that PrepData put into the editor's
        /// text.
        /// </summary>
        private void PrepImageQuality()
        {
            lstImageQuality.Properties.Items.Clear();

            foreach (var pair in Configurations.CaptureImageQuality.Items)
            {
                lstImageQuality.Properties.Items.Add(pair.Value);
                if (Configurations.CaptureImageQuality.Value.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    lstImageQuality.EditValue = pair.Value;
                }
            }
        }

        /// <summary>
        /// Fills the provider list from WeatherProvider using the same key-to-display matching as
        /// PrepSound.
        /// </summary>
        private void PrepWeatherProvider()
        {
            lstWeatherProvider.Properties.Items.Clear();

            foreach (var pair in Configurations.WeatherProvider.Items)
            {
                lstWeatherProvider.Properties.Items.Add(pair.Value);
                if (Configurations.WeatherProvider.Value.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    lstWeatherProvider.EditValue = pair.Value;
                }
            }
        }

        /// <summary>
        /// Fills the unit list from WeatherUnit using the same key-to-display matching as
        /// PrepSound.
        /// </summary>
        private void PrepTemperatureUnit()
        {
            lstUnit.Properties.Items.Clear();

            foreach (var pair in Configurations.WeatherUnit.Items)
            {
                lstUnit.Properties.Items.Add(pair.Value);
                if (Configurations.WeatherUnit.Value.Equals(pair.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    lstUnit.EditValue = pair.Value;
                }
            }
        }

        /// <summary>
        /// A demo licence stops here with a message, and nothing is written.
        /// </summary>
        private void Save()
        {
            if(Configurations.BackyardContext.LicenseInstance.IsDemo)
            {
                MessageBox.Show("DEMO Version does not allow to save settings");
                return;
            }

            // Each loop like this maps the shown text back to its key by taking the first item
            // whose display value equals the editor text exactly (case-sensitive), then stops. If
            // no item matches, the stored value is left unchanged.
            foreach (var colors in Configurations.SystemDaylightColor.Items.Where(c => c.Value.Equals(lstDaylightSkin.Text)))
            {
                Configurations.SystemDaylightColor.Value = colors.Key;
                break;
            }

            foreach (var subfolder in Configurations.CaptureImageSubFolder.Items.Where(c => c.Value.Equals(lstSubFolder.Text)))
            {
                Configurations.CaptureImageSubFolder.Value = subfolder.Key;
                break;
            }

            foreach (var quality in Configurations.CaptureImageQuality.Items.Where(c => c.Value.Equals(lstImageQuality.Text)))
            {
                Configurations.CaptureImageQuality.Value = quality.Key;
                break;
            }

            foreach (var providers in Configurations.WeatherProvider.Items.Where(c => c.Value.Equals(lstWeatherProvider.Text)))
            {
                Configurations.WeatherProvider.Value = providers.Key;
                break;
            }

            foreach (var pair in Configurations.SystemCulture.Items.Where(c => c.Value.Equals(lstLanguage.Text)))
            {
                Configurations.SystemCulture.Value = pair.Key;
                break;
            }

            foreach (var pair in Configurations.SystemSound.Items.Where(c => c.Value.Equals(lstSounds.Text)))
            {
                Configurations.SystemSound.Value = pair.Key;
                break;
            }

            foreach (var pair in Configurations.WeatherUnit.Items.Where(c => c.Value.Equals(lstUnit.Text)))
            {
                Configurations.WeatherUnit.Value = pair.Key;
                break;
            }

            // The percent sign is stripped before parsing, so text such as "20%" stores 20.
            // Non-numeric text makes Convert throw partway through Save: values assigned above
            // keep their new settings, but Register.Execute and the skin update are skipped.
            Configurations.CameraBatteryAlarm.Value = Convert.ToInt32(numLowBatteryAlarm.Text.Replace("%", ""));

            Configurations.LiveviewSaveSnap.Value = btnSaveSnap.IsChecked;
            Configurations.LiveviewSetMaxISO.Value = btnSetMaxISO.IsChecked;
            // The integer spin values are read from Text, so the displayed text must parse as a
            // whole number.
            Configurations.LiveviewFocusMetricAverage.Value = Convert.ToInt32(numFWHMAverage.Text);
            Configurations.LiveviewThrottle.Value = Convert.ToInt32(numFrameSpeed.Text);
            // Parsed under the current culture, which matches how PrepData formatted the
            // calibration values.
            Configurations.FocusBahtinovRange.Value = (double) Convert.ToDecimal(spinEditBahtinovRange.Text);

            Configurations.CapturePlanetarySaveJpgs.Value = btnSavePlanetaryJpg.IsChecked;
            // Folder, filter and planetary values are copied straight from their editors without
            // any checks.
            Configurations.CaptureImageDownloadFolder.Value = txtImageFolder.Text;
            Configurations.CaptureImagePlanFolder.Value = txtPlanFolder.Text;
            Basics.Configurations.TempBaseFolder.Value = txtTempFolder.Text;
            Configurations.CaptureFilters.Value = txtFilters.Text;
            Configurations.CaptureProgressCenterBigDisplay.Value = btnProgressCenter.IsChecked;
            Configurations.ImageConvertToRawTIFF.Value = btnConvertToTIFF.IsChecked;
            Configurations.ImageCreateExifTxtFile.Value = btnCreateEXIF.IsChecked;

            Configurations.DitheringOnAtStartup.Value = btnPHDDefault.IsChecked;
            Configurations.DitheringAggresiveness.Value = Convert.ToInt32(spinDitherAggressiveness.Text);
            Configurations.DitheringSettleDitterAt.Value = (float)Convert.ToDecimal(spinDitherSettleAt.Text);
            Configurations.DitheringCalmDown.Value = Convert.ToInt32(spinCalmDown.Text);
            Configurations.DitheringFrequency.Value = Convert.ToInt32(spinDitherFreq.Text);
            Configurations.DitheringHostIP.Value = textPhdHostIP.Text;

            Configurations.WeatherCalibrationTEMP.Value = (double) Convert.ToDecimal(spinCalibrationTEMP.Text);
            Configurations.WeatherCalibrationHUM.Value = (double) Convert.ToDecimal(spinCalibrationHUM.Text);

            Configurations.WeatherYahooWOEID.Value = txtYahooWOEID.Text;

            Configurations.SystemAbortDelay.Value = Convert.ToInt32(spinAbortDelay.Text);
            Configurations.SystemForceNetbookResolution.Value = ForceNetbookResolution.IsChecked;

            Configurations.SystemIntegrationTcpEnabled.Value = btnEnableTCPServer.IsChecked;
            // Unlike the other spin editors, this one is read from Value rather than Text.
            Configurations.SystemIntegrationTcpPort.Value = Convert.ToInt32(spinTCPServerPort.Value);

            // Runs only after every assignment above has succeeded.
            Register.Execute();

            // The skin is reapplied only when the daylight selection differs from the one captured
            // at load, and only while the current skin is not the default one. InitialColorSkin is
            // not updated here, so pressing Apply again keeps comparing against the original
            // selection.
            if (!InitialColorSkin.Equals(lstDaylightSkin.EditValue.ToString()))
            {
                if (!SkinContext.CurrentSkin.Name.Equals(SkinContext.DefaultSkin.Name))
                {
                    SkinContext.SetSkin(Configurations.SystemDaylightColor.Value);
                }
            }
        }

        /// <summary>
        /// The flag is set before the base handler runs.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            IsClosed = true;
            base.OnClosed(e);
        }

        #region Properties
        /// <summary>
        /// Every read constructs a complete new Setting dialog, with all captions and values
        /// loaded, just to return its size.
        /// </summary>
        public static Size WindowSize
        {
        get
            {
                using (var form = new Setting())
                {
                    return form.Size;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Centres the advanced dialog over this one: with Location.X 100, Width 600 and an
        /// advanced width of 400, X = 100 + (600 - 400) / 2 = 200. The using block disposes it
        /// after the modal session ends.
        /// </summary>
        private void BtnAdvanceSettingClick(object sender, EventArgs e)
        {
            using (var form = new SettingAdvance(new Point(Location.X + ((Width - SettingAdvance.WindowSize.Width) / 2), Location.Y + ((Height - SettingAdvance.WindowSize.Height) / 2))))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Writes the settings and keeps the dialog open, so the user can keep editing.
        /// </summary>
        private void BtnApplyClick(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Closes even when Save returned early for a demo licence.
        /// </summary>
        private void BtnSaveClick(object sender, EventArgs e)
        {
            Save();
            Close();
        }

        /// <summary>
        /// Closes without writing anything; edits made in this dialog's editors are discarded.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Save never writes the filename template, so after the template dialog closes the field
        /// is reloaded from configuration whatever that dialog returned.
        /// </summary>
        private void TextButtonEditPlus1PropertiesButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using(var form = new FileNameTemplate())
            {
                form.ShowDialog(this);
                txtFilenameTemplate.Text = Configurations.CaptureFileNameTemplate1.Value;
            }
        }

        /// <summary>
        /// Opens the browser at the current folder, and the field changes only on OK; the new
        /// folder is stored by the next Apply or Save.
        /// </summary>
        private void TextButtonEditPlus2ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtImageFolder.Text;
            if (folderBrowserDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                txtImageFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        #endregion
    }
}
