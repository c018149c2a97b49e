namespace ObbeDex.BackyardEOS.Settings
{
    partial class FileNameItemControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblPreview = new Controls.ABase.LabelPlus();
            line = new Controls.ABase.LabelPlus();
            lstItem10 = new Controls.ABase.ComboBoxEditPlus();
            lblItem10 = new Controls.ABase.LabelPlus();
            lstItem9 = new Controls.ABase.ComboBoxEditPlus();
            lstItem4 = new Controls.ABase.ComboBoxEditPlus();
            lstItem8 = new Controls.ABase.ComboBoxEditPlus();
            lblItem7 = new Controls.ABase.LabelPlus();
            lstItem6 = new Controls.ABase.ComboBoxEditPlus();
            lstItem5 = new Controls.ABase.ComboBoxEditPlus();
            lstItem3 = new Controls.ABase.ComboBoxEditPlus();
            lblItem9 = new Controls.ABase.LabelPlus();
            lstItem2 = new Controls.ABase.ComboBoxEditPlus();
            lblItem5 = new Controls.ABase.LabelPlus();
            lblItem8 = new Controls.ABase.LabelPlus();
            lblItem2 = new Controls.ABase.LabelPlus();
            lblItem4 = new Controls.ABase.LabelPlus();
            lstItem1 = new Controls.ABase.ComboBoxEditPlus();
            lblItem6 = new Controls.ABase.LabelPlus();
            lblItem1 = new Controls.ABase.LabelPlus();
            lblItem3 = new Controls.ABase.LabelPlus();
            lblUniqueIdentifier = new Controls.ABase.LabelPlus();
            lstIdenfier = new Controls.ABase.ComboBoxEditPlus();
            txtTest = new Controls.ABase.TextEditPlus();
            lstItem7 = new Controls.ABase.ComboBoxEditPlus();
            lstItem0 = new Controls.ABase.ComboBoxEditPlus();
            textDummy = new Controls.ABase.TextEditPlus();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lstItem10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstIdenfier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textDummy.Properties)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(lblPreview, 0, 14);
            tableLayoutPanel1.Controls.Add(line, 1, 11);
            tableLayoutPanel1.Controls.Add(lstItem10, 1, 10);
            tableLayoutPanel1.Controls.Add(lblItem10, 0, 10);
            tableLayoutPanel1.Controls.Add(lstItem9, 1, 9);
            tableLayoutPanel1.Controls.Add(lstItem4, 1, 4);
            tableLayoutPanel1.Controls.Add(lstItem8, 1, 8);
            tableLayoutPanel1.Controls.Add(lblItem7, 0, 7);
            tableLayoutPanel1.Controls.Add(lstItem6, 1, 6);
            tableLayoutPanel1.Controls.Add(lstItem5, 1, 5);
            tableLayoutPanel1.Controls.Add(lstItem3, 1, 3);
            tableLayoutPanel1.Controls.Add(lblItem9, 0, 9);
            tableLayoutPanel1.Controls.Add(lstItem2, 1, 2);
            tableLayoutPanel1.Controls.Add(lblItem5, 0, 5);
            tableLayoutPanel1.Controls.Add(lblItem8, 0, 8);
            tableLayoutPanel1.Controls.Add(lblItem2, 0, 2);
            tableLayoutPanel1.Controls.Add(lblItem4, 0, 4);
            tableLayoutPanel1.Controls.Add(lstItem1, 1, 1);
            tableLayoutPanel1.Controls.Add(lblItem6, 0, 6);
            tableLayoutPanel1.Controls.Add(lblItem1, 0, 1);
            tableLayoutPanel1.Controls.Add(lblItem3, 0, 3);
            tableLayoutPanel1.Controls.Add(lblUniqueIdentifier, 0, 12);
            tableLayoutPanel1.Controls.Add(lstIdenfier, 1, 12);
            tableLayoutPanel1.Controls.Add(txtTest, 0, 15);
            tableLayoutPanel1.Controls.Add(lstItem7, 1, 7);
            tableLayoutPanel1.Controls.Add(lstItem0, 1, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 16;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333486F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.332652F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333402F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.33257F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(500, 369);
            tableLayoutPanel1.TabIndex = 77;
            // 
            // lblPreview
            // 
            lblPreview.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblPreview.AutoSize = true;
            lblPreview.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(lblPreview, 2);
            lblPreview.Font = new System.Drawing.Font("Arial", 8F);
            lblPreview.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblPreview.Location = new System.Drawing.Point(3, 326);
            lblPreview.Name = "lblPreview";
            lblPreview.RotationAngle = 0D;
            lblPreview.Size = new System.Drawing.Size(52, 14);
            lblPreview.TabIndex = 86;
            lblPreview.Text = "PREVIEW";
            // 
            // line
            // 
            line.Anchor = System.Windows.Forms.AnchorStyles.Left;
            line.AutoSize = true;
            line.BackColor = System.Drawing.Color.Transparent;
            line.Font = new System.Drawing.Font("Arial", 8F);
            line.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            line.Location = new System.Drawing.Point(93, 276);
            line.Name = "line";
            line.RotationAngle = 0D;
            line.Size = new System.Drawing.Size(35, 10);
            line.TabIndex = 86;
            line.Text = "-------";
            // 
            // lstItem10
            // 
            lstItem10.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem10.EditValue = "";
            lstItem10.Location = new System.Drawing.Point(93, 254);
            lstItem10.Name = "lstItem10";
            lstItem10.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem10.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem10.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem10.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem10.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem10.Properties.Appearance.Options.UseBackColor = true;
            lstItem10.Properties.Appearance.Options.UseBorderColor = true;
            lstItem10.Properties.Appearance.Options.UseFont = true;
            lstItem10.Properties.Appearance.Options.UseForeColor = true;
            lstItem10.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem10.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem10.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem10.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem10.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem10.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem10.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem10.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem10.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem10.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem10.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem10.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem10.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem10.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem10.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem10.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem10.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem10.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem10.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem10.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem10.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem10.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject1.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject1.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject1.Options.UseBorderColor = true;
            lstItem10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true) });
            lstItem10.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem10.Properties.DropDownRows = 12;
            lstItem10.Properties.LookAndFeel.SkinName = "Black";
            lstItem10.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem10.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem10.Properties.UseDefaultMode = true;
            lstItem10.Size = new System.Drawing.Size(404, 20);
            lstItem10.TabIndex = 19;
            lstItem10.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lblItem10
            // 
            lblItem10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem10.AutoSize = true;
            lblItem10.BackColor = System.Drawing.Color.Transparent;
            lblItem10.Font = new System.Drawing.Font("Arial", 8F);
            lblItem10.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem10.Location = new System.Drawing.Point(3, 256);
            lblItem10.Name = "lblItem10";
            lblItem10.RotationAngle = 0D;
            lblItem10.Size = new System.Drawing.Size(71, 14);
            lblItem10.TabIndex = 85;
            lblItem10.Text = "Name item 10";
            // 
            // lstItem9
            // 
            lstItem9.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem9.EditValue = "";
            lstItem9.Location = new System.Drawing.Point(93, 229);
            lstItem9.Name = "lstItem9";
            lstItem9.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem9.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem9.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem9.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem9.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem9.Properties.Appearance.Options.UseBackColor = true;
            lstItem9.Properties.Appearance.Options.UseBorderColor = true;
            lstItem9.Properties.Appearance.Options.UseFont = true;
            lstItem9.Properties.Appearance.Options.UseForeColor = true;
            lstItem9.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem9.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem9.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem9.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem9.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem9.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem9.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem9.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem9.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem9.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem9.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem9.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem9.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem9.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem9.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem9.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem9.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem9.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem9.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem9.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem9.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem9.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject2.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject2.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject2.Options.UseBorderColor = true;
            lstItem9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true) });
            lstItem9.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem9.Properties.DropDownRows = 12;
            lstItem9.Properties.LookAndFeel.SkinName = "Black";
            lstItem9.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem9.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem9.Properties.UseDefaultMode = true;
            lstItem9.Size = new System.Drawing.Size(404, 20);
            lstItem9.TabIndex = 18;
            lstItem9.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lstItem4
            // 
            lstItem4.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem4.EditValue = "";
            lstItem4.Location = new System.Drawing.Point(93, 104);
            lstItem4.Name = "lstItem4";
            lstItem4.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem4.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem4.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem4.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem4.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem4.Properties.Appearance.Options.UseBackColor = true;
            lstItem4.Properties.Appearance.Options.UseBorderColor = true;
            lstItem4.Properties.Appearance.Options.UseFont = true;
            lstItem4.Properties.Appearance.Options.UseForeColor = true;
            lstItem4.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem4.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem4.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem4.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem4.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem4.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem4.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem4.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem4.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem4.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem4.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem4.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem4.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem4.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem4.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem4.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem4.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem4.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem4.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem4.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem4.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem4.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject3.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject3.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject3.Options.UseBorderColor = true;
            lstItem4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, true) });
            lstItem4.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem4.Properties.DropDownRows = 12;
            lstItem4.Properties.LookAndFeel.SkinName = "Black";
            lstItem4.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem4.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem4.Properties.UseDefaultMode = true;
            lstItem4.Size = new System.Drawing.Size(404, 20);
            lstItem4.TabIndex = 13;
            lstItem4.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lstItem8
            // 
            lstItem8.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem8.EditValue = "";
            lstItem8.Location = new System.Drawing.Point(93, 204);
            lstItem8.Name = "lstItem8";
            lstItem8.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem8.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem8.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem8.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem8.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem8.Properties.Appearance.Options.UseBackColor = true;
            lstItem8.Properties.Appearance.Options.UseBorderColor = true;
            lstItem8.Properties.Appearance.Options.UseFont = true;
            lstItem8.Properties.Appearance.Options.UseForeColor = true;
            lstItem8.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem8.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem8.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem8.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem8.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem8.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem8.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem8.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem8.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem8.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem8.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem8.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem8.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem8.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem8.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem8.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem8.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem8.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem8.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem8.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem8.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem8.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject4.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject4.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject4.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject4.Options.UseBackColor = true;
            serializableAppearanceObject4.Options.UseBorderColor = true;
            lstItem8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, null, true) });
            lstItem8.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem8.Properties.DropDownRows = 12;
            lstItem8.Properties.LookAndFeel.SkinName = "Black";
            lstItem8.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem8.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem8.Properties.UseDefaultMode = true;
            lstItem8.Size = new System.Drawing.Size(404, 20);
            lstItem8.TabIndex = 17;
            lstItem8.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lblItem7
            // 
            lblItem7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem7.AutoSize = true;
            lblItem7.BackColor = System.Drawing.Color.Transparent;
            lblItem7.Font = new System.Drawing.Font("Arial", 8F);
            lblItem7.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem7.Location = new System.Drawing.Point(3, 181);
            lblItem7.Name = "lblItem7";
            lblItem7.RotationAngle = 0D;
            lblItem7.Size = new System.Drawing.Size(68, 14);
            lblItem7.TabIndex = 86;
            lblItem7.Text = "Name item  7";
            // 
            // lstItem6
            // 
            lstItem6.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem6.EditValue = "";
            lstItem6.Location = new System.Drawing.Point(93, 154);
            lstItem6.Name = "lstItem6";
            lstItem6.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem6.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem6.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem6.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem6.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem6.Properties.Appearance.Options.UseBackColor = true;
            lstItem6.Properties.Appearance.Options.UseBorderColor = true;
            lstItem6.Properties.Appearance.Options.UseFont = true;
            lstItem6.Properties.Appearance.Options.UseForeColor = true;
            lstItem6.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem6.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem6.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem6.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem6.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem6.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem6.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem6.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem6.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem6.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem6.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem6.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem6.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem6.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem6.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem6.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem6.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem6.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem6.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem6.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem6.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem6.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject5.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject5.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject5.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject5.Options.UseBackColor = true;
            serializableAppearanceObject5.Options.UseBorderColor = true;
            lstItem6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", null, null, true) });
            lstItem6.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem6.Properties.DropDownRows = 12;
            lstItem6.Properties.LookAndFeel.SkinName = "Black";
            lstItem6.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem6.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem6.Properties.UseDefaultMode = true;
            lstItem6.Size = new System.Drawing.Size(404, 20);
            lstItem6.TabIndex = 15;
            lstItem6.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lstItem5
            // 
            lstItem5.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem5.EditValue = "";
            lstItem5.Location = new System.Drawing.Point(93, 129);
            lstItem5.Name = "lstItem5";
            lstItem5.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem5.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem5.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem5.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem5.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem5.Properties.Appearance.Options.UseBackColor = true;
            lstItem5.Properties.Appearance.Options.UseBorderColor = true;
            lstItem5.Properties.Appearance.Options.UseFont = true;
            lstItem5.Properties.Appearance.Options.UseForeColor = true;
            lstItem5.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem5.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem5.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem5.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem5.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem5.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem5.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem5.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem5.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem5.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem5.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem5.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem5.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem5.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem5.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem5.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem5.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem5.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem5.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem5.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem5.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem5.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject6.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject6.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject6.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject6.Options.UseBackColor = true;
            serializableAppearanceObject6.Options.UseBorderColor = true;
            lstItem5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, "", null, null, true) });
            lstItem5.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem5.Properties.DropDownRows = 12;
            lstItem5.Properties.LookAndFeel.SkinName = "Black";
            lstItem5.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem5.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem5.Properties.UseDefaultMode = true;
            lstItem5.Size = new System.Drawing.Size(404, 20);
            lstItem5.TabIndex = 14;
            lstItem5.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lstItem3
            // 
            lstItem3.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem3.EditValue = "";
            lstItem3.Location = new System.Drawing.Point(93, 79);
            lstItem3.Name = "lstItem3";
            lstItem3.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem3.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem3.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem3.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem3.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem3.Properties.Appearance.Options.UseBackColor = true;
            lstItem3.Properties.Appearance.Options.UseBorderColor = true;
            lstItem3.Properties.Appearance.Options.UseFont = true;
            lstItem3.Properties.Appearance.Options.UseForeColor = true;
            lstItem3.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem3.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem3.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem3.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem3.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem3.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem3.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem3.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem3.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem3.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem3.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem3.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem3.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem3.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem3.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem3.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem3.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem3.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem3.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem3.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem3.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem3.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject7.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject7.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject7.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject7.Options.UseBorderColor = true;
            lstItem3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, "", null, null, true) });
            lstItem3.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem3.Properties.DropDownRows = 12;
            lstItem3.Properties.LookAndFeel.SkinName = "Black";
            lstItem3.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem3.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem3.Properties.UseDefaultMode = true;
            lstItem3.Size = new System.Drawing.Size(404, 20);
            lstItem3.TabIndex = 12;
            lstItem3.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lblItem9
            // 
            lblItem9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem9.AutoSize = true;
            lblItem9.BackColor = System.Drawing.Color.Transparent;
            lblItem9.Font = new System.Drawing.Font("Arial", 8F);
            lblItem9.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem9.Location = new System.Drawing.Point(3, 231);
            lblItem9.Name = "lblItem9";
            lblItem9.RotationAngle = 0D;
            lblItem9.Size = new System.Drawing.Size(68, 14);
            lblItem9.TabIndex = 84;
            lblItem9.Text = "Name item  9";
            // 
            // lstItem2
            // 
            lstItem2.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem2.EditValue = "";
            lstItem2.Location = new System.Drawing.Point(93, 54);
            lstItem2.Name = "lstItem2";
            lstItem2.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem2.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem2.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem2.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem2.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem2.Properties.Appearance.Options.UseBackColor = true;
            lstItem2.Properties.Appearance.Options.UseBorderColor = true;
            lstItem2.Properties.Appearance.Options.UseFont = true;
            lstItem2.Properties.Appearance.Options.UseForeColor = true;
            lstItem2.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem2.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem2.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem2.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem2.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem2.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem2.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem2.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem2.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem2.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem2.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem2.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem2.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem2.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem2.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem2.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem2.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem2.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem2.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject8.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject8.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject8.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject8.Options.UseBackColor = true;
            serializableAppearanceObject8.Options.UseBorderColor = true;
            lstItem2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, "", null, null, true) });
            lstItem2.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem2.Properties.DropDownRows = 12;
            lstItem2.Properties.LookAndFeel.SkinName = "Black";
            lstItem2.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem2.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem2.Properties.UseDefaultMode = true;
            lstItem2.Size = new System.Drawing.Size(404, 20);
            lstItem2.TabIndex = 11;
            lstItem2.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lblItem5
            // 
            lblItem5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem5.AutoSize = true;
            lblItem5.BackColor = System.Drawing.Color.Transparent;
            lblItem5.Font = new System.Drawing.Font("Arial", 8F);
            lblItem5.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem5.Location = new System.Drawing.Point(3, 131);
            lblItem5.Name = "lblItem5";
            lblItem5.RotationAngle = 0D;
            lblItem5.Size = new System.Drawing.Size(68, 14);
            lblItem5.TabIndex = 81;
            lblItem5.Text = "Name item  5";
            // 
            // lblItem8
            // 
            lblItem8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem8.AutoSize = true;
            lblItem8.BackColor = System.Drawing.Color.Transparent;
            lblItem8.Font = new System.Drawing.Font("Arial", 8F);
            lblItem8.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem8.Location = new System.Drawing.Point(3, 206);
            lblItem8.Name = "lblItem8";
            lblItem8.RotationAngle = 0D;
            lblItem8.Size = new System.Drawing.Size(68, 14);
            lblItem8.TabIndex = 83;
            lblItem8.Text = "Name item  8";
            // 
            // lblItem2
            // 
            lblItem2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem2.AutoSize = true;
            lblItem2.BackColor = System.Drawing.Color.Transparent;
            lblItem2.Font = new System.Drawing.Font("Arial", 8F);
            lblItem2.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem2.Location = new System.Drawing.Point(3, 56);
            lblItem2.Name = "lblItem2";
            lblItem2.RotationAngle = 0D;
            lblItem2.Size = new System.Drawing.Size(68, 14);
            lblItem2.TabIndex = 82;
            lblItem2.Text = "Name item  2";
            // 
            // lblItem4
            // 
            lblItem4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem4.AutoSize = true;
            lblItem4.BackColor = System.Drawing.Color.Transparent;
            lblItem4.Font = new System.Drawing.Font("Arial", 8F);
            lblItem4.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem4.Location = new System.Drawing.Point(3, 106);
            lblItem4.Name = "lblItem4";
            lblItem4.RotationAngle = 0D;
            lblItem4.Size = new System.Drawing.Size(68, 14);
            lblItem4.TabIndex = 80;
            lblItem4.Text = "Name item  4";
            // 
            // lstItem1
            // 
            lstItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem1.EditValue = "";
            lstItem1.Location = new System.Drawing.Point(93, 29);
            lstItem1.Name = "lstItem1";
            lstItem1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem1.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem1.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem1.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem1.Properties.Appearance.Options.UseBackColor = true;
            lstItem1.Properties.Appearance.Options.UseBorderColor = true;
            lstItem1.Properties.Appearance.Options.UseFont = true;
            lstItem1.Properties.Appearance.Options.UseForeColor = true;
            lstItem1.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem1.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem1.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem1.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem1.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem1.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem1.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem1.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem1.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem1.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem1.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem1.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem1.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem1.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem1.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem1.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem1.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem1.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem1.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject9.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject9.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject9.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject9.Options.UseBackColor = true;
            serializableAppearanceObject9.Options.UseBorderColor = true;
            lstItem1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, "", null, null, true) });
            lstItem1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem1.Properties.DropDownRows = 12;
            lstItem1.Properties.LookAndFeel.SkinName = "Black";
            lstItem1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem1.Properties.UseDefaultMode = true;
            lstItem1.Size = new System.Drawing.Size(404, 20);
            lstItem1.TabIndex = 10;
            lstItem1.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lblItem6
            // 
            lblItem6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem6.AutoSize = true;
            lblItem6.BackColor = System.Drawing.Color.Transparent;
            lblItem6.Font = new System.Drawing.Font("Arial", 8F);
            lblItem6.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem6.Location = new System.Drawing.Point(3, 156);
            lblItem6.Name = "lblItem6";
            lblItem6.RotationAngle = 0D;
            lblItem6.Size = new System.Drawing.Size(68, 14);
            lblItem6.TabIndex = 82;
            lblItem6.Text = "Name item  6";
            // 
            // lblItem1
            // 
            lblItem1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem1.AutoSize = true;
            lblItem1.BackColor = System.Drawing.Color.Transparent;
            lblItem1.Font = new System.Drawing.Font("Arial", 8F);
            lblItem1.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem1.Location = new System.Drawing.Point(3, 31);
            lblItem1.Name = "lblItem1";
            lblItem1.RotationAngle = 0D;
            lblItem1.Size = new System.Drawing.Size(68, 14);
            lblItem1.TabIndex = 76;
            lblItem1.Text = "Name item  1";
            // 
            // lblItem3
            // 
            lblItem3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblItem3.AutoSize = true;
            lblItem3.BackColor = System.Drawing.Color.Transparent;
            lblItem3.Font = new System.Drawing.Font("Arial", 8F);
            lblItem3.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblItem3.Location = new System.Drawing.Point(3, 81);
            lblItem3.Name = "lblItem3";
            lblItem3.RotationAngle = 0D;
            lblItem3.Size = new System.Drawing.Size(68, 14);
            lblItem3.TabIndex = 78;
            lblItem3.Text = "Name item  3";
            // 
            // lblUniqueIdentifier
            // 
            lblUniqueIdentifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblUniqueIdentifier.AutoSize = true;
            lblUniqueIdentifier.BackColor = System.Drawing.Color.Transparent;
            lblUniqueIdentifier.Font = new System.Drawing.Font("Arial", 8F);
            lblUniqueIdentifier.ForeColor = System.Drawing.Color.FromArgb(225, 0, 0);
            lblUniqueIdentifier.Location = new System.Drawing.Point(3, 291);
            lblUniqueIdentifier.Name = "lblUniqueIdentifier";
            lblUniqueIdentifier.RotationAngle = 0D;
            lblUniqueIdentifier.Size = new System.Drawing.Size(84, 14);
            lblUniqueIdentifier.TabIndex = 88;
            lblUniqueIdentifier.Text = "Unique Identifier";
            // 
            // lstIdenfier
            // 
            lstIdenfier.Dock = System.Windows.Forms.DockStyle.Fill;
            lstIdenfier.EditValue = "<timestamp>";
            lstIdenfier.Location = new System.Drawing.Point(93, 289);
            lstIdenfier.Name = "lstIdenfier";
            lstIdenfier.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstIdenfier.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstIdenfier.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstIdenfier.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstIdenfier.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstIdenfier.Properties.Appearance.Options.UseBackColor = true;
            lstIdenfier.Properties.Appearance.Options.UseBorderColor = true;
            lstIdenfier.Properties.Appearance.Options.UseFont = true;
            lstIdenfier.Properties.Appearance.Options.UseForeColor = true;
            lstIdenfier.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstIdenfier.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstIdenfier.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstIdenfier.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstIdenfier.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstIdenfier.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstIdenfier.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstIdenfier.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstIdenfier.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstIdenfier.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstIdenfier.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstIdenfier.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstIdenfier.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstIdenfier.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstIdenfier.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstIdenfier.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstIdenfier.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstIdenfier.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstIdenfier.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstIdenfier.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstIdenfier.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstIdenfier.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject10.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject10.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject10.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject10.Options.UseBackColor = true;
            serializableAppearanceObject10.Options.UseBorderColor = true;
            lstIdenfier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject10, "", null, null, true) });
            lstIdenfier.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstIdenfier.Properties.DropDownRows = 12;
            lstIdenfier.Properties.Items.AddRange(new object[] { "<timestamp>", "<sequence>" });
            lstIdenfier.Properties.LookAndFeel.SkinName = "Black";
            lstIdenfier.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstIdenfier.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstIdenfier.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            lstIdenfier.Properties.UseDefaultMode = true;
            lstIdenfier.Size = new System.Drawing.Size(404, 20);
            lstIdenfier.TabIndex = 20;
            lstIdenfier.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // txtTest
            // 
            tableLayoutPanel1.SetColumnSpan(txtTest, 2);
            txtTest.Dock = System.Windows.Forms.DockStyle.Fill;
            txtTest.EditValue = "Filename";
            txtTest.Location = new System.Drawing.Point(3, 349);
            txtTest.Name = "txtTest";
            txtTest.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            txtTest.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            txtTest.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            txtTest.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            txtTest.Properties.Appearance.Options.UseBackColor = true;
            txtTest.Properties.Appearance.Options.UseBorderColor = true;
            txtTest.Properties.Appearance.Options.UseForeColor = true;
            txtTest.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            txtTest.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            txtTest.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            txtTest.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            txtTest.Properties.AppearanceDisabled.Options.UseBackColor = true;
            txtTest.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            txtTest.Properties.AppearanceDisabled.Options.UseForeColor = true;
            txtTest.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            txtTest.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            txtTest.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            txtTest.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            txtTest.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            txtTest.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            txtTest.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            txtTest.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            txtTest.Properties.ReadOnly = true;
            txtTest.Properties.UseDefaultMode = true;
            txtTest.Size = new System.Drawing.Size(494, 20);
            txtTest.TabIndex = 90;
            txtTest.TextEditStyles = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lstItem7
            // 
            lstItem7.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem7.EditValue = "";
            lstItem7.Location = new System.Drawing.Point(93, 179);
            lstItem7.Name = "lstItem7";
            lstItem7.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem7.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem7.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem7.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem7.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem7.Properties.Appearance.Options.UseBackColor = true;
            lstItem7.Properties.Appearance.Options.UseBorderColor = true;
            lstItem7.Properties.Appearance.Options.UseFont = true;
            lstItem7.Properties.Appearance.Options.UseForeColor = true;
            lstItem7.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem7.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem7.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem7.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem7.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem7.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem7.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem7.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem7.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem7.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem7.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem7.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem7.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem7.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem7.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem7.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem7.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem7.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem7.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem7.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem7.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem7.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject11.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject11.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject11.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject11.Options.UseBackColor = true;
            serializableAppearanceObject11.Options.UseBorderColor = true;
            lstItem7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject11, "", null, null, true) });
            lstItem7.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem7.Properties.DropDownRows = 12;
            lstItem7.Properties.LookAndFeel.SkinName = "Black";
            lstItem7.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem7.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem7.Properties.UseDefaultMode = true;
            lstItem7.Size = new System.Drawing.Size(404, 20);
            lstItem7.TabIndex = 16;
            lstItem7.TextChanged += new System.EventHandler(this.LstItem1TextChanged);
            // 
            // lstItem0
            // 
            lstItem0.Dock = System.Windows.Forms.DockStyle.Fill;
            lstItem0.EditValue = "";
            lstItem0.Location = new System.Drawing.Point(93, 3);
            lstItem0.Name = "lstItem0";
            lstItem0.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem0.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem0.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem0.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F);
            lstItem0.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem0.Properties.Appearance.Options.UseBackColor = true;
            lstItem0.Properties.Appearance.Options.UseBorderColor = true;
            lstItem0.Properties.Appearance.Options.UseFont = true;
            lstItem0.Properties.Appearance.Options.UseForeColor = true;
            lstItem0.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem0.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            lstItem0.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            lstItem0.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            lstItem0.Properties.AppearanceDisabled.Options.UseBackColor = true;
            lstItem0.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            lstItem0.Properties.AppearanceDisabled.Options.UseForeColor = true;
            lstItem0.Properties.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem0.Properties.AppearanceDropDown.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem0.Properties.AppearanceDropDown.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem0.Properties.AppearanceDropDown.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem0.Properties.AppearanceDropDown.Options.UseBackColor = true;
            lstItem0.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            lstItem0.Properties.AppearanceDropDown.Options.UseForeColor = true;
            lstItem0.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem0.Properties.AppearanceFocused.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            lstItem0.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            lstItem0.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            lstItem0.Properties.AppearanceFocused.Options.UseBackColor = true;
            lstItem0.Properties.AppearanceFocused.Options.UseBorderColor = true;
            lstItem0.Properties.AppearanceFocused.Options.UseForeColor = true;
            lstItem0.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            serializableAppearanceObject12.BackColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject12.BackColor2 = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject12.BorderColor = System.Drawing.Color.FromArgb(96, 0, 0);
            serializableAppearanceObject12.Options.UseBackColor = true;
            serializableAppearanceObject12.Options.UseBorderColor = true;
            lstItem0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject12, "", null, null, true) });
            lstItem0.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            lstItem0.Properties.DropDownRows = 12;
            lstItem0.Properties.LookAndFeel.SkinName = "Black";
            lstItem0.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            lstItem0.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            lstItem0.Properties.UseDefaultMode = true;
            lstItem0.Size = new System.Drawing.Size(404, 20);
            lstItem0.TabIndex = 91;
            lstItem0.Visible = false;
            // 
            // textDummy
            // 
            textDummy.Location = new System.Drawing.Point(-4000, -4000);
            textDummy.Name = "textDummy";
            textDummy.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            textDummy.Properties.Appearance.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            textDummy.Properties.Appearance.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            textDummy.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            textDummy.Properties.Appearance.Options.UseBackColor = true;
            textDummy.Properties.Appearance.Options.UseBorderColor = true;
            textDummy.Properties.Appearance.Options.UseForeColor = true;
            textDummy.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(6, 0, 0);
            textDummy.Properties.AppearanceDisabled.BackColor2 = System.Drawing.Color.FromArgb(6, 0, 0);
            textDummy.Properties.AppearanceDisabled.BorderColor = System.Drawing.Color.FromArgb(13, 0, 0);
            textDummy.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(50, 0, 0);
            textDummy.Properties.AppearanceDisabled.Options.UseBackColor = true;
            textDummy.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            textDummy.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textDummy.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(16, 0, 0);
            textDummy.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.Color.FromArgb(16, 0, 0);
            textDummy.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.FromArgb(64, 0, 0);
            textDummy.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(125, 0, 0);
            textDummy.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            textDummy.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            textDummy.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            textDummy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            textDummy.Properties.UseDefaultMode = true;
            textDummy.Size = new System.Drawing.Size(100, 20);
            textDummy.TabIndex = 1;
            // 
            // FileNameItemControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textDummy);
            Controls.Add(tableLayoutPanel1);
            Name = "FileNameItemControl";
            Size = new System.Drawing.Size(500, 369);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(lstItem10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstIdenfier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItem0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textDummy.Properties)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Controls.ABase.ComboBoxEditPlus lstItem1;
        private Controls.ABase.LabelPlus lblItem1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Controls.ABase.ComboBoxEditPlus lstItem10;
        private Controls.ABase.LabelPlus lblItem10;
        private Controls.ABase.ComboBoxEditPlus lstItem9;
        private Controls.ABase.ComboBoxEditPlus lstItem4;
        private Controls.ABase.ComboBoxEditPlus lstItem8;
        private Controls.ABase.ComboBoxEditPlus lstItem7;
        private Controls.ABase.LabelPlus lblItem7;
        private Controls.ABase.ComboBoxEditPlus lstItem6;
        private Controls.ABase.ComboBoxEditPlus lstItem5;
        private Controls.ABase.ComboBoxEditPlus lstItem3;
        private Controls.ABase.LabelPlus lblItem9;
        private Controls.ABase.ComboBoxEditPlus lstItem2;
        private Controls.ABase.LabelPlus lblItem5;
        private Controls.ABase.LabelPlus lblItem8;
        private Controls.ABase.LabelPlus lblItem2;
        private Controls.ABase.LabelPlus lblItem4;
        private Controls.ABase.LabelPlus lblItem6;
        private Controls.ABase.LabelPlus lblItem3;
        private Controls.ABase.LabelPlus line;
        private Controls.ABase.LabelPlus lblUniqueIdentifier;
        private Controls.ABase.ComboBoxEditPlus lstIdenfier;
        private Controls.ABase.TextEditPlus txtTest;
        private Controls.ABase.LabelPlus lblPreview;
        private Controls.ABase.TextEditPlus textDummy;
        private Controls.ABase.ComboBoxEditPlus lstItem0;
    }
}
