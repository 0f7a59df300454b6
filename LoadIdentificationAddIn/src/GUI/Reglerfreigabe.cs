namespace LoadIdentificationAddIn.GUI
{
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Model.Device;
    using LoadIdentificationAddIn.Manager;

    /// <summary>
    /// Asked before an identification when the drive's "ready for run" bit (C443) is set: the
    /// controller is enabled by the identification, which the user confirms; Result tells whether
    /// the run may start.
    /// </summary>
    public class Reglerfreigabe : Form
    {
        public IDeviceDescription DeviceDescription;
        public IdentificationManager IdentManager;
        public int Rfr;

        public bool Result => DialogResult == DialogResult.OK;

        public Reglerfreigabe()
        {
            Text = "Controller enable";
            ClientSize = new Size(380, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var text = new Label { Text = "The identification enables the drive's controller and moves the motor. Start it?", Location = new Point(12, 12), Size = new Size(356, 50) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, 72) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(293, 72) };
            Controls.AddRange(new Control[] { text, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
