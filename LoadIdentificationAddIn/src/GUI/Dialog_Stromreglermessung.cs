/*
 * Shows a fixed-size dialog with a drop-down of ten measurements and OK and Cancel buttons. When
 * it closes, it writes the chosen zero-based slot into rueck.auswahl, or -1 if it was cancelled.
 */
namespace LoadIdentificationAddIn.GUI
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Asks which recorded measurement a fit is to use; rueck.auswahl is its slot (0 to 9), -1 when
    /// none was chosen.
    /// </summary>
    public class Dialog_Stromreglermessung : Form
    {
        public class rueckgabewert
        {
            public int auswahl = -1;
        }

        public rueckgabewert rueck;

        private readonly ComboBox measurements = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Size = new Size(200, 21) };

        public Dialog_Stromreglermessung()
        {
            Text = "Measurement";
            ClientSize = new Size(305, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The entries are labelled 1 to 10, but SelectedIndex counts from 0, so picking
            // "Measurement 3" yields 2.
            measurements.Items.AddRange(Enumerable.Range(1, 10).Select(n => (object)("Measurement " + n)).ToArray());
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(137, 45) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(218, 45) };
            Controls.AddRange(new Control[] { measurements, ok, cancel });
            // AcceptButton and CancelButton let Enter and Escape close the dialog with OK or
            // Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            // rueck starts out null, so the caller must assign it before the dialog closes. An OK
            // with nothing picked gives SelectedIndex -1, the same value as Cancel.
            FormClosed += (sender, e) => rueck.auswahl = DialogResult == DialogResult.OK ? measurements.SelectedIndex : -1;
        }
    }
}
