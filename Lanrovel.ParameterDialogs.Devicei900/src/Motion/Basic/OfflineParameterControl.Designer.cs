using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    partial class OfflineParameterControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelˆscht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode f¸r die Designerunterst¸tzung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge‰ndert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfflineParameterControl));
            this.labelParameterName = new System.Windows.Forms.Label();
            this.labelUnit = new System.Windows.Forms.Label();
            this.textBoxParameterValue = new Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.ValueTextBoxControl();
            this.SuspendLayout();
            // 
            // labelParameterName
            // 
            resources.ApplyResources(this.labelParameterName, "labelParameterName");
            this.labelParameterName.Name = "labelParameterName";
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            // 
            // textBoxParameterValue
            // 
            this.textBoxParameterValue.AppliedDeviceState = DeviceState.Unknown;
            this.textBoxParameterValue.BackColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.textBoxParameterValue, "textBoxParameterValue");
            this.textBoxParameterValue.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxParameterValue.FormatString = "";
            this.textBoxParameterValue.Name = "textBoxParameterValue";
            this.textBoxParameterValue.Parameter = null;
            this.textBoxParameterValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelParameterName);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.textBoxParameterValue);
            this.MaximumSize = new System.Drawing.Size(295, 21);
            this.MinimumSize = new System.Drawing.Size(295, 21);
            this.Name = "OfflineParameterControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelParameterName;
        private System.Windows.Forms.Label labelUnit;
        private ValueTextBoxControl textBoxParameterValue;
    }
}
