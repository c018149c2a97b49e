/*
 * Modal editor of the capture file-name template. It hosts a FileNameItemControl, which loads the
 * stored template into its part boxes and shows a preview; Save stores the template the boxes make
 * and closes, Cancel closes without storing. A demo licence may not save, as in the settings
 * dialog. The dialog is built off screen and centred on its owner once shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;

namespace ObbeDex.BackyardEOS.Settings
{
    using ObbeDex.Controls;
    using ObbeDex.Controls.ABase;
    using ObbeDex.Controls.ABase.Forms;

    public class FileNameTemplate : FormDialogPlus
    {
        private TableLayoutPanel tableLayoutPanel1;
        private FileNameItemControl fileNameItemControl1;
        private ButtonPlus btnSave;
        private ButtonPlus btnCancel;

        /// <summary>
        /// The base constructor gets a point far off screen (-4000, -4000), so the dialog first
        /// appears where it cannot be seen. OnShown then moves it to the centre.
        /// </summary>
        public FileNameTemplate() : base(new Point(-4000, -4000))
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();

            Text = SystemText.Label_FilenameTemplate;
            btnSave.Text = SystemText.Button_Save;
            btnCancel.Text = SystemText.Button_Cancel;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Centring runs on a one-tick timer after OnShown rather than inside it. With no owner
            // the dialog centres on the screen; otherwise it centres on its owner.
            ControlHelper.DoInWindowsTimer(this, () =>
                {
                    if (Owner == null)
                    {
                        CenterToScreen();
                    }
                    else
                    {
                        CenterToParent();
                    }
                }, 1);
        }

        #region Events

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // A demo licence stops here with a message box, which leaves the stored template
            // unchanged and the dialog open.
            if (BackyardContext.LicenseInstance.IsDemo)
            {
                MessageBox.Show("DEMO Version does not allow to save settings");
                return;
            }

            // The template the boxes make is stored before the dialog closes. Cancel closes
            // without this call, so nothing is stored.
            fileNameItemControl1.Save();
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// The item control spans all three columns of the first row and takes whatever height the
        /// second row's fixed 32 pixels leave. Save and Cancel sit in the two fixed 100-pixel
        /// columns of that second row.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            fileNameItemControl1 = new FileNameItemControl();
            btnSave = new ButtonPlus();
            btnCancel = new ButtonPlus();
            TopContentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // TopTitlePanel
            // 
            TopTitlePanel.Size = new Size(516, 30);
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
            TopContentPanel.Size = new Size(516, 413);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.Controls.Add(fileNameItemControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(btnSave, 1, 1);
            tableLayoutPanel1.Controls.Add(btnCancel, 2, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1.Size = new Size(508, 405);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // fileNameItemControl1
            // 
            tableLayoutPanel1.SetColumnSpan(fileNameItemControl1, 3);
            fileNameItemControl1.Dock = DockStyle.Fill;
            fileNameItemControl1.Location = new Point(3, 3);
            fileNameItemControl1.Name = "fileNameItemControl1";
            fileNameItemControl1.Size = new Size(502, 367);
            fileNameItemControl1.TabIndex = 0;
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
            btnSave.Location = new Point(310, 375);
            btnSave.Margin = new Padding(2);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(96, 28);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.Click += BtnSaveClick;
            // 
            // btnCancel
            // 
            btnCancel.BorderColor = Color.Red;
            btnCancel.BorderRadius = 0U;
            btnCancel.BorderSize = 1U;
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.DoubleBuffered = true;
            btnCancel.ImageSize = new Size(0, 0);
            btnCancel.IsCheckable = false;
            btnCancel.Location = new Point(410, 375);
            btnCancel.Margin = new Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(96, 28);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.Click += BtnCancelClick;
            // 
            // FileNameTemplate
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(520, 447);
            Name = "FileNameTemplate";
            Text = "File name template";
            TopMost = true;
            Controls.SetChildIndex(TopTitlePanel, 0);
            Controls.SetChildIndex(TopTitleExtendedPanel, 0);
            Controls.SetChildIndex(TopContentPanel, 0);
            TopContentPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
