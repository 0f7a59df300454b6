namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    partial class ResetOptionsControli900Offline
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetOptionsControli900Offline));
            this.checkBoxResetParameterSet = new System.Windows.Forms.CheckBox();
            this.radioButtonLoadDefaultSettings = new System.Windows.Forms.RadioButton();
            this.radioButtonApplicationLoadDefaultSettings = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // checkBoxResetParameterSet
            // 
            resources.ApplyResources(this.checkBoxResetParameterSet, "checkBoxResetParameterSet");
            this.checkBoxResetParameterSet.Checked = true;
            this.checkBoxResetParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxResetParameterSet.Name = "checkBoxResetParameterSet";
            this.checkBoxResetParameterSet.UseVisualStyleBackColor = true;
            this.checkBoxResetParameterSet.CheckedChanged += new System.EventHandler(this.checkBoxDefaultSettings_CheckedChanged);
            // 
            // radioButtonLoadDefaultSettings
            // 
            resources.ApplyResources(this.radioButtonLoadDefaultSettings, "radioButtonLoadDefaultSettings");
            this.radioButtonLoadDefaultSettings.Checked = true;
            this.radioButtonLoadDefaultSettings.Name = "radioButtonLoadDefaultSettings";
            this.radioButtonLoadDefaultSettings.TabStop = true;
            this.radioButtonLoadDefaultSettings.UseVisualStyleBackColor = true;
            // 
            // radioButtonApplicationLoadDefaultSettings
            // 
            resources.ApplyResources(this.radioButtonApplicationLoadDefaultSettings, "radioButtonApplicationLoadDefaultSettings");
            this.radioButtonApplicationLoadDefaultSettings.Name = "radioButtonApplicationLoadDefaultSettings";
            this.radioButtonApplicationLoadDefaultSettings.UseVisualStyleBackColor = true;
            // 
            // ResetOptionsControli900Offline
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.radioButtonApplicationLoadDefaultSettings);
            this.Controls.Add(this.radioButtonLoadDefaultSettings);
            this.Controls.Add(this.checkBoxResetParameterSet);
            this.Name = "ResetOptionsControli900Offline";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxResetParameterSet;
        private System.Windows.Forms.RadioButton radioButtonLoadDefaultSettings;
        private System.Windows.Forms.RadioButton radioButtonApplicationLoadDefaultSettings;
    }
}
