namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    partial class ResetOptionsControli900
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetOptionsControli900));
            this.checkBoxDeleteLogbook = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveParameterSet = new System.Windows.Forms.CheckBox();
            this.checkBoxResetParameterSet = new System.Windows.Forms.CheckBox();
            this.radioButtonLoadDefaultSettings = new System.Windows.Forms.RadioButton();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.radioButtonApplicationLoadDefaultSettings = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            //
            // checkBoxDeleteLogbook
            //
            resources.ApplyResources(this.checkBoxDeleteLogbook, "checkBoxDeleteLogbook");
            this.checkBoxDeleteLogbook.Name = "checkBoxDeleteLogbook";
            this.checkBoxDeleteLogbook.UseVisualStyleBackColor = true;
            this.checkBoxDeleteLogbook.CheckedChanged += new System.EventHandler(this.checkBoxDeleteLogbook_CheckedChanged);
            //
            // checkBoxSaveParameterSet
            //
            resources.ApplyResources(this.checkBoxSaveParameterSet, "checkBoxSaveParameterSet");
            this.checkBoxSaveParameterSet.Checked = true;
            this.checkBoxSaveParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveParameterSet.Name = "checkBoxSaveParameterSet";
            this.checkBoxSaveParameterSet.UseVisualStyleBackColor = true;
            this.checkBoxSaveParameterSet.CheckedChanged += new System.EventHandler(this.checkBoxSaveParameterSet_CheckedChanged);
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
            // checkBoxEnable
            //
            resources.ApplyResources(this.checkBoxEnable, "checkBoxEnable");
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // radioButtonApplicationLoadDefaultSettings
            // 
            resources.ApplyResources(this.radioButtonApplicationLoadDefaultSettings, "radioButtonApplicationLoadDefaultSettings");
            this.radioButtonApplicationLoadDefaultSettings.Name = "radioButtonApplicationLoadDefaultSettings";
            this.radioButtonApplicationLoadDefaultSettings.UseVisualStyleBackColor = true;
            // 
            // ResetOptionsControli900
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.radioButtonApplicationLoadDefaultSettings);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.radioButtonLoadDefaultSettings);
            this.Controls.Add(this.checkBoxDeleteLogbook);
            this.Controls.Add(this.checkBoxSaveParameterSet);
            this.Controls.Add(this.checkBoxResetParameterSet);
            this.Name = "ResetOptionsControli900";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.CheckBox checkBoxDeleteLogbook;
        private System.Windows.Forms.CheckBox checkBoxSaveParameterSet;
        private System.Windows.Forms.CheckBox checkBoxResetParameterSet;
        private System.Windows.Forms.RadioButton radioButtonLoadDefaultSettings;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.RadioButton radioButtonApplicationLoadDefaultSettings;
    }
}
