/*
 * Shows the selected filter wheel driver and turns button clicks and bus messages into filter
 * wheel requests, as TelescopeConnectControl does for the telescope. On construction it loads the
 * saved driver name and subscribes to filter wheel state messages. The choose button sends Choose;
 * a Chosen reply that carries a driver name updates the display and the saved setting, then sends
 * Connect. A Connected reply checks the connect button; Disconnected and Unchosen (sent when the
 * wheel is let go) uncheck it. The connect button sends Connect or Disconnect with the current
 * driver name, or Choose while no driver is chosen.
 */
#region Imports
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.Properties;
using Configurations = ObbeDex.Common.Configurations;
#endregion

namespace ObbeDex.Controls.Centers
{
    public class FilterWheelConnectControl : UserControl
    {
        #region Fields

        private IContainer components;
        private PanelPlus panelTopContainer;
        private IconPlus btnChoose;
        private IconPlus iconLogo;
        private IconPlus btnConnect;
        private Panel panelPadding;
        private IconLabelPlus iconLabelBorder;
        private IconLabelPlus txtDriver;

        /// <summary>
        /// Driver shown and sent with every request; blank means no driver chosen yet.
        /// </summary>
        private string DriverName { get; set; }
        #endregion

        #region Constructors

        public FilterWheelConnectControl()
        {
            InitializeComponent();
            InitializeText();

            DriverName = Configurations.AscomFilterWheelDriverName.Value;
            txtDriver.ImageFromText(DriverName, 11, RotateFlipType.RotateNoneFlipNone);

            MessageBus<FilterWheelStateChangedArgs>.Instance.MessageRecieved += FilterWheelStateChangedOnMessageRecieved;
        }
        #endregion

        #region Methods

        private void InitializeText()
        {
            btnChoose.Tooltip = SystemText.Button_Settings;
            btnConnect.Tooltip = string.Format("{0}/{1}", SystemText.Button_Connect, SystemText.Button_Disconnect);
        }

