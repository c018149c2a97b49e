/*
 * Owner-drawn tooltip that sizes itself in Popup and paints itself in Draw using the current skin
 * colors. Both handlers pass the text through Wrap and use Arial 10, so the measured size fits the
 * drawn text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ObbeDex.Common;
using ObbeDex.Common.Skins;

namespace ObbeDex.Controls.ABase
{
    public class TooltipPlus : ToolTip
    {
        public TooltipPlus()
        {
            this.InitializeComponent();
        }

        [
        Category("Tooltip"), 
        Description("Set whether to wrap text or not"),
        DefaultValue(true)
        ]
        public bool WrapText { get { return _wrapText; } set { _wrapText = value; } }

        /// <summary>
        /// Collapses runs of &lt;br&gt; into one, turns them into line breaks, then splits each
        /// line at spaces so no piece is longer than max characters, adding a line break after each
        /// piece. For example, with max 60, a 100-character sentence breaks at a space no later
        /// than its 60th character.
        /// </summary>
        string Wrap(string text, int max = 60)
        {
            while (text.Contains("<br><br>")) text = text.Replace("<br><br>", "<br>");
            // Raising the limit to 2000 leaves only the <br> breaks for ordinary text.
            if (WrapText == false) max = 2000;
            string nText = text.Replace("<br>", Environment.NewLine);
            return Regex.Replace(nText, @"(^| +)([^\r\n]{0,"+ max + @"}(?![\w\p{P}]))", "$2\r\n", RegexOptions.Multiline);
        }

        void TooltipPlusPopup(object sender, PopupEventArgs e)
        {
            using (Font arialFont = new Font("Arial", 10))
            {
                Size stringSize = TextRenderer.MeasureText(Wrap(this.GetToolTip(e.AssociatedControl)), arialFont);
                e.ToolTipSize = new Size(stringSize.Width, stringSize.Height);
            }
        }

        void TooltipPlusDraw(object sender, DrawToolTipEventArgs e)
        {
            // The colors are read from the current skin on every draw and replace the ones set in
            // InitializeComponent.
            BackColor = SkinContext.CurrentSkin.Tooltip.BackColor;
            ForeColor = SkinContext.CurrentSkin.Tooltip.ForeColor;

            using (StringFormat stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                // NoWrap keeps the drawn lines exactly as Wrap split them, which matches the size
                // measured in Popup.
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                using (Font arialFont = new Font("Arial", 10))
                {
                    using (SolidBrush brush = new SolidBrush(BackColor))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                        using (SolidBrush forecolorBrush = new SolidBrush(ForeColor))
                        {
                            e.Graphics.DrawString(Wrap(e.ToolTipText), arialFont, forecolorBrush, e.Bounds, stringFormat);
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private bool _wrapText = true;
        
        /// <summary>
        /// OwnerDraw must be on for the Draw handler to paint; Popup runs first and sets the size.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutomaticDelay = 750;
            this.BackColor = System.Drawing.Color.Maroon;
            this.ForeColor = System.Drawing.Color.Red;
            this.OwnerDraw = true;
            this.UseAnimation = false;
            this.UseFading = false;
            this.Draw += new DrawToolTipEventHandler(TooltipPlusDraw);
            this.Popup += new PopupEventHandler(TooltipPlusPopup);
        }                             
    }
}
