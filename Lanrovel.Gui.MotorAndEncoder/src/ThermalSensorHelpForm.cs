/*
 * Builds a small help window entirely in code: an info-coloured explanation label and an OK
 * button, centred on its parent.
 */
namespace Lanrovel.Gui.MotorAndEncoder
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Explains the thermal sensor choice of the wizard's thermal sensor step.
    /// </summary>
    internal class ThermalSensorHelpForm : Form
    {
        internal ThermalSensorHelpForm()
        {
            this.Text = "Thermal sensor";
            this.BackColor = SystemColors.Info;
            this.ClientSize = new Size(386, 136);
            // A fixed tool window cannot be resized, so the hard-coded label and button positions
            // keep matching the client size.
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            // With DialogResult.OK, a click closes a modally shown form with that result, without
            // a click handler.
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(299, 101), BackColor = SystemColors.Control };
            this.Controls.Add(new Label
                                  {
                                      Location = new Point(12, 12),
                                      Size = new Size(362, 80),
                                      Text = "Select the thermal sensor that is built into the motor. The inverter evaluates the sensor with the characteristic that belongs to it; "
                                             + "where the inverter has no predefined characteristic for the sensor, the wizard sets an approximated one."
                                  });
            this.Controls.Add(buttonOk);
            // AcceptButton lets Enter trigger OK as well, so the window also closes from the
            // keyboard.
            this.AcceptButton = buttonOk;
        }
    }
}
