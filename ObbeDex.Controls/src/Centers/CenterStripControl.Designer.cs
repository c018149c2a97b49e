namespace ObbeDex.Controls.Centers
{
    partial class CenterStripControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CenterStripControl));
            this.tableLayoutPanelCenterContainer = new System.Windows.Forms.TableLayoutPanel();
            this.panelTelescopeCenter = new ObbeDex.Controls.ABase.PanelPlus();
            this.telescopeControlCenter1 = new ObbeDex.Controls.Centers.TelescopeControlCenter();
            this.buttonPlus1 = new ObbeDex.Controls.ABase.ButtonPlus();
            this.panelFilterWheelCenter = new ObbeDex.Controls.ABase.PanelPlus();
            this.filterWheelControlCenter1 = new ObbeDex.Controls.Centers.FilterWheelControlCenter();
            this.buttonPlus2 = new ObbeDex.Controls.ABase.ButtonPlus();
            this.panelFocuserCenter = new ObbeDex.Controls.ABase.PanelPlus();
            this.focuserControlCenter1 = new ObbeDex.Controls.Centers.FocuserControlCenter();
            this.buttonPlus4 = new ObbeDex.Controls.ABase.ButtonPlus();
            this.panelCameraCenter = new ObbeDex.Controls.ABase.PanelPlus();
            this.cameraInformationCenter1 = new ObbeDex.Controls.Centers.CameraInformationCenter();
            this.btnDummy = new ObbeDex.Controls.ABase.ButtonPlus();
            this.panelSelectorContainer = new ObbeDex.Controls.ABase.PanelPlus();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelIconContainer = new System.Windows.Forms.TableLayoutPanel();
            this.iconTelescopeSelector = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFilterWheelSelector = new ObbeDex.Controls.ABase.IconPlus();
            this.iconFocuserSelector = new ObbeDex.Controls.ABase.IconPlus();
            this.iconCameraSelector = new ObbeDex.Controls.ABase.IconPlus();
            this.tableLayoutPanelCenterContainer.SuspendLayout();
            this.panelTelescopeCenter.SuspendLayout();
            this.panelFilterWheelCenter.SuspendLayout();
            this.panelFocuserCenter.SuspendLayout();
            this.panelCameraCenter.SuspendLayout();
            this.panelSelectorContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelIconContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCenterContainer
            // 
            this.tableLayoutPanelCenterContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCenterContainer.ColumnCount = 5;
            this.tableLayoutPanelCenterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelCenterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelCenterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelCenterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelCenterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCenterContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelCenterContainer.Controls.Add(this.panelTelescopeCenter, 3, 0);
            this.tableLayoutPanelCenterContainer.Controls.Add(this.panelFilterWheelCenter, 2, 0);
            this.tableLayoutPanelCenterContainer.Controls.Add(this.panelFocuserCenter, 1, 0);
            this.tableLayoutPanelCenterContainer.Controls.Add(this.panelCameraCenter, 0, 0);
            this.tableLayoutPanelCenterContainer.Controls.Add(this.panelSelectorContainer, 4, 0);
            this.tableLayoutPanelCenterContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCenterContainer.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelCenterContainer.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelCenterContainer.Name = "tableLayoutPanelCenterContainer";
            this.tableLayoutPanelCenterContainer.RowCount = 1;
            this.tableLayoutPanelCenterContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCenterContainer.Size = new System.Drawing.Size(914, 139);
            this.tableLayoutPanelCenterContainer.TabIndex = 0;
            // 
            // panelTelescopeCenter
            // 
            this.panelTelescopeCenter.BackColorMaskAngle = 70;
            this.panelTelescopeCenter.BorderRadius = ((uint)(0u));
            this.panelTelescopeCenter.BorderSize = ((uint)(1u));
            this.panelTelescopeCenter.Controls.Add(this.telescopeControlCenter1);
            this.panelTelescopeCenter.Controls.Add(this.buttonPlus1);
            this.panelTelescopeCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTelescopeCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTelescopeCenter.Image = ((System.Drawing.Image)(resources.GetObject("panelTelescopeCenter.Image")));
            this.panelTelescopeCenter.Location = new System.Drawing.Point(664, 0);
            this.panelTelescopeCenter.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelTelescopeCenter.Name = "panelTelescopeCenter";
            this.panelTelescopeCenter.Size = new System.Drawing.Size(216, 139);
            this.panelTelescopeCenter.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.TitleBar;
            this.panelTelescopeCenter.TabIndex = 11;
            this.panelTelescopeCenter.Text = "Telescope Center :::";
            this.panelTelescopeCenter.Visible = false;
            this.panelTelescopeCenter.VisibleChanged += new System.EventHandler(this.PanelTelescopeCenterVisibleChanged);
            // 
            // telescopeControlCenter1
            // 
            this.telescopeControlCenter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.telescopeControlCenter1.Location = new System.Drawing.Point(1, 13);
            this.telescopeControlCenter1.Margin = new System.Windows.Forms.Padding(0);
            this.telescopeControlCenter1.Name = "telescopeControlCenter1";
            this.telescopeControlCenter1.Size = new System.Drawing.Size(214, 125);
            this.telescopeControlCenter1.TabIndex = 0;
            // 
            // buttonPlus1
            // 
            this.buttonPlus1.BackColorMask = System.Drawing.Color.Empty;
            this.buttonPlus1.BackColorMaskAngle = 70;
            this.buttonPlus1.BorderColor = System.Drawing.Color.Red;
            this.buttonPlus1.BorderRadius = ((uint)(0u));
            this.buttonPlus1.BorderSize = ((uint)(1u));
            this.buttonPlus1.DoubleBuffered = true;
            this.buttonPlus1.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlus1.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlus1.Image")));
            this.buttonPlus1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlus1.ImageColorMask = System.Drawing.Color.Empty;
            this.buttonPlus1.ImagePaddingBottom = 8;
            this.buttonPlus1.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlus1.IsCheckable = false;
            this.buttonPlus1.Location = new System.Drawing.Point(-4000, -4000);
            this.buttonPlus1.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.buttonPlus1.Name = "buttonPlus1";
            this.buttonPlus1.Padding = new System.Windows.Forms.Padding(1);
            this.buttonPlus1.Size = new System.Drawing.Size(62, 66);
            this.buttonPlus1.TabIndex = 8;
            this.buttonPlus1.Text = "dummy";
            // 
            // panelFilterWheelCenter
            // 
            this.panelFilterWheelCenter.BackColorMaskAngle = 70;
            this.panelFilterWheelCenter.BorderRadius = ((uint)(0u));
            this.panelFilterWheelCenter.BorderSize = ((uint)(1u));
            this.panelFilterWheelCenter.Controls.Add(this.filterWheelControlCenter1);
            this.panelFilterWheelCenter.Controls.Add(this.buttonPlus2);
            this.panelFilterWheelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFilterWheelCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelFilterWheelCenter.Image = ((System.Drawing.Image)(resources.GetObject("panelFilterWheelCenter.Image")));
            this.panelFilterWheelCenter.Location = new System.Drawing.Point(444, 0);
            this.panelFilterWheelCenter.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelFilterWheelCenter.Name = "panelFilterWheelCenter";
            this.panelFilterWheelCenter.Size = new System.Drawing.Size(216, 139);
            this.panelFilterWheelCenter.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.TitleBar;
            this.panelFilterWheelCenter.TabIndex = 10;
            this.panelFilterWheelCenter.Text = "Filter Wheel Center :::";
            this.panelFilterWheelCenter.Visible = false;
            this.panelFilterWheelCenter.VisibleChanged += new System.EventHandler(this.PanelFilterWheelCenterVisibleChanged);
            // 
            // filterWheelControlCenter1
            // 
            this.filterWheelControlCenter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterWheelControlCenter1.Location = new System.Drawing.Point(1, 13);
            this.filterWheelControlCenter1.Margin = new System.Windows.Forms.Padding(0);
            this.filterWheelControlCenter1.Name = "filterWheelControlCenter1";
            this.filterWheelControlCenter1.Size = new System.Drawing.Size(214, 125);
            this.filterWheelControlCenter1.TabIndex = 0;
            // 
            // buttonPlus2
            // 
            this.buttonPlus2.BackColorMask = System.Drawing.Color.Empty;
            this.buttonPlus2.BackColorMaskAngle = 70;
            this.buttonPlus2.BorderColor = System.Drawing.Color.Red;
            this.buttonPlus2.BorderRadius = ((uint)(0u));
            this.buttonPlus2.BorderSize = ((uint)(1u));
            this.buttonPlus2.DoubleBuffered = true;
            this.buttonPlus2.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlus2.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlus2.Image")));
            this.buttonPlus2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlus2.ImageColorMask = System.Drawing.Color.Empty;
            this.buttonPlus2.ImagePaddingBottom = 8;
            this.buttonPlus2.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlus2.IsCheckable = false;
            this.buttonPlus2.Location = new System.Drawing.Point(-4000, -4000);
            this.buttonPlus2.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.buttonPlus2.Name = "buttonPlus2";
            this.buttonPlus2.Padding = new System.Windows.Forms.Padding(1);
            this.buttonPlus2.Size = new System.Drawing.Size(62, 66);
            this.buttonPlus2.TabIndex = 8;
            this.buttonPlus2.Text = "dummy";
            // 
            // panelFocuserCenter
            // 
            this.panelFocuserCenter.BackColorMaskAngle = 70;
            this.panelFocuserCenter.BorderRadius = ((uint)(0u));
            this.panelFocuserCenter.BorderSize = ((uint)(1u));
            this.panelFocuserCenter.Controls.Add(this.focuserControlCenter1);
            this.panelFocuserCenter.Controls.Add(this.buttonPlus4);
            this.panelFocuserCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFocuserCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelFocuserCenter.Image = ((System.Drawing.Image)(resources.GetObject("panelFocuserCenter.Image")));
            this.panelFocuserCenter.Location = new System.Drawing.Point(224, 0);
            this.panelFocuserCenter.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelFocuserCenter.Name = "panelFocuserCenter";
            this.panelFocuserCenter.Size = new System.Drawing.Size(216, 139);
            this.panelFocuserCenter.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.TitleBar;
            this.panelFocuserCenter.TabIndex = 9;
            this.panelFocuserCenter.Text = "Focuser Center :::";
            this.panelFocuserCenter.Visible = false;
            this.panelFocuserCenter.VisibleChanged += new System.EventHandler(this.PanelFocuserCenterVisibleChanged);
            // 
            // focuserControlCenter1
            // 
            this.focuserControlCenter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.focuserControlCenter1.Location = new System.Drawing.Point(1, 13);
            this.focuserControlCenter1.Margin = new System.Windows.Forms.Padding(0);
            this.focuserControlCenter1.Name = "focuserControlCenter1";
            this.focuserControlCenter1.Size = new System.Drawing.Size(214, 125);
            this.focuserControlCenter1.TabIndex = 0;
            // 
            // buttonPlus4
            // 
            this.buttonPlus4.BackColorMask = System.Drawing.Color.Empty;
            this.buttonPlus4.BackColorMaskAngle = 70;
            this.buttonPlus4.BorderColor = System.Drawing.Color.Red;
            this.buttonPlus4.BorderRadius = ((uint)(0u));
            this.buttonPlus4.BorderSize = ((uint)(1u));
            this.buttonPlus4.DoubleBuffered = true;
            this.buttonPlus4.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlus4.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlus4.Image")));
            this.buttonPlus4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlus4.ImageColorMask = System.Drawing.Color.Empty;
            this.buttonPlus4.ImagePaddingBottom = 8;
            this.buttonPlus4.ImageSize = new System.Drawing.Size(48, 48);
            this.buttonPlus4.IsCheckable = false;
            this.buttonPlus4.Location = new System.Drawing.Point(-4000, -4000);
            this.buttonPlus4.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.buttonPlus4.Name = "buttonPlus4";
            this.buttonPlus4.Padding = new System.Windows.Forms.Padding(1);
            this.buttonPlus4.Size = new System.Drawing.Size(62, 66);
            this.buttonPlus4.TabIndex = 8;
            this.buttonPlus4.Text = "dummy";
            // 
            // panelCameraCenter
            // 
            this.panelCameraCenter.BackColorMaskAngle = 70;
            this.panelCameraCenter.BorderRadius = ((uint)(0u));
            this.panelCameraCenter.BorderSize = ((uint)(1u));
            this.panelCameraCenter.Controls.Add(this.cameraInformationCenter1);
            this.panelCameraCenter.Controls.Add(this.btnDummy);
            this.panelCameraCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCameraCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCameraCenter.Image = ((System.Drawing.Image)(resources.GetObject("panelCameraCenter.Image")));
            this.panelCameraCenter.Location = new System.Drawing.Point(4, 0);
            this.panelCameraCenter.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelCameraCenter.Name = "panelCameraCenter";
            this.panelCameraCenter.Size = new System.Drawing.Size(216, 139);
            this.panelCameraCenter.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.TitleBar;
            this.panelCameraCenter.TabIndex = 6;
            this.panelCameraCenter.Text = "Camera Information Center";
            this.panelCameraCenter.VisibleChanged += new System.EventHandler(this.PanelCameraCenterVisibleChanged);
            // 
            // cameraInformationCenter1
            // 
            this.cameraInformationCenter1.CurrentStringValue = null;
            this.cameraInformationCenter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraInformationCenter1.Location = new System.Drawing.Point(1, 13);
            this.cameraInformationCenter1.Margin = new System.Windows.Forms.Padding(0);
            this.cameraInformationCenter1.Name = "cameraInformationCenter1";
            this.cameraInformationCenter1.Size = new System.Drawing.Size(214, 125);
            this.cameraInformationCenter1.TabIndex = 0;
            // 
            // btnDummy
            // 
            this.btnDummy.BackColorMask = System.Drawing.Color.Empty;
            this.btnDummy.BackColorMaskAngle = 70;
            this.btnDummy.BorderColor = System.Drawing.Color.Red;
            this.btnDummy.BorderRadius = ((uint)(0u));
            this.btnDummy.BorderSize = ((uint)(1u));
            this.btnDummy.DoubleBuffered = true;
            this.btnDummy.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDummy.Image = ((System.Drawing.Image)(resources.GetObject("btnDummy.Image")));
            this.btnDummy.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDummy.ImageColorMask = System.Drawing.Color.Empty;
            this.btnDummy.ImagePaddingBottom = 8;
            this.btnDummy.ImageSize = new System.Drawing.Size(48, 48);
            this.btnDummy.IsCheckable = false;
            this.btnDummy.Location = new System.Drawing.Point(-4000, -4000);
            this.btnDummy.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.btnDummy.Name = "btnDummy";
            this.btnDummy.Padding = new System.Windows.Forms.Padding(1);
            this.btnDummy.Size = new System.Drawing.Size(62, 66);
            this.btnDummy.TabIndex = 8;
            this.btnDummy.Text = "dummy";
            // 
            // panelSelectorContainer
            // 
            this.panelSelectorContainer.BackColorMaskAngle = 70;
            this.panelSelectorContainer.BorderRadius = ((uint)(0u));
            this.panelSelectorContainer.BorderSize = ((uint)(1u));
            this.panelSelectorContainer.Controls.Add(this.panel1);
            this.panelSelectorContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSelectorContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSelectorContainer.Image = ((System.Drawing.Image)(resources.GetObject("panelSelectorContainer.Image")));
            this.panelSelectorContainer.Location = new System.Drawing.Point(880, 5);
            this.panelSelectorContainer.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelSelectorContainer.Name = "panelSelectorContainer";
            this.panelSelectorContainer.Size = new System.Drawing.Size(34, 134);
            this.panelSelectorContainer.SkinProfile = ObbeDex.Controls.ABase.PanelPlus.PanelSkinProfileEnum.TitleBar;
            this.panelSelectorContainer.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.tableLayoutPanelIconContainer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.panel1.Size = new System.Drawing.Size(34, 134);
            this.panel1.TabIndex = 1;
            // 
            // tableLayoutPanelIconContainer
            // 
            this.tableLayoutPanelIconContainer.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelIconContainer.ColumnCount = 1;
            this.tableLayoutPanelIconContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelIconContainer.Controls.Add(this.iconTelescopeSelector, 0, 3);
            this.tableLayoutPanelIconContainer.Controls.Add(this.iconFilterWheelSelector, 0, 2);
            this.tableLayoutPanelIconContainer.Controls.Add(this.iconFocuserSelector, 0, 1);
            this.tableLayoutPanelIconContainer.Controls.Add(this.iconCameraSelector, 0, 0);
            this.tableLayoutPanelIconContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelIconContainer.Location = new System.Drawing.Point(0, 1);
            this.tableLayoutPanelIconContainer.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.tableLayoutPanelIconContainer.Name = "tableLayoutPanelIconContainer";
            this.tableLayoutPanelIconContainer.RowCount = 4;
            this.tableLayoutPanelIconContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelIconContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelIconContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelIconContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelIconContainer.Size = new System.Drawing.Size(33, 132);
            this.tableLayoutPanelIconContainer.TabIndex = 0;
            // 
            // iconTelescopeSelector
            // 
            this.iconTelescopeSelector.BackColorMask = System.Drawing.Color.Empty;
            this.iconTelescopeSelector.BackColorMaskAngle = 70;
            this.iconTelescopeSelector.BorderColor = System.Drawing.Color.Red;
            this.iconTelescopeSelector.BorderRadius = ((uint)(0u));
            this.iconTelescopeSelector.BorderSize = ((uint)(1u));
            this.iconTelescopeSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconTelescopeSelector.DoubleBuffered = true;
            this.iconTelescopeSelector.Image = global::ObbeDex.Controls.Properties.Resources.Telescope;
            this.iconTelescopeSelector.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconTelescopeSelector.ImageColorMask = System.Drawing.Color.Empty;
            this.iconTelescopeSelector.ImagePaddingBottom = 0;
            this.iconTelescopeSelector.ImageSize = new System.Drawing.Size(20, 20);
            this.iconTelescopeSelector.Location = new System.Drawing.Point(0, 99);
            this.iconTelescopeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.iconTelescopeSelector.Name = "iconTelescopeSelector";
            this.iconTelescopeSelector.Padding = new System.Windows.Forms.Padding(1);
            this.iconTelescopeSelector.ReadOnly = false;
            this.iconTelescopeSelector.Size = new System.Drawing.Size(33, 33);
            this.iconTelescopeSelector.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconTelescopeSelector.TabIndex = 3;
            this.iconTelescopeSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.IconTelescopeSelectorMouseClick);
            this.iconTelescopeSelector.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IconTelescopeSelectorMouseClick);
            // 
            // iconFilterWheelSelector
            // 
            this.iconFilterWheelSelector.BackColorMask = System.Drawing.Color.Empty;
            this.iconFilterWheelSelector.BackColorMaskAngle = 70;
            this.iconFilterWheelSelector.BorderColor = System.Drawing.Color.Red;
            this.iconFilterWheelSelector.BorderRadius = ((uint)(0u));
            this.iconFilterWheelSelector.BorderSize = ((uint)(1u));
            this.iconFilterWheelSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFilterWheelSelector.DoubleBuffered = true;
            this.iconFilterWheelSelector.Image = global::ObbeDex.Controls.Properties.Resources.FilterWheel128;
            this.iconFilterWheelSelector.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFilterWheelSelector.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFilterWheelSelector.ImagePaddingBottom = 0;
            this.iconFilterWheelSelector.ImageSize = new System.Drawing.Size(20, 20);
            this.iconFilterWheelSelector.Location = new System.Drawing.Point(0, 66);
            this.iconFilterWheelSelector.Margin = new System.Windows.Forms.Padding(0);
            this.iconFilterWheelSelector.Name = "iconFilterWheelSelector";
            this.iconFilterWheelSelector.Padding = new System.Windows.Forms.Padding(1);
            this.iconFilterWheelSelector.ReadOnly = false;
            this.iconFilterWheelSelector.Size = new System.Drawing.Size(33, 33);
            this.iconFilterWheelSelector.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFilterWheelSelector.TabIndex = 2;
            this.iconFilterWheelSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.IconFilterWheelSelectorMouseClick);
            this.iconFilterWheelSelector.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IconFilterWheelSelectorMouseClick);
            // 
            // iconFocuserSelector
            // 
            this.iconFocuserSelector.BackColorMask = System.Drawing.Color.Empty;
            this.iconFocuserSelector.BackColorMaskAngle = 70;
            this.iconFocuserSelector.BorderColor = System.Drawing.Color.Red;
            this.iconFocuserSelector.BorderRadius = ((uint)(0u));
            this.iconFocuserSelector.BorderSize = ((uint)(1u));
            this.iconFocuserSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconFocuserSelector.DoubleBuffered = true;
            this.iconFocuserSelector.Image = global::ObbeDex.Controls.Properties.Resources.Star128;
            this.iconFocuserSelector.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconFocuserSelector.ImageColorMask = System.Drawing.Color.Empty;
            this.iconFocuserSelector.ImagePaddingBottom = 0;
            this.iconFocuserSelector.ImageSize = new System.Drawing.Size(20, 20);
            this.iconFocuserSelector.Location = new System.Drawing.Point(0, 33);
            this.iconFocuserSelector.Margin = new System.Windows.Forms.Padding(0);
            this.iconFocuserSelector.Name = "iconFocuserSelector";
            this.iconFocuserSelector.Padding = new System.Windows.Forms.Padding(1);
            this.iconFocuserSelector.ReadOnly = false;
            this.iconFocuserSelector.Size = new System.Drawing.Size(33, 33);
            this.iconFocuserSelector.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconFocuserSelector.TabIndex = 1;
            this.iconFocuserSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.IconFocuserSelectorMouseClick);
            this.iconFocuserSelector.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IconFocuserSelectorMouseClick);
            // 
            // iconCameraSelector
            // 
            this.iconCameraSelector.BackColorMask = System.Drawing.Color.Empty;
            this.iconCameraSelector.BackColorMaskAngle = 70;
            this.iconCameraSelector.BorderColor = System.Drawing.Color.Red;
            this.iconCameraSelector.BorderRadius = ((uint)(0u));
            this.iconCameraSelector.BorderSize = ((uint)(1u));
            this.iconCameraSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconCameraSelector.DoubleBuffered = true;
            this.iconCameraSelector.Image = global::ObbeDex.Controls.Properties.Resources.Camera128;
            this.iconCameraSelector.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconCameraSelector.ImageColorMask = System.Drawing.Color.Empty;
            this.iconCameraSelector.ImagePaddingBottom = 0;
            this.iconCameraSelector.ImageSize = new System.Drawing.Size(20, 20);
            this.iconCameraSelector.Location = new System.Drawing.Point(0, 0);
            this.iconCameraSelector.Margin = new System.Windows.Forms.Padding(0);
            this.iconCameraSelector.Name = "iconCameraSelector";
            this.iconCameraSelector.Padding = new System.Windows.Forms.Padding(1);
            this.iconCameraSelector.ReadOnly = false;
            this.iconCameraSelector.Size = new System.Drawing.Size(33, 33);
            this.iconCameraSelector.SkinProfile = ObbeDex.Controls.ABase.IconPlus.IconSkinProfileEnum.IconInsideLabel;
            this.iconCameraSelector.TabIndex = 0;
            this.iconCameraSelector.MouseClick += new System.Windows.Forms.MouseEventHandler(this.IconCameraSelectorMouseClick);
            this.iconCameraSelector.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IconCameraSelectorMouseClick);
            // 
            // CenterStripControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanelCenterContainer);
            this.Name = "CenterStripControl";
            this.Size = new System.Drawing.Size(914, 139);
            this.SizeChanged += new System.EventHandler(this.CenterStripControlSizeChanged);
            this.tableLayoutPanelCenterContainer.ResumeLayout(false);
            this.panelTelescopeCenter.ResumeLayout(false);
            this.panelFilterWheelCenter.ResumeLayout(false);
            this.panelFocuserCenter.ResumeLayout(false);
            this.panelCameraCenter.ResumeLayout(false);
            this.panelSelectorContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanelIconContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCenterContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIconContainer;
        private ObbeDex.Controls.ABase.IconPlus iconTelescopeSelector;
        private ObbeDex.Controls.ABase.IconPlus iconFilterWheelSelector;
        private ObbeDex.Controls.ABase.IconPlus iconFocuserSelector;
        private ObbeDex.Controls.ABase.IconPlus iconCameraSelector;
        private ObbeDex.Controls.ABase.PanelPlus panelCameraCenter;
        private CameraInformationCenter cameraInformationCenter1;
        private ABase.ButtonPlus btnDummy;
        private ABase.PanelPlus panelFocuserCenter;
        private FocuserControlCenter focuserControlCenter1;
        private ABase.ButtonPlus buttonPlus4;
        private ABase.PanelPlus panelFilterWheelCenter;
        private FilterWheelControlCenter filterWheelControlCenter1;
        private ABase.ButtonPlus buttonPlus2;
        private ABase.PanelPlus panelTelescopeCenter;
        private TelescopeControlCenter telescopeControlCenter1;
        private ABase.ButtonPlus buttonPlus1;
        private ABase.PanelPlus panelSelectorContainer;
        private System.Windows.Forms.Panel panel1;
    }
}
