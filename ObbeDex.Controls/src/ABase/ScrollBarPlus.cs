/*
 * A skinned horizontal scrollbar painted in OnPaint: a rounded track and a rounded thumb of
 * ThumbSize pixels whose position shows Value between Minimum and Maximum. Dragging the thumb sets
 * Value, a click beside it pages by LargeChange and the mouse wheel steps by SmallChange. Every
 * change of Value raises ValueChanged. With PanelAutoSizeScroll set, the range follows that panel's
 * width and the panel is moved left by Value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObbeDex.Common.Skins;
using ObbeDex.Controls.ABase.Forms;

namespace ObbeDex.Controls.ABase
{
    /// <summary>
    /// Every setter keeps Value within Minimum..Maximum, and the thumb position is worked out from
    /// Value on each paint, so the only pixel state stored is the drag offset.
    /// </summary>
    public class ScrollBarPlus : Control
    {
        #region Private Properties

        private int _value;
        private int _minimum;
        private int _maximum = 100;
        private uint _smallChange = 1;
        private uint _largeChange = 10;
        private int _thumbSize = 20;
        private Size _borderRoundRectSize = new Size(1, 1);
        private Size _thumbRoundRectSize = new Size(1, 1);
        private Panel _panelAutoSizeScroll;
        /// <summary>
        /// Distance from the thumb's left edge to the pointer while the thumb is dragged; -1 when
        /// not dragging.
        /// </summary>
        private int _dragOffset = -1;

        #endregion

        public event EventHandler ValueChanged;

        public ScrollBarPlus()
        {
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer
                     | ControlStyles.ResizeRedraw
                     | ControlStyles.SupportsTransparentBackColor, true);
            // With the default 20-pixel thumb, this size gives the thumb 180 pixels of travel.
            Size = new Size(200, 18);
        }

        #region Public Properties

        [Category("Behavior")]
        [DefaultValue(0)]
        public int Value
        {
            get { return _value; }
            set
            {
                // Clamps before comparing: with a range of 0..100, setting 150 stores 100, and
                // setting the value already held returns early with no repaint and no event.
                var value2 = Math.Max(_minimum, Math.Min(_maximum, value));
                if (value2 == _value) return;
                _value = value2;
                // The panel follows Value, so Value 0 puts it at Left 0.
                if (_panelAutoSizeScroll != null) _panelAutoSizeScroll.Left = -_value;
                Invalidate();
                // Raised after the panel has moved, for every change, whether it comes from code,
                // a drag, a page click or the wheel.
                if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        [Category("Behavior")]
        [DefaultValue(0)]
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                // Raising Minimum above Maximum pulls Maximum up with it, so the range never
                // inverts; Value is then clamped again and may raise ValueChanged.
                _maximum = Math.Max(_maximum, value);
                Value = _value;
                Invalidate();
            }
        }

        [Category("Behavior")]
        [DefaultValue(100)]
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                // Lowering Maximum below Minimum pulls Minimum down in the same way, after which
                // Value is clamped again.
                _minimum = Math.Min(_minimum, value);
                Value = _value;
                Invalidate();
            }
        }

        [Category("Behavior")]
        public uint SmallChange
        {
            get { return _smallChange; }
            set { _smallChange = value; }
        }

        [Category("Behavior")]
        public uint LargeChange
        {
            get { return _largeChange; }
            set { _largeChange = value; }
        }

        /// <summary>
        /// Width of the thumb in pixels.
        /// </summary>
        [Category("Appearance")]
        public int ThumbSize
        {
            get { return _thumbSize; }
            set
            {
                // The 4-pixel floor keeps the thumb from shrinking to nothing.
                _thumbSize = Math.Max(4, value);
                Invalidate();
            }
        }

        /// <summary>
        /// Corner radii of the track.
        /// </summary>
        [Category("Appearance")]
        public Size BorderRoundRectSize
        {
            get { return _borderRoundRectSize; }
            set
            {
                _borderRoundRectSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Corner radii of the thumb.
        /// </summary>
        [Category("Appearance")]
        public Size ThumbRoundRectSize
        {
            get { return _thumbRoundRectSize; }
            set
            {
                _thumbRoundRectSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A panel wider than the scrollbar that the scrollbar moves; its width sets Maximum.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        public Panel PanelAutoSizeScroll
        {
            get { return _panelAutoSizeScroll; }
            set
            {
                // The previous panel is unhooked before the switch, so only the current panel's
                // size changes reach this control.
                if (_panelAutoSizeScroll != null) _panelAutoSizeScroll.SizeChanged -= PanelAutoSizeScrollSizeChanged;
                _panelAutoSizeScroll = value;
                if (_panelAutoSizeScroll == null) return;
                _panelAutoSizeScroll.SizeChanged += PanelAutoSizeScrollSizeChanged;
                // Runs at once, so Maximum and the panel position match the new panel without
                // waiting for it to resize.
                PanelAutoSizeScrollSizeChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private Methods

        private void PanelAutoSizeScrollSizeChanged(object sender, EventArgs e)
        {
            // The range is the part of the panel that does not fit: a 500-pixel panel behind a
            // 200-pixel scrollbar gives Maximum 300, and Value 300 puts Left at -300; a narrower
            // panel gives an empty range.
            Maximum = Math.Max(_minimum, _panelAutoSizeScroll.Width - Width);
            // Set here directly because the Value setter moves the panel only when the value
            // changes.
            _panelAutoSizeScroll.Left = -_value;
        }

        private ISkinPlus SkinPlus
        {
            get
            {
                // Resolved on every paint: a FormPlus with SkinForceWhite gets the white skin, and
                // any other form, or none, gets the current skin.
                var form = FindForm() as FormPlus;
                return (form == null)
                    ? SkinContext.CurrentSkin
                    : form.SkinForceWhite ? SkinContext.SkinWhite : SkinContext.CurrentSkin;
            }
        }

        private int TravelWidth
        {
            // Pixels the thumb's left edge can move; this is 0 when the thumb is as wide as the
            // control.
            get { return Math.Max(0, Width - ThumbSize); }
        }

        private Rectangle ThumbRectangle
        {
            get
            {
                // A range of at least 1 avoids dividing by zero when Minimum equals Maximum, which
                // leaves the thumb at the left.
                var range = Math.Max(1, _maximum - _minimum);
                // Example: width 200, thumb 20, a range of 0..100 and Value 50 give x = 50 * 180 /
                // 100 = 90.
                var x = (int)((long)(_value - _minimum) * TravelWidth / range);
                return new Rectangle(x, 1, Math.Min(ThumbSize, Width), Height - 3);
            }
        }

        private int ValueAt(int thumbLeft)
        {
            // With no travel every thumb position is the same, so Minimum is returned.
            if (TravelWidth == 0) return _minimum;
            // Undoes ThumbRectangle after clamping into 0..TravelWidth: a left edge of 90 in the
            // example above gives 90 * 100 / 180 = 50.
            return _minimum + (int)((long)Math.Max(0, Math.Min(TravelWidth, thumbLeft)) * (_maximum - _minimum) / TravelWidth);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            var skin = SkinPlus;

            var track = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var path = ControlHelper.RoundRect(track, BorderRoundRectSize.Width, BorderRoundRectSize.Height, BorderRoundRectSize.Width, BorderRoundRectSize.Height))
            using (var brush = new SolidBrush(Intensity.GetColor(Enabled ? 60 : 20, skin.Panel.BackColor)))
            using (var pen = new Pen(Color.FromArgb(Enabled ? 200 : 80, skin.Panel.BorderColor)))
            {
                graphics.FillPath(brush, path);
                graphics.DrawPath(pen, path);
            }

            var thumb = ThumbRectangle;
            // Narrowed by one pixel on each side so the thumb stays inside the track outline.
            thumb.Inflate(-1, 0);
            // Full intensity while dragging, 150 otherwise and 40 when disabled.
            using (var path = ControlHelper.RoundRect(thumb, ThumbRoundRectSize.Width, ThumbRoundRectSize.Height, ThumbRoundRectSize.Width, ThumbRoundRectSize.Height))
            using (var brush = new SolidBrush(Intensity.GetColor(Enabled ? (_dragOffset >= 0 ? 255 : 150) : 40, skin.ButtonFlat.BackColor)))
            {
                graphics.FillPath(brush, path);
            }

            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button acts, and only when the bar is enabled; the base call has
            // already raised MouseDown for handlers.
            if (!Enabled || e.Button != MouseButtons.Left) return;
            var thumb = ThumbRectangle;
            if (thumb.Contains(e.Location))
            {
                // Keeps the grabbed point of the thumb under the pointer, so the thumb does not
                // jump when the drag starts.
                _dragOffset = e.X - thumb.X;
                // Capture keeps mouse moves and the release coming to this control after the
                // pointer leaves it.
                Capture = true;
                Invalidate();
                return;
            }
            // A click beside the thumb pages towards the click.
            Value = e.X < thumb.X ? _value - (int)LargeChange : _value + (int)LargeChange;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragOffset < 0) return;
            // ValueAt clamps the position, so dragging past the track holds the thumb at that end.
            Value = ValueAt(e.X - _dragOffset);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragOffset < 0) return;
            // Setting -1 ends the drag, and the repaint returns the thumb to its normal shade.
            _dragOffset = -1;
            Capture = false;
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!Enabled) return;
            // A positive Delta, the wheel turned away from the user, lowers Value by SmallChange;
            // a negative Delta raises it; the size of Delta is ignored.
            Value = e.Delta > 0 ? _value - (int)SmallChange : _value + (int)SmallChange;
        }

        #endregion
    }
}
