/*
 * Draws a three-segment transfer curve from a fixed bottom-left point to a fixed top-right point
 * of a plot area inset by margin, with two draggable handle points in between, and turns that
 * curve into a 256-entry level mapping. Mouse down inside a handle's hit box starts a drag, mouse
 * move clamps the handle and repaints, and mouse up computes the table, raises ContrastMouseUp and
 * gives the table to PictureBoxPlus. All points are pixel coordinates with y growing downward, so
 * higher output levels sit higher on screen. SetupInitialPoints reads Width and Height, so it must
 * run once the control has its final size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObbeDex.Common.Skins;

namespace ObbeDex.Controls.Histogram
{
    public partial class ContrastStretchControl : UserControl
    {
        /// <summary>
        /// Pixel inset between the control edge and the plot area; the end points, grid and handle
        /// clamping all stay inside it.
        /// </summary>
        private const int margin = 8;
        /// <summary>
        /// Half the side of each square handle hit box; _delta2 is the full side, 10 pixels.
        /// </summary>
        private const int Delta = 5;
        private readonly int _delta2;
        /// <summary>
        /// _p1 and _p4 are the fixed ends, mapping input 0 to output 0 and input 255 to output 255;
        /// _p2 and _p3 are the handles.
        /// </summary>
        private Point _p1;
        private Point _p2;
        private Point _p3;
        private Point _p4;
        /// <summary>
        /// At most one flag is set per drag, because MouseDown tests _rect1 before _rect2.
        /// </summary>
        private bool _p2Drag;
        private bool _p3Drag;
        /// <summary>
        /// Hit boxes around _p2 and _p3; UpdateRectangles must run after every handle move or hit
        /// testing uses stale positions.
        /// </summary>
        private Rectangle _rect1;
        private Rectangle _rect2;
        /// <summary>
        /// _r values are input levels and _s values are output levels of the handles on a 0..255
        /// scale; the fourth pair is fixed at 255 because _p4 is the top-right corner of both
        /// scales.
        /// </summary>
        private int _r2;
        private int _r3;
        private readonly int _r4;
        private double _s2;
        private double _s3;
        private readonly double _s4;
        /// <summary>
        /// Indexed by input level; ComputeLookUpTable overwrites this same array each time rather
        /// than allocating a new one.
        /// </summary>
        public byte[] LookUpTable;
        public ObbeDex.Controls.ABase.PictureBoxPlus PictureBoxPlus { get; set; }

        public event EventHandler ContrastMouseUp;

        public ContrastStretchControl()
        {
            InitializeComponent();
            _p1 = new Point();
            _p2 = new Point();
            _p3 = new Point();
            _p4 = new Point();
            LookUpTable = new byte[256];
            _delta2 = Delta + Delta;
            _rect1 = new Rectangle();
            _rect2 = new Rectangle();
            _r4 = 255;
            _s4 = 255;
        }

        public void SetupInitialPoints()
        {
            _p1.X = margin;
            _p1.Y = Height - margin;

            _p4.X = Width - margin;
            _p4.Y = margin;

            Point p2 = new Point();
            Point p3 = new Point();

            p2.X = _p1.X;
            p2.Y = Height/2;

            p3.X = _p4.X;
            p3.Y = p2.Y;

            _p2.X = (p3.X + 2*_p1.X)/3;
            _p2.Y = (p3.Y + 2*_p1.Y)/3;

            _p3.X = (p2.X + 2*_p4.X)/3;
            _p3.Y = (p2.Y + 2*_p4.Y)/3;
            // Places the handles a quarter and three quarters along the diagonal, so the default
            // curve is close to identity; for 250 by 200 this gives _p2 (66,146) and _p3 (182,54).
            _p2.X = (Width - margin - margin)/4 + margin;
            _p2.Y = (Height - margin - margin)/4*3 + margin;
            _p3.X = (Width - margin - margin)/4*3 + margin;
            _p3.Y = (Height - margin - margin)/4 + margin;

            ComputeLookUpTable();
            UpdateRectangles();
        }

        /// <summary>
        /// Centres a 10 by 10 box on each handle.
        /// </summary>
        private void UpdateRectangles()
        {
            _rect1.X = _p2.X - Delta;
            _rect1.Y = _p2.Y - Delta;
            _rect1.Width = _delta2;
            _rect1.Height = _delta2;

            _rect2.X = _p3.X - Delta;
            _rect2.Y = _p3.Y - Delta;
            _rect2.Width = _delta2;
            _rect2.Height = _delta2;
        }

        private ISkinProfile Skin
        {
            get { return SkinContext.CurrentSkin.Icon; }
        }

        /// <summary>
        /// Layers are drawn in order into one bitmap, so the curve covers the grid and the handle
        /// boxes cover the curve.
        /// </summary>
        private void ContrastStretchControlPaint(object sender, PaintEventArgs e)
        {
            using (Bitmap bmp = new Bitmap(Width, Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                DrawBoundaryAndTicks(g);
                DrawPlot(g);
                DrawSmallRectangles(g);
                e.Graphics.DrawImageUnscaled(bmp, 0, 0);
            }
        }

        private void DrawBoundaryAndTicks(Graphics g)
        {
            Point topLeft = new Point(margin, margin);
            Point topRight = new Point(Width - margin, margin);
            Point bottomRight = new Point(Width - margin, Height - margin);
            Point bottomLeft = new Point(margin, Height - margin);
            using (Pen p = new Pen(Intensity.GetColor(Enabled ? 150 : 100, Skin.BorderColor)))
            {
                using (Brush b = new SolidBrush(Intensity.GetColor(Enabled ? 100 : 60, Skin.BorderColor)))
                {
                    Rectangle rect = new Rectangle(topLeft.X, topLeft.Y, topRight.X - topLeft.X,
                                                   bottomRight.Y - topLeft.Y);
                    g.FillRectangle(b, rect);

                    Point p1 = new Point();
                    Point p2 = new Point();
                    Point p3 = new Point();
                    Point p4 = new Point();
                    // The grid step is truncated, so the ninth line may fall short of the true
                    // nine-tenths mark; a 200-pixel height gives an 18-pixel step and lines at 26
                    // to 170.
                    int deltaVertical = (int)((Height - 2 * margin)/10d);
                    int deltaHorizontal = (int)((Width - 2 * margin)/10d);
                    for (int i = 1; i < 10; i++)
                    {
                        p1.X = margin;
                        p1.Y = margin + i*deltaVertical;
                        p2.X = Width - margin;
                        p2.Y = p1.Y;
                        g.DrawLine(p, p1, p2);
                    }
                    for (int i = 1; i < 10; i++)
                    {
                        p3.X = margin + i*deltaHorizontal;
                        p3.Y = margin;
                        p4.X = p3.X;
                        p4.Y = Height - margin;
                        g.DrawLine(p, p3, p4);
                    }
                    // The border is drawn last and thicker so it covers the grid line ends.
                    p.Width = 2;
                    g.DrawLine(p, topLeft, topRight);
                    g.DrawLine(p, topRight, bottomRight);
                    g.DrawLine(p, bottomRight, bottomLeft);
                    g.DrawLine(p, bottomLeft, topLeft);
                }
            }
        }

        private void DrawPlot(Graphics g)
        {
            using (Brush plotBrush = new SolidBrush(Intensity.GetColor(Enabled ? 175 : 75, Skin.ForeColor)))
            using (Pen p = new Pen(plotBrush, 2))
            {
                g.DrawLine(p, _p1, _p2);
                g.DrawLine(p, _p2, _p3);
                g.DrawLine(p, _p3, _p4);
                // A disabled control shows only the curve; the dashed guides drop from each handle
                // to the bottom and left edges.
                if (!Enabled) return;
                p.Width = 1;
                p.DashStyle = DashStyle.Dash;
                Point p1 = new Point(_p2.X, _p1.Y);
                g.DrawLine(p, _p2, p1);

                p1.X = _p3.X;
                g.DrawLine(p, _p3, p1);

                p1.X = _p1.X;
                p1.Y = _p2.Y;
                g.DrawLine(p, _p2, p1);

                p1.Y = _p3.Y;
                g.DrawLine(p, _p3, p1);
            }
        }

        private void DrawSmallRectangles(Graphics g)
        {
            if (!Enabled) return;
            using (Pen p = new Pen(Intensity.GetColor(Enabled ? 200 : 60, Skin.ForeColor)))
            {
                g.DrawRectangle(p, _rect1);
                g.DrawRectangle(p, _rect2);
            }
        }

        /// <summary>
        /// The handle snaps to the cursor position at once; where the boxes overlap, _p2 wins.
        /// </summary>
        private void ContrastStretchControlMouseDown(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            if (_rect1.Contains(p))
            {
                _p2Drag = true;
                _p2.X = p.X;
                _p2.Y = p.Y;
            }
            else if (_rect2.Contains(p))
            {
                _p3Drag = true;
                _p3.X = p.X;
                _p3.Y = p.Y;
            }
            ContrastStretchControlMouseMove(sender, e);
        }

        private void ContrastStretchControlMouseMove(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            if (_rect1.Contains(p) || _rect2.Contains(p))
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }
            // X is kept inside the plot and never right of _p3, while Y is only kept inside the
            // plot, so the curve may fall as well as rise.
            if (_p2Drag)
            {
                _p2.X = p.X;
                _p2.Y = p.Y;
                if (_p2.X < _p1.X) _p2.X = _p1.X;
                if (_p2.X > _p4.X) _p2.X = _p4.X;
                if (_p2.X > _p3.X) _p2.X = _p3.X;
                if (_p2.Y < _p4.Y) _p2.Y = _p4.Y;
                if (_p2.Y > _p1.Y) _p2.Y = _p1.Y;
                UpdateRectangles();
                Invalidate();
            }
            else if (_p3Drag)
            {
                _p3.X = p.X;
                _p3.Y = p.Y;
                // Mirrors the _p2 rule: _p3 may not move left of _p2.
                if (_p3.X < _p2.X) _p3.X = _p2.X;
                if (_p3.X < _p1.X) _p3.X = _p1.X;
                if (_p3.X > _p4.X) _p3.X = _p4.X;
                if (_p3.Y < _p4.Y) _p3.Y = _p4.Y;
                if (_p3.Y > _p1.Y) _p3.Y = _p1.Y;
                UpdateRectangles();
                Invalidate();
            }
        }

        private void ContrastStretchControlMouseUp(object sender, MouseEventArgs e)
        {
            ComputeLookUpTable();
            _p2Drag = false;
            _p3Drag = false;
            // Subscribers are notified before the picture box receives the table.
            if (ContrastMouseUp != null) ContrastMouseUp(sender, e);
            if (PictureBoxPlus == null) return;
            PictureBoxPlus.Curve = LookUpTable;
        }

        /// <summary>
        /// alpha converts pixel offsets to input levels; beta is negative because _p4.Y is above
        /// _p1.Y, turning upward pixel offsets into rising output levels. For 250 by 200 defaults
        /// alpha is about 1.0897 and beta about -1.3859, giving _r2 63, _s2 63.75, _r3 189 and _s3
        /// 191.25.
        /// </summary>
        public void ComputeLookUpTable()
        {
            if (_p4.X - _p1.X == 0) return;
            double alpha = 255d/(_p4.X - _p1.X);
            double beta = 255d/(_p4.Y - _p1.Y);
            _r2 = (int) ((_p2.X - _p1.X)*alpha);
            _r3 = (int) ((_p3.X - _p1.X)*alpha);
            _s2 = (_p2.Y - _p1.Y)*beta;
            _s3 = (_p3.Y - _p1.Y)*beta;

            // Slopes of the middle and last segments; a zero-width segment keeps slope 0 and its
            // branch below uses the segment's end output instead.
            int denominator1 = _r3 - _r2;
            int denominator2 = _r4 - _r3;
            double alpha1 = _s3 - _s2;
            double alpha2 = _s4 - _s3;
            double beta1 = 0;
            double beta2 = 0;
            if (denominator1 != 0)
            {
                beta1 = alpha1/denominator1;
            }
            if (denominator2 != 0)
            {
                beta2 = alpha2/denominator2;
            }

            // Linear interpolation over the three segments, truncated to a byte; with the
            // defaults, z 100 gives 63.75 + 1.0119 * 37, about 101.19, stored as 101.
            for (int z = 0; z < 256; z++)
            {
                byte local;
                if (z <= _r2)
                {
                    // When the handle sits on the left edge, _r2 is 0 and only input 0 falls here,
                    // mapped straight to _s2.
                    local = (byte) (_r2 == 0 ? _s2 : z*_s2/_r2);
                }
                else if (_r2 < z && z <= _r3)
                {
                    local = (byte) (denominator1 == 0 ? _s3 : _s2 + beta1*(z - _r2));
                }
                else
                {
                    local = (byte) (denominator2 == 0 ? _s4 : _s3 + beta2*(z - _r3));
                }
                LookUpTable[z] = local;
            }
        }

        private void ContrastStretchControlDoubleClick(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Unlike mouse-up, this does not raise ContrastMouseUp; Refresh repaints synchronously
        /// with the new points.
        /// </summary>
        public void Reset()
        {
            SetupInitialPoints();
            Refresh();
            ComputeLookUpTable();
            if (PictureBoxPlus != null)
            {
                PictureBoxPlus.Curve = LookUpTable;
            }
        }

        /// <summary>
        /// Repaints at once so the disabled look, without handles or guides and with dimmer
        /// colours, shows immediately.
        /// </summary>
        private void ContrastStretchControlEnabledChanged(object sender, EventArgs e)
        {
            Refresh();
        }
    }
}
