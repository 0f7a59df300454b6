namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    public partial class ExportDataForm
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxDevicePassword;
        private System.Windows.Forms.CheckBox checkBoxDevicePassword;
        private System.Windows.Forms.GroupBox groupBoxSafety;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxEditPassword;
        private System.Windows.Forms.CheckBox checkBoxShowPasswords;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private PasswordControl passwordControlDevice;
        private PasswordControl passwordControlEdit;
        private PasswordControl passwordControlDownload;
        private PasswordControl passwordControlLoader;
        private System.Windows.Forms.ToolTip toolTips;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDataForm));
            this.groupBoxDevicePassword = new System.Windows.Forms.GroupBox();
            this.passwordControlDevice = new PasswordControl();
            this.checkBoxDevicePassword = new System.Windows.Forms.CheckBox();
            this.groupBoxSafety = new System.Windows.Forms.GroupBox();
            this.passwordControlEdit = new PasswordControl();
            this.passwordControlDownload = new PasswordControl();
            this.passwordControlLoader = new PasswordControl();
            this.checkBoxEditPassword = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxShowPasswords = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDevicePassword.SuspendLayout();
            this.groupBoxSafety.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDevicePassword
            // 
            this.groupBoxDevicePassword.Controls.Add(this.passwordControlDevice);
            this.groupBoxDevicePassword.Controls.Add(this.checkBoxDevicePassword);
            resources.ApplyResources(this.groupBoxDevicePassword, "groupBoxDevicePassword");
            this.groupBoxDevicePassword.Name = "groupBoxDevicePassword";
            this.groupBoxDevicePassword.TabStop = false;
            // 
            // passwordControlDevice
            // 
            resources.ApplyResources(this.passwordControlDevice, "passwordControlDevice");
            this.passwordControlDevice.Name = "passwordControlDevice";
            this.passwordControlDevice.Password = "";
            this.passwordControlDevice.ShowPassword = false;
            this.passwordControlDevice.HasInitialPasswordChanged += new System.EventHandler(this.passwordControl_HasInitialPasswordChanged);
            this.passwordControlDevice.PasswordChanged += new System.EventHandler(this.passwordControl_PasswordChanged);
            // 
            // checkBoxDevicePassword
            // 
            resources.ApplyResources(this.checkBoxDevicePassword, "checkBoxDevicePassword");
            this.checkBoxDevicePassword.Name = "checkBoxDevicePassword";
            this.checkBoxDevicePassword.UseVisualStyleBackColor = true;
            this.checkBoxDevicePassword.CheckedChanged += new System.EventHandler(this.checkBoxDevicePassword_CheckedChanged);
            // 
            // groupBoxSafety
            // 
            this.groupBoxSafety.Controls.Add(this.passwordControlEdit);
            this.groupBoxSafety.Controls.Add(this.passwordControlDownload);
            this.groupBoxSafety.Controls.Add(this.passwordControlLoader);
            this.groupBoxSafety.Controls.Add(this.checkBoxEditPassword);
            this.groupBoxSafety.Controls.Add(this.label5);
            this.groupBoxSafety.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxSafety, "groupBoxSafety");
            this.groupBoxSafety.Name = "groupBoxSafety";
            this.groupBoxSafety.TabStop = false;
            // 
            // passwordControlEdit
            // 
            resources.ApplyResources(this.passwordControlEdit, "passwordControlEdit");
            this.passwordControlEdit.Name = "passwordControlEdit";
            this.passwordControlEdit.Password = null;
            this.passwordControlEdit.ShowPassword = false;
            this.passwordControlEdit.PasswordChanged += new System.EventHandler(this.passwordControl_PasswordChanged);
            // 
            // passwordControlDownload
            // 
            resources.ApplyResources(this.passwordControlDownload, "passwordControlDownload");
            this.passwordControlDownload.Name = "passwordControlDownload";
            this.passwordControlDownload.Password = "";
            this.passwordControlDownload.ShowPassword = false;
            this.passwordControlDownload.HasInitialPasswordChanged += new System.EventHandler(this.passwordControl_HasInitialPasswordChanged);
            this.passwordControlDownload.PasswordChanged += new System.EventHandler(this.passwordControl_PasswordChanged);
            // 
            // passwordControlLoader
            // 
            resources.ApplyResources(this.passwordControlLoader, "passwordControlLoader");
            this.passwordControlLoader.Name = "passwordControlLoader";
            this.passwordControlLoader.Password = "";
            this.passwordControlLoader.ShowPassword = false;
            this.passwordControlLoader.HasInitialPasswordChanged += new System.EventHandler(this.passwordControl_HasInitialPasswordChanged);
            this.passwordControlLoader.PasswordChanged += new System.EventHandler(this.passwordControl_PasswordChanged);
            // 
            // checkBoxEditPassword
            // 
            resources.ApplyResources(this.checkBoxEditPassword, "checkBoxEditPassword");
            this.checkBoxEditPassword.Name = "checkBoxEditPassword";
            this.checkBoxEditPassword.UseVisualStyleBackColor = true;
            this.checkBoxEditPassword.CheckedChanged += new System.EventHandler(this.checkBoxEditPassword_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // checkBoxShowPasswords
            // 
            resources.ApplyResources(this.checkBoxShowPasswords, "checkBoxShowPasswords");
            this.checkBoxShowPasswords.Name = "checkBoxShowPasswords";
            this.checkBoxShowPasswords.ThreeState = true;
            this.checkBoxShowPasswords.UseVisualStyleBackColor = true;
            this.checkBoxShowPasswords.CheckStateChanged += new System.EventHandler(this.checkBoxShowPasswords_CheckStateChanged);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // toolTips
            // 
            this.toolTips.ShowAlways = true;
            // 
            // ExportDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.checkBoxShowPasswords);
            this.Controls.Add(this.groupBoxSafety);
            this.Controls.Add(this.groupBoxDevicePassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportDataForm";
            this.Load += new System.EventHandler(this.ExportDataForm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ExportDataForm_MouseMove);
            this.groupBoxDevicePassword.ResumeLayout(false);
            this.groupBoxSafety.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
