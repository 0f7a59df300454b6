/*
 * A dialog asking for an existing password, which enables OK only when the typed text matches. One
 * constructor takes a byte hash and compares against it by hashing each entry with
 * CalculateSafetyPassword. The other takes plain text and compares the entry directly. The
 * password name is formatted into the prompt label using the regional settings culture.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    using Engineering;
    using Services.Safety;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public partial class PasswordForm : Form
    {
        private readonly byte[] passwordHash;
        private readonly string password;
        private readonly ISafetyManager safetyManager;

        public PasswordForm(string passwordName, byte[] password)
        {
            this.passwordHash = password;
            this.safetyManager = SystemManager.GetService<ISafetyManager>();

            this.InitializeComponent();
            this.labelEnterPassword.Text = string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings, this.labelEnterPassword.Text, passwordName);
        }

        public PasswordForm(string passwordName, string password)
        {
            this.password = password;
            this.safetyManager = SystemManager.GetService<ISafetyManager>();

            this.InitializeComponent();
            this.labelEnterPassword.Text = string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings, this.labelEnterPassword.Text, passwordName);
        }

        private void checkBoxShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxPassword.UseSystemPasswordChar = !this.checkBoxShowPassword.Checked;
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // A null hash selects the plain-text comparison; with a null plain password too,
            // Equals returns false and OK stays disabled.
            if (this.passwordHash != null)
            {
                var enteredPasswordHash = this.safetyManager.CalculateSafetyPassword(this.textBoxPassword.Text);
                this.buttonOk.Enabled = enteredPasswordHash.SequenceEqual(this.passwordHash);
            }
            else
            {
                this.buttonOk.Enabled = this.textBoxPassword.Text.Equals(this.password);
            }
        }
    }
}
