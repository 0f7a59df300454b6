namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Export
{
    partial class WriteApplicationFileOptionsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private PasswordControl passwordControlDevice;
        private System.Windows.Forms.Panel panelNote;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelSafety;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbNoSafeParameters;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.Label label2;
        private PasswordControl passwordControlLoader;
        private System.Windows.Forms.CheckBox checkBoxShowPasswords;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteApplicationFileOptionsForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelNote = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelSafety = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.rbNoSafeParameters = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxShowPasswords = new System.Windows.Forms.CheckBox();
            this.passwordControlLoader = new Export.PasswordControl();
            this.passwordControlDevice = new Export.PasswordControl();
            this.panelNote.SuspendLayout();
            this.panelSafety.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelNote
            // 
            resources.ApplyResources(this.panelNote, "panelNote");
            this.panelNote.Controls.Add(this.label5);
            this.panelNote.Controls.Add(this.label6);
            this.panelNote.Name = "panelNote";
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
            // panelSafety
            // 
            resources.ApplyResources(this.panelSafety, "panelSafety");
            this.panelSafety.Controls.Add(this.passwordControlLoader);
            this.panelSafety.Controls.Add(this.label2);
            this.panelSafety.Controls.Add(this.rbNoSafeParameters);
            this.panelSafety.Controls.Add(this.rbAll);
            this.panelSafety.Controls.Add(this.label3);
            this.panelSafety.Name = "panelSafety";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // rbNoSafeParameters
            // 
            resources.ApplyResources(this.rbNoSafeParameters, "rbNoSafeParameters");
            this.rbNoSafeParameters.Name = "rbNoSafeParameters";
            this.rbNoSafeParameters.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            resources.ApplyResources(this.rbAll, "rbAll");
            this.rbAll.Checked = true;
            this.rbAll.Name = "rbAll";
            this.rbAll.TabStop = true;
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // checkBoxShowPasswords
            // 
            resources.ApplyResources(this.checkBoxShowPasswords, "checkBoxShowPasswords");
            this.checkBoxShowPasswords.Name = "checkBoxShowPasswords";
            this.checkBoxShowPasswords.UseVisualStyleBackColor = true;
            this.checkBoxShowPasswords.CheckedChanged += new System.EventHandler(this.checkBoxShowPasswords_CheckedChanged);
            // 
            // passwordControlLoader
            // 
            resources.ApplyResources(this.passwordControlLoader, "passwordControlLoader");
            this.passwordControlLoader.Name = "passwordControlLoader";
            this.passwordControlLoader.Password = "";
            this.passwordControlLoader.ShowPassword = false;
            this.passwordControlLoader.PasswordChanged += new System.EventHandler(this.passwordControl_PasswordChanged);
            // 
            // passwordControlDevice
            // 
            resources.ApplyResources(this.passwordControlDevice, "passwordControlDevice");
            this.passwordControlDevice.Name = "passwordControlDevice";
            this.passwordControlDevice.Password = "";
            this.passwordControlDevice.ShowPassword = false;
            // 
            // WriteApplicationFileOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxShowPasswords);
            this.Controls.Add(this.panelSafety);
            this.Controls.Add(this.panelNote);
            this.Controls.Add(this.passwordControlDevice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Name = "WriteApplicationFileOptionsForm";
            this.panelNote.ResumeLayout(false);
            this.panelNote.PerformLayout();
            this.panelSafety.ResumeLayout(false);
            this.panelSafety.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
