/*
 * Shows the selected telescope driver and turns button clicks and bus messages into telescope
 * requests. On construction it loads the saved driver name, subscribes to telescope state messages
 * and sends an Initialize request. A Chosen reply that carries a driver name updates the
 * display and the saved setting, then sends Connect. Connected and Disconnected replies set the
 * connect button's checked state. The button handlers send Choose, Connect or Disconnect
 * requests, each carrying the current driver name.
 */
#region Imports
using ObbeDex.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Common.Localization;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.Properties;
using Configurations = ObbeDex.Common.Configurations;
#endregion
namespace ObbeDex.Controls
{
    public class TelescopeConnectControl : UserControl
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
        /// Driver shown and sent with every request; a blank or whitespace value counts as no
        /// driver chosen, which routes connect clicks to the settings request.
        /// </summary>
        private string DriverName { get; set; }
        #endregion

        #region Constructors

        public TelescopeConnectControl()
        {
            InitializeComponent();
            InitializeText();

            DriverName = Configurations.AscomTelescopeDriverName.Value;
            txtDriver.ImageFromText(DriverName, 11, RotateFlipType.RotateNoneFlipNone);

            // Subscribing before the Initialize request below lets the handler receive the
            // Chosen reply that starts the automatic connect.
            MessageBus<TelescopeStateChangedArgs>.Instance.MessageRecieved += TelescopeStateChangedOnMessageRecieved;

            // Sent with an empty driver name; the Chosen reply handled in
            // TelescopeStateChangedOnMessageRecieved supplies the name.
            MessageBus<TelescopePerformActionArgs>.Instance.SendMessage(this, new TelescopePerformActionArgs(TelescopeActionEnum.Initialize, ""));
        }
        #endregion


        #region Methods

        private void InitializeText()
        {
            btnChoose.Tooltip = SystemText.Button_Settings;
            btnConnect.Tooltip = string.Format("{0}/{1}", SystemText.Button_Connect, SystemText.Button_Disconnect);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer the configuration is not read. Outside it only the field is
            // refreshed, and the driver text keeps what the constructor drew.
            if (DesignMode)
            {
                return;
            }

            DriverName = Configurations.AscomTelescopeDriverName.Value;
        }

