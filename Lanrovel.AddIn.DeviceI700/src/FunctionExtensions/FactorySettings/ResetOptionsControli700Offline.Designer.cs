namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions.FactorySettings
{
    partial class ResetOptionsControli700Offline
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetOptionsControli700Offline));
            this.checkBoxResetParameterSet = new System.Windows.Forms.CheckBox();
            this.radioButtonLoadFactorySettings = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // checkBoxResetParameterSet
            // 
            resources.ApplyResources(this.checkBoxResetParameterSet, "checkBoxResetParameterSet");
            this.checkBoxResetParameterSet.Name = "checkBoxResetParameterSet";
            this.checkBoxResetParameterSet.UseVisualStyleBackColor = true;
            this.checkBoxResetParameterSet.CheckedChanged += new System.EventHandler(this.checkBoxResetParameterSet_CheckedChanged);
            // 
            // radioButtonLoadFactorySettings
            // 
            resources.ApplyResources(this.radioButtonLoadFactorySettings, "radioButtonLoadFactorySettings");
            this.radioButtonLoadFactorySettings.Name = "radioButtonLoadFactorySettings";
            this.radioButtonLoadFactorySettings.TabStop = true;
            this.radioButtonLoadFactorySettings.UseVisualStyleBackColor = true;
            // 
            // ResetOptionsControli700Offline
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonLoadFactorySettings);
            this.Controls.Add(this.checkBoxResetParameterSet);
            this.Name = "ResetOptionsControli700Offline";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxResetParameterSet;
        private System.Windows.Forms.RadioButton radioButtonLoadFactorySettings;
    }
}
