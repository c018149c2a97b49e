/*
 * Provides popup content that paints in the current skin's panel-highlight colours and handles a
 * few keys itself. Each paint outside design mode rereads the colours from SkinContext, so a skin
 * change appears on the next repaint. ProcessDialogKey hides the parent on Alt+F4, clicks a
 * focused Button on Enter, and passes every other key to the base handling. Close reuses this path
 * by sending Escape.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ObbeDex.Common.Skins;

namespace ObbeDex.Controls.ABase
{
    /// <summary>
    /// Represents a container that takes its colours from the current skin.
    /// </summary>
    public class PopedContainer : UserControl
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // PopedContainer
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            Margin = new Padding(0);
            Name = "PopedContainer";
            Padding = new Padding(6);
            Size = new System.Drawing.Size(192, 87);
            ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the PopedContainer class.
        /// </summary>
        public PopedContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is an override to UserControl.OnPaint
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> containing information about the event arguments and data returned.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The designer skips the skin lookup, so the design surface keeps the colours set in
            // InitializeComponent.
            if (!DesignMode) UpdateColoursFromSkin();

            base.OnPaint(e);
        }

        /// <summary>
        /// Gets the colors from the current skin and updates the control.
        /// </summary>
        private void UpdateColoursFromSkin()
        {
            ForeColor = SkinContext.CurrentSkin.PanelHighlight.ForeColor;
            BackColor = SkinContext.CurrentSkin.PanelHighlight.BackColor;
        }

        /// <summary>
        /// Hides the container.
        /// </summary>
        protected virtual void Close()
        {
            // Escape matches neither branch in ProcessDialogKey, so it falls to
            // base.ProcessDialogKey and to whatever the enclosing controls do with it.
            ProcessDialogKey(Keys.Escape);
        }

        /// <summary>
        /// This is an override to Control.ProcessDialogkey
        /// </summary>
        /// <param name="keyData">The key data.</param>
        /// <returns>True of one of the supported keys was pressed, false if not.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // If Alt-F4 is pressed, close down the dropdown
            if ((keyData & Keys.Alt) == Keys.Alt && (keyData & Keys.KeyCode) == Keys.F4)
            {
                // Masking with Keys.KeyCode strips the modifiers, so Ctrl+Alt+F4 also matches.
                // This hides the parent, not this control, and requires a parent to be set.
                // Returning true marks the key as handled, so the base never sees it.
                Parent.Hide();
                return true;
            }

            // If Return is pressed and a button is currently selected, emulate clicking that button
            if ((keyData & Keys.KeyCode) == Keys.Return && ActiveControl is Button)
            {
                (ActiveControl as Button).PerformClick();
                return true;
            }

            // Any key not handled above, including Escape from Close, goes through the standard
            // dialog-key processing.
            return base.ProcessDialogKey(keyData);
        }
    }
}
