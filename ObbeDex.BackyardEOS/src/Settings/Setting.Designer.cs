using System.Windows.Forms;
using System.Media;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls;
using DevExpress.XtraEditors;

namespace ObbeDex.BackyardEOS.Settings
{
    public partial class Setting : ObbeDex.Controls.ABase.Forms.FormDialogPlus2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ObbeDex.Controls.ABase.ButtonPlus btnCancel;
        private ObbeDex.Controls.ABase.ButtonPlus btnApply;
        private ObbeDex.Controls.ABase.ButtonPlus btnSave;
        private ObbeDex.Controls.ABase.ButtonPlus btnAdvanceSetting;
        private System.Windows.Forms.Panel panel1;
        private ObbeDex.Controls.ABase.PanelPlus panelImageCapture;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ObbeDex.Controls.ABase.LabelPlus lblDownloadFolder;
        private ObbeDex.Controls.ABase.LabelPlus lblFilterList;
        private ObbeDex.Controls.ABase.LabelPlus lblSubFolder;
        private ObbeDex.Controls.ABase.LabelPlus lblQuality;
        private ObbeDex.Controls.ABase.LabelPlus lblProgressCenter;
        private ObbeDex.Controls.ABase.LabelPlus lblBigDisplay;
        private ObbeDex.Controls.ABase.LabelPlus lblPlanFolder;
        private ObbeDex.Controls.ABase.LabelPlus lblTempFolder;
        private ObbeDex.Controls.ABase.LabelPlus lblFilenameTemplate;
        private ObbeDex.Controls.ABase.TextButtonEditPlus txtFilenameTemplate;
        private ObbeDex.Controls.ABase.TextButtonEditPlus txtImageFolder;
        private ObbeDex.Controls.ABase.TextButtonEditPlus txtTempFolder;
        private ObbeDex.Controls.ABase.TextButtonEditPlus txtPlanFolder;
        private ObbeDex.Controls.ABase.TextEditPlus txtFilters;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstSubFolder;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstImageQuality;
        private ObbeDex.Controls.ABase.TextEditPlus textDummy;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private ObbeDex.Controls.ABase.PanelPlus panelLiveview;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private ObbeDex.Controls.ABase.LabelPlus lblMaxAperture;
        private ObbeDex.Controls.ABase.LabelPlus lblSaveImages;
        private ObbeDex.Controls.ABase.LabelPlus lblThrottle;
        private ObbeDex.Controls.ABase.LabelPlus lblFWHMAverage;
        private ObbeDex.Controls.ABase.LabelPlus lblFrames;
        private ObbeDex.Controls.ABase.LabelPlus lblMilliseconds;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnSaveSnap;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnSetMaxISO;
        private ObbeDex.Controls.ABase.SpinEditPlus numFrameSpeed;
        private ObbeDex.Controls.ABase.SpinEditPlus numFWHMAverage;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnProgressCenter;
        private ObbeDex.Controls.ABase.PanelPlus panelPHD;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnPHDDefault;
        private ObbeDex.Controls.ABase.LabelPlus lblDitherFrequency;
        private ObbeDex.Controls.ABase.LabelPlus lblPhdStartUp;
        private ObbeDex.Controls.ABase.LabelPlus lblDitherAggressiveness;
        private ObbeDex.Controls.ABase.LabelPlus lblCalmDownPeriod;
        private ObbeDex.Controls.ABase.LabelPlus lblSettleDither;
        private ObbeDex.Controls.ABase.SpinEditPlus spinDitherAggressiveness;
        private ObbeDex.Controls.ABase.SpinEditPlus spinDitherSettleAt;
        private ObbeDex.Controls.ABase.SpinEditPlus spinCalmDown;
        private ObbeDex.Controls.ABase.SpinEditPlus spinDitherFreq;
        private ObbeDex.Controls.ABase.PanelPlus panelWeather;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private ObbeDex.Controls.ABase.LabelPlus lblCalibrationTEMP;
        private ObbeDex.Controls.ABase.LabelPlus lblWeatherProvider;
        private ObbeDex.Controls.ABase.LabelPlus lblDisplayUnit;
        private ObbeDex.Controls.ABase.LabelPlus lblTextFileMapping;
        private ObbeDex.Controls.ABase.LabelPlus lblYahooWOEID;
        private ObbeDex.Controls.ABase.LabelPlus lblCalibrationHUM;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstWeatherProvider;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstUnit;
        private ObbeDex.Controls.ABase.TextEditPlus txtYahooWOEID;
        private ObbeDex.Controls.ABase.TextButtonEditPlus txtWeatherFilename;
        private ObbeDex.Controls.ABase.SpinEditPlus spinCalibrationTEMP;
        private ObbeDex.Controls.ABase.SpinEditPlus spinCalibrationHUM;
        private ObbeDex.Controls.ABase.PanelPlus panelGeneral;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstDaylightSkin;
        private ObbeDex.Controls.ABase.LabelPlus lblForceNetbook;
        private ObbeDex.Controls.ABase.LabelPlus lblLowBattery;
        private ObbeDex.Controls.ABase.LabelPlus lblLanguage;
        private ObbeDex.Controls.ABase.LabelPlus lblDaylightColor;
        private ObbeDex.Controls.ABase.LabelPlus lblSound;
        private ObbeDex.Controls.ABase.LabelPlus lblAbortDelay;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstLanguage;
        private ObbeDex.Controls.ABase.SpinEditPlus numLowBatteryAlarm;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnEnableTCPServer;
        private ObbeDex.Controls.ABase.ComboBoxEditPlus lstSounds;
        private ObbeDex.Controls.ABase.LabelPlus lblSeconds;
        private ObbeDex.Controls.ABase.LabelPlus lblBatteryAlarmDisable;
        private ObbeDex.Controls.ABase.LabelPlus lbl1024x600;
        private ObbeDex.Controls.ABase.SpinEditPlus spinAbortDelay;
        private ObbeDex.Controls.ABase.LabelPlus lableHostIP;
        private ObbeDex.Controls.ABase.TextEditPlus textPhdHostIP;
        private ObbeDex.Controls.ABase.LabelPlus labelRestart;
        private ObbeDex.Controls.ABase.LabelPlus labelBahtinovRange;
        private ObbeDex.Controls.ABase.LabelPlus labelBahtinovPlusMinus;
        private ObbeDex.Controls.ABase.SpinEditPlus spinEditBahtinovRange;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnCreateEXIF;
        private ObbeDex.Controls.ABase.LabelPlus lblCreateExifTxt;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnConvertToTIFF;
        private ObbeDex.Controls.ABase.LabelPlus lblConvertToTIFF;
        private ObbeDex.Controls.ABase.LabelPlus lblEnableTCPServer;
        private ObbeDex.Controls.ABase.CheckBoxPlus ForceNetbookResolution;
        private ObbeDex.Controls.ABase.SpinEditPlus spinTCPServerPort;
        private ObbeDex.Controls.ABase.LabelPlus lblTCPServerPort;
        private ObbeDex.Controls.ABase.PanelPlus panel3rdPartyIntegration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private ObbeDex.Controls.ABase.LabelPlus lblSavePlanetaryJpg;
        private ObbeDex.Controls.ABase.CheckBoxPlus btnSavePlanetaryJpg;
        private ObbeDex.Controls.ABase.ButtonPlus btnPhdTest;
        private ObbeDex.Controls.ABase.LabelPlus lblPhdTestResult;
    }
}
