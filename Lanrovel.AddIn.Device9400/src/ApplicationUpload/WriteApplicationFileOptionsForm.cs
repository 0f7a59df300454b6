/*
 * A fixed-size dialog in which the user chooses which parameter groups to leave out of the file
 * and enters a loader password. Its OK and Cancel buttons set DialogResult. Call Initialize with
 * the upload transfers before showing it, so the safety box reflects them, then read CreateOptions
 * after OK. The form keeps no other state.
 */
namespace Lanrovel.AddIn.Device9400.ApplicationUpload
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>Asks what a device application file written from 9400 uploads leaves out, and its loader password.</summary>
    public class WriteApplicationFileOptionsForm : Form
    {
        private readonly CheckBox excludeCommunication = new CheckBox { Text = "Exclude communication parameters", AutoSize = true, Name = "checkBoxExcludeCommunication" };
        private readonly CheckBox excludeMotor = new CheckBox { Text = "Exclude motor parameters", AutoSize = true, Name = "checkBoxExcludeMotor" };
        private readonly CheckBox excludeSafety = new CheckBox { Text = "Exclude safety parameters", AutoSize = true, Name = "checkBoxExcludeSafety" };
        private readonly TextBox loaderPassword = new TextBox { UseSystemPasswordChar = true, Width = 200, Name = "textBoxLoaderPassword" };

        public WriteApplicationFileOptionsForm()
        {
            Text = "Write device application file";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "buttonOk" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "buttonCancel" };
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill, WrapContents = false };
            // The controls flow top to bottom in this order, so the password label sits directly
            // above its box and the buttons come last.
            layout.Controls.AddRange(new Control[] { excludeCommunication, excludeMotor, excludeSafety, new Label { Text = "Loader password", AutoSize = true }, loaderPassword, ok, cancel });
            Controls.Add(layout);
            // Enter presses OK and Escape presses Cancel. Each closes a modal dialog with that
            // button's result.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The safety option is offered only where one of the devices has safety data.</summary>
        public void Initialize(IEnumerable<DeviceApplicationUploadTransfer> transfers)
        {
            // Any over an empty sequence is false, so with no transfers the box is disabled. A
            // disabled box keeps its Checked value, which CreateOptions still reads.
            excludeSafety.Enabled = transfers.Any(transfer => transfer.HasSafetyData);
        }

        public WriteDeviceApplicationFileOptions CreateOptions()
        {
            // Builds a new options object from the controls' current state on every call. The
            // password is taken exactly as typed, and is an empty string when nothing was entered.
            return new WriteDeviceApplicationFileOptions
            {
                ExcludeCommunicationParameters = excludeCommunication.Checked,
                ExcludeMotorParameters = excludeMotor.Checked,
                ExcludeSafeParameters = excludeSafety.Checked,
                LoaderPassword = loaderPassword.Text
            };
        }
    }
}
