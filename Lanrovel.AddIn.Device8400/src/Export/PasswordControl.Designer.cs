namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    using System.Windows.Forms;

    partial class PasswordControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxPasswordConfirmation;
        private Label labelPasswordConfirmation;
        private TextBox textBoxPassword;
        private Label labelPassword;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordControl));
            this.textBoxPasswordConfirmation = new System.Windows.Forms.TextBox();
            this.labelPasswordConfirmation = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxPasswordConfirmation
            // 
            resources.ApplyResources(this.textBoxPasswordConfirmation, "textBoxPasswordConfirmation");
            this.textBoxPasswordConfirmation.Name = "textBoxPasswordConfirmation";
            this.textBoxPasswordConfirmation.UseSystemPasswordChar = true;
            this.textBoxPasswordConfirmation.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxPasswordConfirmation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // labelPasswordConfirmation
            // 
            resources.ApplyResources(this.labelPasswordConfirmation, "labelPasswordConfirmation");
            this.labelPasswordConfirmation.Name = "labelPasswordConfirmation";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // PasswordControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.textBoxPasswordConfirmation);
            this.Controls.Add(this.labelPasswordConfirmation);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Name = "PasswordControl";
            this.Load += new System.EventHandler(this.PasswordControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
