/*
 * Modal mapping of the text-file weather provider: the file to read, the 1-based start column and
 * the length of the place, temperature and humidity fields in its last line, and the unit of the
 * temperature. Every change cuts the file's last line with WeatherTextFile.ReadTextFileSample and
 * shows the pieces, so the columns can be checked before saving. Save writes the WeatherTextFileConfig
 * keys and closes, Cancel closes without writing; a demo licence may not save, as in the settings
 * dialog. The dialog is built at an off-screen point and moved to the caller's location once shown.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;
using ObbeDex.WeatherProviders;

namespace ObbeDex.BackyardEOS.Settings
{
    using DevExpress.XtraEditors.Controls;
    using ObbeDex.Controls;
    using ObbeDex.Controls.ABase;
    using ObbeDex.Controls.ABase.Forms;

    /// <summary>
    /// Edits the WeatherTextFileConfig keys Filename, City1, City2, Temp1, Temp2, Hum1, Hum2 and
    /// Unit. Each field is a pair of numbers: the first is shown under Start column and the second
    /// under Length.
    /// </summary>
    public class WeatherTextFileMapping : FormDialogPlus
    {
        /// <summary>
        /// These are the items of the unit list and the exact text saved as the Unit key.
        /// </summary>
        private const string UnitCelsius = "Celsius";
        private const string UnitFahrenheit = "Fahrenheit";

        /// <summary>
        /// Screen position applied in OnShown; the base constructor gets a point far off screen.
        /// </summary>
        private readonly Point _location;

        private TableLayoutPanel tableLayoutPanel1;
        private LabelPlus lblFilename;
        private TextButtonEditPlus txtFilename;
        private LabelPlus lblStart;
        private LabelPlus lblLength;
        private LabelPlus lblSample;
        private LabelPlus lblCity;
        private SpinEditPlus spinCity1;
        private SpinEditPlus spinCity2;
        private LabelPlus lblCitySample;
        private LabelPlus lblTemp;
        private SpinEditPlus spinTemp1;
        private SpinEditPlus spinTemp2;
        private LabelPlus lblTempSample;
        private LabelPlus lblHum;
        private SpinEditPlus spinHum1;
        private SpinEditPlus spinHum2;
        private LabelPlus lblHumSample;
        private LabelPlus lblUnit;
        private ComboBoxEditPlus lstUnit;
        private ButtonPlus btnSave;
        private ButtonPlus btnCancel;

        public WeatherTextFileMapping(Point location) : base(new Point(-4000, -4000))
        {
            _location = location;

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            // The order matters. The editors must exist before their captions and values are set,
            // and InitializeData runs last so that its value changes already reach the
            // MappingChanged handlers.
            InitializeComponent();
            InitializeText();
            InitializeData();
        }

        private void InitializeText()
        {
            Text = SystemText.Label_TextFileMapping;
            lblTemp.Text = SystemText.Label_Temperature;
            lblHum.Text = SystemText.Label_Humidity;
            lblUnit.Text = SystemText.Label_DisplayUnit;
            btnSave.Text = SystemText.Button_Save;
            btnCancel.Text = SystemText.Button_Cancel;
        }

        /// <summary>
        /// Loads the stored keys; a key never stored or not a number shows as 0, which is how the
        /// provider reads it too (the field is off).
        /// </summary>
        private void InitializeData()
        {
            txtFilename.Text = WeatherTextFileConfig.ValueForKey("Filename");
            spinCity1.Value = StoredColumn("City1");
            spinCity2.Value = StoredColumn("City2");
            spinTemp1.Value = StoredColumn("Temp1");
            spinTemp2.Value = StoredColumn("Temp2");
            spinHum1.Value = StoredColumn("Hum1");
            spinHum2.Value = StoredColumn("Hum2");
            // Only the first letter is checked. A stored "Fahrenheit", "fahr" or "F" selects
            // Fahrenheit; "Celsius", an empty value or anything else selects Celsius.
            lstUnit.EditValue = WeatherTextFileConfig.ValueForKey("Unit").StartsWith("f", StringComparison.InvariantCultureIgnoreCase) ? UnitFahrenheit : UnitCelsius;
            // Setting the editors above already refreshes the sample through MappingChanged
            // whenever a value really changes. This call covers the case where none did.
            ShowSample();
        }

        private static int StoredColumn(string key)
        {
            int value;
            // TryParse leaves value at 0 when it fails, so "12" gives 12, while "", "abc" or "1.5"
            // give 0.
            int.TryParse(WeatherTextFileConfig.ValueForKey(key), out value);
            return value;
        }

        /// <summary>
        /// Cuts the last line of the chosen file at the columns shown; no file shows nothing, and
        /// columns past the end of the line show an error instead of the pieces.
        /// </summary>
        private void ShowSample()
        {
            string city = "", temp = "", hum = "";
            try
            {
                // A blank or whitespace-only path skips the read and leaves all three pieces
                // empty.
                if (txtFilename.Text.Trim().Length > 0)
                {
                    // The spin values are decimals limited to whole numbers from 0 to 999, so the
                    // casts to int lose nothing. For example, Temp1 = 10 and Temp2 = 5 ask for the
                    // five characters that start at column 10.
                    WeatherTextFile.ReadTextFileSample(new FileInfo(txtFilename.Text), out city, (int)spinCity1.Value, (int)spinCity2.Value,
                                                       out temp, (int)spinTemp1.Value, (int)spinTemp2.Value,
                                                       out hum, (int)spinHum1.Value, (int)spinHum2.Value);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged at debug level and puts the error text into all three
                // pieces, even when only one field is at fault.
                Logger.LogDebug(ex.Message);
                city = temp = hum = SystemText.Label_Error;
            }
            lblCitySample.Text = city;
            lblTempSample.Text = temp;
            lblHumSample.Text = hum;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Moves the dialog from the off-screen start point to the caller's point through
            // ControlHelper.DoInWindowsTimer, after the base handling of Shown has run.
            ControlHelper.DoInWindowsTimer(this, () => { Location = _location; }, 1);
        }

        /// <summary>
        /// Size of the dialog, read from a throwaway instance.
        /// </summary>
        public static Size WindowSize
        {
            get
            {
                // Builds a full dialog only to take its size, which also reads the stored mapping
                // and the file sample, and disposes it at once.
                using (var form = new WeatherTextFileMapping(Point.Empty))
                {
                    return form.Size;
                }
            }
        }

        #region Events

        /// <summary>
        /// The file editor and all six column editors share this handler. The unit list is not
        /// attached to it, so changing the unit leaves the pieces as they are.
        /// </summary>
        private void MappingChanged(object sender, EventArgs e)
        {
            ShowSample();
        }

        private void TxtFilenameButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                // The picker opens at the current path. Cancelling leaves the text alone; a chosen
                // file replaces the text, and the editor's value-changed handler then refreshes
                // the sample.
                dialog.FileName = txtFilename.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFilename.Text = dialog.FileName;
                }
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // With a demo licence nothing is written and the dialog stays open.
            if (BackyardContext.LicenseInstance.IsDemo)
            {
                MessageBox.Show("DEMO Version does not allow to save settings");
                return;
            }

            WeatherTextFileConfig.SetValueForKey("Filename", txtFilename.Text);
            // Numbers are written as plain invariant integers, so 12 becomes "12", which
            // StoredColumn reads back unchanged.
            WeatherTextFileConfig.SetValueForKey("City1", spinCity1.Value.ToString("0", CultureInfo.InvariantCulture));
            WeatherTextFileConfig.SetValueForKey("City2", spinCity2.Value.ToString("0", CultureInfo.InvariantCulture));
            WeatherTextFileConfig.SetValueForKey("Temp1", spinTemp1.Value.ToString("0", CultureInfo.InvariantCulture));
            WeatherTextFileConfig.SetValueForKey("Temp2", spinTemp2.Value.ToString("0", CultureInfo.InvariantCulture));
            WeatherTextFileConfig.SetValueForKey("Hum1", spinHum1.Value.ToString("0", CultureInfo.InvariantCulture));
            WeatherTextFileConfig.SetValueForKey("Hum2", spinHum2.Value.ToString("0", CultureInfo.InvariantCulture));
            // The list takes no typed text, so the value saved here is one of the two unit
            // constants.
            WeatherTextFileConfig.SetValueForKey("Unit", lstUnit.Text);
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// A column editor: whole numbers from 0 (field off) to 999.
        /// </summary>
        private SpinEditPlus NewColumnSpin(string name, int tabIndex)
        {
            // Every column editor is attached to MappingChanged here, so a change in any of them
            // refreshes the sample.
            var spin = new SpinEditPlus();
            spin.Name = name;
            spin.Properties.DisplayFormat.FormatString = "##0";
            spin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            spin.Properties.EditFormat.FormatString = "##0";
            spin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            spin.Properties.Mask.EditMask = "##0";
            // decimal(new int[] { 999, 0, 0, 0 }) is 999 and the all-zero array below is 0. With
            // the ##0 mask, at most three digits can be typed.
            spin.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            spin.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin.Size = new Size(60, 20);
            spin.TabIndex = tabIndex;
            spin.EditValueChanged += MappingChanged;
            return spin;
        }

        private static LabelPlus NewLabel(string name, string text)
        {
            return new LabelPlus { Anchor = AnchorStyles.Left, AutoSize = true, Name = name, Text = text };
        }

        /// <summary>
        /// The grid has four columns: 90 px captions, 80 px start, 80 px length, and the sample
        /// taking the rest. Its eight rows hold the file, the column headings, location,
        /// temperature, humidity, unit, a stretching spacer, then the buttons. InitializeText later
        /// replaces the temperature, humidity and unit captions; the file, heading and location
        /// captions keep the text given here.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblFilename = NewLabel("lblFilename", "File");
            txtFilename = new TextButtonEditPlus();
            lblStart = NewLabel("lblStart", "Start column");
            lblLength = NewLabel("lblLength", "Length");
            lblSample = NewLabel("lblSample", "Last line");
            lblCity = NewLabel("lblCity", "Location");
            spinCity1 = NewColumnSpin("spinCity1", 2);
            spinCity2 = NewColumnSpin("spinCity2", 3);
            lblCitySample = NewLabel("lblCitySample", "");
            lblTemp = NewLabel("lblTemp", "Temperature");
            spinTemp1 = NewColumnSpin("spinTemp1", 4);
            spinTemp2 = NewColumnSpin("spinTemp2", 5);
            lblTempSample = NewLabel("lblTempSample", "");
            lblHum = NewLabel("lblHum", "Humidity");
            spinHum1 = NewColumnSpin("spinHum1", 6);
            spinHum2 = NewColumnSpin("spinHum2", 7);
            lblHumSample = NewLabel("lblHumSample", "");
            lblUnit = NewLabel("lblUnit", "Unit");
            lstUnit = new ComboBoxEditPlus();
            btnSave = new ButtonPlus();
            btnCancel = new ButtonPlus();
            TopContentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // TopTitlePanel
            // 
            TopTitlePanel.Size = new Size(416, 30);
            // 
            // TopTitleExtendedPanel
            // 
            TopTitleExtendedPanel.Location = new Point(2, 2);
            // 
            // TopContentPanel
            // 
            TopContentPanel.Controls.Add(tableLayoutPanel1);
            TopContentPanel.Location = new Point(2, 32);
            TopContentPanel.Padding = new Padding(4);
            TopContentPanel.Size = new Size(416, 220);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblFilename, 0, 0);
            tableLayoutPanel1.Controls.Add(txtFilename, 1, 0);
            tableLayoutPanel1.Controls.Add(lblStart, 1, 1);
            tableLayoutPanel1.Controls.Add(lblLength, 2, 1);
            tableLayoutPanel1.Controls.Add(lblSample, 3, 1);
            tableLayoutPanel1.Controls.Add(lblCity, 0, 2);
            tableLayoutPanel1.Controls.Add(spinCity1, 1, 2);
            tableLayoutPanel1.Controls.Add(spinCity2, 2, 2);
            tableLayoutPanel1.Controls.Add(lblCitySample, 3, 2);
            tableLayoutPanel1.Controls.Add(lblTemp, 0, 3);
            tableLayoutPanel1.Controls.Add(spinTemp1, 1, 3);
            tableLayoutPanel1.Controls.Add(spinTemp2, 2, 3);
            tableLayoutPanel1.Controls.Add(lblTempSample, 3, 3);
            tableLayoutPanel1.Controls.Add(lblHum, 0, 4);
            tableLayoutPanel1.Controls.Add(spinHum1, 1, 4);
            tableLayoutPanel1.Controls.Add(spinHum2, 2, 4);
            tableLayoutPanel1.Controls.Add(lblHumSample, 3, 4);
            tableLayoutPanel1.Controls.Add(lblUnit, 0, 5);
            tableLayoutPanel1.Controls.Add(lstUnit, 1, 5);
            tableLayoutPanel1.Controls.Add(btnSave, 2, 7);
            tableLayoutPanel1.Controls.Add(btnCancel, 3, 7);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 8;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.Size = new Size(408, 212);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // txtFilename
            // 
            tableLayoutPanel1.SetColumnSpan(txtFilename, 3);
            txtFilename.Dock = DockStyle.Fill;
            txtFilename.Location = new Point(93, 3);
            txtFilename.Name = "txtFilename";
            txtFilename.Size = new Size(312, 20);
            txtFilename.TabIndex = 1;
            txtFilename.ButtonClick += TxtFilenameButtonClick;
            txtFilename.EditValueChanged += MappingChanged;
            // 
            // lstUnit
            // 
            tableLayoutPanel1.SetColumnSpan(lstUnit, 2);
            lstUnit.Dock = DockStyle.Fill;
            lstUnit.Location = new Point(93, 133);
            lstUnit.Name = "lstUnit";
            lstUnit.Properties.Items.AddRange(new object[] { UnitCelsius, UnitFahrenheit });
            lstUnit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            lstUnit.Size = new Size(154, 20);
            lstUnit.TabIndex = 8;
            // 
            // btnSave
            // 
            btnSave.BorderColor = Color.Red;
            btnSave.BorderRadius = 0U;
            btnSave.BorderSize = 1U;
            btnSave.Dock = DockStyle.Fill;
            btnSave.DoubleBuffered = true;
            btnSave.ImageSize = new Size(0, 0);
            btnSave.IsCheckable = false;
            btnSave.Location = new Point(172, 186);
            btnSave.Margin = new Padding(2);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(76, 24);
            btnSave.TabIndex = 9;
            btnSave.Text = "Save";
            btnSave.Click += BtnSaveClick;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            btnCancel.BorderColor = Color.Red;
            btnCancel.BorderRadius = 0U;
            btnCancel.BorderSize = 1U;
            btnCancel.DoubleBuffered = true;
            btnCancel.ImageSize = new Size(0, 0);
            btnCancel.IsCheckable = false;
            btnCancel.Location = new Point(252, 186);
            btnCancel.Margin = new Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(76, 24);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Cancel";
            btnCancel.Click += BtnCancelClick;
            // 
            // WeatherTextFileMapping
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(420, 254);
            Name = "WeatherTextFileMapping";
            Text = "Text file mapping";
            TopMost = true;
            Controls.SetChildIndex(TopTitlePanel, 0);
            Controls.SetChildIndex(TopTitleExtendedPanel, 0);
            Controls.SetChildIndex(TopContentPanel, 0);
            TopContentPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
