using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObbeDex.Controls.ABase.Forms
{
    using ObbeDex.Common.Configurations;
    using ObbeDex.Common.MessageBusArgs;
    using ObbeDex.Common.Security;

    public class FormPresentation : Form
    {
        private System.ComponentModel.IContainer components;

        private PictureBoxPlus pictureBoxPlus1;
        private IconPlus btnPresentation;
        private ObbeDex.Controls.Imaging.ImageZoomControl imageZoomControl1;
        private LabelPlus labelPoweredBy;
        private IconPlus iconMoveToScreen;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObbeDex.Controls.ABase.Forms.FormPresentation));
            this.iconMoveToScreen = new ObbeDex.Controls.ABase.IconPlus();
            this.labelPoweredBy = new ObbeDex.Controls.ABase.LabelPlus();
            this.imageZoomControl1 = new ObbeDex.Controls.Imaging.ImageZoomControl();
            this.btnPresentation = new ObbeDex.Controls.ABase.IconPlus();
            this.pictureBoxPlus1 = new ObbeDex.Controls.ABase.PictureBoxPlus();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlus1)).BeginInit();
            this.SuspendLayout();
            // 
            // iconMoveToScreen
            // 
            this.iconMoveToScreen.BackColorMask = System.Drawing.Color.Empty;
            this.iconMoveToScreen.BackColorMaskAngle = 70F;
            this.iconMoveToScreen.BorderColor = System.Drawing.Color.Red;
            this.iconMoveToScreen.BorderRadius = ((uint)(0u));
            this.iconMoveToScreen.BorderSize = ((uint)(1u));
            this.iconMoveToScreen.DoubleBuffered = true;
            this.iconMoveToScreen.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.iconMoveToScreen.ImageColorMask = System.Drawing.Color.Empty;
            this.iconMoveToScreen.ImagePaddingBottom = 0;
            this.iconMoveToScreen.ImageSize = new System.Drawing.Size(29, 29);
            this.iconMoveToScreen.Image = global::ObbeDex.Controls.Properties.Resources.Dual_display_icon;
            this.iconMoveToScreen.Location = new System.Drawing.Point(9, 9);
            this.iconMoveToScreen.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.iconMoveToScreen.Name = "iconMoveToScreen";
            this.iconMoveToScreen.Padding = new System.Windows.Forms.Padding(1);
            this.iconMoveToScreen.ReadOnly = false;
            this.iconMoveToScreen.Size = new System.Drawing.Size(38, 39);
            this.iconMoveToScreen.TabIndex = 7;
            this.iconMoveToScreen.Tooltip = "Drag and move to second monitor (if one is present)";
            this.iconMoveToScreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IconPlus1MouseDown);
            this.iconMoveToScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IconPlus1MouseMove);
            this.iconMoveToScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IconPlus1MouseUp);
            // 
            // labelPoweredBy
            // 
            this.labelPoweredBy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelPoweredBy.AutoSize = true;
            this.labelPoweredBy.BackColor = System.Drawing.Color.Transparent;
            this.labelPoweredBy.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPoweredBy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelPoweredBy.Location = new System.Drawing.Point(364, 478);
            this.labelPoweredBy.Name = "labelPoweredBy";
            this.labelPoweredBy.RotationAngle = 0D;
            this.labelPoweredBy.Size = new System.Drawing.Size(193, 18);
            this.labelPoweredBy.TabIndex = 0;
            this.labelPoweredBy.Text = "powered by BackyardEOS";
            this.labelPoweredBy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageZoomControl1
            // 
            this.imageZoomControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageZoomControl1.BackColor = System.Drawing.Color.Black;
            this.imageZoomControl1.Location = new System.Drawing.Point(721, 9);
            this.imageZoomControl1.Name = "imageZoomControl1";
            this.imageZoomControl1.PictureBoxPlus = null;
            this.imageZoomControl1.Size = new System.Drawing.Size(121, 39);
            this.imageZoomControl1.TabIndex = 6;
            // 
            // btnPresentation
            // 
            this.btnPresentation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPresentation.BackColorMask = System.Drawing.Color.Empty;
            this.btnPresentation.BackColorMaskAngle = 70F;
            this.btnPresentation.BorderColor = System.Drawing.Color.Red;
            this.btnPresentation.BorderRadius = ((uint)(0u));
            this.btnPresentation.BorderSize = ((uint)(1u));
            this.btnPresentation.DoubleBuffered = true;
            this.btnPresentation.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPresentation.ImageColorMask = System.Drawing.Color.Empty;
            this.btnPresentation.ImagePaddingBottom = 0;
            this.btnPresentation.ImageSize = new System.Drawing.Size(29, 29);
            this.btnPresentation.Image = global::ObbeDex.Controls.Properties.Resources.Close42;
            this.btnPresentation.Location = new System.Drawing.Point(853, 9);
            this.btnPresentation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.btnPresentation.Name = "btnPresentation";
            this.btnPresentation.Padding = new System.Windows.Forms.Padding(1);
            this.btnPresentation.ReadOnly = false;
            this.btnPresentation.Size = new System.Drawing.Size(38, 39);
            this.btnPresentation.TabIndex = 1;
            this.btnPresentation.Click += new System.EventHandler(this.BtnPresentationClick);
            this.btnPresentation.DoubleClick += new System.EventHandler(this.BtnPresentationClick);
            // 
            // pictureBoxPlus1
            // 
            this.pictureBoxPlus1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.pictureBoxPlus1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxPlus1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPlus1.InitialImage")));
            this.pictureBoxPlus1.IsLuminosity = false;
            this.pictureBoxPlus1.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxPlus1.Name = "pictureBoxPlus1";
            this.pictureBoxPlus1.ShowHistogram = false;
            this.pictureBoxPlus1.Size = new System.Drawing.Size(900, 500);
            this.pictureBoxPlus1.SuspendMouseEvents = false;
            this.pictureBoxPlus1.TabIndex = 0;
            this.pictureBoxPlus1.TabStop = false;
            this.pictureBoxPlus1.Image = null;
            this.pictureBoxPlus1.ErrorImage = null;
            this.pictureBoxPlus1.Curve = null;
            // 
            // FormPresentation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.iconMoveToScreen);
            this.Controls.Add(this.labelPoweredBy);
            this.Controls.Add(this.imageZoomControl1);
            this.Controls.Add(this.btnPresentation);
            this.Controls.Add(this.pictureBoxPlus1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormPresentation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormFullScreenImage";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.VisibleChanged += new System.EventHandler(this.FormPresentationVisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlus1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FormPresentation()
        {
            this.InitializeComponent();

            this.InitializeText();

            this.imageZoomControl1.PictureBoxPlus = this.pictureBoxPlus1;

            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationShowChangedArgs>.Instance.MessageRecieved += this.ImagePresentationShowChangedOnMessageRecieved;
            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationPictureBoxChangedArgs>.Instance.MessageRecieved += this.ImagePresentationPictureBoxChangedOnMessageRecieved;
            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationSetArgs>.Instance.MessageRecieved += this.ImagePresentationSetOnMessageRecieved;

            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationShowChangedArgs>.Instance.SendMessage(this, new ImagePresentationShowChangedArgs(false));
        }

        private void ImagePresentationPictureBoxChangedOnMessageRecieved(object sender, ObbeDex.Basics.MessageBus.MessageBusEventArgs<ImagePresentationPictureBoxChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, delegate
                {
                    if (messageBusEventArgs.Message.PictureBox is PictureBoxPlus)
                    {
                        this.PictureBoxParent = (PictureBoxPlus)messageBusEventArgs.Message.PictureBox;
                    }
                    else
                    {
                        this.PictureBoxParent = null;
                    }
                });
        }

        private void ImagePresentationShowChangedOnMessageRecieved(object sender, ObbeDex.Basics.MessageBus.MessageBusEventArgs<ImagePresentationShowChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, delegate
                {
                    if (messageBusEventArgs.Message.Show)
                    {
                        this.Size = new Size(900, 500);
                        this.WindowState = FormWindowState.Maximized;
                        this.Show();
                    }
                    else
                    {
                        this.PictureBoxParent = null;
                        this.WindowState = FormWindowState.Normal;
                        this.Size = new Size(0, 0);
                        this.Hide();
                    }
                });
        }

        protected override void Dispose(bool disposing)
        {
            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationSetArgs>.Instance.MessageRecieved -= this.ImagePresentationSetOnMessageRecieved;
            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationPictureBoxChangedArgs>.Instance.MessageRecieved -= this.ImagePresentationPictureBoxChangedOnMessageRecieved;
            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationShowChangedArgs>.Instance.MessageRecieved -= this.ImagePresentationShowChangedOnMessageRecieved;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeText()
        {
            ObbeDex.Common.Skins.SkinContext.FireSkinChangedEvent();

            this.labelPoweredBy.Text = $"Powered by {BackyardContext.ApplicationName}";
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (this.DesignMode == true)
            {
                return;
            }

            this.Visible = false;
            this.Location = new Point(-4000, -4000);
            this.Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.DesignMode == true)
            {
                return;
            }

            bool seconadaryScreenFound = false;

            if (Features.HasAccess(Feature.GeneralPresentationDualMonitor) == true)
            {
                foreach (Screen screen in Screen.AllScreens.Where(s => s.Primary == false))
                {
                    seconadaryScreenFound = true;
                }
            }

            this.iconMoveToScreen.Visible = seconadaryScreenFound;
        }

        private PictureBoxPlus _pictureboxparent;
        private PictureBoxPlus PictureBoxParent
        {
            get
            {
                return this._pictureboxparent;
            }
            set
            {
                this._pictureboxparent = value;
                Image previousImage = this.pictureBoxPlus1.Image;
                if (this._pictureboxparent != null && this._pictureboxparent.Image != null)
                {
                    this.pictureBoxPlus1.Image = new Bitmap((this._pictureboxparent.Image.Tag as Bitmap) ?? this._pictureboxparent.Image);
                }
                else
                {
                    this.pictureBoxPlus1.Image = null;
                }
                previousImage?.Dispose();
            }
        }

        private void ImagePresentationSetOnMessageRecieved(object sender, ObbeDex.Basics.MessageBus.MessageBusEventArgs<ImagePresentationSetArgs> messageBusEventArgs)
        {
            var pictureBoxPlus = sender as PictureBoxPlus;
            if (pictureBoxPlus == null)
            {
                return;
            }

            if (this.PictureBoxParent == null)
            {
                return;
            }

            if (this.WindowState != FormWindowState.Maximized)
            {
                return;
            }

            if (this.PictureBoxParent.Equals(pictureBoxPlus) == false)
            {
                return;
            }

            ControlHelper.DoInUiThread(this, delegate
                {
                    Image previousImage = this.pictureBoxPlus1.Image;
                    this.pictureBoxPlus1.Image = messageBusEventArgs.Message.Image == null ? null : (Bitmap)(messageBusEventArgs.Message.Image.Tag as Bitmap ?? messageBusEventArgs.Message.Image).Clone();
                    previousImage?.Dispose();
                });
        }

        private void BtnPresentationClick(object sender, System.EventArgs e)
        {
            ObbeDex.Basics.MessageBus.MessageBus<ImagePresentationShowChangedArgs>.Instance.SendMessage(this, new ImagePresentationShowChangedArgs(false));
        }

        private bool _moving;
        private Point _movingMouseSartPosition = new Point();

        private void IconPlus1MouseDown(object sender, MouseEventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this._moving = true;
            this._movingMouseSartPosition = e.Location;
        }

        private void IconPlus1MouseUp(object sender, MouseEventArgs e)
        {
            this._moving = false;
            this._movingMouseSartPosition = e.Location;
            this.WindowState = FormWindowState.Maximized;
        }

        private void IconPlus1MouseMove(object sender, MouseEventArgs e)
        {
            if (this._moving)
            {
                this.Location = new Point(this.Location.X + (e.Location.X - this._movingMouseSartPosition.X), this.Location.Y + (e.Location.Y - this._movingMouseSartPosition.Y));
            }
        }

        private void FormPresentationVisibleChanged(object sender, System.EventArgs e)
        {
        }
    }
}
