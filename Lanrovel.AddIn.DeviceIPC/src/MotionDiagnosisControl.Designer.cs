using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.GUI.HelpManager;

namespace Lanrovel.AddIn.DeviceIPC
{
    partial class MotionDiagnosisControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Panel motionPanel;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonBack;
        private ToolStripButton tsbHome;
        private Label labelNoDescription;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotionDiagnosisControl));
            this.motionPanel = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbHome = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBack = new System.Windows.Forms.ToolStripButton();
            this.labelNoDescription = new System.Windows.Forms.Label();
            this.motionPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // motionPanel
            // 
            resources.ApplyResources(this.motionPanel, "motionPanel");
            this.motionPanel.Controls.Add(this.labelNoDescription);
            this.motionPanel.Name = "motionPanel";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbHome, this.toolStripButtonBack });
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            // 
            // tsbHome
            // 
            this.tsbHome.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbHome.Image = StringResources.home_32x32;
            resources.ApplyResources(this.tsbHome, "tsbHome");
            this.tsbHome.Name = "tsbHome";
            this.tsbHome.Click += new System.EventHandler(this.tsbHome_Click);
            // 
            // toolStripButtonBack
            // 
            this.toolStripButtonBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonBack, "toolStripButtonBack");
            this.toolStripButtonBack.Name = "toolStripButtonBack";
            this.toolStripButtonBack.Click += new System.EventHandler(this.toolStripBtnBack_Click);
            // 
            // labelNoDescription
            // 
            resources.ApplyResources(this.labelNoDescription, "labelNoDescription");
            this.labelNoDescription.Name = "labelNoDescription";
            // 
            // MotionDiagnosisControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.motionPanel);
            this.Controls.Add(this.toolStrip1);
            this.Name = "MotionDiagnosisControl";
            this.motionPanel.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
