using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Does the rendering for the border of the toolstrip
    /// </summary>
    public class JalreRiotripSystemRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// Setting Border of the toolstrip
        /// </summary>
        /// <param name="e">toolstrip render args</param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
