/*
 * A DevExpress combo box whose colours all come from the current skin's canvas foreground colour.
 * Back, border and button colours are that colour passed through Intensity.GetColor at different
 * levels. The constructor sets paint styles, turns on the appearance flags and adds a flat combo
 * button before the first colours are applied. Colours are applied again on every paint and when a
 * skin-changed message arrives from the message bus; an Enabled change recolours only the button.
 * A hosting FormPlus with SkinForceWhite set switches the colours to the white skin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.Extensions;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Basics.Modules.Application;
using ObbeDex.Common;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ObbeDex.Controls.ABase
{
    public class ComboBoxEditPlus : DevExpress.XtraEditors.ComboBoxEdit
    {
        /// <summary>
        /// Runs once, before the first instance is built, so the custom repository item is
        /// registered before any constructor reads Properties.
        /// </summary>
        static ComboBoxEditPlus()
        {
            RepositoryItemCustomComboBoxEdit.RegisterCustomComboBoxEdit();
        }

        /// <summary>
        /// Must stay in step with the registration done in the static constructor, because
        /// Properties expects the base item to be a RepositoryItemCustomComboBoxEdit.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "CustomComboBoxEdit"; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomComboBoxEdit Properties
        {
            // The as cast yields null if the base item is of another type; only SetButtonColor
            // checks for that.
            get { return base.Properties as RepositoryItemCustomComboBoxEdit; }
        }

        /// <summary>
        /// Appearance object handed to the combo button added in InitializeControl; its Use flags
        /// are set there.
        /// </summary>
        private readonly SerializableAppearanceObject _serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();


        public ComboBoxEditPlus()
        {
            // Double buffering keeps repaints smooth, since every paint first resets all
            // appearance colours.
            SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer
                | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeControl();

            // The handler may be invoked from another thread, which is why it goes through
            // DoInUiThread.
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;
        }


        private void InitializeControl()
        {
            Properties.DropDownRows = 12;
            Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;

            // With the Use flags on, the colours assigned in InitializeColors take effect instead
            // of the skin defaults.
            this.Properties.Appearance.Options.UseBackColor = true;
            this.Properties.Appearance.Options.UseBorderColor = true;
            this.Properties.Appearance.Options.UseForeColor = true;
            this.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.Properties.AppearanceFocused.Options.UseForeColor = true;

            this.Properties.AppearanceDropDown.Options.UseBackColor = true;
            this.Properties.AppearanceDropDown.Options.UseBorderColor = true;
            this.Properties.AppearanceDropDown.Options.UseForeColor = true;

            this.Properties.LookAndFeel.SkinName = "Black";
            this.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            // Turning off the default look and feel keeps the application-wide setting from
            // overriding the style set here.
            this.Properties.LookAndFeel.UseDefaultLookAndFeel = false;

            this._serializableAppearanceObject2.Options.UseBackColor = true;
            this._serializableAppearanceObject2.Options.UseBorderColor = true;
            this._serializableAppearanceObject2.Options.UseForeColor = true;
            // SetButtonColor colours the last button in the collection, which is the one added
            // here.
            this.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), _serializableAppearanceObject2, "", null, null, true)});

            // Called only after the Use flags are set, so the first colours assigned are actually
            // used.
            InitializeColors();
        }


        private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
            this.DoInUiThread(() =>
            {
                InitializeColors();
                Refresh();
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;

            base.Dispose(disposing);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Only the button depends on Enabled; the editor body switches to AppearanceDisabled,
            // which InitializeColors already filled.
            SetButtonColor();

            Refresh();
        }


        private void SetButtonColor()
        {
            // Properties is null when the base item is not the custom type.
            if (Properties == null)
                return;

            // Enabled gives GetColor(96, fore) and disabled gives GetColor(16, fore). Back, second
            // back and border get the same colour, so the button draws flat.
            var backColor = Intensity.GetColor(this.Enabled ? 96 : 16, Skin.ForeColor);
            Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BackColor = backColor;
            Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BackColor2 = backColor;
            Properties.Buttons[Properties.Buttons.Count - 1].Appearance.BorderColor = backColor;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Reapplying before the base paint picks up skin changes, as well as a move onto or
            // off a FormPlus that forces white, without any message.
            InitializeColors();

            base.OnPaint(e);
        }


        private void InitializeColors()
        {
            // Any exception is logged and swallowed, so painting goes on with whatever colours
            // were set before the failure.
            try
            {
                this.Properties.Appearance.BackColor = BackColor;
                this.Properties.Appearance.BackColor2 = BackColor;
                this.Properties.Appearance.BorderColor = BorderColor;
                this.Properties.Appearance.ForeColor = Skin.ForeColor;

                // Disabled colours derive from the enabled ones: background at level 100 of
                // BackColor, border and text at level 50.
                this.Properties.AppearanceDisabled.BackColor = Intensity.GetColor(100, BackColor);
                this.Properties.AppearanceDisabled.BackColor2 = Intensity.GetColor(100, BackColor);
                this.Properties.AppearanceDisabled.BorderColor = Intensity.GetColor(50, BorderColor);
                this.Properties.AppearanceDisabled.ForeColor = Intensity.GetColor(50, Skin.ForeColor);

                this.Properties.AppearanceFocused.BackColor = BackColor;
                this.Properties.AppearanceFocused.BackColor2 = BackColor;
                this.Properties.AppearanceFocused.BorderColor = BorderColor;
                this.Properties.AppearanceFocused.ForeColor = Skin.ForeColor;

                this.Properties.AppearanceDropDown.BackColor = BackColor;
                this.Properties.AppearanceDropDown.BackColor2 = BackColor;
                this.Properties.AppearanceDropDown.BorderColor = BorderColor;
                this.Properties.AppearanceDropDown.ForeColor = Skin.ForeColor;

                SetButtonColor();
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
                // FindForm returns null while the control has no form, which falls back to the
                // current skin.
                var formPlus = this.FindForm() as FormPlus;
                var skin = formPlus == null
                    ? SkinContext.CurrentSkin
                    : formPlus.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin;

                return skin.Canvas;
            }
        }

        /// <summary>
        /// Inside this class this private property hides Control.BackColor. A BackColor set from
        /// outside never reaches the painting, because every use here reads this skin-based value.
        /// </summary>
        Color BackColor
        {
            get { return Intensity.GetColor(16, Skin.ForeColor); }
        }


        Color BorderColor
        {
            // Level 64, between the background's 16 and the enabled button's 96.
            get { return Intensity.GetColor(64, Skin.ForeColor); }
        }
    }
}
