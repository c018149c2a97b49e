/*
 * Gives a DevExpress text editor whose normal, disabled and read-only colors are all computed from
 * the active skin's canvas rather than set by hand. Construction turns on custom double-buffered
 * painting, enables the appearance options, subscribes to skin-change messages and fills the
 * colors once. Every paint and every skin-change message recomputes them, so the editor follows
 * both the current skin and whichever form it sits on. The TextEditStyles value drives both the
 * read-only flag and the read-only text color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ObbeDex.Controls.ABase
{
    public class TextEditPlus : TextEdit
    {
        private TextEditStyles _texteditstyles;

        /// <summary>
        /// Runs once, before the first editor is created, so the custom editor name is registered
        /// with DevExpress before any instance looks it up.
        /// </summary>
        static TextEditPlus()
        {
            RepositoryItemCustomTextEdit.RegisterCustomTextEdit();
        }

        /// <summary>
        /// Must return the same name used at registration so DevExpress pairs this editor with
        /// RepositoryItemCustomTextEdit.
        /// </summary>
        public override string EditorTypeName
        {
            get { return RepositoryItemCustomTextEdit.CustomTextEditName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomTextEdit Properties
        {
            // Hides the base Properties with the typed item; the cast yields null if the item is
            // of any other type.
            get { return base.Properties as RepositoryItemCustomTextEdit; }
        }

        public TextEditPlus()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeControl();
        }

        /// <summary>
        /// Colors are recomputed on every paint because the skin depends on the parent form, which
        /// FindForm only reports once the editor has been placed on it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            InitializeColors();
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
            base.Dispose(disposing);
        }

        [Category("Appearance"), Browsable(true)]
        [DefaultValue(typeof(TextEditStyles), "Standard")]
        public TextEditStyles TextEditStyles
        {
            get { return _texteditstyles; }
            set
            {
                _texteditstyles = value;
                // Only DisableTextEditor makes the editor read-only; every other style sets
                // ReadOnly back to false.
                Properties.ReadOnly = (value == TextEditStyles.DisableTextEditor);
            }
        }

        private void InitializeControl()
        {
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;
            Properties.BorderStyle = BorderStyles.Simple;

            // DevExpress ignores the appearance colors set in InitializeColors unless these Use
            // options are on.
            Properties.Appearance.Options.UseBackColor = true;
            Properties.Appearance.Options.UseBorderColor = true;
            Properties.Appearance.Options.UseForeColor = true;

            Properties.AppearanceDisabled.Options.UseBackColor = true;
            Properties.AppearanceDisabled.Options.UseBorderColor = true;
            Properties.AppearanceDisabled.Options.UseForeColor = true;

            Properties.AppearanceReadOnly.Options.UseBackColor = true;
            Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            Properties.AppearanceReadOnly.Options.UseForeColor = true;

            InitializeColors();
        }

        private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
                {
                    InitializeColors();
                    Refresh();
                });
        }

        /// <summary>
        /// Any exception is logged and swallowed so painting can go on; assignments after the
        /// failing one keep their previous values.
        /// </summary>
        private void InitializeColors()
        {
            try
            {
                Properties.Appearance.BackColor = BackColor;
                Properties.Appearance.BackColor2 = BackColor;
                Properties.Appearance.BorderColor = BorderColor;
                Properties.Appearance.ForeColor = Skin.ForeColor;
                Properties.AppearanceDisabled.BackColor = Intensity.GetColor(100, BackColor);
                Properties.AppearanceDisabled.BackColor2 = Intensity.GetColor(100, BackColor);
                Properties.AppearanceDisabled.BorderColor = Intensity.GetColor(50, BorderColor);
                Properties.AppearanceDisabled.ForeColor = Intensity.GetColor(50, Skin.ForeColor);

                Properties.AppearanceReadOnly.BackColor = BackColor;
                Properties.AppearanceReadOnly.BackColor2 = BackColor;
                Properties.AppearanceReadOnly.BorderColor = BorderColor;
                // DisableTextEditor gets intensity 255 for read-only text, and every other style
                // gets 125.
                Properties.AppearanceReadOnly.ForeColor = Intensity.GetColor((TextEditStyles.Equals(TextEditStyles.DisableTextEditor)) ? 255 : 125, Skin.ForeColor);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        private ISkinProfile Skin
        {
            get
            {
                // FindForm returns null before the editor is parented, so the current skin is used
                // until then; a FormPlus with SkinForceWhite switches to the white skin.
                var form = FindForm() as ABase.Forms.FormPlus;
                var skin = form == null ? SkinContext.CurrentSkin : (form.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin);
                return skin.Canvas;
            }
        }

        /// <summary>
        /// Inside this class, BackColor and BorderColor resolve to these private properties rather
        /// than the control's own, so both follow the skin's foreground color.
        /// </summary>
        private Color BackColor
        {
            get { return Intensity.GetColor(16, Skin.ForeColor); }
        }

        private Color BorderColor
        {
            get { return Intensity.GetColor(64, Skin.ForeColor); }
        }
    }
}
