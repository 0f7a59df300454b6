/*
 * Paints a line through the middle of the control, horizontally or vertically as its direction
 * says, with an arrow head, a dot or nothing at the chosen point. OnPaint derives start and end
 * from the direction and draws the line in the chosen dash style. It then picks the head's point
 * from ArrowEdge and hands it to DrawHead together with the start-to-end vector. DrawHead builds
 * the head from that vector's unit direction. Each appearance setter invalidates the control so
 * the change repaints. The tooltip holding HintText belongs to the control and is disposed with
 * it.
 */
namespace Lanrovel.Gui.SignalflowToolbox
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A signal line in a dialog's signal-flow picture, across the control in its
    /// <see cref="ArrowDirection"/>, with a head of <see cref="ArrowType"/> at its end (or at its
    /// start or middle, as <see cref="ArrowEdge"/> says).
    /// </summary>
    public class LineControl : Control
    {
        /// <summary>
        /// Head length and dot diameter in pixels; the head reaches half of this to each side of
        /// the line.
        /// </summary>
        private const float HeadSize = 6f;
        private readonly ToolTip toolTip = new ToolTip();
        private ArrowDirection arrowDirection = ArrowDirection.PointRight;
        private ArrowType arrowType = ArrowType.SingleArrow;
        private EdgeType arrowEdge = EdgeType.Default;
        private DashStyle lineStyle = DashStyle.Solid;

        public LineControl()
        {
            // Custom, double-buffered painting that repaints on resize and allows a transparent
            // background.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.Size = new Size(60, 12);
        }

        [Category("Appearance")]
        [DefaultValue(ArrowDirection.PointRight)]
        public ArrowDirection ArrowDirection
        {
            get => this.arrowDirection;
            set { this.arrowDirection = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(ArrowType.SingleArrow)]
        public ArrowType ArrowType
        {
            get => this.arrowType;
            set { this.arrowType = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(EdgeType.Default)]
        public EdgeType ArrowEdge
        {
            get => this.arrowEdge;
            set { this.arrowEdge = value; this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(DashStyle.Solid)]
        public DashStyle LineStyle
        {
            get => this.lineStyle;
            set { this.lineStyle = value; this.Invalidate(); }
        }

        /// <summary>
        /// Gets or sets the text shown when the pointer rests on the line.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string HintText
        {
            get => this.toolTip.GetToolTip(this);
            set => this.toolTip.SetToolTip(this, value);
        }

        /// <summary>
        /// Gets or sets the parameter whose signal the line carries.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        public string ParameterId { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Only left and right draw horizontally. Right and down run forward from the top-left,
            // while left and up run backward.
            var horizontal = this.arrowDirection == ArrowDirection.PointRight || this.arrowDirection == ArrowDirection.PointLeft;
            var forward = this.arrowDirection == ArrowDirection.PointRight || this.arrowDirection == ArrowDirection.PointDown;
            PointF start, end;
            if (horizontal)
            {
                // Example: a 60 by 12 control draws from (0, 6) to (59, 6), with Width - 1 keeping
                // the end inside the control.
                start = new PointF(0, this.Height / 2f);
                end = new PointF(this.Width - 1, this.Height / 2f);
            }
            else
            {
                start = new PointF(this.Width / 2f, 0);
                end = new PointF(this.Width / 2f, this.Height - 1);
            }

            // For left and up, start and end swap, so end is always the point the arrow aims at.
            if (!forward)
            {
                var swap = start;
                start = end;
                end = swap;
            }

            // The pen is 1.5 pixels wide and disposed right after the line is drawn.
            using (var pen = new Pen(this.ForeColor, 1.5f) { DashStyle = this.lineStyle })
            {
                graphics.DrawLine(pen, start, end);
            }

            // Start and Middle move the head; Default and every other edge keep it at the end.
            var tip = this.arrowEdge == EdgeType.Start ? start
                : this.arrowEdge == EdgeType.Middle ? new PointF((start.X + end.X) / 2f, (start.Y + end.Y) / 2f)
                : end;
            // The vector always runs from start to end, so a head at the start or middle points
            // the same way as one at the end.
            this.DrawHead(graphics, tip, new PointF(end.X - start.X, end.Y - start.Y));
        }

        private void DrawHead(Graphics graphics, PointF tip, PointF direction)
        {
            // A None type, or a None or Flat edge, leaves a bare line.
            if (this.arrowType == ArrowType.None || this.arrowEdge == EdgeType.None || this.arrowEdge == EdgeType.Flat)
            {
                return;
            }

            using (var brush = new SolidBrush(this.ForeColor))
            using (var pen = new Pen(this.ForeColor, 1.5f))
            {
                if (this.arrowType == ArrowType.Circle)
                {
                    // The dot is centred on the head's point and is HeadSize across.
                    graphics.FillEllipse(brush, tip.X - (HeadSize / 2), tip.Y - (HeadSize / 2), HeadSize, HeadSize);
                    return;
                }

                var length = (float)System.Math.Sqrt((direction.X * direction.X) + (direction.Y * direction.Y));
                // A zero-length line has no direction and so gets no head; a horizontal line in a
                // control one pixel wide is an example.
                if (length == 0)
                {
                    return;
                }

                var ux = direction.X / length;
                var uy = direction.Y / length;
                // The tip and two back corners, one head length back and half a head length to
                // either side. Example: a rightward tip at (59, 6) with unit (1, 0) gives corners
                // (53, 9) and (53, 3).
                var head = new[]
                {
                    tip,
                    new PointF(tip.X - (ux * HeadSize) - (uy * HeadSize / 2), tip.Y - (uy * HeadSize) + (ux * HeadSize / 2)),
                    new PointF(tip.X - (ux * HeadSize) + (uy * HeadSize / 2), tip.Y - (uy * HeadSize) - (ux * HeadSize / 2)),
                };
                // Filled fills the triangle; every other type draws its two sides as an open V
                // through the tip.
                if (this.arrowType == ArrowType.Filled)
                {
                    graphics.FillPolygon(brush, head);
                }
                else
                {
                    graphics.DrawLines(pen, new[] { head[1], head[0], head[2] });
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip belongs to this control, so it is disposed together with it.
                this.toolTip.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
