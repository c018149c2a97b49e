/*
 * Splash window driven from other threads. Each public method checks InvokeRequired and, when
 * called off the form's thread, re-posts itself with BeginInvoke, so only the owning thread
 * touches the labels. ShowSplashScreen blocks in a message loop until the form closes, so it
 * belongs on its own thread. Status calls return at once, before the labels change. The mouse
 * handlers share drag state so the borderless form can be moved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.BackyardEOS.Properties;
using ObbeDex.Common;
using ObbeDex.Common.Localization;
using ObbeDex.Controls;

namespace ObbeDex.BackyardEOS.SplashScreen
{
    public class SplashScreenForm : Form
    {
        /// <summary>
        /// Lets the parameterless show and close methods re-post themselves through BeginInvoke.
        /// </summary>
        private delegate void SplashShowCloseDelegate();

        private delegate void StringParameterDelegate(string text);

        private delegate void StringParameterWithStatusDelegate(
            string       text,
            TypeOfMessage tom);

        /// <summary>
        /// Drag state shared by the three mouse handlers; the start point is in client coordinates.
        /// </summary>
        private bool _mousedown;
        private Point _mousestartlocation;

        private System.ComponentModel.IContainer components;
        private Label labelProgress;
        private Label labelEdition;
        private Label labelSerialNumber;
        private Label labelLicenseTo;
        private Label labelCopyright;
        private Label lblClose;

        public SplashScreenForm()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            labelCopyright.Text = SystemText.Label_Copyright;
            labelProgress.Text  = SystemText.Label_Loading.ToLowerInvariant() + "...";
            // Cleared so the designer placeholder text stays hidden until the real values are
            // pushed in.
            labelEdition.Text = "";
            labelSerialNumber.Text = "";
            labelLicenseTo.Text = "";
        }

        #region "delegate code"
        public void ShowSplashScreen()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SplashShowCloseDelegate(ShowSplashScreen));
            }
            else
            {
                Show();
                // Runs a message loop on the calling thread and returns only when the form closes,
                // so that thread is held for the splash's whole lifetime.
                Application.Run(this);
            }
        }

        public void CloseSplashScreen()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SplashShowCloseDelegate(CloseSplashScreen));
            }
            else
            {
                Close();
            }
        }

        public void UdpateStatusText(string text)
        {
            if (InvokeRequired)
                BeginInvoke(new StringParameterDelegate(UdpateStatusText), new object[] { text });
            else
            {
                labelProgress.Text    = text;
                labelProgress.Visible = true;
                // Repaints now instead of waiting for the next queued paint.
                labelProgress.Refresh();
            }
        }

        public void UdpateStatusTextWithStatus(
            string       text,
            TypeOfMessage tom)
        {
            if (InvokeRequired)
                BeginInvoke(new StringParameterWithStatusDelegate(UdpateStatusTextWithStatus), new object[] { text, tom });
            else
            {
                switch (tom)
                {
                    case TypeOfMessage.Edition:
                        labelEdition.Text = text;
                        break;
                    case TypeOfMessage.Serial:
                        labelSerialNumber.Text = text;
                        break;
                    case TypeOfMessage.LicenseTo:
                        labelLicenseTo.Text = text;
                        break;
                    // Any other message type, not only plain progress, lands in the progress
                    // label.
                    default:
                        labelProgress.Text = text;
                        break;
                }
                Refresh();
            }
        }
        #endregion
        private void SplashScreenFormMouseDown(object sender, MouseEventArgs e)
        {
            _mousestartlocation = e.Location;
            _mousedown = true;
        }

        private void SplashScreenFormMouseUp(object sender, MouseEventArgs e)
        {
            _mousedown = false;
        }

        private void SplashScreenFormMouseMove(object sender, MouseEventArgs e)
        {
            if (!_mousedown) return;
            // Moves the form by the cursor's offset from the grab point. For example, grabbed at
            // (10,10) and moved to (15,12), the form shifts by (5,2); the cursor then sits at
            // (10,10) again, so the steps do not add up.
            Location = new Point(Location.X + (e.Location.X - _mousestartlocation.X),
                                 Location.Y + (e.Location.Y - _mousestartlocation.Y));
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            CloseSplashScreen();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenForm));
            labelProgress = new Label();
            labelEdition = new Label();
            labelSerialNumber = new Label();
            labelLicenseTo = new Label();
            labelCopyright = new Label();
            lblClose = new Label();
            SuspendLayout();
            // 
            // labelProgress
            // 
            labelProgress.BackColor = Color.Transparent;
            labelProgress.Dock = DockStyle.Top;
            labelProgress.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelProgress.ForeColor = Color.Gainsboro;
            labelProgress.Location = new Point(10, 236);
            labelProgress.Name = "labelProgress";
            labelProgress.Size = new Size(575, 46);
            labelProgress.TabIndex = 0;
            labelProgress.Text = "progress...";
            labelProgress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelEdition
            // 
            labelEdition.BackColor = Color.Transparent;
            labelEdition.Dock = DockStyle.Top;
            labelEdition.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelEdition.Location = new Point(10, 125);
            labelEdition.Name = "labelEdition";
            labelEdition.Size = new Size(575, 37);
            labelEdition.TabIndex = 1;
            labelEdition.Text = "Edition";
            labelEdition.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelSerialNumber
            // 
            labelSerialNumber.BackColor = Color.Transparent;
            labelSerialNumber.Dock = DockStyle.Top;
            labelSerialNumber.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelSerialNumber.Location = new Point(10, 162);
            labelSerialNumber.Name = "labelSerialNumber";
            labelSerialNumber.Size = new Size(575, 37);
            labelSerialNumber.TabIndex = 2;
            labelSerialNumber.Text = "Serial Number";
            labelSerialNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelLicenseTo
            // 
            labelLicenseTo.BackColor = Color.Transparent;
            labelLicenseTo.Dock = DockStyle.Top;
            labelLicenseTo.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelLicenseTo.Location = new Point(10, 199);
            labelLicenseTo.Name = "labelLicenseTo";
            labelLicenseTo.Size = new Size(575, 37);
            labelLicenseTo.TabIndex = 3;
            labelLicenseTo.Text = "License to";
            labelLicenseTo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCopyright
            // 
            labelCopyright.BackColor = Color.Transparent;
            labelCopyright.Dock = DockStyle.Bottom;
            labelCopyright.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelCopyright.Location = new Point(10, 292);
            labelCopyright.Name = "labelCopyright";
            labelCopyright.Size = new Size(575, 27);
            labelCopyright.TabIndex = 4;
            labelCopyright.Text = "Copyright";
            labelCopyright.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblClose
            // 
            lblClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblClose.AutoSize = true;
            lblClose.BackColor = Color.Transparent;
            lblClose.Cursor = Cursors.Hand;
            lblClose.Font = new Font("Arial Black", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblClose.Location = new Point(576, 297);
            lblClose.Name = "lblClose";
            lblClose.Size = new Size(18, 19);
            lblClose.TabIndex = 5;
            lblClose.Text = "x";
            lblClose.Click += lblClose_Click;
            // 
            // SplashScreenForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackgroundImage = Resources.splash;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(595, 319);
            Controls.Add(lblClose);
            Controls.Add(labelCopyright);
            Controls.Add(labelProgress);
            Controls.Add(labelLicenseTo);
            Controls.Add(labelSerialNumber);
            Controls.Add(labelEdition);
            DoubleBuffered = true;
            ForeColor = Color.DarkGray;
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "SplashScreenForm";
            Opacity = 0.95D;
            Padding = new Padding(10, 125, 10, 0);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SplashScreenThreaded";
            TopMost = true;
            TransparencyKey = Color.Transparent;
            MouseDown += SplashScreenFormMouseDown;
            MouseMove += SplashScreenFormMouseMove;
            MouseUp += SplashScreenFormMouseUp;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
