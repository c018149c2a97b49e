/*
 * The zoom switch laid over a PictureBoxPlus (top right of the presentation window): FIT shows the
 * whole image scaled into the box, 1:1 shows it unscaled and centred. A click, or an
 * ImageZoomSetArgs request on the message bus, sets the picture box's size mode, checks the
 * matching icon and announces the new mode with ImageZoomChangedArgs. The mouse-position mode
 * (None) belongs to the live view and leaves the picture box as it is.
 */
#region Imports
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls.ABase;
#endregion

namespace ObbeDex.Controls.Imaging
{
    public class ImageZoomControl : UserControl
    {
        #region Fields

        private IconPlus iconFit;
        private IconPlus iconCenter;
        private PictureBoxPlus _pictureBoxPlus;
        #endregion

        #region Constructors

        public ImageZoomControl()
        {
            InitializeComponent();
            iconFit.ImageFromText("FIT", 11);
            iconCenter.ImageFromText("1:1", 11);
            MessageBus<ImageZoomSetArgs>.Instance.MessageRecieved += ImageZoomSetOnMessageRecieved;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Picture box the zoom applies to; it takes the current mode when assigned.
        /// </summary>
        [Browsable(false)]
        public PictureBoxPlus PictureBoxPlus
        {
            get { return _pictureBoxPlus; }
            set
            {
                _pictureBoxPlus = value;
                SetZoom(ZoomType, false);
            }
        }

        private ImageZoomTypeEnum ZoomType { get; set; }

        private void SetZoom(ImageZoomTypeEnum zoomtype, bool announce)
        {
            if (zoomtype == ImageZoomTypeEnum.None) return;

            ZoomType = zoomtype;
            iconFit.IsChecked = zoomtype == ImageZoomTypeEnum.Fit;
            iconCenter.IsChecked = zoomtype == ImageZoomTypeEnum.Center;
            if (PictureBoxPlus != null)
            {
                PictureBoxPlus.SizeMode = zoomtype == ImageZoomTypeEnum.Fit ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
            }
            if (announce)
            {
                MessageBus<ImageZoomChangedArgs>.Instance.SendMessage(this, new ImageZoomChangedArgs(zoomtype));
            }
        }

        private void ImageZoomSetOnMessageRecieved(object sender, MessageBusEventArgs<ImageZoomSetArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () => SetZoom(messageBusEventArgs.Message.ZoomType, true));
        }

        private void IconFitClick(object sender, EventArgs e)
        {
            SetZoom(ImageZoomTypeEnum.Fit, true);
        }

        private void IconCenterClick(object sender, EventArgs e)
        {
            SetZoom(ImageZoomTypeEnum.Center, true);
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            MessageBus<ImageZoomSetArgs>.Instance.MessageRecieved -= ImageZoomSetOnMessageRecieved;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            iconFit = new IconPlus();
            iconCenter = new IconPlus();
            SuspendLayout();
            // 
            // iconFit
            // 
            iconFit.BorderSize = 1U;
            iconFit.Dock = DockStyle.Left;
            iconFit.ImagePaddingBottom = 0;
            iconFit.ImageSize = new Size(40, 20);
            iconFit.IsCheckable = true;
            iconFit.Name = "iconFit";
            iconFit.Size = new Size(60, 39);
            iconFit.TabIndex = 0;
            iconFit.Click += IconFitClick;
            // 
            // iconCenter
            // 
            iconCenter.BorderSize = 1U;
            iconCenter.Dock = DockStyle.Right;
            iconCenter.ImagePaddingBottom = 0;
            iconCenter.ImageSize = new Size(40, 20);
            iconCenter.IsCheckable = true;
            iconCenter.Name = "iconCenter";
            iconCenter.Size = new Size(60, 39);
            iconCenter.TabIndex = 1;
            iconCenter.Click += IconCenterClick;
            // 
            // ImageZoomControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(iconFit);
            Controls.Add(iconCenter);
            Name = "ImageZoomControl";
            Size = new Size(121, 39);
            ResumeLayout(false);
        }
        #endregion
    }
}
