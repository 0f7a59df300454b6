/*
 * Builds a fixed warning dialog with a warning picture, a message label and Yes and No buttons.
 * Their texts, sizes and positions come from the form's resources through
 * ComponentResourceManager. The caller tells the answers apart by the DialogResult each button
 * returns. No is both the accept and the cancel button, so the default answer for Enter and Escape
 * is No.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Warns that the device does not support the control mode the chosen motor needs: Yes keeps the motor, No
    /// chooses again.
    /// </summary>
    internal class WarningUnsupportedMotorForm : Form
    {
        public WarningUnsupportedMotorForm()
        {
            var resources = new ComponentResourceManager(typeof(WarningUnsupportedMotorForm));
            var pictureBoxWarning = new PictureBox { Name = "pictureBoxWarning", Image = Resource.message_warning_40x40, SizeMode = PictureBoxSizeMode.Zoom };
            var labelMessage = new Label { Name = "labelMessage" };
            var buttonYes = new Button { Name = "buttonYes", DialogResult = DialogResult.Yes };
            var buttonNo = new Button { Name = "buttonNo", DialogResult = DialogResult.No };
            // Layout is held until ResumeLayout(false) at the end, so applying resource sizes and
            // positions does not lay the form out once per control.
            this.SuspendLayout();
            resources.ApplyResources(pictureBoxWarning, "pictureBoxWarning");
            resources.ApplyResources(labelMessage, "labelMessage");
            resources.ApplyResources(buttonYes, "buttonYes");
            resources.ApplyResources(buttonNo, "buttonNo");
            resources.ApplyResources(this, "$this");
            this.Name = "WarningUnsupportedMotorForm";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.AcceptButton = buttonNo;
            this.CancelButton = buttonNo;
            this.Controls.AddRange(new Control[] { pictureBoxWarning, labelMessage, buttonYes, buttonNo });
            this.ResumeLayout(false);
        }
    }
}
