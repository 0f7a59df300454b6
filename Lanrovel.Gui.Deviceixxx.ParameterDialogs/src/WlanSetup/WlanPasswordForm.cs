/*
 * Asks for a password in a masked text box. OK stays disabled until the box holds at least one
 * character, and the caller reads Password only after OK. Layout and texts come from the form's
 * resources.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.WlanSetup
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the new WLAN password that the WLAN page writes to the device.
    /// </summary>
    public class WlanPasswordForm : Form
    {
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOk;
        private Button buttonCancel;

        public WlanPasswordForm()
        {
            this.InitializeComponent();
        }

        /// <summary>Gets the password entered.</summary>
        public string Password => this.textBoxPassword.Text;

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(WlanPasswordForm));
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += (sender, e) => this.buttonOk.Enabled = this.textBoxPassword.TextLength > 0;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Enabled = false;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WlanPasswordForm";
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
