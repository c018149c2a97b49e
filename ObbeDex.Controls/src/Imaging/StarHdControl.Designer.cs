namespace ObbeDex.Controls.Imaging
{
    partial class StarHdControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StarHdControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.iconPlusMaskLogo = new ObbeDex.Controls.ABase.IconPlus();
            this.edge1 = new ObbeDex.Controls.ABase.IconCheckBoxControl();
            this.edge2 = new ObbeDex.Controls.ABase.IconCheckBoxControl();
            this.logarihtm = new ObbeDex.Controls.ABase.IconCheckBoxControl();
            this.invert = new ObbeDex.Controls.ABase.IconCheckBoxControl();
            this.gamma = new ObbeDex.Controls.ABase.IconSliderControl();
            this.contrast = new ObbeDex.Controls.ABase.IconSliderControl();
            this.brightness = new ObbeDex.Controls.ABase.IconSliderControl();
            this.stackcount = new ObbeDex.Controls.ABase.IconSliderControl();
            this.presets = new ObbeDex.Controls.ABase.IconComboEditControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 10;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.88172F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.88172F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.88172F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.35484F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 174F));
            this.tableLayoutPanel1.Controls.Add(this.iconPlusMaskLogo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.edge1, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.edge2, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.logarihtm, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.invert, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.gamma, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.contrast, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.brightness, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.stackcount, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.presets, 9, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(650, 39);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // iconPlusMaskLogo
            // 
            this.iconPlusMaskLogo.BackColorMask = System.Drawing.Color.Empty;
            this.iconPlusMaskLogo.BackColorMaskAngle = 70F;
            this.iconPlusMaskLogo.BorderColor = System.Drawing.Color.Red;
            this.iconPlusMaskLogo.BorderRadius = 0u;
            this.iconPlusMaskLogo.BorderSize = 0u;
            this.iconPlusMaskLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconPlusMaskLogo.DoubleBuffered = true;
            this.iconPlusMaskLogo.Image = ObbeDex.Controls.Properties.Resources.StarHD;
            this.iconPlusMaskLogo.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconPlusMaskLogo.ImageColorMask = System.Drawing.Color.Empty;
            this.iconPlusMaskLogo.ImagePaddingBottom = 0;
            this.iconPlusMaskLogo.ImageSize = new System.Drawing.Size(28, 28);
            this.iconPlusMaskLogo.IsCheckable = false;
            this.iconPlusMaskLogo.Location = new System.Drawing.Point(0, 0);
            this.iconPlusMaskLogo.Margin = new System.Windows.Forms.Padding(0);
            this.iconPlusMaskLogo.Name = "iconPlusMaskLogo";
            this.iconPlusMaskLogo.Padding = new System.Windows.Forms.Padding(1);
            this.iconPlusMaskLogo.ReadOnly = true;
            this.iconPlusMaskLogo.Size = new System.Drawing.Size(31, 39);
            this.iconPlusMaskLogo.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconPlusMaskLogo.TabIndex = 3;
            this.iconPlusMaskLogo.Visible = false;
            // 
            // edge1
            // 
            this.edge1.AutoSize = true;
            this.edge1.IsChecked = false;
            this.edge1.Location = new System.Drawing.Point(235, 0);
            this.edge1.Margin = new System.Windows.Forms.Padding(0);
            this.edge1.Name = "edge1";
            this.edge1.Size = new System.Drawing.Size(46, 39);
            this.edge1.TabIndex = 8;
            this.edge1.TextCheckBox = "Edge 1";
            this.edge1.CheckBoxClicked += new System.EventHandler<ObbeDex.Controls.ABase.IconCheckBoxControl.CheckBoxEventArgs>(this.IconCheckBoxControl1CheckBoxClicked);
            // 
            // edge2
            // 
            this.edge2.AutoSize = true;
            this.edge2.IsChecked = false;
            this.edge2.Location = new System.Drawing.Point(281, 0);
            this.edge2.Margin = new System.Windows.Forms.Padding(0);
            this.edge2.Name = "edge2";
            this.edge2.Size = new System.Drawing.Size(46, 39);
            this.edge2.TabIndex = 9;
            this.edge2.TextCheckBox = "Edge 2";
            this.edge2.CheckBoxClicked += new System.EventHandler<ObbeDex.Controls.ABase.IconCheckBoxControl.CheckBoxEventArgs>(this.IconCheckBoxControl1CheckBoxClicked);
            // 
            // logarihtm
            // 
            this.logarihtm.AutoSize = true;
            this.logarihtm.IsChecked = false;
            this.logarihtm.Location = new System.Drawing.Point(327, 0);
            this.logarihtm.Margin = new System.Windows.Forms.Padding(0);
            this.logarihtm.Name = "logarihtm";
            this.logarihtm.Size = new System.Drawing.Size(60, 39);
            this.logarihtm.TabIndex = 10;
            this.logarihtm.TextCheckBox = "Logarihtm";
            this.logarihtm.CheckBoxClicked += new System.EventHandler<ObbeDex.Controls.ABase.IconCheckBoxControl.CheckBoxEventArgs>(this.IconCheckBoxControl1CheckBoxClicked);
            // 
            // invert
            // 
            this.invert.AutoSize = true;
            this.invert.IsChecked = false;
            this.invert.Location = new System.Drawing.Point(387, 0);
            this.invert.Margin = new System.Windows.Forms.Padding(0);
            this.invert.Name = "invert";
            this.invert.Size = new System.Drawing.Size(40, 39);
            this.invert.TabIndex = 11;
            this.invert.TextCheckBox = "Invert";
            this.invert.CheckBoxClicked += new System.EventHandler<ObbeDex.Controls.ABase.IconCheckBoxControl.CheckBoxEventArgs>(this.IconCheckBoxControl1CheckBoxClicked);
            // 
            // gamma
            // 
            this.gamma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gamma.ImageButton1 = ((System.Drawing.Image)(resources.GetObject("gamma.ImageButton1")));
            this.gamma.ImageButton1IsCheckable = false;
            this.gamma.ImageButton1IsChecked = false;
            this.gamma.ImageButton1Visible = false;
            this.gamma.ImageButton2 = ((System.Drawing.Image)(resources.GetObject("gamma.ImageButton2")));
            this.gamma.ImageButton2IsCheckable = true;
            this.gamma.ImageButton2IsChecked = false;
            this.gamma.ImageButton2Visible = false;
            this.gamma.ImageLogo = ((System.Drawing.Image)(resources.GetObject("gamma.ImageLogo")));
            this.gamma.ImageLogoVisible = false;
            this.gamma.Location = new System.Drawing.Point(167, 0);
            this.gamma.Margin = new System.Windows.Forms.Padding(0);
            this.gamma.Maximum = 100;
            this.gamma.Minimum = 0;
            this.gamma.Name = "gamma";
            this.gamma.Size = new System.Drawing.Size(68, 39);
            this.gamma.TabIndex = 4;
            this.gamma.TextSlider = "Gamma";
            this.gamma.Value = 0;
            this.gamma.SliderValueChanged += new System.EventHandler<ObbeDex.Controls.ABase.SliderValueEventArgs>(this.BrightnessSliderValueChanged);
            // 
            // contrast
            // 
            this.contrast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contrast.ImageButton1 = ((System.Drawing.Image)(resources.GetObject("contrast.ImageButton1")));
            this.contrast.ImageButton1IsCheckable = false;
            this.contrast.ImageButton1IsChecked = false;
            this.contrast.ImageButton1Visible = false;
            this.contrast.ImageButton2 = ((System.Drawing.Image)(resources.GetObject("contrast.ImageButton2")));
            this.contrast.ImageButton2IsCheckable = true;
            this.contrast.ImageButton2IsChecked = false;
            this.contrast.ImageButton2Visible = false;
            this.contrast.ImageLogo = ((System.Drawing.Image)(resources.GetObject("contrast.ImageLogo")));
            this.contrast.ImageLogoVisible = false;
            this.contrast.Location = new System.Drawing.Point(99, 0);
            this.contrast.Margin = new System.Windows.Forms.Padding(0);
            this.contrast.Maximum = 100;
            this.contrast.Minimum = 0;
            this.contrast.Name = "contrast";
            this.contrast.Size = new System.Drawing.Size(68, 39);
            this.contrast.TabIndex = 12;
            this.contrast.TextSlider = "Contrast";
            this.contrast.Value = 0;
            this.contrast.SliderValueChanged += new System.EventHandler<ObbeDex.Controls.ABase.SliderValueEventArgs>(this.BrightnessSliderValueChanged);
            // 
            // brightness
            // 
            this.brightness.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brightness.ImageButton1 = ((System.Drawing.Image)(resources.GetObject("brightness.ImageButton1")));
            this.brightness.ImageButton1IsCheckable = false;
            this.brightness.ImageButton1IsChecked = false;
            this.brightness.ImageButton1Visible = false;
            this.brightness.ImageButton2 = ((System.Drawing.Image)(resources.GetObject("brightness.ImageButton2")));
            this.brightness.ImageButton2IsCheckable = true;
            this.brightness.ImageButton2IsChecked = false;
            this.brightness.ImageButton2Visible = false;
            this.brightness.ImageLogo = ((System.Drawing.Image)(resources.GetObject("brightness.ImageLogo")));
            this.brightness.ImageLogoVisible = false;
            this.brightness.Location = new System.Drawing.Point(31, 0);
            this.brightness.Margin = new System.Windows.Forms.Padding(0);
            this.brightness.Maximum = 100;
            this.brightness.Minimum = 0;
            this.brightness.Name = "brightness";
            this.brightness.Size = new System.Drawing.Size(68, 39);
            this.brightness.TabIndex = 0;
            this.brightness.TextSlider = "Brightness";
            this.brightness.Value = 0;
            this.brightness.SliderValueChanged += new System.EventHandler<ObbeDex.Controls.ABase.SliderValueEventArgs>(this.BrightnessSliderValueChanged);
            // 
            // stackcount
            // 
            this.stackcount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stackcount.ImageButton1 = ((System.Drawing.Image)(resources.GetObject("stackcount.ImageButton1")));
            this.stackcount.ImageButton1IsCheckable = false;
            this.stackcount.ImageButton1IsChecked = false;
            this.stackcount.ImageButton1Visible = false;
            this.stackcount.ImageButton2 = ((System.Drawing.Image)(resources.GetObject("stackcount.ImageButton2")));
            this.stackcount.ImageButton2IsCheckable = true;
            this.stackcount.ImageButton2IsChecked = false;
            this.stackcount.ImageButton2Visible = false;
            this.stackcount.ImageLogo = ((System.Drawing.Image)(resources.GetObject("stackcount.ImageLogo")));
            this.stackcount.ImageLogoVisible = false;
            this.stackcount.Location = new System.Drawing.Point(427, 0);
            this.stackcount.Margin = new System.Windows.Forms.Padding(0);
            this.stackcount.Maximum = 20;
            this.stackcount.Minimum = 1;
            this.stackcount.Name = "stackcount";
            this.stackcount.Size = new System.Drawing.Size(48, 39);
            this.stackcount.TabIndex = 2;
            this.stackcount.TextSlider = "Stack";
            this.stackcount.Value = 1;
            this.stackcount.SliderValueChanged += new System.EventHandler<ObbeDex.Controls.ABase.SliderValueEventArgs>(this.BrightnessSliderValueChanged);
            // 
            // presets
            // 
            this.presets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presets.ImageButton1 = ObbeDex.Controls.Properties.Resources.Diskette;
            this.presets.ImageButton1IsCheckable = false;
            this.presets.ImageButton1IsChecked = false;
            this.presets.ImageButton1Visible = false;
            this.presets.ImageButton2 = ((System.Drawing.Image)(resources.GetObject("presets.ImageButton2")));
            this.presets.ImageButton2IsCheckable = true;
            this.presets.ImageButton2IsChecked = false;
            this.presets.ImageButton2Visible = false;
            this.presets.ImageLogo = ((System.Drawing.Image)(resources.GetObject("presets.ImageLogo")));
            this.presets.ImageLogoVisible = false;
            this.presets.Location = new System.Drawing.Point(475, 0);
            this.presets.Margin = new System.Windows.Forms.Padding(0);
            this.presets.Name = "presets";
            this.presets.Size = new System.Drawing.Size(175, 39);
            this.presets.TabIndex = 13;
            this.presets.TextComboBox = "Presets";
            this.presets.ComboBoxValueChanged += new System.EventHandler<ObbeDex.Controls.ABase.IconComboEditControl.ComboBoxValueEventArgs>(this.PresetsComboBoxValueChanged);
            // 
            // StarHdControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "StarHdControl";
            this.Size = new System.Drawing.Size(650, 39);
            this.SizeChanged += new System.EventHandler(this.StarHdControlSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ObbeDex.Controls.ABase.IconSliderControl brightness;
        private ObbeDex.Controls.ABase.IconSliderControl stackcount;
        private ObbeDex.Controls.ABase.IconPlus iconPlusMaskLogo;
        private ObbeDex.Controls.ABase.IconSliderControl gamma;
        private ObbeDex.Controls.ABase.IconCheckBoxControl edge1;
        private ObbeDex.Controls.ABase.IconCheckBoxControl edge2;
        private ObbeDex.Controls.ABase.IconCheckBoxControl logarihtm;
        private ObbeDex.Controls.ABase.IconCheckBoxControl invert;
        private ObbeDex.Controls.ABase.IconSliderControl contrast;
        private ObbeDex.Controls.ABase.IconComboEditControl presets;
    }
}
