namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorControlOptimization
{
    partial class MotorControlOptimizationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.LinkLabel linkLabel_Boosts;

        private System.Windows.Forms.LinkLabel linkLabel_SkipFrequencies;

        private System.Windows.Forms.LinkLabel linkLabel_OscillationDamping;

        private System.Windows.Forms.LinkLabel linkLabel_OverridePointOfFieldWeakening;

        private System.Windows.Forms.LinkLabel linkLabel_SlipCompensation;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorControlOptimizationControl));
            this.linkLabel_Boosts = new System.Windows.Forms.LinkLabel();
            this.linkLabel_SkipFrequencies = new System.Windows.Forms.LinkLabel();
            this.linkLabel_OscillationDamping = new System.Windows.Forms.LinkLabel();
            this.linkLabel_OverridePointOfFieldWeakening = new System.Windows.Forms.LinkLabel();
            this.linkLabel_SlipCompensation = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // linkLabel_Boosts
            // 
            resources.ApplyResources(this.linkLabel_Boosts, "linkLabel_Boosts");
            this.linkLabel_Boosts.Name = "linkLabel_Boosts";
            this.linkLabel_Boosts.TabStop = true;
            this.linkLabel_Boosts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabel_SkipFrequencies
            // 
            resources.ApplyResources(this.linkLabel_SkipFrequencies, "linkLabel_SkipFrequencies");
            this.linkLabel_SkipFrequencies.Name = "linkLabel_SkipFrequencies";
            this.linkLabel_SkipFrequencies.TabStop = true;
            this.linkLabel_SkipFrequencies.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabel_OscillationDamping
            // 
            resources.ApplyResources(this.linkLabel_OscillationDamping, "linkLabel_OscillationDamping");
            this.linkLabel_OscillationDamping.Name = "linkLabel_OscillationDamping";
            this.linkLabel_OscillationDamping.TabStop = true;
            this.linkLabel_OscillationDamping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabel_OverridePointOfFieldWeakening
            // 
            resources.ApplyResources(this.linkLabel_OverridePointOfFieldWeakening, "linkLabel_OverridePointOfFieldWeakening");
            this.linkLabel_OverridePointOfFieldWeakening.Name = "linkLabel_OverridePointOfFieldWeakening";
            this.linkLabel_OverridePointOfFieldWeakening.TabStop = true;
            this.linkLabel_OverridePointOfFieldWeakening.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabel_SlipCompensation
            // 
            resources.ApplyResources(this.linkLabel_SlipCompensation, "linkLabel_SlipCompensation");
            this.linkLabel_SlipCompensation.Name = "linkLabel_SlipCompensation";
            this.linkLabel_SlipCompensation.TabStop = true;
            this.linkLabel_SlipCompensation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // MotorControlOptimizationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel_OverridePointOfFieldWeakening);
            this.Controls.Add(this.linkLabel_SlipCompensation);
            this.Controls.Add(this.linkLabel_OscillationDamping);
            this.Controls.Add(this.linkLabel_SkipFrequencies);
            this.Controls.Add(this.linkLabel_Boosts);
            this.MinimumSize = new System.Drawing.Size(429, 98);
            this.Name = "MotorControlOptimizationControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
