/*
 * Builds the rename dialog in code: a text box docked at the top holds the current name, and a
 * panel docked at the bottom holds OK and Cancel. The caller reads NewName after ShowDialog
 * returns OK, and Enter or Escape answer through AcceptButton and CancelButton.
 */
using System.Windows.Forms;
using Lanrovel.Gui.DeviceTree.Properties;

namespace Lanrovel.Gui.DeviceTree.Rename
{
    /// <summary>
    /// The rename dialog: the device's name to edit, OK and Cancel.
    /// </summary>
    internal class RenameForm : Form
    {
        private readonly TextBox name = new TextBox { Name = "name", Dock = DockStyle.Top };

        public RenameForm(string currentName)
        {
            Text = Resources.Rename;
            Width = 300;
            Height = 110;
            StartPosition = FormStartPosition.CenterParent;
            name.Text = currentName;
            var ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            // Right-to-left flow puts cancel, which is added first, at the right edge, with OK to
            // its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(name);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string NewName => name.Text;
    }
}
