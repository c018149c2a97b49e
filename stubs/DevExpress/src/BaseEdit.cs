/*
 * Stands in for DevExpress.XtraEditors.BaseEdit (DevExpress XtraEditors): the base of every editor,
 * here a Windows Forms Control that hosts one Windows Forms control doing the editing (created by the
 * subclass) and draws a border around it. EditValue is the edited value; Text is its text form, and
 * setting Text sets EditValue. A change made by the user in the hosted control, or by code through
 * EditValue or Text, raises EditValueChanged and, when the text differs, TextChanged.
 * Properties is created on first use from the item type registered under EditorTypeName, so it
 * exists as soon as a subclass constructor reads it. The colours and font of the appearance that
 * fits the editor's state (disabled, read-only, focused, normal; the normal one where the state's
 * Use option is off) are handed to the hosted control when their Use option is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        MiddleCenter,
        MiddleLeft
    }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class BaseEdit : Control
    {
        private RepositoryItem _properties;
        private object _editValue;
        /// <summary>True while the value is being written into the hosted control, so its own change
        /// events are not taken for a user edit.</summary>
        protected bool Synchronizing;

        public event EventHandler EditValueChanged;

        public BaseEdit()
        {
            InnerControl = CreateInnerControl();
            Controls.Add(InnerControl);
            InnerControl.GotFocus += (sender, e) => ApplyAppearance();
            InnerControl.LostFocus += (sender, e) => ApplyAppearance();
            Size = new Size(100, 20);
            ApplyProperties();
        }

        /// <summary>The Windows Forms control that does the editing.</summary>
        protected Control InnerControl { get; private set; }

        protected virtual Control CreateInnerControl()
        {
            return new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None };
        }

        public virtual string EditorTypeName
        {
            get { return "BaseEdit"; }
        }

        public RepositoryItem Properties
        {
            get
            {
                if (_properties == null)
                {
                    var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    if (info == null)
                        throw new InvalidOperationException("No editor is registered under the name '" + EditorTypeName + "'.");
                    var properties = (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
                    properties.OwnerEdit = this;
                    _properties = properties;
                }
                return _properties;
            }
        }

        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                value = ConvertEditValue(value);
                if (Equals(_editValue, value)) return;
                var oldText = Text;
                _editValue = value;
                if (!Synchronizing && InnerControl != null)
                {
                    Synchronizing = true;
                    try
                    {
                        ShowValue();
                    }
                    finally
                    {
                        Synchronizing = false;
                    }
                }
                OnEditValueChanged(EventArgs.Empty);
                if (oldText != Text) OnTextChanged(EventArgs.Empty);
            }
        }

        public override string Text
        {
            get { return _editValue == null ? "" : _editValue.ToString(); }
            set { EditValue = value; }
        }

        /// <summary>Turns a value given to EditValue into the type the editor keeps.</summary>
        protected virtual object ConvertEditValue(object value)
        {
            return value;
        }

        /// <summary>Writes EditValue into the hosted control.</summary>
        protected virtual void ShowValue()
        {
            InnerControl.Text = Text;
        }

        /// <summary>Takes a value the user entered in the hosted control.</summary>
        protected void TakeValueFromUser(object value)
        {
            if (Synchronizing) return;
            Synchronizing = true;
            try
            {
                EditValue = value;
            }
            finally
            {
                Synchronizing = false;
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null) EditValueChanged(this, e);
        }

        /// <summary>Called by Properties when a setting changed; applies the settings to the hosted
        /// control and shows the value again.</summary>
        internal void ApplyProperties()
        {
            if (InnerControl == null) return;
            Synchronizing = true;
            try
            {
                ApplySettings();
                ShowValue();
            }
            finally
            {
                Synchronizing = false;
            }
            ApplyAppearance();
            PerformLayout();
            Invalidate();
        }

        protected virtual void ApplySettings()
        {
        }

        protected virtual void OnLoaded()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnLoaded();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            InnerControl.Focus();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyAppearance();
        }

        private AppearanceObject CurrentAppearance
        {
            get
            {
                if (!Enabled) return Properties.AppearanceDisabled;
                if (Properties.ReadOnly) return Properties.AppearanceReadOnly;
                if (InnerControl.Focused) return Properties.AppearanceFocused;
                return Properties.Appearance;
            }
        }

        /// <summary>Each value comes from the appearance of the current state when its Use option
        /// is on there, else from the normal appearance when it is on there.</summary>
        private void ApplyAppearance()
        {
            var state = CurrentAppearance;
            var normal = Properties.Appearance;
            var back = state.Options.UseBackColor ? state : normal;
            if (back.Options.UseBackColor && back.BackColor.A == 255)
            {
                BackColor = back.BackColor;
                InnerControl.BackColor = back.BackColor;
            }
            var fore = state.Options.UseForeColor ? state : normal;
            if (fore.Options.UseForeColor && !fore.ForeColor.IsEmpty)
                InnerControl.ForeColor = fore.ForeColor;
            var font = state.Options.UseFont ? state : normal;
            if (font.Options.UseFont && font.Font != null)
                InnerControl.Font = font.Font;
        }

        private bool HasBorder
        {
            get { return Properties.BorderStyle != BorderStyles.NoBorder; }
        }

        /// <summary>The area inside the border, where the hosted control and the buttons go.</summary>
        protected Rectangle ContentBounds
        {
            get
            {
                var bounds = ClientRectangle;
                if (HasBorder) bounds.Inflate(-1, -1);
                return bounds;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (InnerControl != null) LayoutContent(ContentBounds);
        }

        /// <summary>Places the hosted control; a single-line control is centred vertically.</summary>
        protected virtual void LayoutContent(Rectangle bounds)
        {
            var height = Math.Min(bounds.Height, InnerControl.Height);
            if (InnerControl is TextBox && ((TextBox)InnerControl).Multiline) height = bounds.Height;
            InnerControl.Bounds = new Rectangle(bounds.X, bounds.Y + (bounds.Height - height) / 2, bounds.Width, height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ApplyAppearance();
            using (var brush = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            var appearance = CurrentAppearance.Options.UseBorderColor ? CurrentAppearance : Properties.Appearance;
            if (HasBorder)
            {
                var color = appearance.Options.UseBorderColor && !appearance.BorderColor.IsEmpty ? appearance.BorderColor : SystemColors.ControlDark;
                using (var pen = new Pen(color))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            base.OnPaint(e);
        }
    }
}
