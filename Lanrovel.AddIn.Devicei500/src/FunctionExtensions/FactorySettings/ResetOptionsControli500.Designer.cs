namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    partial class ResetOptionsControli500
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetOptionsControli500));
            this.radioButtonLoadOemParameterSet = new System.Windows.Forms.RadioButton();
            this.radioButtonLoadSavedParameterSet = new System.Windows.Forms.RadioButton();
            this.checkBoxDeleteLogbook = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveParameterSet = new System.Windows.Forms.CheckBox();
            this.checkBoxResetParameterSet = new System.Windows.Forms.CheckBox();
            this.checkBoxResetPin = new System.Windows.Forms.CheckBox();
            this.radioButtonLoadFactorySetting = new System.Windows.Forms.RadioButton();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.radioButtonLoadFactorySettingWithoutCommunition = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonLoadOemParameterSet
            // 
            resources.ApplyResources(this.radioButtonLoadOemParameterSet, "radioButtonLoadOemParameterSet");
            this.radioButtonLoadOemParameterSet.Name = "radioButtonLoadOemParameterSet";
            this.radioButtonLoadOemParameterSet.UseVisualStyleBackColor = true;
            // 
            // radioButtonLoadSavedParameterSet
            // 
            resources.ApplyResources(this.radioButtonLoadSavedParameterSet, "radioButtonLoadSavedParameterSet");
            this.radioButtonLoadSavedParameterSet.Name = "radioButtonLoadSavedParameterSet";
            this.radioButtonLoadSavedParameterSet.UseVisualStyleBackColor = true;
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
            this.checkBoxSaveParameterSet.Checked = true;
            this.checkBoxSaveParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxSaveParameterSet, "checkBoxSaveParameterSet");
            this.checkBoxSaveParameterSet.Name = "checkBoxSaveParameterSet";
            this.checkBoxSaveParameterSet.UseVisualStyleBackColor = true;
            this.checkBoxSaveParameterSet.CheckedChanged += new System.EventHandler(this.checkBoxSaveParameterSet_CheckedChanged);
            // 
            // checkBoxResetParameterSet
            // 
            this.checkBoxResetParameterSet.Checked = true;
            this.checkBoxResetParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxResetParameterSet, "checkBoxResetParameterSet");
            this.checkBoxResetParameterSet.Name = "checkBoxResetParameterSet";
            this.checkBoxResetParameterSet.UseVisualStyleBackColor = true;
            this.checkBoxResetParameterSet.CheckedChanged += new System.EventHandler(this.checkBoxDefaultSettings_CheckedChanged);
            // 
            // checkBoxResetPin
            // 
            this.checkBoxResetPin.Checked = true;
            this.checkBoxResetPin.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxResetPin, "checkBoxResetPin");
            this.checkBoxResetPin.Name = "checkBoxResetPin";
            this.checkBoxResetPin.UseVisualStyleBackColor = true;
            this.checkBoxResetPin.CheckedChanged += new System.EventHandler(this.checkBoxResetPin_CheckedChanged);
            // 
            // radioButtonLoadFactorySetting
            // 
            resources.ApplyResources(this.radioButtonLoadFactorySetting, "radioButtonLoadFactorySetting");
            this.radioButtonLoadFactorySetting.Checked = true;
            this.radioButtonLoadFactorySetting.Name = "radioButtonLoadFactorySetting";
            this.radioButtonLoadFactorySetting.TabStop = true;
            this.radioButtonLoadFactorySetting.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxEnable, "checkBoxEnable");
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // radioButtonLoadFactorySettingWithoutCommunition
            // 
            resources.ApplyResources(this.radioButtonLoadFactorySettingWithoutCommunition, "radioButtonLoadFactorySettingWithoutCommunition");
            this.radioButtonLoadFactorySettingWithoutCommunition.Name = "radioButtonLoadFactorySettingWithoutCommunition";
            this.radioButtonLoadFactorySettingWithoutCommunition.UseVisualStyleBackColor = true;
            // 
            // ResetOptionsControli500
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.radioButtonLoadFactorySettingWithoutCommunition);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.radioButtonLoadFactorySetting);
            this.Controls.Add(this.radioButtonLoadOemParameterSet);
            this.Controls.Add(this.radioButtonLoadSavedParameterSet);
            this.Controls.Add(this.checkBoxDeleteLogbook);
            this.Controls.Add(this.checkBoxSaveParameterSet);
            this.Controls.Add(this.checkBoxResetParameterSet);
            this.Controls.Add(this.checkBoxResetPin);
            this.Name = "ResetOptionsControli500";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioButtonLoadOemParameterSet;
        private System.Windows.Forms.RadioButton radioButtonLoadSavedParameterSet;
        private System.Windows.Forms.CheckBox checkBoxDeleteLogbook;
        private System.Windows.Forms.CheckBox checkBoxSaveParameterSet;
        private System.Windows.Forms.CheckBox checkBoxResetParameterSet;
        private System.Windows.Forms.CheckBox checkBoxResetPin;
        private System.Windows.Forms.RadioButton radioButtonLoadFactorySetting;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.RadioButton radioButtonLoadFactorySettingWithoutCommunition;
    }
}
