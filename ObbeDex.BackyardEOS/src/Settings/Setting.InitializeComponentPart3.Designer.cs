using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.ABase.Forms;
using static ObbeDex.Controls.ABase.PanelPlus;
using static ObbeDex.Controls.ABase.ButtonPlus;
using System.Collections.Generic;

namespace ObbeDex.BackyardEOS.Settings
{
    public partial class Setting : FormDialogPlus2
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
           
            
            //
            // txtYahooWOEID
            // 
            this.txtYahooWOEID.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.txtYahooWOEID.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.txtYahooWOEID.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.txtYahooWOEID.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.txtYahooWOEID.Properties.Appearance.Options.UseBackColor = true;
            this.txtYahooWOEID.Properties.Appearance.Options.UseBorderColor = true;
            this.txtYahooWOEID.Properties.Appearance.Options.UseForeColor = true;
            this.txtYahooWOEID.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtYahooWOEID.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtYahooWOEID.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtYahooWOEID.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(16, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceReadOnly.BackColor2 = Color.FromArgb(16, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceReadOnly.BorderColor = Color.FromArgb(64, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceReadOnly.ForeColor = Color.FromArgb(125, 0, 0);
            this.txtYahooWOEID.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtYahooWOEID.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.txtYahooWOEID.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtYahooWOEID.Properties.BorderStyle = BorderStyles.Simple;
            this.txtYahooWOEID.Properties.UseDefaultMode = true;
            this.txtYahooWOEID.Size = new System.Drawing.Size(136, 20);
            this.txtYahooWOEID.TabIndex = 1102;
            //
            // txtWeatherFilename
            //
            this.txtWeatherFilename.Dock = DockStyle.Fill;
            this.txtWeatherFilename.Location = new System.Drawing.Point(99, 84);
            this.txtWeatherFilename.Name = "txtWeatherFilename";
            this.txtWeatherFilename.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.txtWeatherFilename.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.txtWeatherFilename.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.txtWeatherFilename.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.txtWeatherFilename.Properties.Appearance.Options.UseBackColor = true;
            this.txtWeatherFilename.Properties.Appearance.Options.UseBorderColor = true;
            this.txtWeatherFilename.Properties.Appearance.Options.UseForeColor = true;
            this.txtWeatherFilename.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtWeatherFilename.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.txtWeatherFilename.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtWeatherFilename.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(16, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceReadOnly.BackColor2 = Color.FromArgb(16, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceReadOnly.BorderColor = Color.FromArgb(64, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceReadOnly.ForeColor = Color.FromArgb(125, 0, 0);
            this.txtWeatherFilename.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtWeatherFilename.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.txtWeatherFilename.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtWeatherFilename.Properties.BorderStyle = BorderStyles.Simple;
            serializableAppearanceObject2.BackColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject2.BackColor2 = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject2.BorderColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject2.Options.UseBorderColor = true;
            serializableAppearanceObject2.Options.UseForeColor = true;
            this.txtWeatherFilename.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true) });
            this.txtWeatherFilename.Properties.ButtonsStyle = BorderStyles.HotFlat;
            this.txtWeatherFilename.Properties.LookAndFeel.SkinName = "Black";
            this.txtWeatherFilename.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.txtWeatherFilename.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtWeatherFilename.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.txtWeatherFilename.Properties.UseDefaultMode = true;
            this.txtWeatherFilename.Size = new System.Drawing.Size(136, 20);
            this.txtWeatherFilename.TabIndex = 1103;
            this.txtWeatherFilename.ButtonClick += new ButtonPressedEventHandler(this.TxtWeatherFilenameButtonClick);
            //
            // spinCalibrationTEMP
            //
            this.spinCalibrationTEMP.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinCalibrationTEMP.Location = new System.Drawing.Point(99, 110);
            this.spinCalibrationTEMP.Name = "spinCalibrationTEMP";
            this.spinCalibrationTEMP.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.spinCalibrationTEMP.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinCalibrationTEMP.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinCalibrationTEMP.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinCalibrationTEMP.Properties.Appearance.Options.UseBackColor = true;
            this.spinCalibrationTEMP.Properties.Appearance.Options.UseBorderColor = true;
            this.spinCalibrationTEMP.Properties.Appearance.Options.UseForeColor = true;
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinCalibrationTEMP.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinCalibrationTEMP.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceFocused.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinCalibrationTEMP.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinCalibrationTEMP.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinCalibrationTEMP.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinCalibrationTEMP.Properties.BorderStyle = BorderStyles.Simple;
            serializableAppearanceObject3.BackColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject3.BackColor2 = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject3.BorderColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject3.Options.UseBorderColor = true;
            serializableAppearanceObject3.Options.UseForeColor = true;
            this.spinCalibrationTEMP.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject3, "", null, null, true) });
            this.spinCalibrationTEMP.Properties.ButtonsStyle = BorderStyles.HotFlat;
            this.spinCalibrationTEMP.Properties.DisplayFormat.FormatString = "##0.00";
            this.spinCalibrationTEMP.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCalibrationTEMP.Properties.EditFormat.FormatString = "##0.00";
            this.spinCalibrationTEMP.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCalibrationTEMP.Properties.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.spinCalibrationTEMP.Properties.LookAndFeel.SkinName = "Black";
            this.spinCalibrationTEMP.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.spinCalibrationTEMP.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinCalibrationTEMP.Properties.Mask.EditMask = "##0.00"; 
            this.spinCalibrationTEMP.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinCalibrationTEMP.Properties.MinValue = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.spinCalibrationTEMP.Properties.UseDefaultMode = true;
            this.spinCalibrationTEMP.Size = new System.Drawing.Size(69, 20);
            this.spinCalibrationTEMP.TabIndex = 1104;
            //
            // panelPHD
            //
            panelPHD.BackColorMaskAngle = 70F;
            panelPHD.BorderRadius = 0U;
            panelPHD.BorderSize = 1U;
            panelPHD.Controls.Add(this.tableLayoutPanel2);
            panelPHD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panelPHD.Image = ((System.Drawing.Image)(resources.GetObject("panelPHD.Image")));
            panelPHD.Location = new System.Drawing.Point(4, 192);
            panelPHD.Name = "panelPHD";
            panelPHD.Size = new System.Drawing.Size(248, 200);
            panelPHD.SkinProfile = PanelSkinProfileEnum.BlackSkin2;
            panelPHD.TabIndex = 56;
            panelPHD.Text = "panelPlus1";
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblPhdTestResult, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.btnPhdTest, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.lableHostIP, 0, 5);
            this.tableLayoutPanel2.Controls.Add(btnPHDDefault, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDitherFrequency, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblPhdStartUp, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDitherAggressiveness, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblCalmDownPeriod, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblSettleDither, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.spinDitherAggressiveness, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.spinDitherSettleAt, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.spinCalmDown, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.spinDitherFreq, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.textPhdHostIP, 1, 5);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(246, 186);
            this.tableLayoutPanel2.TabIndex = 60;
            //
            // lblPhdTestResult
            //
            this.lblPhdTestResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhdTestResult.AutoSize = true;
            this.lblPhdTestResult.BackColor = System.Drawing.Color.Transparent;
            this.lblPhdTestResult.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhdTestResult.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lblPhdTestResult.Location = new System.Drawing.Point(6, 164);
            this.lblPhdTestResult.Name = "lblPhdTestResult";
            this.lblPhdTestResult.RotationAngle = 0D;
            this.lblPhdTestResult.Size = new System.Drawing.Size(57, 14);
            this.lblPhdTestResult.TabIndex = 1103;
            this.lblPhdTestResult.Text = "Test result";
            this.lblPhdTestResult.Click += new EventHandler(lblPhdTestResult_Click);
            //
            // btnPhdTest
            //
            btnPhdTest.BackColorMask = Color.Empty;
            btnPhdTest.BackColorMaskAngle = 0F;
            btnPhdTest.BorderColor = System.Drawing.Color.Red;
            btnPhdTest.BorderRadius = 0U;
            btnPhdTest.BorderSize = 1U;
            btnPhdTest.Dock = System.Windows.Forms.DockStyle.Fill;
            btnPhdTest.DoubleBuffered = true;
            btnPhdTest.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnPhdTest.ImageColorMask = Color.Empty;
            btnPhdTest.ImagePaddingBottom = 8;
            btnPhdTest.ImageSize = new Size(0, 0);
            btnPhdTest.IsCheckable = false;
            btnPhdTest.Location = new System.Drawing.Point(146, 161);
            btnPhdTest.Margin = new System.Windows.Forms.Padding(2);
            btnPhdTest.Name = "btnPhdTest";
            btnPhdTest.Padding = new System.Windows.Forms.Padding(1);
            btnPhdTest.Size = new System.Drawing.Size(95, 20);
            btnPhdTest.SkinProfile = ButtonSkinProfileEnum.BlackSkin2;
            btnPhdTest.TabIndex = 1102;
            btnPhdTest.Text = "Test";
            btnPhdTest.MouseClick += new MouseEventHandler(btnPhdTest_MouseClick);
            btnPhdTest.MouseDoubleClick += new MouseEventHandler(btnPhdTest_MouseClick);
            //
            // lableHostIP
            //
            this.lableHostIP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lableHostIP.AutoSize = true;
            this.lableHostIP.BackColor = System.Drawing.Color.Transparent;
            this.lableHostIP.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lableHostIP.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lableHostIP.Location = new System.Drawing.Point(6, 139);
            this.lableHostIP.Name = "lableHostIP";
            this.lableHostIP.RotationAngle = 0D;
            this.lableHostIP.Size = new System.Drawing.Size(40, 14);
            this.lableHostIP.TabIndex = 1099;
            this.lableHostIP.Text = "Host IP";
            //
            // btnPHDDefault
            //
            btnPHDDefault.BorderColor = System.Drawing.Color.Red;
            btnPHDDefault.BorderRadius = 0U;
            btnPHDDefault.BorderSize = 1U;
            btnPHDDefault.DoubleBuffered = true;
            btnPHDDefault.Image = ((System.Drawing.Image)(resources.GetObject("btnPHDDefault.Image")));
            btnPHDDefault.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnPHDDefault.ImageColorMask = Color.Empty;
            btnPHDDefault.ImagePaddingBottom = 0;
            btnPHDDefault.Location = new System.Drawing.Point(147, 6);
            btnPHDDefault.Name = "btnPHDDefault";
            btnPHDDefault.Padding = new System.Windows.Forms.Padding(1);
            btnPHDDefault.ReadOnly = false;
            btnPHDDefault.Size = new System.Drawing.Size(18, 20);
            btnPHDDefault.TabIndex = 1094;
            //
            // lblDitherFrequency
            //
            this.lblDitherFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDitherFrequency.AutoSize = true;
            this.lblDitherFrequency.BackColor = System.Drawing.Color.Transparent;
            this.lblDitherFrequency.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDitherFrequency.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lblDitherFrequency.Location = new System.Drawing.Point(6, 113);
            this.lblDitherFrequency.Name = "lblDitherFrequency";
            this.lblDitherFrequency.RotationAngle = 0D;
            this.lblDitherFrequency.Size = new System.Drawing.Size(113, 14);
            this.lblDitherFrequency.TabIndex = 1060;
            this.lblDitherFrequency.Text = "Dither every X images";
            //
            // lblPhdStartUp
            //
            this.lblPhdStartUp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhdStartUp.AutoSize = true;
            this.lblPhdStartUp.BackColor = System.Drawing.Color.Transparent;
            this.lblPhdStartUp.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhdStartUp.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lblPhdStartUp.Location = new System.Drawing.Point(6, 9);
            this.lblPhdStartUp.Name = "lblPhdStartUp";
            this.lblPhdStartUp.RotationAngle = 0D;
            this.lblPhdStartUp.Size = new System.Drawing.Size(113, 14);
            this.lblPhdStartUp.TabIndex = 58;
            this.lblPhdStartUp.Text = "PHD dither on start-up";
            //
            // lblDitherAggressiveness
            //
            this.lblDitherAggressiveness.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDitherAggressiveness.AutoSize = true;
            this.lblDitherAggressiveness.BackColor = System.Drawing.Color.Transparent;
            this.lblDitherAggressiveness.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDitherAggressiveness.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lblDitherAggressiveness.Location = new System.Drawing.Point(6, 35);
            this.lblDitherAggressiveness.Name = "lblDitherAggressiveness";
            this.lblDitherAggressiveness.RotationAngle = 0D;
            this.lblDitherAggressiveness.Size = new System.Drawing.Size(116, 14);
            this.lblDitherAggressiveness.TabIndex = 1;
            this.lblDitherAggressiveness.Text = "Dither aggressiveness";
            //
            // lblCalmDownPeriod
            //
            this.lblCalmDownPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCalmDownPeriod.AutoSize = true;
            this.lblCalmDownPeriod.BackColor = System.Drawing.Color.Transparent;
            this.lblCalmDownPeriod.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCalmDownPeriod.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lblCalmDownPeriod.Location = new System.Drawing.Point(6, 87);
            this.lblCalmDownPeriod.Name = "lblCalmDownPeriod";
            this.lblCalmDownPeriod.RotationAngle = 0D;
            this.lblCalmDownPeriod.Size = new System.Drawing.Size(94, 14);
            this.lblCalmDownPeriod.TabIndex = 57;
            this.lblCalmDownPeriod.Text = "Calm down period";
            //
            // lblSettleDither
            //
            this.lblSettleDither.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSettleDither.AutoSize = true;
            this.lblSettleDither.BackColor = System.Drawing.Color.Transparent;
            this.lblSettleDither.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSettleDither.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            this.lblSettleDither.Location = new System.Drawing.Point(6, 61);
            this.lblSettleDither.Name = "lblSettleDither";
            this.lblSettleDither.RotationAngle = 0D;
            this.lblSettleDither.Size = new System.Drawing.Size(76, 14);
            this.lblSettleDither.TabIndex = 54;
            this.lblSettleDither.Text = "Settle dither at";
            //
            // spinDitherAggressiveness
            //
            this.spinDitherAggressiveness.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinDitherAggressiveness.Location = new System.Drawing.Point(147, 32);
            this.spinDitherAggressiveness.Name = "spinDitherAggressiveness";
            this.spinDitherAggressiveness.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.spinDitherAggressiveness.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinDitherAggressiveness.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinDitherAggressiveness.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinDitherAggressiveness.Properties.Appearance.Options.UseBackColor = true;
            this.spinDitherAggressiveness.Properties.Appearance.Options.UseBorderColor = true;
            this.spinDitherAggressiveness.Properties.Appearance.Options.UseForeColor = true;
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinDitherAggressiveness.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinDitherAggressiveness.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceFocused.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinDitherAggressiveness.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinDitherAggressiveness.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinDitherAggressiveness.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinDitherAggressiveness.Properties.BorderStyle = BorderStyles.Simple;
            serializableAppearanceObject4.BackColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject4.BackColor2 = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject4.BorderColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject4.Options.UseBackColor = true;
            serializableAppearanceObject4.Options.UseBorderColor = true;
            serializableAppearanceObject4.Options.UseForeColor = true;
            this.spinDitherAggressiveness.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject4, "", null, null, true) });
            this.spinDitherAggressiveness.Properties.ButtonsStyle = BorderStyles.HotFlat;
            this.spinDitherAggressiveness.Properties.DisplayFormat.FormatString = "##0";
            this.spinDitherAggressiveness.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDitherAggressiveness.Properties.EditFormat.FormatString = "##0";
            this.spinDitherAggressiveness.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDitherAggressiveness.Properties.LookAndFeel.SkinName = "Black";
            this.spinDitherAggressiveness.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.spinDitherAggressiveness.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinDitherAggressiveness.Properties.Mask.EditMask = "##0"; 
            this.spinDitherAggressiveness.Properties.MaxValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.spinDitherAggressiveness.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinDitherAggressiveness.Properties.UseDefaultMode = true;
            this.spinDitherAggressiveness.Size = new System.Drawing.Size(64, 20);
            this.spinDitherAggressiveness.TabIndex = 1095;
            //
            // spinDitherSettleAt
            //
            this.spinDitherSettleAt.EditValue = new decimal(new int[] { 25, 0, 0, 131072 });
            this.spinDitherSettleAt.Location = new System.Drawing.Point(147, 58);
            this.spinDitherSettleAt.Name = "spinDitherSettleAt";
            this.spinDitherSettleAt.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.spinDitherSettleAt.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinDitherSettleAt.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinDitherSettleAt.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinDitherSettleAt.Properties.Appearance.Options.UseBackColor = true;
            this.spinDitherSettleAt.Properties.Appearance.Options.UseBorderColor = true;
            this.spinDitherSettleAt.Properties.Appearance.Options.UseForeColor = true;
            this.spinDitherSettleAt.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinDitherSettleAt.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinDitherSettleAt.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinDitherSettleAt.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceFocused.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinDitherSettleAt.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinDitherSettleAt.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinDitherSettleAt.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinDitherSettleAt.Properties.BorderStyle = BorderStyles.Simple;
            serializableAppearanceObject5.BackColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject5.BackColor2 = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject5.BorderColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject5.Options.UseBackColor = true;
            serializableAppearanceObject5.Options.UseBorderColor = true;
            serializableAppearanceObject5.Options.UseForeColor = true;
            this.spinDitherSettleAt.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject5, "", null, null, true) });
            this.spinDitherSettleAt.Properties.ButtonsStyle = BorderStyles.HotFlat;
            this.spinDitherSettleAt.Properties.DisplayFormat.FormatString = "0.00";
            this.spinDitherSettleAt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDitherSettleAt.Properties.EditFormat.FormatString = "0.00";
            this.spinDitherSettleAt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDitherSettleAt.Properties.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.spinDitherSettleAt.Properties.LookAndFeel.SkinName = "Black";
            this.spinDitherSettleAt.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.spinDitherSettleAt.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinDitherSettleAt.Properties.Mask.EditMask = "0.00"; 
            this.spinDitherSettleAt.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 65536 });
            this.spinDitherSettleAt.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spinDitherSettleAt.Properties.UseDefaultMode = true;
            this.spinDitherSettleAt.Size = new System.Drawing.Size(64, 20);
            this.spinDitherSettleAt.TabIndex = 1096;
            //
            // spinCalmDown
            //
            this.spinCalmDown.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.spinCalmDown.Location = new System.Drawing.Point(147, 84);
            this.spinCalmDown.Name = "spinCalmDown";
            this.spinCalmDown.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.spinCalmDown.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinCalmDown.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinCalmDown.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinCalmDown.Properties.Appearance.Options.UseBackColor = true;
            this.spinCalmDown.Properties.Appearance.Options.UseBorderColor = true;
            this.spinCalmDown.Properties.Appearance.Options.UseForeColor = true;
            this.spinCalmDown.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.spinCalmDown.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.spinCalmDown.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.spinCalmDown.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.spinCalmDown.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinCalmDown.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinCalmDown.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinCalmDown.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
            this.spinCalmDown.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinCalmDown.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinCalmDown.Properties.AppearanceFocused.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinCalmDown.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinCalmDown.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinCalmDown.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinCalmDown.Properties.BorderStyle = BorderStyles.Simple;
            serializableAppearanceObject6.BackColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject6.BackColor2 = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject6.BorderColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject6.Options.UseBackColor = true;
            serializableAppearanceObject6.Options.UseBorderColor = true;
            serializableAppearanceObject6.Options.UseForeColor = true;
            this.spinCalmDown.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject6, "", null, null, true) });
            this.spinCalmDown.Properties.ButtonsStyle = BorderStyles.HotFlat;
            this.spinCalmDown.Properties.DisplayFormat.FormatString = "##0";
            this.spinCalmDown.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCalmDown.Properties.EditFormat.FormatString = "##0";
            this.spinCalmDown.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCalmDown.Properties.LookAndFeel.SkinName = "Black";
            this.spinCalmDown.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.spinCalmDown.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.spinCalmDown.Properties.Mask.EditMask = "##0"; 
            this.spinCalmDown.Properties.MaxValue = new decimal(new int[] { 60, 0, 0, 0 });
            this.spinCalmDown.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinCalmDown.Properties.UseDefaultMode = true;
            this.spinCalmDown.Size = new System.Drawing.Size(64, 20);
            this.spinCalmDown.TabIndex = 1097;
            //
            // spinDitherFreq
            //
            this.spinDitherFreq.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinDitherFreq.Location = new System.Drawing.Point(147, 110);
            this.spinDitherFreq.Name = "spinDitherFreq";
            this.spinDitherFreq.Properties.Appearance.BackColor = Color.FromArgb(16, 0, 0);
            this.spinDitherFreq.Properties.Appearance.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinDitherFreq.Properties.Appearance.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinDitherFreq.Properties.Appearance.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinDitherFreq.Properties.Appearance.Options.UseBackColor = true;
            this.spinDitherFreq.Properties.Appearance.Options.UseBorderColor = true;
            this.spinDitherFreq.Properties.Appearance.Options.UseForeColor = true;
            this.spinDitherFreq.Properties.AppearanceDisabled.BackColor = Color.FromArgb(6, 0, 0);
            this.spinDitherFreq.Properties.AppearanceDisabled.BackColor2 = Color.FromArgb(6, 0, 0);
            this.spinDitherFreq.Properties.AppearanceDisabled.BorderColor = Color.FromArgb(13, 0, 0);
            this.spinDitherFreq.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(50, 0, 0);
            this.spinDitherFreq.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.spinDitherFreq.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.spinDitherFreq.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spinDitherFreq.Properties.AppearanceFocused.BackColor = Color.FromArgb(16, 0, 0);
            this.spinDitherFreq.Properties.AppearanceFocused.BackColor2 = Color.FromArgb(16, 0, 0);
            this.spinDitherFreq.Properties.AppearanceFocused.BorderColor = Color.FromArgb(64, 0, 0);
            this.spinDitherFreq.Properties.AppearanceFocused.ForeColor = Color.FromArgb(255, 0, 0);
            this.spinDitherFreq.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.spinDitherFreq.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.spinDitherFreq.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.spinDitherFreq.Properties.BorderStyle = BorderStyles.Simple;
            serializableAppearanceObject7.BackColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject7.BackColor2 = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject7.BorderColor = Color.FromArgb(96, 0, 0);
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject7.Options.UseBorderColor = true;
            serializableAppearanceObject7.Options.UseForeColor = true;
            this.spinDitherFreq.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject7, "", null, null, true) });
            this.spinDitherFreq.Properties.ButtonsStyle = BorderStyles.HotFlat;
            this.spinDitherFreq.Properties.DisplayFormat.FormatString = "##0";
            this.spinDitherFreq.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDitherFreq.Properties.EditFormat.FormatString = "##0";
            this.spinDitherFreq.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDitherFreq.Properties.LookAndFeel.SkinName = "Black";
            this.spinDitherFreq.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
        }
    }
}
