namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Pictures of controls, as the datalogger prints its graph.
    /// </summary>
    public static class Capture
    {
        /// <summary>
        /// A picture of the control: of its client area or of the whole control, drawn by the control itself or,
        /// "under", taken from the screen, with what lies over it there.
        /// </summary>
        public static Bitmap Control(Control control, bool client, bool under)
        {
            var bounds = control.Parent == null ? control.Bounds : control.Parent.RectangleToScreen(control.Bounds);
            var area = client ? control.RectangleToScreen(control.ClientRectangle) : bounds;
            var bitmap = new Bitmap(area.Width, area.Height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                if (under)
                {
                    graphics.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                else
                {
                    using (var whole = new Bitmap(control.Width, control.Height))
                    {
                        control.DrawToBitmap(whole, new Rectangle(Point.Empty, control.Size));
                        graphics.DrawImage(whole, bounds.Left - area.Left, bounds.Top - area.Top);
                    }
                }
            }

            return bitmap;
        }
    }
}
