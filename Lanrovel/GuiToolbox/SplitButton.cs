namespace Lanrovel.GuiToolbox
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A button with a split arrow at its right: a click on the arrow opens the button's context menu,
    /// a click elsewhere is the button's own click.
    /// </summary>
    public class SplitButton : Button
    {
        private const int SplitWidth = 16;

        /// <summary>
        /// Gets or sets a value indicating whether the split arrow and its menu are offered.
        /// </summary>
        public bool ShowSplit { get; set; }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            if (this.ShowSplit && this.ContextMenuStrip != null && mevent.X >= this.Width - SplitWidth)
            {
                this.ContextMenuStrip.Show(this, new Point(0, this.Height));
                return;
            }

            base.OnMouseUp(mevent);
        }

        protected override void OnClick(System.EventArgs e)
        {
            if (this.ShowSplit && this.PointToClient(Control.MousePosition).X >= this.Width - SplitWidth)
            {
                return;
            }

            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (this.ShowSplit)
            {
                var x = this.Width - SplitWidth;
                var y = this.Height / 2;
                pevent.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, this.Height - 4);
                pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x + 4, y - 2), new Point(x + 12, y - 2), new Point(x + 8, y + 2) });
            }
        }
    }
}
