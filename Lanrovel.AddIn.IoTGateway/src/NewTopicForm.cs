/*
 * Shows a fixed dialog, centred on its parent, with one text box and OK and Cancel buttons; OK
 * stays disabled until the box holds something other than whitespace. TopicName can prefill the
 * box and reads back the trimmed text.
 */
using System.Windows.Forms;

namespace Lanrovel.AddIn.IoTGateway
{
    /// <summary>
    /// Asks for a topic's name (to add a topic or rename one). Written for the build: missing from the
    /// part.
    /// </summary>
    public class NewTopicForm : Form
    {
        private readonly TextBox name = new TextBox { Dock = DockStyle.Top };

        public NewTopicForm(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(300, 60);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(name);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            // A name made only of spaces, such as "   ", trims to length 0 and keeps OK disabled.
            name.TextChanged += (sender, e) => ok.Enabled = name.Text.Trim().Length > 0;
            // TextChanged has not fired yet, so OK starts disabled; setting TopicName to a
            // non-blank value later fires the handler and enables OK.
            ok.Enabled = false;
        }

        public string TopicName
        {
            // "  Pump 1 " comes back as "Pump 1"; the inner spaces stay.
            get { return name.Text.Trim(); }
            set { name.Text = value; }
        }
    }
}
