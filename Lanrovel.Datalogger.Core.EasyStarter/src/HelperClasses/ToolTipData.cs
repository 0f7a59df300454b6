using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Storing information about ToolTip
    /// </summary>
    public class ToolTipData
    {
        private string toolTip;
        private Point location;
        /// <summary>
        /// Only Control can change after construction; the text and location are fixed once
        /// created.
        /// </summary>
        private Control control;

        /// <summary>
        /// Control on which ToolTip has to be shown
        /// </summary>
        public Control Control
        {
            get { return control; }
            set { control = value; }
        }

        /// <summary>
        /// ToolTip text which need to be shown to user
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
        }

        /// <summary>
        /// Location where ToolTip should be placed
        /// </summary>
        public Point Location
        {
            get { return location; }
        }

        /// <summary>
        /// Constructor used for initializing ToolTip information
        /// </summary>
        /// <param name="control">Drawing area</param>
        /// <param name="toolTip">Text   to be shown in ToolTip</param>
        /// <param name="location">Location where ToolTip   should be shown</param>
        public ToolTipData(Control control, string toolTip, Point location)
        {
            // Arguments are stored without validation. Point is a struct, so the location is
            // copied.
            this.control = control;
            this.toolTip = toolTip;
            this.location = location;
        }
    }
}
