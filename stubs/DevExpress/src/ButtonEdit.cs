/*
 * Stands in for DevExpress.XtraEditors.ButtonEdit (DevExpress XtraEditors): a text editor with the
 * buttons of Properties.Buttons beside the text, each a Windows Forms Button that raises ButtonClick.
 * HideTextEditor and DisableTextEditor make the text read-only, so only the buttons change it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttonControls = new List<Button>();

        public event ButtonPressedEventHandler ButtonClick;

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        /// <summary>False where the hosted control brings its own buttons (spin, combo box).</summary>
        protected virtual bool ShowsEditorButtons
        {
            get { return true; }
        }

        /// <summary>
        /// HideTextEditor only makes the text read-only in this stub and leaves it shown, unlike
        /// DevExpress, which hides the text box so that only the buttons remain.
        /// </summary>
        protected override bool IsTextReadOnly
        {
            get { return base.IsTextReadOnly || Properties.TextEditStyle != TextEditStyles.Standard; }
        }

        protected override void ApplySettings()
        {
            base.ApplySettings();
            CreateButtonControls();
        }

        private void CreateButtonControls()
        {
            if (!ShowsEditorButtons) return;
            var buttons = Properties.Buttons;
            if (_buttonControls.Count == buttons.Count) return;
            foreach (var control in _buttonControls)
            {
                Controls.Remove(control);
                control.Dispose();
            }
            _buttonControls.Clear();
            foreach (var editorButton in buttons)
            {
                var pressed = editorButton;
                var button = new Button
                {
                    Image = editorButton.Image,
                    Enabled = editorButton.Enabled,
                    Visible = editorButton.Visible,
                    FlatStyle = FlatStyle.Flat,
                    Padding = Padding.Empty,
                    TabStop = false,
                    Tag = editorButton
                };
                button.FlatAppearance.BorderSize = 0;
                button.Click += (sender, e) => OnButtonClick(pressed);
                // The caption is drawn here: a Windows Forms button this small leaves out its text.
                if (editorButton.Image == null)
                {
                    var caption = CaptionOf(editorButton);
                    button.Paint += (sender, e) => TextRenderer.DrawText(e.Graphics, caption, button.Font, button.ClientRectangle,
                        button.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                _buttonControls.Add(button);
                Controls.Add(button);
            }
        }

        private static string CaptionOf(EditorButton button)
        {
            if (!string.IsNullOrEmpty(button.Caption)) return button.Caption;
            // Without a caption, a predefined kind gets a text caption here ("..." for Ellipsis,
            // "x" for Close and Delete, "v" for the rest), where DevExpress draws a glyph for each
            // kind.
            switch (button.Kind)
            {
                case ButtonPredefines.Ellipsis: return "...";
                case ButtonPredefines.Close:
                case ButtonPredefines.Delete: return "x";
                default: return "v";
            }
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            // The pressed button is not passed on here: the event args are empty, while DevExpress
            // fills ButtonPressedEventArgs.Button so a handler can tell which button was clicked.
            if (ButtonClick != null) ButtonClick(this, new ButtonPressedEventArgs());
        }

        protected override void LayoutContent(Rectangle bounds)
        {
            foreach (var button in _buttonControls)
            {
                if (!button.Visible) continue;
                var editorButton = (EditorButton)button.Tag;
                var width = editorButton.Width > 0 ? editorButton.Width : Math.Max(bounds.Height, 16);
                if (editorButton.IsLeft)
                {
                    button.Bounds = new Rectangle(bounds.X, bounds.Y, width, bounds.Height);
                    bounds.X += width;
                }
                else
                {
                    button.Bounds = new Rectangle(bounds.Right - width, bounds.Y, width, bounds.Height);
                }
                bounds.Width -= width;
            }
            base.LayoutContent(bounds);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (var button in _buttonControls)
            {
                var appearance = ((EditorButton)button.Tag).Appearance;
                if (appearance.Options.UseBackColor && appearance.BackColor.A == 255) button.BackColor = appearance.BackColor;
                if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty) button.ForeColor = appearance.ForeColor;
                else button.ForeColor = InnerControl.ForeColor;
            }
            base.OnPaint(e);
        }
    }
}
