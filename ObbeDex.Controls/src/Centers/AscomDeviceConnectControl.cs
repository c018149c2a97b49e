/*
 * The connect row of an ASCOM device centre other than the telescope (focuser, filter wheel), as
 * TelescopeConnectControl is for the telescope: the device's logo, the selected driver, a choose and
 * a connect button. It starts with the saved driver name. The choose button sends Choose; a Chosen
 * reply that carries a driver name updates the display and the saved setting, then sends Connect.
 * The connected state of the device's replies sets the connect button's checked state. The connect
 * button sends Connect or Disconnect with the current driver name, or Choose while no driver is
 * chosen. Each subclass supplies the device's messages and its saved setting.
 */
#region Imports
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Common.Localization;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.Properties;
#endregion

namespace ObbeDex.Controls.Centers
{
    public abstract class AscomDeviceConnectControl : UserControl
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

        protected AscomDeviceConnectControl(string driverName, Image logo)
        {
            InitializeComponent();
            InitializeText();
            iconLogo.Image = logo;

            DriverName = driverName;
            txtDriver.ImageFromText(DriverName, 11, RotateFlipType.RotateNoneFlipNone);
        }
        #endregion

        #region Device

        protected abstract void SaveDriverName(string driverName);

        protected abstract void SendChoose(string driverName);

        protected abstract void SendConnect(bool connect, string driverName);

        /// <summary>
        /// Shows a state reply on the UI thread, unless the control is already gone.
        /// </summary>
        protected void ShowState(Action show)
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                if (IsDisposed || Disposing)
                {
                    return;
                }

                show();
            });
        }

        /// <summary>
        /// A Chosen reply without a driver name changes nothing.
        /// </summary>
        protected void ShowChosen(string driverName)
        {
            if (string.IsNullOrWhiteSpace(driverName))
            {
                return;
            }

            DriverName = driverName;
            txtDriver.ImageFromText(DriverName, 11, RotateFlipType.RotateNoneFlipNone);
            SaveDriverName(DriverName);
            SendConnect(true, DriverName);
        }

        protected void ShowConnected(bool connected)
        {
            btnConnect.IsChecked = connected;
        }
        #endregion

        #region Methods

        private void InitializeText()
        {
            btnChoose.Tooltip = SystemText.Button_Settings;
            btnConnect.Tooltip = string.Format("{0}/{1}", SystemText.Button_Connect, SystemText.Button_Disconnect);
        }

        private void BtnChooseClick(object sender, EventArgs e)
        {
            SendChoose(DriverName);
        }

        /// <summary>
        /// The click has already toggled IsChecked: checked asks for Connect, unchecked for
        /// Disconnect; the state reply then sets the real state.
        /// </summary>
        private void BtnConnectClick(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(DriverName))
            {
                SendChoose(DriverName);
                return;
            }

            SendConnect(btnConnect.IsChecked, DriverName);
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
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
            // AscomDeviceConnectControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Transparent;
            Controls.Add(iconLabelBorder);
            Name = GetType().Name;
            Size = new Size(276, 30);
            iconLabelBorder.ResumeLayout(false);
            panelPadding.ResumeLayout(false);
            panelTopContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
