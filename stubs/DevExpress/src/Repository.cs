/*
 * Stands in for DevExpress.XtraEditors.Repository (DevExpress XtraEditors): the repository items,
 * the settings object every editor exposes as Properties. An item belongs to one editor; each change
 * of a setting the editor shows (read-only, styles, buttons, items, range, mask) tells the editor to
 * apply its settings again, unless BeginUpdate/BeginInit holds the changes until EndUpdate/EndInit.
 * Appearances, look-and-feel and formats are plain data that the editor reads when it paints.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private readonly AppearanceObject _appearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject _appearanceFocused = new AppearanceObject();
        private readonly AppearanceObject _appearanceReadOnly = new AppearanceObject();
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private readonly FormatInfo _editFormat = new FormatInfo();
        private BorderStyles _borderStyle;
        private bool _readOnly;
        private int _updateLock;

        internal BaseEdit OwnerEdit { get; set; }

        public virtual string EditorTypeName
        {
            get { return ""; }
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public AppearanceObject AppearanceDisabled { get { return _appearanceDisabled; } }
        public AppearanceObject AppearanceFocused { get { return _appearanceFocused; } }
        public AppearanceObject AppearanceReadOnly { get { return _appearanceReadOnly; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public FormatInfo DisplayFormat { get { return _displayFormat; } }
        public FormatInfo EditFormat { get { return _editFormat; } }

        public BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                OnPropertiesChanged();
            }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// Copies the settings common to every item from another item.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            // Assign copies only the settings kept in this class. No derived item here overrides
            // it, so Mask, CharacterCasing, Buttons, ButtonsStyle, TextEditStyle, Increment,
            // MinValue, MaxValue, Items and DropDownRows keep their old values. This is unlike
            // DevExpress, where each repository item's Assign also copies that item's own
            // settings.
            BeginUpdate();
            try
            {
                CopyAppearance(item.Appearance, _appearance);
                CopyAppearance(item.AppearanceDisabled, _appearanceDisabled);
                CopyAppearance(item.AppearanceFocused, _appearanceFocused);
                CopyAppearance(item.AppearanceReadOnly, _appearanceReadOnly);
                _borderStyle = item.BorderStyle;
                _readOnly = item.ReadOnly;
            }
            finally
            {
                EndUpdate();
            }
        }

        private static void CopyAppearance(AppearanceObject source, AppearanceObject target)
        {
            target.BackColor = source.BackColor;
            target.BackColor2 = source.BackColor2;
            target.BorderColor = source.BorderColor;
            target.ForeColor = source.ForeColor;
            target.Font = source.Font;
            target.Options.UseBackColor = source.Options.UseBackColor;
            target.Options.UseBorderColor = source.Options.UseBorderColor;
            target.Options.UseForeColor = source.Options.UseForeColor;
            target.Options.UseFont = source.Options.UseFont;
        }

        public void BeginUpdate()
        {
            _updateLock++;
        }

        public void EndUpdate()
        {
            if (_updateLock > 0) _updateLock--;
            OnPropertiesChanged();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        protected virtual void OnPropertiesChanged()
        {
            if (_updateLock == 0 && OwnerEdit != null) OwnerEdit.ApplyProperties();
        }

        internal void NotifyChanged(object sender, EventArgs e)
        {
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties _mask = new MaskProperties();
        private CharacterCasing _characterCasing;

        public RepositoryItemTextEdit()
        {
            _mask.Changed += NotifyChanged;
        }

        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public CharacterCasing CharacterCasing
        {
            get { return _characterCasing; }
            set
            {
                _characterCasing = value;
                OnPropertiesChanged();
            }
        }

        public MaskProperties Mask
        {
            get { return _mask; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection _buttons = new EditorButtonCollection();
        private BorderStyles _buttonsStyle;
        private TextEditStyles _textEditStyle;

        public RepositoryItemButtonEdit()
        {
            _buttons.Changed += NotifyChanged;
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public EditorButtonCollection Buttons
        {
            get { return _buttons; }
        }

        public BorderStyles ButtonsStyle
        {
            get { return _buttonsStyle; }
            set
            {
                _buttonsStyle = value;
                OnPropertiesChanged();
            }
        }

        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set
            {
                _textEditStyle = value;
                OnPropertiesChanged();
            }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal _increment = 1m;
        private decimal _maxValue;
        private decimal _minValue;

        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        public decimal Increment
        {
            get { return _increment; }
            set
            {
                _increment = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// With MinValue and MaxValue both 0 the value is not limited.
        /// </summary>
        public decimal MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                OnPropertiesChanged();
            }
        }

        public decimal MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                OnPropertiesChanged();
            }
        }

        internal decimal Limit(decimal value)
        {
            if (_minValue == 0m && _maxValue == 0m) return value;
            return Math.Min(Math.Max(value, _minValue), Math.Max(_minValue, _maxValue));
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection _items = new ComboBoxItemCollection();
        private readonly AppearanceObject _appearanceDropDown = new AppearanceObject();
        private int _dropDownRows = 7;

        public event EventHandler SelectedValueChanged;
        /// <summary>
        /// DrawItem is never raised in this stub, so handlers added to it never run. DevExpress
        /// raises it for each drop-down item so that a handler can paint that item.
        /// </summary>
        public event ListBoxDrawItemEventHandler DrawItem;

        public RepositoryItemComboBox()
        {
            _items.Changed += NotifyChanged;
        }

        public override string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public ComboBoxItemCollection Items
        {
            get { return _items; }
        }

        public AppearanceObject AppearanceDropDown
        {
            get { return _appearanceDropDown; }
        }

        public int DropDownRows
        {
            get { return _dropDownRows; }
            set
            {
                _dropDownRows = value;
                OnPropertiesChanged();
            }
        }

        internal void RaiseSelectedValueChanged(object editor)
        {
            if (SelectedValueChanged != null) SelectedValueChanged(editor, EventArgs.Empty);
        }
    }
}
