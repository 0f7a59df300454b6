using System.Windows.Forms;

namespace Lanrovel.GuiToolbox
{
    /// <summary>
    /// A progress bar in a status strip that runs while a job of unknown length goes on, and is
    /// hidden once it is stopped.
    /// </summary>
    public class ToolStripLabelledProgressBar : ToolStripProgressBar
    {
        public void Start()
        {
            this.Style = ProgressBarStyle.Marquee;
            this.Visible = true;
        }

        public void Stop()
        {
            this.Style = ProgressBarStyle.Continuous;
            this.Visible = false;
        }
    }
}
