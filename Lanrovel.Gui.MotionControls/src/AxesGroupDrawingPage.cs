namespace Lanrovel.Gui.MotionControls
{
    using System.Drawing;
    using System.Windows.Forms;
    using Gui.MotionControlBase;

    /// <summary>
    /// An axes-group page that shows the group's drawing (its kinematics, tool or coordinate
    /// system), for the group types that have no page of parameter fields of their own.
    /// </summary>
    public class AxesGroupDrawingPage : MotionBaseControl
    {
        /// <summary>Constructor</summary>
        /// <param name="drawing">The drawing shown</param>
        public AxesGroupDrawingPage(Image drawing)
        {
            this.Controls.Add(new PictureBox { Name = "pbDrawing", BackgroundImage = drawing, BackgroundImageLayout = ImageLayout.Zoom, Dock = DockStyle.Fill });
            this.Dock = DockStyle.Fill;
        }
    }
}
