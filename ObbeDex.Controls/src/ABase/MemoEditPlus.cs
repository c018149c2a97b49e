/*
 * A DevExpress memo editor that paints itself in colours derived from the active skin's canvas
 * foreground. Construction subscribes to skin-change messages, fixes the control's own DevExpress
 * skin and fills the normal, disabled and read-only appearances. Every later recolour goes through
 * InitializeColors, triggered by a skin message or by OnLoaded, and reads the palette through
 * Skin.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObbeDex.Basics.Diagnostics;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using DevExpress.XtraEditors.Controls;
using FormPlus = ObbeDex.Controls.ABase.Forms.FormPlus;

namespace ObbeDex.Controls.ABase
{
    public  class MemoEditPlus : DevExpress.XtraEditors.MemoEdit
    {
        #region Constructors

        /// <summary>
        /// Runs before the first instance is built, so the registration entry exists when the base
        /// editor looks up its repository item by EditorTypeName.
        /// </summary>
        static MemoEditPlus()
        {
            RepositoryItemCustomMemoEdit.RegisterCustomMemoEdit();
        }

        #endregion

        /// <summary>
        /// Must equal the registered name, because DevExpress picks the repository item type by it,
        /// which is what lets Properties cast to RepositoryItemCustomMemoEdit.
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemCustomMemoEdit.CustomMemoEditName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomMemoEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemCustomMemoEdit;
            }
        }

        #region Overrides
        public MemoEditPlus()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            this.InitializeControl();

        }

        #region MessageBus

        private void InitializeControl()
        {
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;

            Properties.BorderStyle = BorderStyles.Simple;
            // The Use flags let the colours set in InitializeColors override the skin's defaults
            // for each state.
            Properties.Appearance.Options.UseBackColor = true;
            Properties.Appearance.Options.UseBorderColor = true;
            Properties.Appearance.Options.UseForeColor = true;

            Properties.AppearanceDisabled.Options.UseBackColor = true;
            Properties.AppearanceDisabled.Options.UseBorderColor = true;
            Properties.AppearanceDisabled.Options.UseForeColor = true;

            this.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.Properties.AppearanceReadOnly.Options.UseForeColor = true;

            this.Properties.LookAndFeel.SkinName = "Black";
            this.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            // Opting out of the default look and feel keeps application-wide look changes from
            // replacing the skin set above.
            this.Properties.LookAndFeel.UseDefaultLookAndFeel = false;

            InitializeColors();
        }

        private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, () =>
            {
                InitializeColors();

                this.Refresh();
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
            base.Dispose(disposing);
        }
        #endregion

        protected override void OnLoaded()
        {
            base.OnLoaded();

            if (this.DesignMode)
                return;

            // Recolours once loaded, when FindForm can reach the host form, so a FormPlus with
            // SkinForceWhite gets the white palette that construction could not see.
            SkinContextOnChanged(new SkinChangedArgs(SkinContext.CurrentSkin));
        }
        #endregion

        #region Skin
        private void SkinContextOnChanged(SkinChangedArgs sa)
        {
            InitializeColors();
            this.Refresh();
        }

        private void InitializeColors()
        {
            try
            {
                Properties.Appearance.BackColor = this.BackColor;
                // BackColor2 matches BackColor so any gradient fill comes out flat.
                Properties.Appearance.BackColor2 = this.BackColor;
                Properties.Appearance.BorderColor = this.BorderColor;
                Properties.Appearance.ForeColor = this.Skin.ForeColor;

                // Disabled colours start from the same sources and pass again through
                // Intensity.GetColor, with 100 for the background and 50 for border and text.
                Properties.AppearanceDisabled.BackColor = Intensity.GetColor(100, this.BackColor);
                Properties.AppearanceDisabled.BackColor2 = Intensity.GetColor(100, this.BackColor);
                Properties.AppearanceDisabled.BorderColor = Intensity.GetColor(50, this.BorderColor);
                Properties.AppearanceDisabled.ForeColor = Intensity.GetColor(50, this.Skin.ForeColor);

                this.Properties.AppearanceReadOnly.BackColor = this.BackColor;
                this.Properties.AppearanceReadOnly.BackColor2 = this.BackColor;
                this.Properties.AppearanceReadOnly.BorderColor = this.BorderColor;
                // Read-only keeps the normal background and border, and only the text colour
                // changes.
                this.Properties.AppearanceReadOnly.ForeColor = Intensity.GetColor(125, this.Skin.ForeColor);
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so a failing skin lookup never escapes
                // construction, loading or a skin message.
                Logger.LogError(e);
            }
        }

        private ISkinProfile Skin
        {
            get
            {
                // FindForm returns null until the control sits on a form, and then the current
                // skin is used.
                FormPlus form = this.FindForm() as FormPlus;
                ISkinPlus skin = form == null ? SkinContext.CurrentSkin :
                    form.SkinForceWhite ? SkinContext.SkinWhite :
                                          SkinContext.CurrentSkin;
                return skin.Canvas;
            }
        }

        /// <summary>
        /// Inside this class, this.BackColor means this private property, not Control.BackColor,
        /// and it is recomputed from the skin on every read.
        /// </summary>
        private Color BackColor
        {
            get
            {
                return Intensity.GetColor(16, this.Skin.ForeColor);
            }
        }

        private Color BorderColor
        {
            get
            {
                return Intensity.GetColor(64, this.Skin.ForeColor);
            }
        }
        #endregion
    }
}
