/*
 * The About dialog opened from the main window's title bar. It shows the program's name and
 * version and the licence the program runs under (BackyardContext.LicenseInstance): edition,
 * licensee, serial number and expiry. A serial number and activation key entered here are stored
 * and checked by LicenceValidator; a refused key is reported in the dialog and the keys stored
 * before are put back, so the licence in use stays as it was. askKey opens the dialog with the key
 * fields shown; otherwise the Enter key button shows them. showLicence shows the licence details.
 */
#region Imports
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ObbeDex.Basics.Configurations;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Common.Configurations;
using ObbeDex.Common.Localization;
using ObbeDex.Common.Security;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.ABase.Forms;
#endregion

namespace ObbeDex.Controls.License
{
    public class AboutForm : FormDialogPlus2
    {
        #region Fields

        private TableLayoutPanel tableLayoutPanel1;
        private LabelPlus lblProduct;
        private LabelPlus lblEdition;
        private LabelPlus lblLicenceTo;
        private LabelPlus lblSerialNumber;
        private LabelPlus lblExpires;
        private LabelPlus lblSerialCaption;
        private TextEditPlus txtSerialNumber;
        private LabelPlus lblKeyCaption;
        private TextEditPlus txtActivationKey;
        private LabelPlus lblMessage;
        private ButtonPlus btnEnterKey;
        private ButtonPlus btnActivate;
        private ButtonPlus btnClose;
        private readonly bool _showLicence;
        #endregion

        #region Constructors

        public AboutForm(bool askKey, bool showLicence)
        {
            _showLicence = showLicence;
            InitializeComponent();
            InitializeText();
            ShowKeyFields(askKey);
        }
        #endregion

        #region Methods

        private void InitializeText()
        {
            Text = string.Format("About {0}", BackyardContext.ApplicationName);
            lblProduct.Text = string.Format("{0} {1}", BackyardContext.ApplicationName, Assembly.GetExecutingAssembly().GetName().Version);
            lblSerialCaption.Text = "Serial number";
            lblKeyCaption.Text = "Activation key";
            btnEnterKey.Text = "Enter key";
            btnActivate.Text = "Activate";
            btnClose.Text = SystemText.Button_Cancel;
            txtSerialNumber.Text = SettingManager.GetKeyValue(LicenceValidator.SerialNumberKey, "");
            ShowLicence();
        }

        /// <summary>
        /// Without a licence in force only the edition line says so.
        /// </summary>
        private void ShowLicence()
        {
            var licence = BackyardContext.LicenseInstance;
            lblEdition.Text = licence == null ? "No valid licence" : licence.EditionDescr;
            lblLicenceTo.Text = licence == null ? "" : licence.LicenceTo;
            lblSerialNumber.Text = licence == null ? "" : licence.SerialNumber;
            lblExpires.Text = licence == null ? "" : licence.ExpiresDescr;
            lblLicenceTo.Visible = _showLicence && licence != null;
            lblSerialNumber.Visible = _showLicence && licence != null;
            lblExpires.Visible = _showLicence && licence != null;
        }

        private void ShowKeyFields(bool show)
        {
            lblSerialCaption.Visible = show;
            txtSerialNumber.Visible = show;
            lblKeyCaption.Visible = show;
            txtActivationKey.Visible = show;
            btnActivate.Visible = show;
            btnEnterKey.Visible = !show;
        }

        private void BtnEnterKeyClick(object sender, EventArgs e)
        {
            ShowKeyFields(true);
            txtSerialNumber.Focus();
        }

