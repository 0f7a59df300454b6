/*
 * Builds a fixed dialog with a warning picture, a message label and an OK button; the caller sets
 * the text through SetMessage, and shown with ShowDialog the form closes with DialogResult.OK.
 */
namespace Lanrovel.Gui.MotorAndEncoder
{
    using System.Drawing;
    using System.Windows.Forms;

    using Lanrovel.Gui.Common;

    /// <summary>
    /// Tells the user why the wizard cannot go on: a warning sign, the message and an OK button.
    /// </summary>
    internal class AbortMessageForm : Form
    {
        /// <summary>
        /// The label has a fixed size, so long messages wrap inside it and whatever does not fit is
        /// cut off.
        /// </summary>
        private readonly Label labelMessage = new Label { Location = new Point(44, 12), Size = new Size(330, 80) };

        internal AbortMessageForm()
        {
            this.Text = Application.ProductName;
            this.ClientSize = new Size(386, 136);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = this.ShowInTaskbar = false;
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(299, 101) };
            this.Controls.Add(new PictureBox { Image = CommonResources.ImageWarning, Location = new Point(12, 12), Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom });
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(buttonOk);
            // Enter presses OK as well, so the dialog closes from the keyboard.
            this.AcceptButton = buttonOk;
        }

        /// <summary>
        /// The label updates at once, whether the form is already shown or not.
        /// </summary>
        internal void SetMessage(string message)
        {
            this.labelMessage.Text = message;
        }
    }
}
