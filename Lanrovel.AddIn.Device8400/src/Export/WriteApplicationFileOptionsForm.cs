/*
 * Options dialog for writing device application files: a device password, a loader password that
 * is shown only when some transfer carries safety data, and a choice between all parameters or no
 * safety parameters. Initialize must run with the transfers before the form is shown, and
 * CreateOptions reads the choices back afterwards.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    using AddIn.Device8400.FunctionExtensions.Transfers;
    using Gui.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class WriteApplicationFileOptionsForm : Form
    {
        private readonly System.Windows.Forms.Button buttonOk;
        private bool isSafetyEnabled;

        public WriteApplicationFileOptionsForm()
        {
            this.InitializeComponent();

            // The OK button comes from the shared dialog layout helper rather than the designer,
            // so it is kept here for enabling and disabling.
            this.buttonOk = FormLayout.InitializeOkCancelDialog(this);

            // Places label5 six pixels to the right of label6.
            this.label5.Left = this.label6.Right + 6;
        }

        public void Initialize(IEnumerable<DeviceApplicationUploadTransfer> transfers)
        {
            // The note panel appears only for more than one transfer; with safety data present, OK
            // stays disabled until a matching loader password is entered.
            this.panelNote.Visible = transfers.Count() > 1;
            this.panelSafety.Visible = this.isSafetyEnabled = transfers.Any(t => t.SafetyData != null);

            this.buttonOk.Enabled = !this.isSafetyEnabled;
        }

        /// <summary>
        /// Passwords are returned as plain text; a mismatched pair of boxes yields null.
        /// </summary>
        public WriteDeviceApplicationFileOptions CreateOptions()
        {
            return new WriteDeviceApplicationFileOptions
            {
                DevicePassword = this.passwordControlDevice.Password,
                LoaderPassword = this.passwordControlLoader.Password,
                UserParameterSelection = this.rbAll.Checked
                    ? WriteDeviceApplicationFileOptions.ParameterSelection.AllParameters
                    : WriteDeviceApplicationFileOptions.ParameterSelection.NoSafeParameters
            };
        }

        private void checkBoxShowPasswords_CheckedChanged(object sender, EventArgs e)
        {
            this.passwordControlDevice.ShowPassword = this.checkBoxShowPasswords.Checked;
            this.passwordControlLoader.ShowPassword = this.checkBoxShowPasswords.Checked;
        }

        /// <summary>
        /// Only the loader control raises this handler; a null (mismatched) or empty loader
        /// password disables OK.
        /// </summary>
        private void passwordControl_PasswordChanged(object sender, EventArgs e)
        {
            this.buttonOk.Enabled = !string.IsNullOrEmpty(this.passwordControlLoader.Password);
        }
    }
}