        private void TelescopeStateChangedOnMessageRecieved(object sender, MessageBusEventArgs<TelescopeStateChangedArgs> messageBusEventArgs)
        {
            // Work is run through ControlHelper.DoInUiThread, and the disposed check inside it
            // stops updates to a control that closed while the call was pending.
            ControlHelper.DoInUiThread(this, () =>
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                if (ParentForm != null)
                {
                    ParentForm.BringToFront();
                }

                switch (messageBusEventArgs.Message.State)
                {
                    case TelescopeStateEnum.Chosen:
                        {
                            // A blank name leaves the previous driver, its display and the stored
                            // setting unchanged, and no Connect is sent.
                            if (string.IsNullOrWhiteSpace(messageBusEventArgs.Message.DriverName))
                            {
                                return;
                            }

                            DriverName = messageBusEventArgs.Message.DriverName;
                            txtDriver.ImageFromText(DriverName, 11, RotateFlipType.RotateNoneFlipNone);
                            // Saving before Connect keeps the stored setting in step with the
                            // driver just reported. The sequence runs Chosen, save, Connect,
                            // and then a later Connected message checks the button.
                            Configurations.AscomTelescopeDriverName.Value = DriverName;
                            MessageBus<TelescopePerformActionArgs>.Instance.SendMessage(this, new TelescopePerformActionArgs(TelescopeActionEnum.Connect, DriverName));
                            break;
                        }
                    case TelescopeStateEnum.Connected:
                        {
                            btnConnect.IsChecked = true;
                            break;
                        }
                    case TelescopeStateEnum.Disconnected:
                        {
                            btnConnect.IsChecked = false;
                            break;
                        }
                }
            });
        }

        private void BtnChooseClick(object sender, EventArgs e)
        {
            MessageBus<TelescopePerformActionArgs>.Instance.SendMessage(this, new TelescopePerformActionArgs(TelescopeActionEnum.Choose, DriverName));
        }

        private void BtnConnectClick(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DriverName))
            {
                MessageBus<TelescopePerformActionArgs>.Instance.SendMessage(this, new TelescopePerformActionArgs(TelescopeActionEnum.Choose, DriverName));
                return;
            }

            // The button's checked state at click time picks the request: true sends Connect,
            // false sends Disconnect. Connected and Disconnected messages then set IsChecked to
            // the reported state.
            MessageBus<TelescopePerformActionArgs>.Instance.SendMessage(this, btnConnect.IsChecked ? new TelescopePerformActionArgs(TelescopeActionEnum.Connect, DriverName) : new TelescopePerformActionArgs(TelescopeActionEnum.Disconnect, DriverName));
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MessageBus<TelescopeStateChangedArgs>.Instance.MessageRecieved -= TelescopeStateChangedOnMessageRecieved;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nesting runs from the border label to the padding panel to the top panel. Inside it the
        /// logo docks left, the connect and choose buttons dock right and the driver text fills the
        /// rest. Each button's Click and DoubleClick go to the same handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelescopeConnectControl));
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
            iconLabelBorder.BackColorMask = Color.Empty;
            iconLabelBorder.BackColorMaskAngle = 70F;
            iconLabelBorder.BorderColor = Color.Red;
            iconLabelBorder.BorderRadius = 0U;
            iconLabelBorder.BorderSize = 1U;
            iconLabelBorder.Controls.Add(panelPadding);
            iconLabelBorder.Dock = DockStyle.Fill;
            iconLabelBorder.DoubleBuffered = true;
            iconLabelBorder.Font = new Font("Arial Narrow", 7.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            iconLabelBorder.Image = null;
            iconLabelBorder.ImageAlign = ContentAlignment.MiddleCenter;
            iconLabelBorder.ImageColorMask = Color.Empty;
            iconLabelBorder.ImagePaddingBottom = 0;
            iconLabelBorder.IsCheckable = false;
            iconLabelBorder.Location = new Point(0, 0);
            iconLabelBorder.Name = "iconLabelBorder";
            iconLabelBorder.Padding = new Padding(1);
            iconLabelBorder.ReadOnly = true;
            iconLabelBorder.ShowLabel = IconLabelPlus.ShowLabelEnum.Never;
            iconLabelBorder.Size = new Size(276, 30);
            iconLabelBorder.TabIndex = 1;
            iconLabelBorder.Text = "iconLabelPlus1";
            // 
            // panelPadding
            // 
            panelPadding.BackColor = Color.Transparent;
            panelPadding.Controls.Add(panelTopContainer);
            panelPadding.Dock = DockStyle.Fill;
            panelPadding.Location = new Point(1, 1);
            panelPadding.Name = "panelPadding";
            panelPadding.Size = new Size(274, 28);
            panelPadding.TabIndex = 0;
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
            panelTopContainer.Image = (Image)resources.GetObject("panelTopContainer.Image");
            panelTopContainer.Location = new Point(0, 0);
            panelTopContainer.Margin = new Padding(3, 0, 0, 0);
            panelTopContainer.Name = "panelTopContainer";
            panelTopContainer.Size = new Size(274, 28);
            panelTopContainer.SkinProfile = PanelPlus.PanelSkinProfileEnum.Highlight;
            panelTopContainer.TabIndex = 2;
            // 
            // txtDriver
            // 
            txtDriver.BackColorMask = Color.Empty;
            txtDriver.BackColorMaskAngle = 70F;
            txtDriver.BorderColor = Color.Red;
            txtDriver.BorderRadius = 0U;
            txtDriver.BorderSize = 0U;
            txtDriver.Dock = DockStyle.Fill;
            txtDriver.DoubleBuffered = true;
            txtDriver.Font = new Font("Arial Narrow", 7.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDriver.Image = null;
            txtDriver.ImageAlign = ContentAlignment.MiddleLeft;
            txtDriver.ImageColorMask = Color.Empty;
            txtDriver.ImagePaddingBottom = 0;
            txtDriver.IsCheckable = false;
            txtDriver.Location = new Point(29, 0);
            txtDriver.Name = "txtDriver";
            txtDriver.Padding = new Padding(1);
            txtDriver.ReadOnly = true;
            txtDriver.ShowLabel = IconLabelPlus.ShowLabelEnum.Never;
            txtDriver.Size = new Size(199, 28);
            txtDriver.TabIndex = 9;
            // 
            // btnChoose
            // 
            btnChoose.BackColorMask = Color.Empty;
            btnChoose.BackColorMaskAngle = 70F;
            btnChoose.BorderColor = Color.Red;
            btnChoose.BorderRadius = 0U;
            btnChoose.BorderSize = 0U;
            btnChoose.Dock = DockStyle.Right;
            btnChoose.DoubleBuffered = true;
            btnChoose.Font = new Font("Arial", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnChoose.Image = (Image)resources.GetObject("btnChoose.Image");
            btnChoose.ImageAlign = ContentAlignment.MiddleCenter;
            btnChoose.ImageColorMask = Color.Empty;
            btnChoose.ImagePaddingBottom = 0;
            btnChoose.ImageSize = new Size(18, 19);
            btnChoose.IsCheckable = false;
            btnChoose.Location = new Point(228, 0);
            btnChoose.Name = "btnChoose";
            btnChoose.Padding = new Padding(1);
            btnChoose.ReadOnly = false;
            btnChoose.Size = new Size(24, 28);
            btnChoose.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnChoose.TabIndex = 3;
            btnChoose.Click += BtnChooseClick;
            btnChoose.DoubleClick += BtnChooseClick;
            // 
            // iconLogo
            // 
            iconLogo.BackColorMask = Color.Empty;
            iconLogo.BackColorMaskAngle = 70F;
            iconLogo.BorderColor = Color.Red;
            iconLogo.BorderRadius = 0U;
            iconLogo.BorderSize = 0U;
            iconLogo.Dock = DockStyle.Left;
            iconLogo.DoubleBuffered = true;
            iconLogo.Image = Resources.Telescope;
            iconLogo.ImageAlign = ContentAlignment.MiddleCenter;
            iconLogo.ImageColorMask = Color.Empty;
            iconLogo.ImagePaddingBottom = 0;
            iconLogo.ImageSize = new Size(25, 25);
            iconLogo.IsCheckable = false;
            iconLogo.Location = new Point(0, 0);
            iconLogo.Name = "iconLogo";
            iconLogo.Padding = new Padding(1);
            iconLogo.ReadOnly = true;
            iconLogo.Size = new Size(29, 28);
            iconLogo.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            iconLogo.TabIndex = 0;
            // 
            // btnConnect
            // 
            btnConnect.BackColorMask = Color.Empty;
            btnConnect.BackColorMaskAngle = 70F;
            btnConnect.BorderColor = Color.Red;
            btnConnect.BorderRadius = 0U;
            btnConnect.BorderSize = 0U;
            btnConnect.Dock = DockStyle.Right;
            btnConnect.DoubleBuffered = true;
            btnConnect.Font = new Font("Arial", 6.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnConnect.Image = Resources.CheckMark;
            btnConnect.ImageAlign = ContentAlignment.MiddleCenter;
            btnConnect.ImageColorMask = Color.Empty;
            btnConnect.ImagePaddingBottom = 0;
            btnConnect.ImageSize = new Size(20, 20);
            btnConnect.Location = new Point(252, 0);
            btnConnect.Name = "btnConnect";
            btnConnect.Padding = new Padding(1);
            btnConnect.ReadOnly = false;
            btnConnect.Size = new Size(22, 28);
            btnConnect.SkinProfile = IconPlus.IconSkinProfileEnum.IconInsideLabel;
            btnConnect.TabIndex = 4;
            btnConnect.Click += BtnConnectClick;
            btnConnect.DoubleClick += BtnConnectClick;
            // 
            // TelescopeConnectControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(iconLabelBorder);
            Name = "TelescopeConnectControl";
            Size = new Size(276, 30);
            iconLabelBorder.ResumeLayout(false);
            panelPadding.ResumeLayout(false);
            panelTopContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
