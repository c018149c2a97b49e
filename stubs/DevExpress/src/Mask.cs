/*
 * Stands in for DevExpress.XtraEditors.Mask (DevExpress XtraEditors): the edit mask of a text or
 * spin editor. SpinEdit takes its number of decimal places from it ("##0.00" gives 2; a trailing
 * '%' shows hundredths, so "##0%" also gives 2).
 */
using System;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        private string _editMask = "";

        internal event EventHandler Changed;

        public string EditMask
        {
            get { return _editMask; }
            set
            {
                _editMask = value ?? "";
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }

        internal int DecimalPlaces
        {
            get
            {
                var percent = _editMask.EndsWith("%");
                var number = percent ? _editMask.Substring(0, _editMask.Length - 1) : _editMask;
                var point = number.IndexOf('.');
                return (point < 0 ? 0 : number.Length - point - 1) + (percent ? 2 : 0);
            }
        }
    }
}
