/*
 * The "save plan as" dialog of the capture plan editor: one name box, prefilled by SetSaveName,
 * with Save and Cancel. Save keeps the trimmed name; Cancel or the close icon leave GetSaveName
 * empty, which the editor reads as "do not save". GetSize gives the dialog's size so the caller
 * can place it before creating it.
 */
#region Imports
using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Common.Localization;
using ObbeDex.Controls.ABase;
using ObbeDex.Controls.ABase.Forms;
#endregion

namespace ObbeDex.Controls.IO
{
    public class SaveAs : FormDialogPlus
    {
        #region Fields

        private static readonly Size DialogSize = new Size(320, 122);

        private TableLayoutPanel tableLayoutPanel1;
        private TextEditPlus txtName;
        private ButtonPlus btnSave;
        private ButtonPlus btnCancel;

        /// <summary>
        /// The name Save accepted; empty until then.
        /// </summary>
        private string _saveName = string.Empty;
        #endregion

        #region Constructors

        public SaveAs(Point location)
            : base(location)
        {
            InitializeComponent();
            InitializeText();
        }
        #endregion

        #region Methods

        public static Size GetSize()
        {
            return DialogSize;
        }

        public void SetSaveName(string name)
        {
            txtName.Text = name ?? string.Empty;
        }

        public string GetSaveName()
        {
            return _saveName;
        }

        private void InitializeText()
        {
            Text = SystemText.Label_SaveAs;
            btnSave.Text = SystemText.Button_Save;
            btnCancel.Text = SystemText.Button_Cancel;
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            _saveName = txtName.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            _saveName = string.Empty;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtName.Focus();
        }
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            txtName = new TextEditPlus();
            btnSave = new ButtonPlus();
            btnCancel = new ButtonPlus();
            TopContentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // TopContentPanel
            // 
            TopContentPanel.Controls.Add(tableLayoutPanel1);
            TopContentPanel.Padding = new Padding(8);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(txtName, 0, 0);
            tableLayoutPanel1.Controls.Add(btnSave, 0, 1);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 1);
            tableLayoutPanel1.SetColumnSpan(txtName, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // 
            // txtName
            // 
            txtName.Dock = DockStyle.Fill;
            txtName.Name = "txtName";
            txtName.TabIndex = 0;
            // 
            // btnSave
            // 
            btnSave.Dock = DockStyle.Fill;
            btnSave.Name = "btnSave";
            btnSave.SkinProfile = ButtonPlus.ButtonSkinProfileEnum.Flat;
            btnSave.TabIndex = 1;
            btnSave.Click += BtnSaveClick;
            // 
            // btnCancel
            // 
            btnCancel.Dock = DockStyle.Fill;
            btnCancel.Name = "btnCancel";
            btnCancel.SkinProfile = ButtonPlus.ButtonSkinProfileEnum.Flat;
            btnCancel.TabIndex = 2;
            btnCancel.Click += BtnCancelClick;
            // 
            // SaveAs
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "SaveAs";
            Size = DialogSize;
            tableLayoutPanel1.ResumeLayout(false);
            TopContentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