        private void FilterWheelStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<FilterWheelStateChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                switch (messageBusEventArgs.Message.State)
                {
                    case FilterWheelStateEnum.Chosen:
                        {
                            if (string.IsNullOrWhiteSpace(messageBusEventArgs.Message.DriverName))
                            {
                                return;
                            }

                            DriverName = messageBusEventArgs.Message.DriverName;
                            txtDriver.ImageFromText(DriverName, 11, RotateFlipType.RotateNoneFlipNone);
                            Configurations.AscomFilterWheelDriverName.Value = DriverName;
                            MessageBus<FilterWheelPerformActionArgs>.Instance.SendMessage(this, new FilterWheelPerformActionArgs(FilterWheelActionEnum.Connect, DriverName));
                            break;
                        }
                    case FilterWheelStateEnum.Connected:
                        {
                            btnConnect.IsChecked = true;
                            break;
                        }
                    case FilterWheelStateEnum.Disconnected:
                    case FilterWheelStateEnum.Unchosen:
                        {
                            btnConnect.IsChecked = false;
                            break;
                        }
                }
            });
        }

        private void BtnChooseClick(object sender, EventArgs e)
        {
            MessageBus<FilterWheelPerformActionArgs>.Instance.SendMessage(this, new FilterWheelPerformActionArgs(FilterWheelActionEnum.Choose, DriverName));
        }

        /// <summary>
        /// The click has already toggled IsChecked: checked asks for Connect, unchecked for
        /// Disconnect; the state reply then sets the real state.
        /// </summary>
        private void BtnConnectClick(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DriverName))
            {
                MessageBus<FilterWheelPerformActionArgs>.Instance.SendMessage(this, new FilterWheelPerformActionArgs(FilterWheelActionEnum.Choose, DriverName));
                return;
            }

            MessageBus<FilterWheelPerformActionArgs>.Instance.SendMessage(this, new FilterWheelPerformActionArgs(btnConnect.IsChecked ? FilterWheelActionEnum.Connect : FilterWheelActionEnum.Disconnect, DriverName));
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            MessageBus<FilterWheelStateChangedArgs>.Instance.MessageRecieved -= FilterWheelStateChangedOnMessageRecieved;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Same layout as TelescopeConnectControl: logo on the left, connect and choose buttons on
        /// the right, the driver name in between.
        /// </summary>
        private void InitializeComponent()
        {
            iconLabelBorder = new IconLabelPlus();
            panelPadding = new Panel();
            panelTopContainer = new PanelPlus();
            txtDriver = new IconLabelPlus();
            btnChoose = new IconPlus();
            iconLogo = new IconPlus();
            btnConnect = new IconPlus();
            iconLabelBorder.SuspendLayout();
            panelPadding.SuspendLayout();
            panelTopContainer.SuspendLayout();
            SuspendLayout();
            // 
            // iconLabelBorder
            // 
            iconLabelBorder.BackColorMaskAngle = 70F;
            iconLabelBorder.BorderRadius = 0U;
            iconLabelBorder.BorderSize = 1U;
            iconLabelBorder.Controls.Add(panelPadding);
            iconLabelBorder.Dock = DockStyle.Fill;
            iconLabelBorder.Image = null;
            iconLabelBorder.ImagePaddingBottom = 0;
            iconLabelBorder.IsCheckable = false;
            iconLabelBorder.Name = "iconLabelBorder";
            iconLabelBorder.Padding = new Padding(1);
            iconLabelBorder.ReadOnly = true;
            iconLabelBorder.ShowLabel = IconLabelPlus.ShowLabelEnum.Never;
            iconLabelBorder.TabIndex = 1;
            // 
            // panelPadding
            // 
            panelPadding.BackColor = Color.Transparent;
            panelPadding.Controls.Add(panelTopContainer);
            panelPadding.Dock = DockStyle.Fill;
            panelPadding.Name = "panelPadding";
            // 
            // panelTopContainer
            // 
            panelTopContainer.BackColorMaskAngle = 70F;
            panelTopContainer.BorderRadius = 0U;
            panelTopContainer.BorderSize = 1U;
            panelTopContainer.Controls.Add(txtDriver);
            panelTopContainer.Controls.Add(btnChoose);
            panelTopContainer.Controls.Add(iconLogo);
            panelTopContainer.Controls.Add(btnConnect);
            panelTopContainer.Dock = DockStyle.Fill;
            panelTopContainer.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            panelTopContainer.Name = "panelTopContainer";
            panelTopContainer.SkinProfile = PanelPlus.PanelSkinProfileEnum.Highlight;
            panelTopContainer.TabIndex = 2;
            // 
            // txtDriver
            // 
            txtDriver.BorderSize = 0U;
            txtDriver.Dock = DockStyle.Fill;
            txtDriver.Font = new Font("Arial Narrow", 7.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDriver.Image = null;
            txtDriver.ImageAlign = ContentAlignment.MiddleLeft;
            txtDriver.ImagePaddingBottom = 0;
            txtDriver.IsCheckable = false;
            txtDriver.Name = "txtDriver";
            txtDriver.Padding = new Padding(1);
            txtDriver.ReadOnly = true;
            txtDriver.ShowLabel = IconLabelPlus.ShowLabelEnum.Never;
            txtDriver.TabIndex = 9;
            // 
            // btnChoose
            // 
            btnChoose.BorderSize = 0U;
            btnChoose.Dock = DockStyle.Right;
            btnChoose.Image = Resources.Settings256;
            btnChoose.ImagePaddingBottom = 0;
            btnChoose.ImageSize = new Size(18, 19);
            btnChoose.IsCheckable = false;
            btnChoose.Name = "btnChoose";
            btnChoose.Padding = new Padding(1);
            btnChoose.Size = new Size(24, 28);
            btnChoose.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnChoose.TabIndex = 3;
            btnChoose.Click += BtnChooseClick;
            btnChoose.DoubleClick += BtnChooseClick;
            // 
            // iconLogo
            // 
            iconLogo.BorderSize = 0U;
            iconLogo.Dock = DockStyle.Left;
            iconLogo.Image = Resources.FilterWheel128;
            iconLogo.ImagePaddingBottom = 0;
            iconLogo.ImageSize = new Size(25, 25);
            iconLogo.IsCheckable = false;
            iconLogo.Name = "iconLogo";
            iconLogo.Padding = new Padding(1);
            iconLogo.ReadOnly = true;
            iconLogo.Size = new Size(29, 28);
            iconLogo.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconLogo.TabIndex = 0;
            // 
            // btnConnect
            // 
            btnConnect.BorderSize = 0U;
            btnConnect.Dock = DockStyle.Right;
            btnConnect.Image = Resources.CheckMark;
            btnConnect.ImagePaddingBottom = 0;
            btnConnect.ImageSize = new Size(20, 20);
            btnConnect.Name = "btnConnect";
            btnConnect.Padding = new Padding(1);
            btnConnect.Size = new Size(22, 28);
            btnConnect.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnConnect.TabIndex = 4;
            btnConnect.Click += BtnConnectClick;
            btnConnect.DoubleClick += BtnConnectClick;
            // 
            // FilterWheelConnectControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(iconLabelBorder);
            Name = "FilterWheelConnectControl";
            Size = new Size(276, 30);
            iconLabelBorder.ResumeLayout(false);
            panelPadding.ResumeLayout(false);
            panelTopContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
