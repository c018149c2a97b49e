using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Controls.ABase.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ObbeDex.BackyardEOS.Settings
{
    //====================================================================//
    public partial class Setting : FormDialogPlus2
    {
        //--------------------------------------------------------------------//
        private void InitializeComponentPart2()
        {
            var typeResx = typeof(Setting);
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeResx);
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new global::DevExpress.Utils.SerializableAppearanceObject();
            global::DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new global::DevExpress.Utils.SerializableAppearanceObject();
            this.lstSounds.Properties.UseDefaultMode = true;
            this.lstSounds.Size = new global::System.Drawing.Size(132, 20);
            this.lstSounds.TabIndex = 1107;
            // 
            // lstLanguage
            // 
            this.tableLayoutPanel4.SetColumnSpan(this.lstLanguage, 2);
            this.lstLanguage.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lstLanguage.Location = new global::System.Drawing.Point(109, 6);
            this.lstLanguage.Name = "lstLanguage";
            this.lstLanguage.Properties.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.Appearance.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.Appearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.Appearance.Options.UseBackColor = true;
            this.lstLanguage.Properties.Appearance.Options.UseBorderColor = true;
            this.lstLanguage.Properties.Appearance.Options.UseForeColor = true;
            this.lstLanguage.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDisabled.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDisabled.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lstLanguage.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lstLanguage.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lstLanguage.Properties.AppearanceDropDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDropDown.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDropDown.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDropDown.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.lstLanguage.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.lstLanguage.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.lstLanguage.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceFocused.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceFocused.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceFocused.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstLanguage.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.lstLanguage.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.lstLanguage.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.lstLanguage.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject2.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject2.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject2.Options.UseBorderColor = true;
            serializableAppearanceObject2.Options.UseForeColor = true;
            this.lstLanguage.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, global::DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.lstLanguage.Properties.ButtonsStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lstLanguage.Properties.DropDownRows = 12;
            this.lstLanguage.Properties.LookAndFeel.SkinName = "Black";
            this.lstLanguage.Properties.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.lstLanguage.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lstLanguage.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstLanguage.Properties.UseDefaultMode = true;
            this.lstLanguage.Size = new global::System.Drawing.Size(132, 20);
            this.lstLanguage.TabIndex = 1100;
            this.lstLanguage.SelectedIndexChanged += new global::System.EventHandler(this.lstLanguage_SelectedIndexChanged);
            this.lstLanguage.SelectedValueChanged += new global::System.EventHandler(this.lstLanguage_SelectedValueChanged);

            // 
            // numLowBatteryAlarm
            // 
            this.numLowBatteryAlarm.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numLowBatteryAlarm.Location = new global::System.Drawing.Point(109, 110);
            this.numLowBatteryAlarm.Name = "numLowBatteryAlarm";
            this.numLowBatteryAlarm.Properties.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.Appearance.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.Appearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.Appearance.Options.UseBackColor = true;
            this.numLowBatteryAlarm.Properties.Appearance.Options.UseBorderColor = true;
            this.numLowBatteryAlarm.Properties.Appearance.Options.UseForeColor = true;
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.numLowBatteryAlarm.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.numLowBatteryAlarm.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceFocused.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceFocused.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceFocused.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.numLowBatteryAlarm.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.numLowBatteryAlarm.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.numLowBatteryAlarm.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.numLowBatteryAlarm.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject3.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject3.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject3.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject3.Options.UseBorderColor = true;
            serializableAppearanceObject3.Options.UseForeColor = true;
            this.numLowBatteryAlarm.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, global::DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true)});
            this.numLowBatteryAlarm.Properties.ButtonsStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.numLowBatteryAlarm.Properties.DisplayFormat.FormatString = "##0%";
            this.numLowBatteryAlarm.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.numLowBatteryAlarm.Properties.EditFormat.FormatString = "##0%";
            this.numLowBatteryAlarm.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.numLowBatteryAlarm.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numLowBatteryAlarm.Properties.LookAndFeel.SkinName = "Black";
            this.numLowBatteryAlarm.Properties.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.numLowBatteryAlarm.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.numLowBatteryAlarm.Properties.Mask.EditMask = "##0%";
            this.numLowBatteryAlarm.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLowBatteryAlarm.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147352576});
            this.numLowBatteryAlarm.Properties.UseDefaultMode = true;
            this.numLowBatteryAlarm.Size = new global::System.Drawing.Size(60, 20);
            this.numLowBatteryAlarm.TabIndex = 1104;
            this.numLowBatteryAlarm.ValueChanged += new global::System.EventHandler(this.numLowBatteryAlarm_ValueChanged);
            this.numLowBatteryAlarm.EditValueChanged += new global::System.EventHandler(this.numLowBatteryAlarm_EditValueChanged);
            // 
            // lblBatteryAlarmDisable
            // 
            this.lblBatteryAlarmDisable.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblBatteryAlarmDisable.AutoSize = true;
            this.lblBatteryAlarmDisable.BackColor = global::System.Drawing.Color.Transparent;
            this.lblBatteryAlarmDisable.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatteryAlarmDisable.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblBatteryAlarmDisable.Location = new global::System.Drawing.Point(175, 113);
            this.lblBatteryAlarmDisable.Name = "lblBatteryAlarmDisable";
            this.lblBatteryAlarmDisable.RotationAngle = 0D;
            this.lblBatteryAlarmDisable.Size = new global::System.Drawing.Size(48, 14);
            this.lblBatteryAlarmDisable.TabIndex = 1109;
            this.lblBatteryAlarmDisable.Text = "Disabled";
            this.lblBatteryAlarmDisable.Visible = false;
            // 
            // lbl1024x600
            // 
            this.lbl1024x600.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lbl1024x600.AutoSize = true;
            this.lbl1024x600.BackColor = global::System.Drawing.Color.Transparent;
            this.lbl1024x600.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1024x600.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbl1024x600.Location = new global::System.Drawing.Point(175, 139);
            this.lbl1024x600.Name = "lbl1024x600";
            this.lbl1024x600.RotationAngle = 0D;
            this.lbl1024x600.Size = new global::System.Drawing.Size(61, 14);
            this.lbl1024x600.TabIndex = 1110;
            this.lbl1024x600.Text = "1024 x 600";
            // 
            // spinAbortDelay
            // 
            this.spinAbortDelay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinAbortDelay.Location = new global::System.Drawing.Point(109, 84);
            this.spinAbortDelay.Name = "spinAbortDelay";
            this.spinAbortDelay.Properties.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.Appearance.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.Appearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.Appearance.Options.UseBackColor = true;
            this.spinAbortDelay.Properties.Appearance.Options.UseBorderColor = true;
            this.spinAbortDelay.Properties.Appearance.Options.UseForeColor = true;
            this.spinAbortDelay.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceDisabled.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceDisabled.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinAbortDelay.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinAbortDelay.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinAbortDelay.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceFocused.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceFocused.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceFocused.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinAbortDelay.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinAbortDelay.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinAbortDelay.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinAbortDelay.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject5.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject5.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject5.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject5.Options.UseBackColor = true;
            serializableAppearanceObject5.Options.UseBorderColor = true;
            serializableAppearanceObject5.Options.UseForeColor = true;
            this.spinAbortDelay.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, global::DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", null, null, true)});
            this.spinAbortDelay.Properties.ButtonsStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.spinAbortDelay.Properties.DisplayFormat.FormatString = "##0";
            this.spinAbortDelay.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.spinAbortDelay.Properties.EditFormat.FormatString = "##0";
            this.spinAbortDelay.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.spinAbortDelay.Properties.LookAndFeel.SkinName = "Black";
            this.spinAbortDelay.Properties.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.spinAbortDelay.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinAbortDelay.Properties.Mask.EditMask = "##0";
            this.spinAbortDelay.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinAbortDelay.Properties.UseDefaultMode = true;
            this.spinAbortDelay.Size = new global::System.Drawing.Size(60, 20);
            this.spinAbortDelay.TabIndex = 1111;
            // 
            // lblSeconds
            // 
            this.lblSeconds.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.BackColor = global::System.Drawing.Color.Transparent;
            this.lblSeconds.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeconds.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblSeconds.Location = new global::System.Drawing.Point(175, 87);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.RotationAngle = 0D;
            this.lblSeconds.Size = new global::System.Drawing.Size(49, 14);
            this.lblSeconds.TabIndex = 1108;
            this.lblSeconds.Text = "seconds";
            // 
            // lblAbortDelay
            // 
            this.lblAbortDelay.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblAbortDelay.AutoSize = true;
            this.lblAbortDelay.BackColor = global::System.Drawing.Color.Transparent;
            this.lblAbortDelay.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAbortDelay.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblAbortDelay.Location = new global::System.Drawing.Point(6, 87);
            this.lblAbortDelay.Name = "lblAbortDelay";
            this.lblAbortDelay.RotationAngle = 0D;
            this.lblAbortDelay.Size = new global::System.Drawing.Size(64, 14);
            this.lblAbortDelay.TabIndex = 54;
            this.lblAbortDelay.Text = "Abort Delay";
            // 
            // ForceNetbookResolution
            // 
            this.ForceNetbookResolution.BorderColor = global::System.Drawing.Color.Red;
            this.ForceNetbookResolution.BorderRadius = 0U;
            this.ForceNetbookResolution.BorderSize = 1U;
            this.ForceNetbookResolution.DoubleBuffered = true;
            this.ForceNetbookResolution.Image = ((global::System.Drawing.Image)(resources.GetObject("ForceNetbookResolution.Image")));
            this.ForceNetbookResolution.ImageAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.ForceNetbookResolution.ImageColorMask = global::System.Drawing.Color.Empty;
            this.ForceNetbookResolution.ImagePaddingBottom = 0;
            this.ForceNetbookResolution.Location = new global::System.Drawing.Point(109, 136);
            this.ForceNetbookResolution.Name = "ForceNetbookResolution";
            this.ForceNetbookResolution.Padding = new global::System.Windows.Forms.Padding(1);
            this.ForceNetbookResolution.ReadOnly = false;
            this.ForceNetbookResolution.Size = new global::System.Drawing.Size(18, 20);
            this.ForceNetbookResolution.TabIndex = 1113;
            // 
            // panelWeather
            // 
            this.panelWeather.BackColorMaskAngle = 70F;
            this.panelWeather.BorderRadius = 0U;
            this.panelWeather.BorderSize = 1U;
            this.panelWeather.Controls.Add(this.tableLayoutPanel6);
            this.panelWeather.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWeather.Image = ((global::System.Drawing.Image)(resources.GetObject("panelWeather.Image")));
            this.panelWeather.Location = new global::System.Drawing.Point(258, 192);
            this.panelWeather.Name = "panelWeather";
            this.panelWeather.Size = new global::System.Drawing.Size(243, 200);
            this.panelWeather.SkinProfile = global::ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.Effect2;
            this.panelWeather.TabIndex = 61;
            this.panelWeather.Text = "Weather Provider";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.BackColor = global::System.Drawing.Color.Transparent;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.spinCalibrationHUM, 1, 5);
            this.tableLayoutPanel6.Controls.Add(this.lstUnit, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblCalibrationHUM, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.lblCalibrationTEMP, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.lblWeatherProvider, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblDisplayUnit, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblTextFileMapping, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblYahooWOEID, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.lstWeatherProvider, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtYahooWOEID, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.txtWeatherFilename, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.spinCalibrationTEMP, 1, 4);
            this.tableLayoutPanel6.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new global::System.Drawing.Point(1, 13);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new global::System.Windows.Forms.Padding(3);
            this.tableLayoutPanel6.RowCount = 7;
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new global::System.Drawing.Size(241, 186);
            this.tableLayoutPanel6.TabIndex = 60;
            // 
            // spinCalibrationHUM
            // 
            this.spinCalibrationHUM.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinCalibrationHUM.Location = new global::System.Drawing.Point(99, 136);
            this.spinCalibrationHUM.Name = "spinCalibrationHUM";
            this.spinCalibrationHUM.Properties.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.Appearance.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.Appearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.Appearance.Options.UseBackColor = true;
            this.spinCalibrationHUM.Properties.Appearance.Options.UseBorderColor = true;
            this.spinCalibrationHUM.Properties.Appearance.Options.UseForeColor = true;
            this.spinCalibrationHUM.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceDisabled.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceDisabled.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinCalibrationHUM.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinCalibrationHUM.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinCalibrationHUM.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceFocused.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceFocused.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceFocused.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spinCalibrationHUM.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinCalibrationHUM.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinCalibrationHUM.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinCalibrationHUM.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject6.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject6.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject6.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject6.Options.UseBackColor = true;
            serializableAppearanceObject6.Options.UseBorderColor = true;
            serializableAppearanceObject6.Options.UseForeColor = true;
            this.spinCalibrationHUM.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, global::DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject6, "", null, null, true)});
            this.spinCalibrationHUM.Properties.ButtonsStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.spinCalibrationHUM.Properties.DisplayFormat.FormatString = "##0.00";
            this.spinCalibrationHUM.Properties.DisplayFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.spinCalibrationHUM.Properties.EditFormat.FormatString = "##0.00";
            this.spinCalibrationHUM.Properties.EditFormat.FormatType = global::DevExpress.Utils.FormatType.Numeric;
            this.spinCalibrationHUM.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.spinCalibrationHUM.Properties.LookAndFeel.SkinName = "Black";
            this.spinCalibrationHUM.Properties.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.spinCalibrationHUM.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinCalibrationHUM.Properties.Mask.EditMask = "##0.00";
            this.spinCalibrationHUM.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0 });
            this.spinCalibrationHUM.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648 });
            this.spinCalibrationHUM.Properties.UseDefaultMode = true;
            this.spinCalibrationHUM.Size = new global::System.Drawing.Size(69, 20);
            this.spinCalibrationHUM.TabIndex = 1105;
            // 
            // lstUnit
            // 
            this.lstUnit.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lstUnit.Location = new global::System.Drawing.Point(99, 32);
            this.lstUnit.Name = "lstUnit";
            this.lstUnit.Properties.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.Appearance.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.Appearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.Appearance.Options.UseBackColor = true;
            this.lstUnit.Properties.Appearance.Options.UseBorderColor = true;
            this.lstUnit.Properties.Appearance.Options.UseForeColor = true;
            this.lstUnit.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDisabled.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDisabled.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lstUnit.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lstUnit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lstUnit.Properties.AppearanceDropDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDropDown.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDropDown.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDropDown.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.lstUnit.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.lstUnit.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.lstUnit.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceFocused.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceFocused.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceFocused.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstUnit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.lstUnit.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.lstUnit.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.lstUnit.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject7.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject7.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject7.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject7.Options.UseBorderColor = true;
            serializableAppearanceObject7.Options.UseForeColor = true;
            this.lstUnit.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, global::DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject7, "", null, null, true)});
            this.lstUnit.Properties.ButtonsStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lstUnit.Properties.DropDownRows = 12;
            this.lstUnit.Properties.LookAndFeel.SkinName = "Black";
            this.lstUnit.Properties.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.lstUnit.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lstUnit.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstUnit.Properties.UseDefaultMode = true;
            this.lstUnit.Size = new global::System.Drawing.Size(136, 20);
            this.lstUnit.TabIndex = 1101;
            // 
            // lblCalibrationHUM
            // 
            this.lblCalibrationHUM.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblCalibrationHUM.AutoSize = true;
            this.lblCalibrationHUM.BackColor = global::System.Drawing.Color.Transparent;
            this.lblCalibrationHUM.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationHUM.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblCalibrationHUM.Location = new global::System.Drawing.Point(6, 139);
            this.lblCalibrationHUM.Name = "lblCalibrationHUM";
            this.lblCalibrationHUM.RotationAngle = 0D;
            this.lblCalibrationHUM.Size = new global::System.Drawing.Size(82, 14);
            this.lblCalibrationHUM.TabIndex = 1099;
            this.lblCalibrationHUM.Text = "Calibration HUM";
            // 
            // lblCalibrationTEMP
            // 
            this.lblCalibrationTEMP.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblCalibrationTEMP.AutoSize = true;
            this.lblCalibrationTEMP.BackColor = global::System.Drawing.Color.Transparent;
            this.lblCalibrationTEMP.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationTEMP.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblCalibrationTEMP.Location = new global::System.Drawing.Point(6, 113);
            this.lblCalibrationTEMP.Name = "lblCalibrationTEMP";
            this.lblCalibrationTEMP.RotationAngle = 0D;
            this.lblCalibrationTEMP.Size = new global::System.Drawing.Size(86, 14);
            this.lblCalibrationTEMP.TabIndex = 1060;
            this.lblCalibrationTEMP.Text = "Calibration TEMP";
            // 
            // lblWeatherProvider
            // 
            this.lblWeatherProvider.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblWeatherProvider.AutoSize = true;
            this.lblWeatherProvider.BackColor = global::System.Drawing.Color.Transparent;
            this.lblWeatherProvider.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWeatherProvider.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblWeatherProvider.Location = new global::System.Drawing.Point(6, 9);
            this.lblWeatherProvider.Name = "lblWeatherProvider";
            this.lblWeatherProvider.RotationAngle = 0D;
            this.lblWeatherProvider.Size = new global::System.Drawing.Size(47, 14);
            this.lblWeatherProvider.TabIndex = 58;
            this.lblWeatherProvider.Text = "Provider";
            // 
            // lblDisplayUnit
            // 
            this.lblDisplayUnit.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblDisplayUnit.AutoSize = true;
            this.lblDisplayUnit.BackColor = global::System.Drawing.Color.Transparent;
            this.lblDisplayUnit.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayUnit.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblDisplayUnit.Location = new global::System.Drawing.Point(6, 35);
            this.lblDisplayUnit.Name = "lblDisplayUnit";
            this.lblDisplayUnit.RotationAngle = 0D;
            this.lblDisplayUnit.Size = new global::System.Drawing.Size(63, 14);
            this.lblDisplayUnit.TabIndex = 1;
            this.lblDisplayUnit.Text = "Display Unit";
            // 
            // lblTextFileMapping
            // 
            this.lblTextFileMapping.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblTextFileMapping.AutoSize = true;
            this.lblTextFileMapping.BackColor = global::System.Drawing.Color.Transparent;
            this.lblTextFileMapping.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextFileMapping.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblTextFileMapping.Location = new global::System.Drawing.Point(6, 87);
            this.lblTextFileMapping.Name = "lblTextFileMapping";
            this.lblTextFileMapping.RotationAngle = 0D;
            this.lblTextFileMapping.Size = new global::System.Drawing.Size(87, 14);
            this.lblTextFileMapping.TabIndex = 57;
            this.lblTextFileMapping.Text = "Text file mapping";
            // 
            // lblYahooWOEID
            // 
            this.lblYahooWOEID.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.lblYahooWOEID.AutoSize = true;
            this.lblYahooWOEID.BackColor = global::System.Drawing.Color.Transparent;
            this.lblYahooWOEID.Font = new global::System.Drawing.Font("Arial", 8F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYahooWOEID.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblYahooWOEID.Location = new global::System.Drawing.Point(6, 61);
            this.lblYahooWOEID.Name = "lblYahooWOEID";
            this.lblYahooWOEID.RotationAngle = 0D;
            this.lblYahooWOEID.Size = new global::System.Drawing.Size(74, 14);
            this.lblYahooWOEID.TabIndex = 54;
            this.lblYahooWOEID.Text = "Yahoo WOEID";
            // 
            // lstWeatherProvider
            // 
            this.lstWeatherProvider.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.lstWeatherProvider.Location = new global::System.Drawing.Point(99, 6);
            this.lstWeatherProvider.Name = "lstWeatherProvider";
            this.lstWeatherProvider.Properties.Appearance.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.Appearance.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.Appearance.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.Appearance.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.Appearance.Options.UseBackColor = true;
            this.lstWeatherProvider.Properties.Appearance.Options.UseBorderColor = true;
            this.lstWeatherProvider.Properties.Appearance.Options.UseForeColor = true;
            this.lstWeatherProvider.Properties.AppearanceDisabled.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDisabled.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDisabled.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDisabled.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lstWeatherProvider.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lstWeatherProvider.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lstWeatherProvider.Properties.AppearanceDropDown.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDropDown.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDropDown.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDropDown.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.lstWeatherProvider.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.lstWeatherProvider.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.lstWeatherProvider.Properties.AppearanceFocused.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceFocused.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceFocused.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceFocused.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lstWeatherProvider.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.lstWeatherProvider.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.lstWeatherProvider.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.lstWeatherProvider.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject8.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject8.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject8.BorderColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            serializableAppearanceObject8.Options.UseBackColor = true;
            serializableAppearanceObject8.Options.UseBorderColor = true;
            serializableAppearanceObject8.Options.UseForeColor = true;
            this.lstWeatherProvider.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, global::DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new KeyShortcut(global::System.Windows.Forms.Keys.None), serializableAppearanceObject8, "", null, null, true)});
            this.lstWeatherProvider.Properties.ButtonsStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lstWeatherProvider.Properties.DropDownRows = 12;
            this.lstWeatherProvider.Properties.LookAndFeel.SkinName = "Black";
            this.lstWeatherProvider.Properties.LookAndFeel.Style = global::DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.lstWeatherProvider.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lstWeatherProvider.Properties.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lstWeatherProvider.Properties.UseDefaultMode = true;
            this.lstWeatherProvider.Size = new global::System.Drawing.Size(136, 20);
            this.lstWeatherProvider.TabIndex = 1100;
            // 
            // txtYahooWOEID
            // 
            this.txtYahooWOEID.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.txtYahooWOEID.Location = new global::System.Drawing.Point(99, 58);
            this.txtYahooWOEID.Name = "txtYahooWOEID";
        }
    }
}
