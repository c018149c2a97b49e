/*
 * Stands in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress XtraEditors): a drop-down editor on
 * a Windows Forms ComboBox holding Properties.Items. EditValue is the chosen item, or the typed text
 * when the text can be edited; DisableTextEditor makes it a drop-down list. Choosing an item, by the
 * user or by setting EditValue/Text, raises SelectedIndexChanged and SelectedValueChanged on the
 * editor and SelectedValueChanged on Properties. Changing the items keeps EditValue and selects it
 * again when it is among them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ButtonEdit
    {
        private bool _refilling;
        private int _selectedIndex = -1;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public override string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        private ComboBox ComboBox
        {
            get { return (ComboBox)InnerControl; }
        }

        protected override bool ShowsEditorButtons
        {
            get { return false; }
        }

        protected override Control CreateInnerControl()
        {
            var comboBox = new ComboBox { FlatStyle = FlatStyle.Flat };
            comboBox.SelectedIndexChanged += (sender, e) => OnInnerSelectedIndexChanged();
            comboBox.TextChanged += (sender, e) =>
            {
                if (!_refilling && comboBox.DropDownStyle == ComboBoxStyle.DropDown) TakeValueFromUser(comboBox.Text);
            };
            return comboBox;
        }

        private void OnInnerSelectedIndexChanged()
        {
            if (_refilling) return;
            if (ComboBox.SelectedIndex >= 0) TakeValueFromUser(ComboBox.SelectedItem);
            if (ComboBox.SelectedIndex == _selectedIndex) return;
            _selectedIndex = ComboBox.SelectedIndex;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
            Properties.RaiseSelectedValueChanged(this);
        }

        protected override void ApplySettings()
        {
            base.ApplySettings();
            ComboBox.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            ComboBox.Enabled = !Properties.ReadOnly;
            ComboBox.MaxDropDownItems = Math.Max(1, Math.Min(100, Properties.DropDownRows));
            var items = Properties.Items.Cast<object>().ToArray();
            if (items.SequenceEqual(ComboBox.Items.Cast<object>())) return;
            _refilling = true;
            try
            {
                ComboBox.Items.Clear();
                ComboBox.Items.AddRange(items);
            }
            finally
            {
                _refilling = false;
            }
        }

        protected override void ShowValue()
        {
            var index = EditValue == null ? -1 : Properties.Items.IndexOf(EditValue);
            if (ComboBox.SelectedIndex != index) ComboBox.SelectedIndex = index;
            if (index < 0 && ComboBox.DropDownStyle == ComboBoxStyle.DropDown) ComboBox.Text = Text;
        }
    }
}
