/*
 * A caption above a skinned check box, as one control. The caption is the control's Text, also
 * reachable as TextCheckBox, and is copied to the label whenever it changes. IsChecked reads and
 * writes the check box. A click on the check box, which toggles it, is re-raised as CheckBoxClicked
 * with the new state, so a host subscribes here and never to the children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObbeDex.Controls.ABase
{
    public class IconCheckBoxControl : UserControl
    {
        private IContainer components;
        private LabelPlus lblDescription;
        private Panel panelCheckBox;
        private CheckBoxPlus checkBoxPlus1;

        public event EventHandler<CheckBoxEventArgs> CheckBoxClicked;

        public void OnCheckBoxClicked(CheckBoxEventArgs e)
        {
            EventHandler<CheckBoxEventArgs> handler = CheckBoxClicked;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// NewValue is the checked state after the click.
        /// </summary>
        public class CheckBoxEventArgs : EventArgs
        {
            public bool NewValue { get; set; }

            public CheckBoxEventArgs(bool newvalue)
            {
                NewValue = newvalue;
            }
        }

        public IconCheckBoxControl()
        {
            InitializeComponent();
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (lblDescription != null) lblDescription.Text = value;
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        public string TextCheckBox
        {
            get { return Text; }
            set { Text = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool IsChecked
        {
            get { return checkBoxPlus1.IsChecked; }
            set { checkBoxPlus1.IsChecked = value; }
        }

        /// <summary>
        /// As wide as the wider of the caption and the check box, at the control's height, so an
        /// AutoSize column of the host shows the whole control.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Math.Max(lblDescription.PreferredWidth, checkBoxPlus1.Width), Height);
        }

        private void CheckBoxPlus1Click(object sender, EventArgs e)
        {
            OnCheckBoxClicked(new CheckBoxEventArgs(IsChecked));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label sits on top; the check box is centred in the panel that fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            lblDescription = new LabelPlus();
            panelCheckBox = new Panel();
            checkBoxPlus1 = new CheckBoxPlus();
            panelCheckBox.SuspendLayout();
            SuspendLayout();
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.BackColor = Color.Transparent;
            lblDescription.Dock = DockStyle.Top;
            lblDescription.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblDescription.Location = new Point(0, 0);
            lblDescription.Name = "lblDescription";
            lblDescription.Padding = new Padding(0, 2, 0, 0);
            lblDescription.Size = new Size(46, 16);
            lblDescription.TabIndex = 0;
            lblDescription.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelCheckBox
            // 
            panelCheckBox.BackColor = Color.Transparent;
            panelCheckBox.Controls.Add(checkBoxPlus1);
            panelCheckBox.Dock = DockStyle.Fill;
            panelCheckBox.Location = new Point(0, 16);
            panelCheckBox.Name = "panelCheckBox";
            panelCheckBox.Size = new Size(46, 23);
            panelCheckBox.TabIndex = 1;
            // 
            // checkBoxPlus1
            // 
            checkBoxPlus1.Anchor = AnchorStyles.None;
            checkBoxPlus1.Location = new Point(13, 1);
            checkBoxPlus1.Name = "checkBoxPlus1";
            checkBoxPlus1.Size = new Size(20, 20);
            checkBoxPlus1.TabIndex = 0;
            checkBoxPlus1.Click += CheckBoxPlus1Click;
            // 
            // IconCheckBoxControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(panelCheckBox);
            Controls.Add(lblDescription);
            Name = "IconCheckBoxControl";
            Size = new Size(46, 39);
            panelCheckBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
