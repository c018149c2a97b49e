/*
 * Draws a shaded bar with two triangular handles along its bottom edge and lets the mouse drag
 * either one. Mouse handlers only record the pointer's X in _p1 or _p2 and call Refresh, and
 * OnPaint turns those points into clamped handle rectangles. Value1 and Value2 are read back from
 * those rectangles, so they only reflect a drag after a repaint. Releasing the mouse ends any drag
 * and raises LevelStretchPlusValueChanged.
 */
namespace ObbeDex.Controls.ABase
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using ObbeDex.Common.Skins;

    public partial class LevelStretchPlus : Control
    {
        /// <summary>
        /// Handle positions as fractions of the workable width, set to 0.0 and 1.0 on first paint
        /// and used to place the handles again when the control is resized.
        /// </summary>
        private double _p1val;
        private double _p2val;
        private int _minimum;

        [DefaultValue(0)]
        [Category("Behavior")]
        [Description("Set Slider minimal point")]
        public int Minimum
        {
            get
            {
                return this._minimum;
            }

            set
            {
                this._minimum = value;
            }
        }

        [DefaultValue(255)]
        [Category("Behavior")]
        [Description("Set Slider maximal point")]
        public int Maximum
        {
            get
            {
                return this._maximum;
            }

            set
            {
                this._maximum = value;
            }
        }

        [DefaultValue(255)]
        [Category("Behavior")]
        [Description("Set Slider maximal point")]
        public int Value1
        {
            get
            {
                // Scales the clamped handle left edge, which runs from 0 to Width - Delta2 - 1,
                // that is WorkableWidth - 1, onto Minimum..Maximum; with Width 112 and Minimum 0,
                // an X of 99 gives 99 / 99 * 255 = 255, and an X of 0 gives 0.
                return (int)(Minimum + this._rect1.X / (double)(WorkableWidth - 1) * (Maximum - Minimum));
            }
        }

        [DefaultValue(255)]
        [Category("Behavior")]
        [Description("Set Slider maximal point")]
        public int Value2
        {
            get
            {
                return (int)(Minimum + this._rect2.X / (double)(WorkableWidth - 1) * (Maximum - Minimum));
            }
        }

        private int Delta2
        {
            get
            {
                // Side of each handle's square hit area and the height of its triangle, 12 pixels.
                return Delta * 2;
            }
        }

        private int _maximum = 255;

        public LevelStretchPlus()
        {
            // Double-buffered user painting with ResizeRedraw keeps the bar and handles redrawn
            // without flicker whenever the size changes.
            this.SetStyle(ControlStyles.UserPaint |
              ControlStyles.ResizeRedraw |
              ControlStyles.Selectable |
              ControlStyles.UserMouse |
              ControlStyles.SupportsTransparentBackColor |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer,
                true);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // An empty first rectangle marks the first paint, so the handles start at the two ends
            // of the bar and their hit squares sit on the bottom edge.
            if (this._rect1.Equals(default(Rectangle)))
            {
                this._rect1 = new Rectangle(0, 0, Delta2, Delta2);
                this._rect2 = new Rectangle(0, 0, Delta2, Delta2);

                this._p1val = 0.0;
                this._p2val = 1.0;
                // With Width 112 the workable width is 100, so _p1.X starts at 6 and _p2.X at 105.
                this._p1.X = (int)(WorkableWidth * this._p1val) + Delta;
                this._p2.X = (int)(WorkableWidth * this._p2val) + Delta - 1;

                this._rect1.Y = this.Height - Delta2 - 1;
                this._rect1.Width = Delta2;
                this._rect1.Height = Delta2;
                this._rect2.Y = this.Height - Delta2 - 1;
                this._rect2.Width = Delta2;
                this._rect2.Height = Delta2;
            }

            // Centres each handle on its point and keeps it inside the control; _p2.X of 105 gives
            // 99, and a pointer dragged past either edge stops at 0 or Width - 13.
            this._rect1.X = Math.Max(0, Math.Min(this.Width - Delta2 - 1, this._p1.X - Delta));
            this._rect2.X = Math.Max(0, Math.Min(this.Width - Delta2 - 1, this._p2.X - Delta));

            Color c = SkinContext.CurrentSkin.Canvas.ForeColor;

            if (!this.Enabled)
            {
                // A disabled control draws with a dimmer colour.
                c = Intensity.GetColor(75, c);
            }

            pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;

            Rectangle r = new Rectangle(Delta, 0, this.WorkableWidth, this.Height - Delta);
            using (LinearGradientBrush lgb = new LinearGradientBrush(r, Intensity.GetColor(25, c), Intensity.GetColor(125, c), LinearGradientMode.Vertical))
            {
                pe.Graphics.FillRectangle(lgb, r);
            }

            // The handle being dragged is drawn at full intensity, the other one dimmer.
            using (SolidBrush sb = new SolidBrush(Intensity.GetColor(this._p1Drag ? 255 : 175, c)))
            {
                // Triangle whose base spans the hit square's width on the bottom edge and whose
                // tip sits Delta2 above it, centred on the handle.
                pe.Graphics.FillPolygon(sb, new Point[] { new Point(this._rect1.X, this.Height), new Point(this._rect1.X + Delta2, this.Height), new Point(this._rect1.X + Delta, this.Height - Delta2) });
            }

            using (SolidBrush sb = new SolidBrush(Intensity.GetColor(this._p2Drag ? 255 : 175, c)))
            {
                pe.Graphics.FillPolygon(sb, new Point[] { new Point(this._rect2.X, this.Height), new Point(this._rect2.X + Delta2, this.Height), new Point(this._rect2.X + Delta, this.Height - Delta2) });
            }

            base.OnPaint(pe);
        }

        private int WorkableWidth
        {
            get
            {
                // Width the handle centres can travel, leaving Delta pixels of margin on each
                // side.
                return this.Width - this.Delta2;
            }
        }

        private void CustomControl1SizeChanged(object sender, System.EventArgs e)
        {
            // Uses the same formula as the first paint, so the handles keep their fractional
            // places when the control is resized.
            this._p1.X = (int)(WorkableWidth * this._p1val) + Delta;
            this._p2.X = (int)(WorkableWidth * this._p2val) + Delta - 1;

            this.Refresh();
        }

        private void CustomControl1MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            Point point = new Point(e.X, e.Y);

            // The first handle is tested first, so when both squares overlap a click picks handle
            // 1.
            if (this._rect1.Contains(point))
            {
                this._p1Drag = true;
                this._p1.X = point.X;
                this.Refresh();
                return;
            }

            if (this._rect2.Contains(point))
            {
                this._p2Drag = true;
                this._p2.X = point.X;
                this.Refresh();
                return;
            }
        }

        private void CustomControl1MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            Point point = new Point(e.X, e.Y);

            // The hand cursor shows over either handle, whether or not a drag is active.
            if (this._rect1.Contains(point) || this._rect2.Contains(point))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }

            if (this._p1Drag)
            {
                // Stores the raw pointer X; OnPaint clamps it, so points outside the control are
                // allowed here.
                this._p1.X = point.X;
                this.Refresh();
                return;
            }

            if (this._p2Drag)
            {
                this._p2.X = point.X;
                this.Refresh();
                return;
            }
        }

        private void CustomControl1MouseUp(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            // Any mouse release on an enabled control ends both drags and raises the change event,
            // even if no handle moved.
            if (this._p1Drag)
            {
                this._p1val = this._rect1.X / (double)WorkableWidth;
            }

            if (this._p2Drag)
            {
                this._p2val = (this._rect2.X + 1) / (double)WorkableWidth;
            }

            this._p1Drag = false;
            this._p2Drag = false;
            this.Refresh();
            this.OnLevelStretchPlusValueChanged(new EventArgs());
        }

        private void LevelStretchPlusMouseEnter(object sender, EventArgs e)
        {
        }
    }
}
