/*
 * A password box and a confirmation box that report a Password only when both texts match, and
 * null otherwise. An InitialPassword set before load appears as asterisks, is reported as Password
 * and sets HasInitialPassword. The first key press in either box clears both boxes, clears that
 * flag and raises HasInitialPasswordChanged. ShowPassword unmasks the text, except while the
 * initial placeholder is shown.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    public partial class PasswordControl : UserControl
    {
        /// <summary>
        /// Starts empty rather than null, so an untouched control reports an empty password.
        /// </summary>
        private string password = string.Empty;
        /// <summary>
        /// Holds the requested ShowPassword state; UpdatePasswordFields overrides it while the
        /// initial placeholder is displayed.
        /// </summary>
        private bool showPasswordPending;

        public PasswordControl()
        {
            this.InitializeComponent();
        }

        [Localizable(true)]
        [Browsable(true)]
        [Description("Gets or sets the label of the password field")]
        [Category("Appearance")]
        public string LabelPassword { get => this.labelPassword.Text; set => this.labelPassword.Text = value; }

        [Localizable(true)]
        [Browsable(true)]
        [Description("Gets or sets the label of the password confirmation field")]
        [Category("Appearance")]
        public string LabelConfirmPassword { get => this.labelPasswordConfirmation.Text; set => this.labelPasswordConfirmation.Text = value; }

        [Localizable(true)]
        [Browsable(true)]
        [Description("Gets or sets the initial password.")]
        [Category("Appearance")]
        public string InitialPassword { get; set; }

        /// <summary>
        /// The setter raises PasswordChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public string Password
        {
            get => this.password;

            set
            {
                this.password = value;
                this.OnPasswordChanged();
            }
        }

        public bool ShowPassword { get => this.showPasswordPending; set { this.showPasswordPending = value; this.UpdatePasswordFields(); } }

        [Browsable(false)]
        public bool HasInitialPassword { get; private set; }

        public event EventHandler HasInitialPasswordChanged;

        public event EventHandler PasswordChanged;

        protected virtual void OnHasInitialPasswordChanged()
        {
            this.HasInitialPasswordChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPasswordChanged()
        {
            this.PasswordChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs for edits in either box: equal texts, including two empty boxes, give that text;
        /// different texts give null. For example, "abc" against "ab" yields null until the second
        /// box also reads "abc".
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxPassword.Text == this.textBoxPasswordConfirmation.Text)
            {
                this.Password = this.textBoxPassword.Text;
            }
            else
            {
                this.Password = null;
            }
        }

        [Localizable(false)]
        private void PasswordControl_Load(object sender, EventArgs e)
        {
            // Runs once at load, so InitialPassword must be set before the control is shown.
            if (!string.IsNullOrEmpty(this.InitialPassword))
            {
                this.textBoxPassword.Text = "******";
                this.textBoxPasswordConfirmation.Text = "******";
                // Assigned after the boxes are filled, because filling them fires
                // textBox_TextChanged, which would otherwise leave the placeholder text as
                // Password.
                this.Password = this.InitialPassword;
                this.HasInitialPassword = true;
            }
        }

        /// <summary>
        /// Any key while the placeholder is shown wipes both boxes. The text-change handler then
        /// sets Password to an empty string, and HasInitialPassword is cleared before the event is
        /// raised, so handlers see the new state.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.HasInitialPassword)
            {
                this.textBoxPassword.Text = string.Empty;
                this.textBoxPasswordConfirmation.Text = string.Empty;
                this.HasInitialPassword = false;
                this.OnHasInitialPasswordChanged();

                // Masking is reapplied from a new thread; UpdatePasswordFields moves itself back
                // onto the UI thread through Invoke.
                Thread updatePasswordFieldsThread = new Thread(this.UpdatePasswordFields);
                updatePasswordFieldsThread.Start();
            }
        }

        /// <summary>
        /// Masks both boxes unless ShowPassword is on and no initial placeholder is shown; when
        /// called off the UI thread it re-runs itself there through Invoke and returns.
        /// </summary>
        private void UpdatePasswordFields()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdatePasswordFields));
                return;
            }

            var showPassword = ShowPassword;
            if (this.HasInitialPassword)
            {
                showPassword = false;
            }

            this.textBoxPassword.UseSystemPasswordChar = !showPassword;
            this.textBoxPasswordConfirmation.UseSystemPasswordChar = !showPassword;
        }
    }
}
