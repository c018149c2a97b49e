/*
 * A DevExpress spin editor whose colours are all derived from the canvas fore colour of the active
 * skin profile. InitializeControl subscribes to skin-change messages, fixes the border and
 * look-and-feel so custom appearances take effect, adds one extra down button and applies the
 * first colours. InitializeColors then reapplies the normal, disabled and focused colours on every
 * paint and after each skin-change message. SetButtonColor recolours the extra button whenever
 * Enabled changes. The Skin property is looked up again on each use, so the colours follow
 * whichever form currently hosts the control.
 */
using System;
using System.ComponentModel;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using ObbeDex.Controls.ABase.Forms;
using System.Windows.Forms;
using System.Drawing;
using ObbeDex.Basics.Diagnostics;

namespace ObbeDex.Controls.ABase {
    public class SpinEditPlus : SpinEdit {
        #region static constructor...
        /// <summary>
        /// Registers the editor before any instance exists, so the base constructor can create a
        /// RepositoryItemCustomSpinEdit for the "CustomSpinEdit" name.
        /// </summary>
        static SpinEditPlus() { RepositoryItemCustomSpinEdit.RegisterCustomSpinEdit(); }
        #endregion

        #region public override properties...
        /// <summary>
        /// Must equal RepositoryItemCustomSpinEdit.CustomSpinEditName, or the registered repository
        /// type is not found and Properties returns null.
        /// </summary>
        public override string EditorTypeName => "CustomSpinEdit";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomSpinEdit Properties => base.Properties as RepositoryItemCustomSpinEdit;
        #endregion

        public SpinEditPlus() {
            // Double buffering avoids flicker, since every paint first reassigns the appearance
            // colours.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeControl();
        }

        #region private initialisation methods...
        //********************************
        // InitializeControl
        //********************************
        readonly SerializableAppearanceObject _serializableAppearanceObject2 = new SerializableAppearanceObject();
        private void InitializeControl() {
            // The handler may be raised off the UI thread, so it marshals its work back onto the
            // control's thread.
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved; // Skin changed

            // style
            Properties.BorderStyle = BorderStyles.Simple;
            Properties.ButtonsStyle = BorderStyles.HotFlat;
            // The Use* flags make the colours set in InitializeColors override the defaults in the
            // normal, disabled and focused states.
            Properties.Appearance.Options.UseBackColor = true;
            Properties.Appearance.Options.UseBorderColor = true;
            Properties.Appearance.Options.UseForeColor = true;
            Properties.AppearanceDisabled.Options.UseBackColor = true;
            Properties.AppearanceDisabled.Options.UseBorderColor = true;
            Properties.AppearanceDisabled.Options.UseForeColor = true;
            Properties.AppearanceFocused.Options.UseBackColor = true;
            Properties.AppearanceFocused.Options.UseBorderColor = true;
            Properties.AppearanceFocused.Options.UseForeColor = true;

            // look and feel
            Properties.LookAndFeel.SkinName = "Black"; // don't use a skin
            // The UltraFlat style, together with opting out of the default look and feel, keeps an
            // application-wide DevExpress skin from replacing the appearance colours.
            Properties.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            Properties.LookAndFeel.UseDefaultLookAndFeel = false;

            // buttons
            _serializableAppearanceObject2.Options.UseBackColor = true;
            _serializableAppearanceObject2.Options.UseBorderColor = true;
            _serializableAppearanceObject2.Options.UseForeColor = true;
            // The added button is the last one in the collection, which is the button
            // SetButtonColor colours.
            Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Down, "", -1, true, true, false, ImageLocation.MiddleLeft, null, new KeyShortcut(Keys.None), _serializableAppearanceObject2, "", null, null, true) });

            // colors
            InitializeColors();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
            base.Dispose(disposing);
        }

        private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs) {
            ControlHelper.DoInUiThread(this, () => {
                InitializeColors();
                Refresh();
            });
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Colours are reapplied on every paint, so a change of host form or of its
            // SkinForceWhite setting shows without any message.
            InitializeColors();
            base.OnPaint(e);
        }

        private void SetButtonColor() {
            if (Properties == null) return;
            // Enabled buttons use level 96 of the skin fore colour and disabled ones level 16, so
            // the button fades when the box is disabled.
            Color color = Intensity.GetColor(Enabled ? 96 : 16, Skin.ForeColor);
            Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BackColor = color;
            Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BackColor2 = color;
            Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BorderColor = color;
        }

        protected override void OnEnabledChanged(EventArgs e) {
            // The base handler runs first, so Enabled already holds its new value when the button
            // is recoloured.
            base.OnEnabledChanged(e);
            SetButtonColor();
            Refresh();
        }

        private void InitializeColors() {
            try {
                // colors
                Properties.Appearance.BackColor = BackColor;
                Properties.Appearance.BackColor2 = BackColor;
                Properties.Appearance.BorderColor = BorderColor;
                Properties.Appearance.ForeColor = Skin.ForeColor;
                Properties.AppearanceDisabled.BackColor = Intensity.GetColor(100, BackColor);
                Properties.AppearanceDisabled.BackColor2 = Intensity.GetColor(100, BackColor);
                Properties.AppearanceDisabled.BorderColor = Intensity.GetColor(50, BorderColor);
                Properties.AppearanceDisabled.ForeColor = Intensity.GetColor(50, Skin.ForeColor);
                // Focused colours repeat the normal ones, so focusing the box does not change its
                // look.
                Properties.AppearanceFocused.BackColor = BackColor;
                Properties.AppearanceFocused.BackColor2 = BackColor;
                Properties.AppearanceFocused.BorderColor = BorderColor;
                Properties.AppearanceFocused.ForeColor = Skin.ForeColor;
                SetButtonColor();
            } catch (Exception ex) {
                // Errors are logged and swallowed, so painting goes on with whatever colours were
                // already set.
                Logger.LogError(ex);
            }
        }
        #endregion

        #region private properties...
        private ISkinProfile Skin {
            get {
                FormPlus form = FindForm() as FormPlus;
                // With no FormPlus host the current skin is used; a FormPlus with SkinForceWhite
                // set switches to the white skin.
                ISkinPlus skin = (form == null) ? SkinContext.CurrentSkin : (form.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin);
                return skin.Canvas;
            }
        }

        /// <summary>
        /// Both colours are levels of the canvas fore colour, level 16 for the background and 64
        /// for the border.
        /// </summary>
        private Color BackColor => Intensity.GetColor(16, Skin.ForeColor);

        private Color BorderColor => Intensity.GetColor(64, Skin.ForeColor);
        #endregion
    }
}
