namespace ObbeDex.Controls.Centers
{
    partial class FocuserControlCenter
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTemperature = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.focuserConnectControl1 = new FocuserConnectControl();
            this.iconLabelDelta = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.iconLabelPlus1 = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnStop = new ObbeDex.Controls.ABase.IconPlus();
            this.iconNear4 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFar4 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFar3 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFar2 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconNear1 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconNear2 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconNear3 = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFar1 = new ObbeDex.Controls.ABase.IconPlus();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelPosition = new ObbeDex.Controls.ABase.IconLabelPlus();
            this.iconReset = new ObbeDex.Controls.ABase.IconPlus();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.iconLabelPlus1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 119);
            this.panel1.TabIndex = 1;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.46289F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.97527F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 27.56184F));
            this.tableLayoutPanel6.Controls.Add(this.labelTemperature, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.focuserConnectControl1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.iconLabelDelta, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.iconLabelPlus1, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(200, 119);
            this.tableLayoutPanel6.TabIndex = 6;
            // 
            // labelTemperature
            // 
            this.labelTemperature.BackColorMask = System.Drawing.Color.Empty;
            this.labelTemperature.BackColorMaskAngle = 70F;
            this.labelTemperature.BorderColor = System.Drawing.Color.Red;
            this.labelTemperature.BorderRadius = ((uint)(0u));
            this.labelTemperature.BorderSize = ((uint)(1u));
            this.labelTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTemperature.DoubleBuffered = true;
            this.labelTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.labelTemperature.Image = null;
            this.labelTemperature.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelTemperature.ImageColorMask = System.Drawing.Color.Empty;
            this.labelTemperature.ImagePaddingBottom = 0;
            this.labelTemperature.ImageSize = new System.Drawing.Size(44, 44);
            this.labelTemperature.IsCheckable = false;
            this.labelTemperature.Location = new System.Drawing.Point(89, 36);
            this.labelTemperature.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.labelTemperature.Name = "labelTemperature";
            this.labelTemperature.Padding = new System.Windows.Forms.Padding(1);
            this.labelTemperature.ReadOnly = true;
            this.labelTemperature.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelTemperature.Size = new System.Drawing.Size(51, 42);
            this.labelTemperature.TabIndex = 15;
            this.labelTemperature.Text = "Temperature";
            // 
            // focuserConnectControl1
            // 
            this.focuserConnectControl1.BackColor = System.Drawing.Color.Black;
            this.tableLayoutPanel6.SetColumnSpan(this.focuserConnectControl1, 3);
            this.focuserConnectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.focuserConnectControl1.Location = new System.Drawing.Point(4, 0);
            this.focuserConnectControl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
            this.focuserConnectControl1.Name = "focuserConnectControl1";
            this.focuserConnectControl1.Size = new System.Drawing.Size(192, 33);
            this.focuserConnectControl1.TabIndex = 15;
            // 
            // iconLabelDelta
            // 
            this.iconLabelDelta.BackColorMask = System.Drawing.Color.Empty;
            this.iconLabelDelta.BackColorMaskAngle = 70F;
            this.iconLabelDelta.BorderColor = System.Drawing.Color.Red;
            this.iconLabelDelta.BorderRadius = ((uint)(0u));
            this.iconLabelDelta.BorderSize = ((uint)(1u));
            this.iconLabelDelta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconLabelDelta.DoubleBuffered = true;
            this.iconLabelDelta.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.iconLabelDelta.Image = null;
            this.iconLabelDelta.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconLabelDelta.ImageColorMask = System.Drawing.Color.Empty;
            this.iconLabelDelta.ImagePaddingBottom = 0;
            this.iconLabelDelta.ImageSize = new System.Drawing.Size(44, 44);
            this.iconLabelDelta.IsCheckable = false;
            this.iconLabelDelta.Location = new System.Drawing.Point(143, 36);
            this.iconLabelDelta.Margin = new System.Windows.Forms.Padding(0, 0, 4, 3);
            this.iconLabelDelta.Name = "iconLabelDelta";
            this.iconLabelDelta.Padding = new System.Windows.Forms.Padding(1);
            this.iconLabelDelta.ReadOnly = true;
            this.iconLabelDelta.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
            this.iconLabelDelta.Size = new System.Drawing.Size(53, 42);
            this.iconLabelDelta.TabIndex = 14;
            this.iconLabelDelta.Text = "Move";
            // 
            // iconLabelPlus1
            // 
            this.iconLabelPlus1.BackColorMask = System.Drawing.Color.Empty;
            this.iconLabelPlus1.BackColorMaskAngle = 70F;
            this.iconLabelPlus1.BorderColor = System.Drawing.Color.Red;
            this.iconLabelPlus1.BorderRadius = ((uint)(0u));
            this.iconLabelPlus1.BorderSize = ((uint)(1u));
            this.tableLayoutPanel6.SetColumnSpan(this.iconLabelPlus1, 3);
            this.iconLabelPlus1.Controls.Add(this.tableLayoutPanel1);
            this.iconLabelPlus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconLabelPlus1.DoubleBuffered = true;
            this.iconLabelPlus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iconLabelPlus1.Image = null;
            this.iconLabelPlus1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconLabelPlus1.ImageColorMask = System.Drawing.Color.Empty;
            this.iconLabelPlus1.ImagePaddingBottom = 0;
            this.iconLabelPlus1.ImageSize = new System.Drawing.Size(44, 44);
            this.iconLabelPlus1.Location = new System.Drawing.Point(4, 81);
            this.iconLabelPlus1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
            this.iconLabelPlus1.Name = "iconLabelPlus1";
            this.iconLabelPlus1.Padding = new System.Windows.Forms.Padding(1);
            this.iconLabelPlus1.ReadOnly = true;
            this.iconLabelPlus1.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Never;
            this.iconLabelPlus1.Size = new System.Drawing.Size(192, 35);
            this.iconLabelPlus1.TabIndex = 16;
            this.iconLabelPlus1.Text = "iconLabelPlus1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 11;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.5F));
            this.tableLayoutPanel1.Controls.Add(this.btnStop, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconNear4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFar4, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFar3, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFar2, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconNear1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconNear2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconNear3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.iconFar1, 7, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(190, 33);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnStop
            // 
            this.btnStop.BackColorMask = System.Drawing.Color.Empty;
            this.btnStop.BackColorMaskAngle = 70F;
            this.btnStop.BorderColor = System.Drawing.Color.Red;
            this.btnStop.BorderRadius = ((uint)(0u));
            this.btnStop.BorderSize = ((uint)(0u));
            this.btnStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStop.DoubleBuffered = true;
            this.btnStop.Enabled = false;
            this.btnStop.Image = global::ObbeDex.Controls.Properties.Resources.Pause;
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStop.ImageColorMask = System.Drawing.Color.Empty;
            this.btnStop.ImagePaddingBottom = -1;
            this.btnStop.ImageSize = new System.Drawing.Size(28, 20);
            this.btnStop.IsCheckable = false;
            this.btnStop.Location = new System.Drawing.Point(70, 0);
            this.btnStop.Margin = new System.Windows.Forms.Padding(0);
            this.btnStop.Name = "btnStop";
            this.btnStop.Padding = new System.Windows.Forms.Padding(1);
            this.btnStop.ReadOnly = false;
            this.btnStop.Size = new System.Drawing.Size(45, 33);
            this.btnStop.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.btnStop.TabIndex = 2;
            this.btnStop.Click += new System.EventHandler(this.BtnStopClick);
            this.btnStop.DoubleClick += new System.EventHandler(this.BtnStopClick);
            this.btnStop.MouseEnter += new System.EventHandler(this.BtnStopMouseEnter);
            this.btnStop.MouseLeave += new System.EventHandler(this.BtnStopMouseLeave);
            // 
            // iconNear4
            // 
            this.iconNear4.BackColorMask = System.Drawing.Color.Empty;
            this.iconNear4.BackColorMaskAngle = 70F;
            this.iconNear4.BorderColor = System.Drawing.Color.Red;
            this.iconNear4.BorderRadius = ((uint)(0u));
            this.iconNear4.BorderSize = ((uint)(0u));
            this.iconNear4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconNear4.DoubleBuffered = true;
            this.iconNear4.Enabled = false;
            this.iconNear4.Image = global::ObbeDex.Controls.Properties.Resources.LensNear4;
            this.iconNear4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconNear4.ImageColorMask = System.Drawing.Color.Empty;
            this.iconNear4.ImagePaddingBottom = 0;
            this.iconNear4.IsCheckable = false;
            this.iconNear4.Location = new System.Drawing.Point(0, 0);
            this.iconNear4.Margin = new System.Windows.Forms.Padding(0);
            this.iconNear4.Name = "iconNear4";
            this.iconNear4.Padding = new System.Windows.Forms.Padding(1);
            this.iconNear4.ReadOnly = false;
            this.iconNear4.Size = new System.Drawing.Size(23, 33);
            this.iconNear4.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconNear4.TabIndex = 2;
            this.iconNear4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownNear4);
            this.iconNear4.MouseEnter += new System.EventHandler(this.IconNear4MouseEnter);
            this.iconNear4.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconNear4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconFar4
            // 
            this.iconFar4.BackColorMask = System.Drawing.Color.Empty;
            this.iconFar4.BackColorMaskAngle = 70F;
            this.iconFar4.BorderColor = System.Drawing.Color.Red;
            this.iconFar4.BorderRadius = ((uint)(0u));
            this.iconFar4.BorderSize = ((uint)(0u));
            this.iconFar4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFar4.DoubleBuffered = true;
            this.iconFar4.Enabled = false;
            this.iconFar4.Image = global::ObbeDex.Controls.Properties.Resources.LensFar4;
            this.iconFar4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFar4.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFar4.ImagePaddingBottom = 0;
            this.iconFar4.IsCheckable = false;
            this.iconFar4.Location = new System.Drawing.Point(162, 0);
            this.iconFar4.Margin = new System.Windows.Forms.Padding(0);
            this.iconFar4.Name = "iconFar4";
            this.iconFar4.Padding = new System.Windows.Forms.Padding(1);
            this.iconFar4.ReadOnly = false;
            this.iconFar4.Size = new System.Drawing.Size(28, 33);
            this.iconFar4.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFar4.TabIndex = 3;
            this.iconFar4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownFar4);
            this.iconFar4.MouseEnter += new System.EventHandler(this.IconFar4MouseEnter);
            this.iconFar4.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconFar4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconFar3
            // 
            this.iconFar3.BackColorMask = System.Drawing.Color.Empty;
            this.iconFar3.BackColorMaskAngle = 70F;
            this.iconFar3.BorderColor = System.Drawing.Color.Red;
            this.iconFar3.BorderRadius = ((uint)(0u));
            this.iconFar3.BorderSize = ((uint)(0u));
            this.iconFar3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFar3.DoubleBuffered = true;
            this.iconFar3.Enabled = false;
            this.iconFar3.Image = global::ObbeDex.Controls.Properties.Resources.LensFar3;
            this.iconFar3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFar3.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFar3.ImagePaddingBottom = 0;
            this.iconFar3.ImageSize = new System.Drawing.Size(20, 24);
            this.iconFar3.IsCheckable = false;
            this.iconFar3.Location = new System.Drawing.Point(144, 0);
            this.iconFar3.Margin = new System.Windows.Forms.Padding(0);
            this.iconFar3.Name = "iconFar3";
            this.iconFar3.Padding = new System.Windows.Forms.Padding(1);
            this.iconFar3.ReadOnly = false;
            this.iconFar3.Size = new System.Drawing.Size(18, 33);
            this.iconFar3.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFar3.TabIndex = 1;
            this.iconFar3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownFar3);
            this.iconFar3.MouseEnter += new System.EventHandler(this.IconFar3MouseEnter);
            this.iconFar3.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconFar3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconFar2
            // 
            this.iconFar2.BackColorMask = System.Drawing.Color.Empty;
            this.iconFar2.BackColorMaskAngle = 70F;
            this.iconFar2.BorderColor = System.Drawing.Color.Red;
            this.iconFar2.BorderRadius = ((uint)(0u));
            this.iconFar2.BorderSize = ((uint)(0u));
            this.iconFar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFar2.DoubleBuffered = true;
            this.iconFar2.Enabled = false;
            this.iconFar2.Image = global::ObbeDex.Controls.Properties.Resources.LensFar2;
            this.iconFar2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFar2.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFar2.ImagePaddingBottom = 0;
            this.iconFar2.ImageSize = new System.Drawing.Size(16, 24);
            this.iconFar2.IsCheckable = false;
            this.iconFar2.Location = new System.Drawing.Point(129, 0);
            this.iconFar2.Margin = new System.Windows.Forms.Padding(0);
            this.iconFar2.Name = "iconFar2";
            this.iconFar2.Padding = new System.Windows.Forms.Padding(1);
            this.iconFar2.ReadOnly = false;
            this.iconFar2.Size = new System.Drawing.Size(15, 33);
            this.iconFar2.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFar2.TabIndex = 1;
            this.iconFar2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownFar2);
            this.iconFar2.MouseEnter += new System.EventHandler(this.IconFar2MouseEnter);
            this.iconFar2.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconFar2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconNear1
            // 
            this.iconNear1.BackColorMask = System.Drawing.Color.Empty;
            this.iconNear1.BackColorMaskAngle = 70F;
            this.iconNear1.BorderColor = System.Drawing.Color.Red;
            this.iconNear1.BorderRadius = ((uint)(0u));
            this.iconNear1.BorderSize = ((uint)(0u));
            this.iconNear1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconNear1.DoubleBuffered = true;
            this.iconNear1.Enabled = false;
            this.iconNear1.Image = global::ObbeDex.Controls.Properties.Resources.LensNear1;
            this.iconNear1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconNear1.ImageColorMask = System.Drawing.Color.Empty;
            this.iconNear1.ImagePaddingBottom = 0;
            this.iconNear1.ImageSize = new System.Drawing.Size(12, 24);
            this.iconNear1.IsCheckable = false;
            this.iconNear1.Location = new System.Drawing.Point(56, 0);
            this.iconNear1.Margin = new System.Windows.Forms.Padding(0);
            this.iconNear1.Name = "iconNear1";
            this.iconNear1.Padding = new System.Windows.Forms.Padding(1);
            this.iconNear1.ReadOnly = false;
            this.iconNear1.Size = new System.Drawing.Size(14, 33);
            this.iconNear1.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconNear1.TabIndex = 1;
            this.iconNear1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownNear1);
            this.iconNear1.MouseEnter += new System.EventHandler(this.IconNear1MouseEnter);
            this.iconNear1.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconNear1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconNear2
            // 
            this.iconNear2.BackColorMask = System.Drawing.Color.Empty;
            this.iconNear2.BackColorMaskAngle = 70F;
            this.iconNear2.BorderColor = System.Drawing.Color.Red;
            this.iconNear2.BorderRadius = ((uint)(0u));
            this.iconNear2.BorderSize = ((uint)(0u));
            this.iconNear2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconNear2.DoubleBuffered = true;
            this.iconNear2.Enabled = false;
            this.iconNear2.Image = global::ObbeDex.Controls.Properties.Resources.LensNear2;
            this.iconNear2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconNear2.ImageColorMask = System.Drawing.Color.Empty;
            this.iconNear2.ImagePaddingBottom = 0;
            this.iconNear2.ImageSize = new System.Drawing.Size(16, 24);
            this.iconNear2.IsCheckable = false;
            this.iconNear2.Location = new System.Drawing.Point(41, 0);
            this.iconNear2.Margin = new System.Windows.Forms.Padding(0);
            this.iconNear2.Name = "iconNear2";
            this.iconNear2.Padding = new System.Windows.Forms.Padding(1);
            this.iconNear2.ReadOnly = false;
            this.iconNear2.Size = new System.Drawing.Size(15, 33);
            this.iconNear2.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconNear2.TabIndex = 1;
            this.iconNear2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownNear2);
            this.iconNear2.MouseEnter += new System.EventHandler(this.IconNear2MouseEnter);
            this.iconNear2.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconNear2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconNear3
            // 
            this.iconNear3.BackColorMask = System.Drawing.Color.Empty;
            this.iconNear3.BackColorMaskAngle = 70F;
            this.iconNear3.BorderColor = System.Drawing.Color.Red;
            this.iconNear3.BorderRadius = ((uint)(0u));
            this.iconNear3.BorderSize = ((uint)(0u));
            this.iconNear3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconNear3.DoubleBuffered = true;
            this.iconNear3.Enabled = false;
            this.iconNear3.Image = global::ObbeDex.Controls.Properties.Resources.LensNear3;
            this.iconNear3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconNear3.ImageColorMask = System.Drawing.Color.Empty;
            this.iconNear3.ImagePaddingBottom = 0;
            this.iconNear3.ImageSize = new System.Drawing.Size(20, 24);
            this.iconNear3.IsCheckable = false;
            this.iconNear3.Location = new System.Drawing.Point(23, 0);
            this.iconNear3.Margin = new System.Windows.Forms.Padding(0);
            this.iconNear3.Name = "iconNear3";
            this.iconNear3.Padding = new System.Windows.Forms.Padding(1);
            this.iconNear3.ReadOnly = false;
            this.iconNear3.Size = new System.Drawing.Size(18, 33);
            this.iconNear3.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconNear3.TabIndex = 0;
            this.iconNear3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownNear3);
            this.iconNear3.MouseEnter += new System.EventHandler(this.IconNear3MouseEnter);
            this.iconNear3.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconNear3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // iconFar1
            // 
            this.iconFar1.BackColorMask = System.Drawing.Color.Empty;
            this.iconFar1.BackColorMaskAngle = 70F;
            this.iconFar1.BorderColor = System.Drawing.Color.Red;
            this.iconFar1.BorderRadius = ((uint)(0u));
            this.iconFar1.BorderSize = ((uint)(0u));
            this.iconFar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFar1.DoubleBuffered = true;
            this.iconFar1.Enabled = false;
            this.iconFar1.Image = global::ObbeDex.Controls.Properties.Resources.LensFar1;
            this.iconFar1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFar1.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFar1.ImagePaddingBottom = 0;
            this.iconFar1.ImageSize = new System.Drawing.Size(12, 24);
            this.iconFar1.IsCheckable = false;
            this.iconFar1.Location = new System.Drawing.Point(115, 0);
            this.iconFar1.Margin = new System.Windows.Forms.Padding(0);
            this.iconFar1.Name = "iconFar1";
            this.iconFar1.Padding = new System.Windows.Forms.Padding(1);
            this.iconFar1.ReadOnly = false;
            this.iconFar1.Size = new System.Drawing.Size(14, 33);
            this.iconFar1.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFar1.TabIndex = 1;
            this.iconFar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconMouseDownFar1);
            this.iconFar1.MouseEnter += new System.EventHandler(this.IconFar1MouseEnter);
            this.iconFar1.MouseLeave += new System.EventHandler(this.IconMoveLeave);
            this.iconFar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconMoveMouseUp);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.labelPosition, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.iconReset, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 36);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(86, 45);
            this.tableLayoutPanel3.TabIndex = 17;
            // 
            // labelPosition
            // 
            this.labelPosition.BackColorMask = System.Drawing.Color.Empty;
            this.labelPosition.BackColorMaskAngle = 70F;
            this.labelPosition.BorderColor = System.Drawing.Color.Red;
            this.labelPosition.BorderRadius = ((uint)(0u));
            this.labelPosition.BorderSize = ((uint)(1u));
            this.labelPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPosition.DoubleBuffered = true;
            this.labelPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
            this.labelPosition.Image = null;
            this.labelPosition.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPosition.ImageColorMask = System.Drawing.Color.Empty;
            this.labelPosition.ImagePaddingBottom = 0;
            this.labelPosition.ImageSize = new System.Drawing.Size(44, 44);
            this.labelPosition.IsCheckable = false;
            this.labelPosition.Location = new System.Drawing.Point(4, 0);
            this.labelPosition.Margin = new System.Windows.Forms.Padding(4, 0, 0, 3);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Padding = new System.Windows.Forms.Padding(1);
            this.labelPosition.ReadOnly = true;
            this.labelPosition.ShowLabel = ObbeDex.Controls.ABase.IconLabelPlus.ShowLabelEnum.Automatic;
            this.labelPosition.Size = new System.Drawing.Size(60, 42);
            this.labelPosition.TabIndex = 13;
            this.labelPosition.Text = "Position";
            this.labelPosition.Click += new System.EventHandler(this.LabelPositionClick);
            this.labelPosition.DoubleClick += new System.EventHandler(this.LabelPositionClick);
            // 
            // iconReset
            // 
            this.iconReset.BackColorMask = System.Drawing.Color.Empty;
            this.iconReset.BackColorMaskAngle = 70F;
            this.iconReset.BorderColor = System.Drawing.Color.Red;
            this.iconReset.BorderRadius = ((uint)(0u));
            this.iconReset.BorderSize = ((uint)(0u));
            this.iconReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconReset.DoubleBuffered = true;
            this.iconReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.iconReset.Image = global::ObbeDex.Controls.Properties.Resources.Reset;
            this.iconReset.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconReset.ImageColorMask = System.Drawing.Color.Empty;
            this.iconReset.ImagePaddingBottom = 0;
            this.iconReset.ImageSize = new System.Drawing.Size(20, 20);
            this.iconReset.IsCheckable = false;
            this.iconReset.Location = new System.Drawing.Point(64, 0);
            this.iconReset.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.iconReset.Name = "iconReset";
            this.iconReset.Padding = new System.Windows.Forms.Padding(1);
            this.iconReset.ReadOnly = false;
            this.iconReset.Size = new System.Drawing.Size(22, 42);
            this.iconReset.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconReset.TabIndex = 14;
            this.iconReset.Visible = false;
            this.iconReset.Click += new System.EventHandler(this.IconResetClick);
            this.iconReset.DoubleClick += new System.EventHandler(this.IconResetClick);
            // 
            // FocuserControlCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FocuserControlCenter";
            this.Size = new System.Drawing.Size(200, 119);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.iconLabelPlus1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ObbeDex.Controls.ABase.IconPlus iconNear3;
        private ObbeDex.Controls.ABase.IconPlus iconFar3;
        private ObbeDex.Controls.ABase.IconPlus iconFar2;
        private ObbeDex.Controls.ABase.IconPlus iconNear1;
        private ObbeDex.Controls.ABase.IconPlus iconNear2;
        private ObbeDex.Controls.ABase.IconPlus iconFar1;
        private System.Windows.Forms.Panel panel1;
        private ObbeDex.Controls.ABase.IconPlus iconNear4;
        private ObbeDex.Controls.ABase.IconPlus iconFar4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private ObbeDex.Controls.ABase.IconLabelPlus labelPosition;
        private ObbeDex.Controls.ABase.IconLabelPlus iconLabelDelta;
        private FocuserConnectControl focuserConnectControl1;
        private ObbeDex.Controls.ABase.IconLabelPlus labelTemperature;
        private ObbeDex.Controls.ABase.IconPlus btnStop;
        private ObbeDex.Controls.ABase.IconLabelPlus iconLabelPlus1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ObbeDex.Controls.ABase.IconPlus iconReset;
    }
}
