/*
 * A skinned label: Label keeps AutoSize, Padding, TextAlign and the transparent background, and
 * OnPaint draws the text in the skin's canvas colour (dimmed when disabled) instead of ForeColor.
 * A RotationAngle other than 0 turns the text about the centre of the label. The skin comes from
 * the hosting form on every paint, and a skin-change message repaints the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObbeDex.Basics.MessageBus;
using ObbeDex.Common.MessageBusArgs;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.Controls.ABase
{
    public class LabelPlus : Label
    {
        private double _rotationAngle;

        public LabelPlus()
        {
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.DoubleBuffer
                     | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.SupportsTransparentBackColor, true);
            // AutoSize then measures the text the way OnPaint draws it.
            UseCompatibleTextRendering = true;
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved += SkinChangedArgsOnMessageRecieved;
        }

        /// <summary>
        /// Angle in degrees, clockwise, by which the text is turned.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0D)]
        [Category("Appearance")]
        public double RotationAngle
        {
            get { return _rotationAngle; }
            set
            {
                _rotationAngle = value;
                Invalidate();
            }
        }

        private ISkinProfile Skin
        {
            get
            {
                var form = FindForm() as FormPlus;
                var skin = (form == null)
                    ? SkinContext.CurrentSkin
                    : form.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin;
                return skin.Canvas;
            }
        }

        private void SkinChangedArgsOnMessageRecieved(object sender, MessageBusEventArgs<SkinChangedArgs> messageBusEventArgs)
        {
            ControlHelper.DoInUiThread(this, Invalidate);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var color = Intensity.GetColor(Enabled ? 225 : 50, Skin.ForeColor);
            var bounds = new Rectangle(Padding.Left, Padding.Top,
                Width - Padding.Horizontal, Height - Padding.Vertical);

            using (var brush = new SolidBrush(color))
            using (var stringFormat = ControlHelper.StringFormatAlignment(TextAlign))
            {
                if (RotationAngle.Equals(0D))
                {
                    e.Graphics.DrawString(Text, Font, brush, bounds, stringFormat);
                    return;
                }

                // Turned about the centre, with the text centred there.
                var state = e.Graphics.Save();
                e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
                e.Graphics.RotateTransform((float)RotationAngle);
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Text, Font, brush, PointF.Empty, stringFormat);
                e.Graphics.Restore(state);
            }
        }

        protected override void Dispose(bool disposing)
        {
            MessageBus<SkinChangedArgs>.Instance.MessageRecieved -= SkinChangedArgsOnMessageRecieved;
            base.Dispose(disposing);
        }
    }
}
