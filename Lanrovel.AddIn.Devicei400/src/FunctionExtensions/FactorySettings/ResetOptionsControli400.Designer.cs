namespace Lanrovel.AddIn.Devicei400.FunctionExtensions.FactorySettings
{
   partial class ResetOptionsControli400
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetOptionsControli400));
         this.radioButtonLoadOemParameterSet = new System.Windows.Forms.RadioButton();
         this.radioButtonLoadSavedParameterSet = new System.Windows.Forms.RadioButton();
         this.checkBoxDeleteLogbook = new System.Windows.Forms.CheckBox();
         this.checkBoxSaveParameterSet = new System.Windows.Forms.CheckBox();
         this.checkBoxResetParameterSet = new System.Windows.Forms.CheckBox();
         this.radioButtonLoadFactorySetting = new System.Windows.Forms.RadioButton();
         this.checkBoxEnable = new System.Windows.Forms.CheckBox();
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
         // 
         // checkBoxSaveParameterSet
         // 
         this.checkBoxSaveParameterSet.Checked = true;
         this.checkBoxSaveParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
         resources.ApplyResources(this.checkBoxSaveParameterSet, "checkBoxSaveParameterSet");
         this.checkBoxSaveParameterSet.Name = "checkBoxSaveParameterSet";
         this.checkBoxSaveParameterSet.UseVisualStyleBackColor = true;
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
         // 
         // ResetOptionsControli400
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.Controls.Add(this.checkBoxEnable);
         this.Controls.Add(this.radioButtonLoadFactorySetting);
         this.Controls.Add(this.radioButtonLoadOemParameterSet);
         this.Controls.Add(this.radioButtonLoadSavedParameterSet);
         this.Controls.Add(this.checkBoxDeleteLogbook);
         this.Controls.Add(this.checkBoxSaveParameterSet);
         this.Controls.Add(this.checkBoxResetParameterSet);
         this.Name = "ResetOptionsControli400";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.RadioButton radioButtonLoadOemParameterSet;
      private System.Windows.Forms.RadioButton radioButtonLoadSavedParameterSet;
      private System.Windows.Forms.CheckBox checkBoxDeleteLogbook;
      private System.Windows.Forms.CheckBox checkBoxSaveParameterSet;
      private System.Windows.Forms.CheckBox checkBoxResetParameterSet;
      private System.Windows.Forms.RadioButton radioButtonLoadFactorySetting;
      private System.Windows.Forms.CheckBox checkBoxEnable;
   }
}
