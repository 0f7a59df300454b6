/*
 * Draws a round dial whose pointer shows Angle in degrees, and repaints whenever Angle, ShowAngle
 * or the control's size changes. The circle takes the shorter client side less 4 pixels and is
 * centered; the pointer runs from the center to the rim, with 0 pointing up and larger angles
 * turning clockwise, and with ShowAngle set the number is written below the center.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A dial that shows the motor's rotor angle in degrees: a circle with a pointer at the angle,
    /// 0° at the top and counting clockwise, and the angle as text where <see cref="ShowAngle"/> is set.
    /// </summary>
    public class MotorAngleControl : Control
    {
        private int angle;
        private bool showAngle;

        public MotorAngleControl()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        [DefaultValue(0)]
        public int Angle
        {
            get => this.angle;
            // Any int is stored unchanged; the trigonometry in OnPaint wraps it, so 450 draws the
            // same pointer as 90 while the text shows 450°.
            set
            {
                this.angle = value;
                this.Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool ShowAngle
        {
            get => this.showAngle;
            set
            {
                this.showAngle = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Example: a 100×60 client gives a diameter of 56; a shorter side of 4 pixels or less
            // leaves nothing to draw.
            int diameter = Math.Min(this.ClientSize.Width, this.ClientSize.Height) - 4;
            if (diameter <= 0)
            {
                return;
            }

            Rectangle circle = new Rectangle((this.ClientSize.Width - diameter) / 2, (this.ClientSize.Height - diameter) / 2, diameter, diameter);
            PointF center = new PointF(circle.X + (diameter / 2f), circle.Y + (diameter / 2f));
            // Subtracting 90 turns 0° from the right to the top, and since screen y grows
            // downward, larger angles go clockwise: 90 gives 0 rad and points right, 0 gives a
            // sine of -1 and points up.
            double radians = (this.angle - 90) * Math.PI / 180.0;
            PointF tip = new PointF(center.X + (float)(Math.Cos(radians) * diameter / 2), center.Y + (float)(Math.Sin(radians) * diameter / 2));
            using (Pen pen = new Pen(this.ForeColor, 2))
            {
                e.Graphics.DrawEllipse(pen, circle);
                e.Graphics.DrawLine(pen, center, tip);
            }

            if (this.showAngle)
            {
                string text = string.Format(CultureInfo.CurrentCulture, "{0}°", this.angle);
                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    SizeF size = e.Graphics.MeasureString(text, this.Font);
                    e.Graphics.DrawString(text, this.Font, brush, center.X - (size.Width / 2), center.Y + (diameter / 4f) - (size.Height / 2));
                }
            }
        }
    }
}