        /// <summary>
        /// Stores the entered keys and has LicenceValidator check them; on refusal the keys stored
        /// before are written back and the refusal is shown.
        /// </summary>
        private void BtnActivateClick(object sender, EventArgs e)
        {
            var oldSerialNumber = SettingManager.GetKeyValue(LicenceValidator.SerialNumberKey, "");
            var oldActivationKey = SettingManager.GetKeyValue(LicenceValidator.ActivationKeyKey, "");
            try
            {
                SettingManager.SetKeyValue(LicenceValidator.SerialNumberKey, txtSerialNumber.Text.Trim());
                SettingManager.SetKeyValue(LicenceValidator.ActivationKeyKey, txtActivationKey.Text.Trim());
                LicenceValidator.Validate();
                lblMessage.Text = BackyardContext.LicenseInstance.EditionDescr;
                ShowLicence();
            }
            catch (Exception ex)
            {
                SettingManager.SetKeyValue(LicenceValidator.SerialNumberKey, oldSerialNumber);
                SettingManager.SetKeyValue(LicenceValidator.ActivationKeyKey, oldActivationKey);
                lblMessage.Text = ex.Message;
                Logger.LogUI(ex.Message);
                Logger.LogError(ex);
            }
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Designer

        private static LabelPlus Line(string name, int fontsize = 9)
        {
            return new LabelPlus
            {
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill,
                Font = new Font("Arial", fontsize, FontStyle.Regular, GraphicsUnit.Point, 0),
                Name = name,
                TextAlign = ContentAlignment.MiddleLeft
            };
        }

        private static ButtonPlus Button(string name, EventHandler click)
        {
            var button = new ButtonPlus { Dock = DockStyle.Fill, Name = name, SkinProfile = ButtonPlus.ButtonSkinProfileEnum.Flat };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Two columns: the licence lines span both, the key fields have their caption on the
        /// left, the buttons sit side by side at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            lblProduct = Line("lblProduct", 12);
            lblEdition = Line("lblEdition", 11);
            lblLicenceTo = Line("lblLicenceTo");
            lblSerialNumber = Line("lblSerialNumber");
            lblExpires = Line("lblExpires");
            lblSerialCaption = Line("lblSerialCaption");
            txtSerialNumber = new TextEditPlus { Dock = DockStyle.Fill, Name = "txtSerialNumber" };
            lblKeyCaption = Line("lblKeyCaption");
            txtActivationKey = new TextEditPlus { Dock = DockStyle.Fill, Name = "txtActivationKey" };
            lblMessage = Line("lblMessage");
            btnEnterKey = Button("btnEnterKey", BtnEnterKeyClick);
            btnActivate = Button("btnActivate", BtnActivateClick);
            btnClose = Button("btnClose", BtnCloseClick);
            TopContentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // TopContentPanel
            // 
            TopContentPanel.Controls.Add(tableLayoutPanel1);
            TopContentPanel.Padding = new Padding(10);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 10;
            for (var row = 0; row < 10; row++)
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, row == 9 ? 34F : 24F));
            }
            tableLayoutPanel1.Controls.Add(lblProduct, 0, 0);
            tableLayoutPanel1.Controls.Add(lblEdition, 0, 1);
            tableLayoutPanel1.Controls.Add(lblLicenceTo, 0, 2);
            tableLayoutPanel1.Controls.Add(lblSerialNumber, 0, 3);
            tableLayoutPanel1.Controls.Add(lblExpires, 0, 4);
            tableLayoutPanel1.Controls.Add(lblSerialCaption, 0, 5);
            tableLayoutPanel1.Controls.Add(txtSerialNumber, 1, 5);
            tableLayoutPanel1.Controls.Add(lblKeyCaption, 0, 6);
            tableLayoutPanel1.Controls.Add(txtActivationKey, 1, 6);
            tableLayoutPanel1.Controls.Add(lblMessage, 0, 7);
            tableLayoutPanel1.Controls.Add(btnEnterKey, 0, 9);
            tableLayoutPanel1.Controls.Add(btnActivate, 0, 8);
            tableLayoutPanel1.Controls.Add(btnClose, 1, 9);
            foreach (var spanning in new Control[] { lblProduct, lblEdition, lblLicenceTo, lblSerialNumber, lblExpires, lblMessage, btnActivate })
            {
                tableLayoutPanel1.SetColumnSpan(spanning, 2);
            }
            // 
            // AboutForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "AboutForm";
            Size = new Size(420, 330);
            tableLayoutPanel1.ResumeLayout(false);
            TopContentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
