/*
 * Collects the passwords needed to export a parameter set: an optional device password and, only
 * when the device has a safety module, loader, download and optional edit passwords. The
 * constructor builds the controls and then seeds them from the stored passwords, decoding
 * byte-array passwords as ASCII. The OK button is re-validated on load and on every password
 * change. A three-state show-passwords box drives the visibility of all four password controls,
 * and the form's MouseMove handler shows the OK button's tooltip while that button is disabled.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using Lanrovel.AddIn.Device8400.Properties;
    using Lanrovel.Model.LflManagement;

    /// <summary>Form for handling user input for the export dialog</summary>
    public partial class ExportDataForm : Form
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor; decides whether the safety group is usable and whether the
        /// loader, download and edit rules in UpdateOkButton apply.
        /// </summary>
        private readonly bool hasSafety;

        /// <summary>
        /// Re-entrancy guard: assigning CheckState inside a handler raises CheckStateChanged again,
        /// and this flag makes that nested call do nothing.
        /// </summary>
        private bool checkStateChanging;

        /// <summary>
        /// Keeps the tooltip from being re-shown on every mouse move while the pointer stays over a
        /// disabled button; reset when it leaves.
        /// </summary>
        private bool isShown;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDataForm" /> class
        /// </summary>
        /// <param name="passwords">Stored passwords of an saved parameter set</param>
        /// <param name="downloadPassword">Existent data package download password</param>
        /// <param name="hasSafety">Flag representing device has safety module or not</param>
        public ExportDataForm(ILoaderPasswords passwords, byte[] downloadPassword, bool hasSafety)
        {
            // Assigned before Initialize runs, because Initialize reads it to decide which
            // passwords to seed.
            this.hasSafety = hasSafety;

            this.InitializeComponent();

            Lanrovel.Gui.Common.FormLayout.InitializeCommonWindow(this);

            // Runs after InitializeComponent so the controls exist; checking a box here raises its
            // CheckedChanged handler, which enables the matching password control.
            this.Initialize(passwords, downloadPassword);
        }

        /// <summary>
        /// Gets a value indicating whether a parameter set password is used or not.
        /// </summary>
        public bool HasDevicePassword
        {
            get
            {
                return this.checkBoxDevicePassword.Checked;
            }
        }

        /// <summary>
        /// Gets the devicePassword for the parameter set.
        /// </summary>
        public string DevicePassword
        {
            get
            {
                return this.passwordControlDevice.Password;
            }
        }

        /// <summary>
        /// Gets the loaderPassword for the parameter set.
        /// </summary>
        public string LoaderPassword
        {
            get
            {
                return this.passwordControlLoader.Password;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the loader password has an initial value.
        /// </summary>
        public bool HasLoaderPasswordInitialValue
        {
            get
            {
                return this.passwordControlLoader.HasInitialPassword;
            }
        }

        /// <summary>
        /// Gets the downloadPassword for the parameter set.
        /// </summary>
        public string DownloadPassword
        {
            get
            {
                return this.passwordControlDownload.Password;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the download password has an initial value.
        /// </summary>
        public bool HasDownloadPasswordInitialValue
        {
            get
            {
                return this.passwordControlDownload.HasInitialPassword;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a configuration edit password is used or not.
        /// </summary>
        public bool HasEditPassword
        {
            get
            {
                return this.checkBoxEditPassword.Checked;
            }
        }

        /// <summary>
        /// Gets the editPassword for the configuration.
        /// </summary>
        public string EditPassword
        {
            get
            {
                return this.passwordControlEdit.Password;
            }
        }

        /// <summary>Event on loading the this instance</summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event arguments</param>
        private void ExportDataForm_Load(object sender, EventArgs e)
        {
            // Validates once with the seeded passwords, so an incomplete stored set starts with OK
            // disabled.
            this.UpdateOkButton();
        }

        /// <summary>
        /// WinForms cycles a three-state box Unchecked, Checked, Indeterminate. With an initial
        /// password present, a click from Unchecked lands on Checked and is rewritten to
        /// Indeterminate, and the next click goes on to Unchecked. Without one, Indeterminate is
        /// turned into Unchecked, so the box only toggles between two states. Passwords are shown
        /// for Checked and for Indeterminate.
        /// </summary>
        private void checkBoxShowPasswords_CheckStateChanged(object sender, EventArgs e)
        {
            if (!this.checkStateChanging)
            {
                try
                {
                    this.checkStateChanging = true;

                    if (this.HasInitialPassword)
                    {
                        if (this.checkBoxShowPasswords.CheckState == CheckState.Checked)
                        {
                            this.checkBoxShowPasswords.CheckState = CheckState.Indeterminate;
                        }
                        else if (this.checkBoxShowPasswords.CheckState == CheckState.Indeterminate)
                        {
                            this.checkBoxShowPasswords.CheckState = CheckState.Unchecked;
                        }
                    }
                    else if (this.checkBoxShowPasswords.CheckState == CheckState.Indeterminate)
                    {
                        this.checkBoxShowPasswords.CheckState = CheckState.Unchecked;
                    }

                    // All four controls follow the same state, including the edit password even
                    // though HasInitialPassword ignores it.
                    this.passwordControlDevice.ShowPassword = this.checkBoxShowPasswords.CheckState != CheckState.Unchecked;
                    this.passwordControlLoader.ShowPassword = this.checkBoxShowPasswords.CheckState != CheckState.Unchecked;
                    this.passwordControlDownload.ShowPassword = this.checkBoxShowPasswords.CheckState != CheckState.Unchecked;
                    this.passwordControlEdit.ShowPassword = this.checkBoxShowPasswords.CheckState != CheckState.Unchecked;
                }
                finally
                {
                    this.checkStateChanging = false;
                }
            }
        }

        /// <summary>
        /// When the last initial password goes away while the box is Indeterminate, it is moved to
        /// Checked. The guard stops the handler from running, so the controls keep showing their
        /// passwords.
        /// </summary>
        private void passwordControl_HasInitialPasswordChanged(object sender, EventArgs e)
        {
            if (!this.HasInitialPassword
                 && this.checkBoxShowPasswords.CheckState == CheckState.Indeterminate)
            {
                this.checkStateChanging = true;
                this.checkBoxShowPasswords.CheckState = CheckState.Checked;
                this.checkStateChanging = false;
            }
        }

        /// <summary>
        /// True if any of the device, download or loader controls holds an initial password; the
        /// edit password is not included.
        /// </summary>
        private bool HasInitialPassword
        {
            get
            {
                return this.passwordControlDevice.HasInitialPassword
                       || this.passwordControlDownload.HasInitialPassword
                       || this.passwordControlLoader.HasInitialPassword;
            }
        }

        private void checkBoxDevicePassword_CheckedChanged(object sender, EventArgs e)
        {
            this.passwordControlDevice.Enabled = this.checkBoxDevicePassword.Checked;
        }

        private void checkBoxEditPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.passwordControlEdit.Enabled = this.checkBoxEditPassword.Checked;
        }

        private void passwordControl_PasswordChanged(object sender, EventArgs e)
        {
            this.UpdateOkButton();
        }

        private void UpdateOkButton()
        {
            // A checked device password only requires a non-null value, so even an empty string
            // passes this test.
            bool enabled = !this.checkBoxDevicePassword.Checked || this.passwordControlDevice.Password != null;
            if (this.hasSafety)
            {
                // Loader and download checks are skipped entirely without a safety module.
                if (string.IsNullOrEmpty(this.passwordControlLoader.Password))
                {
                    enabled = false;
                    this.toolTips.SetToolTip(this.buttonOk, Resources.EnterLoaderPassword);
                }

                // Download password needs at least 6 characters, so "abcde" disables OK. When both
                // this and the loader check fail, this tooltip is set last and wins.
                if (string.IsNullOrEmpty(this.passwordControlDownload.Password)
                    || this.passwordControlDownload.Password.Length < 6)
                {
                    enabled = false;
                    this.toolTips.SetToolTip(this.buttonOk, Resources.EnterDownloadPassword);
                }

                // Blocks OK for a checked edit password that is still null, but sets no tooltip
                // text of its own.
                if (this.checkBoxEditPassword.Checked && this.passwordControlEdit.Password == null)
                {
                    enabled = false;
                }
            }

            this.buttonOk.Enabled = enabled;

            // The tooltip is cleared only when every rule passes; otherwise the last message set
            // above stays.
            if (enabled)
            {
                this.toolTips.SetToolTip(this.buttonOk, null);
            }
        }

        private void Initialize(ILoaderPasswords passwords, byte[] downloadPassword)
        {
            // A stored device password both seeds the control and ticks its box, so the export
            // keeps the password unless the user unticks it.
            if (passwords.DevicePassword != null)
            {
                this.passwordControlDevice.InitialPassword = passwords.DevicePassword;
                this.checkBoxDevicePassword.Checked = true;
            }

            if (this.hasSafety)
            {
                if (passwords.SafetyLoaderPassword != null)
                {
                    // Loader and download passwords come in as bytes and are decoded as ASCII
                    // text; device and edit passwords are already strings.
                    var password = Encoding.ASCII.GetString(passwords.SafetyLoaderPassword);
                    this.passwordControlLoader.InitialPassword = password;
                }

                if (downloadPassword != null)
                {
                    var password = Encoding.ASCII.GetString(downloadPassword);
                    this.passwordControlDownload.InitialPassword = password;
                }

                if (passwords.SafetyEditPassword != null)
                {
                    this.passwordControlEdit.InitialPassword = passwords.SafetyEditPassword;
                    this.checkBoxEditPassword.Checked = true;
                }
            }
            else
            {
                // Without a safety module the safety group is disabled and none of its passwords
                // are seeded.
                this.groupBoxSafety.Enabled = false;
            }
        }

        /// <summary>Event that is raised when the mouse is moving.</summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The mouse event arguments</param>
        private void ExportDataForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Only moves over the form's own surface count. A disabled child raises no mouse
            // events of its own, so the form sees the pointer pass over it.
            if (sender != this)
            {
                return;
            }

            // GetChildAtPoint returns the direct child under the pointer; only a visible but
            // disabled Button gets the tooltip.
            var child = this.GetChildAtPoint(e.Location) as Button;
            if ((child != null) && !child.Enabled && child.Visible)
            {
                if (!this.isShown)
                {
                    // Shows the text that UpdateOkButton stored for the button, 18 pixels below
                    // the pointer.
                    this.toolTips.Show(this.toolTips.GetToolTip(child), this, e.Location.X,
                        e.Location.Y + 18);
                    this.isShown = true;
                }
            }
            else
            {
                // Any move away from a disabled button hides the tip and allows it to be shown
                // again next time.
                this.toolTips.Hide(this);

                this.isShown = false;
            }
        }
    }
}
