#region Using directives

using System;
using System.Windows.Forms;

#endregion using directives

namespace Lanrovel.AddIn.Information
{
    partial class InformationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // dispose user controls
                foreach (var control in panelSectionContainer.Controls) {
                    var userControlBase = control as IDisposable;
                    if (userControlBase != null)
                        userControlBase.Dispose();
                }

                if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationControl));
            this.pictureBoxWarningImage = new System.Windows.Forms.PictureBox();
            this.panelSectionContainer = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxWarningImage
            // 
            resources.ApplyResources(this.pictureBoxWarningImage, "pictureBoxWarningImage");
            this.pictureBoxWarningImage.Name = "pictureBoxWarningImage";
            this.pictureBoxWarningImage.TabStop = false;
            // 
            // panelSectionContainer
            // 
            resources.ApplyResources(this.panelSectionContainer, "panelSectionContainer");
            this.panelSectionContainer.Name = "panelSectionContainer";
            // 
            // InformationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelSectionContainer);
            this.Controls.Add(this.pictureBoxWarningImage);
            this.Name = "InformationControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #endregion Methods

        private System.Windows.Forms.PictureBox pictureBoxWarningImage;
        private Panel panelSectionContainer;
    }
}
