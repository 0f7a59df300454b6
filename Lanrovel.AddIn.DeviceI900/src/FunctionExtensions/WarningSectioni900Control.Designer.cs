using System.Windows.Forms;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    partial class WarningSectioni900Control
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
            if (disposing)
            {
                if (richTextBoxWarningMsg != null)
                {
                    richTextBoxWarningMsg.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningSectioni900Control));
            this.pnlWarningDetails = new System.Windows.Forms.Panel();
            this.richTextBoxWarningMsg = new System.Windows.Forms.RichTextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.pnlWarningDetails.SuspendLayout();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // pnlWarningDetails
            // 
            resources.ApplyResources(this.pnlWarningDetails, "pnlWarningDetails");
            this.pnlWarningDetails.Controls.Add(this.buttonUpload);
            this.pnlWarningDetails.Controls.Add(this.richTextBoxWarningMsg);
            this.pnlWarningDetails.Name = "pnlWarningDetails";
            // 
            // richTextBoxWarningMsg
            // 
            this.richTextBoxWarningMsg.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxWarningMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBoxWarningMsg, "richTextBoxWarningMsg");
            this.richTextBoxWarningMsg.Name = "richTextBoxWarningMsg";
            this.richTextBoxWarningMsg.ReadOnly = true;
            this.richTextBoxWarningMsg.ShortcutsEnabled = false;
            this.richTextBoxWarningMsg.TabStop = false;
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // buttonUpload
            // 
            resources.ApplyResources(this.buttonUpload, "buttonUpload");
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.UseVisualStyleBackColor = true;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // WarningSectioni900Control
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWarningDetails);
            this.Controls.Add(this.lblHeader);
            this.Name = "WarningSectioni900Control";
            this.pnlWarningDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlWarningDetails;
        private System.Windows.Forms.RichTextBox richTextBoxWarningMsg;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button buttonUpload;
        private SaveFileDialog saveFileDialog;
    }
}
