using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.Common;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Asks which axis of a task-based device the parameter set is saved for: 1 (axis A) or 2 (axis B).
    /// </summary>
    internal class AxisSelectionForm : Form
    {
        private readonly RadioButton axisA = new RadioButton { Name = "axisA", Text = Resources.Axis + " A", Checked = true, Location = new Point(10, 40), AutoSize = true };
        private readonly RadioButton axisB = new RadioButton { Name = "axisB", Text = Resources.Axis + " B", Location = new Point(10, 65), AutoSize = true };

        public AxisSelectionForm()
        {
            Text = Resources.UploadFormTitle;
            ClientSize = new Size(300, 130);
            Controls.Add(new Label { Text = Resources.SelectAxis, Location = new Point(10, 10), AutoSize = true });
            Controls.Add(axisA);
            Controls.Add(axisB);
            FormLayout.InitializeOkCancelDialog(this);
        }

        public int Axis => axisB.Checked ? 2 : 1;
    }
}
