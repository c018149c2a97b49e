/*
 * Stands in for DevExpress.XtraEditors.SpinEdit (DevExpress XtraEditors): a number editor on a
 * Windows Forms NumericUpDown. EditValue is a decimal (any number given is converted) kept within
 * Properties.MinValue..MaxValue unless both are 0; Value reads and writes the same number. A change
 * by the user or by code raises ValueChanged with EditValueChanged. A number typed in the box is the
 * value from each keystroke on (kept within the limits; a text that is no number leaves the value), and
 * the arrows step from it. Increment, the decimal places of Properties.Mask and read-only go to the
 * NumericUpDown. Text is the number as shown, formatted by a numeric Properties.DisplayFormat when one
 * is set ("##0%" shows 0.2 as "20%").
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        public event EventHandler ValueChanged;

        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public decimal Value
        {
            get { return EditValue == null ? 0m : (decimal)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get
            {
                var format = Properties.DisplayFormat;
                if (EditValue == null || format.FormatType != DevExpress.Utils.FormatType.Numeric || string.IsNullOrEmpty(format.FormatString))
                    return base.Text;
                return Value.ToString(format.FormatString, CultureInfo.CurrentCulture);
            }
            set { base.Text = value; }
        }

        private NumericUpDown UpDown
        {
            get { return (NumericUpDown)InnerControl; }
        }

        protected override bool ShowsEditorButtons
        {
            get { return false; }
        }

        protected override Control CreateInnerControl()
        {
            var upDown = new TypedNumericUpDown
            {
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                Minimum = decimal.MinValue,
                Maximum = decimal.MaxValue
            };
            upDown.ValueChanged += (sender, e) => TakeValueFromUser(upDown.Value);
            return upDown;
        }

        protected override object ConvertEditValue(object value)
        {
            if (value == null || (value is string && ((string)value).Trim().Length == 0)) return null;
            var number = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            return Properties.Limit(number);
        }

        protected override void ApplySettings()
        {
            base.ApplySettings();
            var limited = Properties.MinValue != 0m || Properties.MaxValue != 0m;
            UpDown.Minimum = limited ? Properties.MinValue : decimal.MinValue;
            UpDown.Maximum = limited ? Math.Max(Properties.MinValue, Properties.MaxValue) : decimal.MaxValue;
            UpDown.Increment = Properties.Increment;
            UpDown.DecimalPlaces = Properties.Mask.DecimalPlaces;
            UpDown.ReadOnly = IsTextReadOnly;
        }

        protected override void ShowValue()
        {
            UpDown.Value = Properties.Limit(Value);
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            if (ValueChanged != null) ValueChanged(this, e);
        }

        /// <summary>A NumericUpDown whose value is the number the user types in it, from each keystroke
        /// on. The text stays as typed until the box is left; then a number beyond the limits shows as
        /// the limit, and a text that is no number gives way to the value. A text the box shows itself
        /// is not taken again.</summary>
        private class TypedNumericUpDown : NumericUpDown
        {
            private bool _typing;
            private bool _showing;

            protected override void OnTextChanged(EventArgs e)
            {
                if (!_showing)
                {
                    decimal number;
                    var isNumber = decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number);
                    var limited = Math.Min(Math.Max(number, Minimum), Maximum);
                    if (isNumber)
                    {
                        _typing = true;
                        try
                        {
                            Value = limited;
                        }
                        finally
                        {
                            _typing = false;
                        }
                    }
                    UserEdit = !isNumber || limited != number;
                }
                base.OnTextChanged(e);
            }

            protected override void UpdateEditText()
            {
                if (_typing) return;
                var showing = _showing;
                _showing = true;
                try
                {
                    base.UpdateEditText();
                }
                finally
                {
                    _showing = showing;
                }
            }
        }
    }
}
