/*
 * Stands in for DevExpress.XtraEditors.Controls (DevExpress XtraEditors): the editor buttons and
 * their collection, the combo box item collection, the border and text-edit styles, and the
 * button-pressed event. ButtonEdit turns each EditorButton into a Windows Forms button; ComboBoxEdit
 * mirrors the item collection into its Windows Forms combo box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo,
        Delete,
        Down,
        Close,
        Ellipsis
    }

    public enum BorderStyles
    {
        Simple,
        HotFlat,
        NoBorder
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    /// <summary>
    /// This stub carries no Button property, unlike DevExpress, whose args name the pressed
    /// EditorButton.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class EditorButton
    {
        private readonly AppearanceObject _appearance;

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            // The image location, shortcut, tool tip, tag, super tip and image transparency
            // arguments are dropped here, while DevExpress keeps them on the button.
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            _appearance = appearance ?? new AppearanceObject();
        }

        /// <summary>
        /// These are read-only outside the class in this stub, unlike DevExpress, where a button's
        /// settings can still be changed after it is constructed.
        /// </summary>
        public ButtonPredefines Kind { get; private set; }
        public string Caption { get; private set; }
        public int Width { get; private set; }
        public bool Enabled { get; private set; }
        public bool Visible { get; private set; }
        public bool IsLeft { get; private set; }
        public Image Image { get; private set; }

        public AppearanceObject Appearance
        {
            get { return _appearance; }
        }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> _buttons = new List<EditorButton>();

        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            _buttons.AddRange(buttons);
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public int Count
        {
            get { return _buttons.Count; }
        }

        public EditorButton this[int index]
        {
            get { return _buttons[index]; }
        }

        public IEnumerator<EditorButton> GetEnumerator()
        {
            return _buttons.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ComboBoxItemCollection : ICollection
    {
        private readonly ArrayList _items = new ArrayList();

        internal event EventHandler Changed;

        public int Add(object item)
        {
            var index = _items.Add(item);
            OnChanged();
            return index;
        }

        public void AddRange(ICollection items)
        {
            _items.AddRange(new ArrayList(items));
            OnChanged();
        }

        public void Clear()
        {
            _items.Clear();
            OnChanged();
        }

        public object this[int index]
        {
            get { return _items[index]; }
        }

        internal int IndexOf(object item)
        {
            return _items.IndexOf(item);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public object SyncRoot
        {
            get { return _items.SyncRoot; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public void CopyTo(Array array, int index)
        {
            _items.CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }
}
