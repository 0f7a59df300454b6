namespace Lanrovel.GuiToolbox
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The heading of a group of controls on a parameter dialog.
    /// </summary>
    public class ParameterDialogLabel : Label
    {
        public ParameterDialogLabel()
        {
            this.AutoSize = true;
            this.Font = new Font(this.Font, FontStyle.Bold);
        }
    }
}
