/*
 * Event handlers for the settings dialog. The edit buttons open a weather-file mapping window or a
 * folder browser and write the chosen value back into the matching text box. The daylight skin
 * list applies its choice to the whole app at once. Language, TCP port and TCP server changes
 * reveal the shared restart label. The battery spin edit toggles a disabled notice. The PHD test
 * sends a message on the bus and reports the outcome through a callback. Handlers that check
 * IsLive do nothing until that flag is set.
 */
using System;
using System.Windows.Forms;
using ObbeDex.Common;
using DevExpress.XtraEditors.Controls;
using ObbeDex.Controls;
using ObbeDex.Common.Configurations;
using ObbeDex.Basics.IOManager;
using ObbeDex.WeatherProviders;
using ObbeDex.Common.Skins;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Helpers;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.BackyardEOS.Settings
{
    public partial class Setting : FormDialogPlus2
    {
        #region --- Event Handlers ---

        void TxtWeatherFilenameButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The mapping window is centred on this dialog by offsetting its fixed WindowSize; for
            // example, a dialog at X 100 with width 800 and a window width of 400 gives X 100 +
            // (800 − 400) / 2 = 300.
            using (var settingPersentWeatherFile =
                    new WeatherTextFileMapping(
                    new System.Drawing.Point(Location.X + (Width - WeatherTextFileMapping.WindowSize.Width) / 2,
                    Location.Y + (Height - WeatherTextFileMapping.WindowSize.Height) / 2)))
            {
                settingPersentWeatherFile.ShowDialog();
                // The text box is reloaded from WeatherTextFileConfig after the window closes, not
                // from a dialog result, so it shows the stored filename whichever way the window
                // was closed.
                txtWeatherFilename.Text = WeatherTextFileConfig.ValueForKey("Filename");
            }
        }

        void TxtPlanFolderButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Seeding the shared browser with the current text opens it at the existing folder; on
            // cancel the text box keeps its value.
            folderBrowserDialog1.SelectedPath = txtPlanFolder.Text;
            if (folderBrowserDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                txtPlanFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        void TxtTempFolderButtonClick(object sender, ButtonPressedEventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtTempFolder.Text;
            if (folderBrowserDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                txtTempFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        void LstDaylightSkinPropertiesSelectedValueChanged(object sender, EventArgs e)
        {
            if (!IsLive) return;
            // The skin switch runs through DoInWindowsTimer instead of inside the selection event
            // itself; the chosen value is stored in SystemDaylightColor before SkinContext applies
            // it.
            this.DoInWindowsTimer(() =>
            {
                SystemDaylightColor.Value = lstDaylightSkin.EditValue.ToString();
                SkinContext.SetSkin(SystemDaylightColor.Value);
                this.Refresh();
            }, 1u);
        }

        #endregion

        private void lstLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLive)
                this.labelRestart.Visible = true;
        }

        private void lstLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void spinTCPServerPort_ValueChanged(object sender, EventArgs e)
        {
            // The port and server handlers overwrite the label text, while the language handler
            // only shows it, so the label keeps whichever message was set last.
            this.labelRestart.Text = "Changing TCP Port will take effect at next start up.";
            this.labelRestart.Visible = true;
        }

        private void btnEnableTCPServer_Click(object sender, EventArgs e)
        {
            this.labelRestart.Text = "Changing Enable TCP Server will take effect at next start up.";
            this.labelRestart.Visible = true;
        }

        private void numLowBatteryAlarm_EditValueChanged(object sender, EventArgs e)
        {
           
        }

        private void numLowBatteryAlarm_ValueChanged(object sender, EventArgs e)
        {
            // Only a negative value shows the disabled notice: −1 shows it, while 0 or any
            // positive value hides it.
            this.lblBatteryAlarmDisable.Visible = this.numLowBatteryAlarm.Value < 0;
        }

        private void btnPhdTest_MouseClick(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The wait cursor stays until the callback runs; a non-null exception shows the error
            // label and plays the error sound, and null shows success.
            MessageBus<DitherPerformActionArgs>.Instance.SendMessage(this, new DitherPerformActionArgs(DitherActionEnum.Connection, textPhdHostIP.Text, 
                delegate(Exception exception)
                {
                    this.Cursor = Cursors.Default;
                    if (exception != null)
                    {
                        this.lblPhdTestResult.Text = SystemText.Label_Error;
                        SoundHelper.PlayError();
                    }
                    else
                    {
                        this.lblPhdTestResult.Text = SystemText.Label_Success;
                    }
                }));
        }

        private void lblPhdTestResult_Click(object sender, EventArgs e)
        {
            
        }
    }
}
