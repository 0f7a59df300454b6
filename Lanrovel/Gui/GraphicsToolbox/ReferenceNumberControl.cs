/*
 * Paints a dark grey circle filling the control and centres its number in white bold text over it.
 * Setting the number repaints the control at once.
 */
namespace Lanrovel.Gui.GraphicsToolbox
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A numbered circle that ties a place in a dialog's picture to the text that explains it.
    /// </summary>
    public class ReferenceNumberControl : Control
    {
        private int referenceNumber = 1;

        public ReferenceNumberControl()
        {
            // User painting with double buffering avoids flicker, ResizeRedraw repaints the whole
            // circle after a resize, and the transparent background lets the corners outside the
            // circle show the parent.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
            this.Size = new Size(20, 20);
        }

        [Category("Appearance")]
        [DefaultValue(1)]
        public int ReferenceNumber
        {
            get => this.referenceNumber;
            set
            {
                this.referenceNumber = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Width and height less one keep the ellipse's edge inside the control.
            var circle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.FillEllipse(Brushes.DimGray, circle);
            // The number is formatted invariantly, and the bold font is derived from the control's
            // current Font on each paint.
            TextRenderer.DrawText(e.Graphics, this.referenceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), new Font(this.Font, FontStyle.Bold), circle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
