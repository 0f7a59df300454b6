using Lanrovel.AddIn.I700MotorCommissioning.Properties;

namespace Lanrovel.AddIn.I700MotorCommissioning.Feedback {
  partial class SelectResolverWizardForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectResolverWizardForm));
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.panelStepList = new System.Windows.Forms.Panel();
      this.panelWithProtocol = new System.Windows.Forms.Panel();
      this.panelInteraction3 = new System.Windows.Forms.Panel();
      this.rtbxInteraction3 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction3 = new System.Windows.Forms.PictureBox();
      this.btnInteraction3Yes = new System.Windows.Forms.Button();
      this.lblInteraction3 = new System.Windows.Forms.Label();
      this.btnInteraction3No = new System.Windows.Forms.Button();
      this.pbxInteraction3Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction4 = new System.Windows.Forms.Panel();
      this.rtbxInteraction4 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction4 = new System.Windows.Forms.PictureBox();
      this.lblInteraction4 = new System.Windows.Forms.Label();
      this.btnInteraction4Close = new System.Windows.Forms.Button();
      this.pbxInteraction4Background = new System.Windows.Forms.PictureBox();
      this.rtbxProtocol = new System.Windows.Forms.RichTextBox();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.lblProtocol = new System.Windows.Forms.Label();
      this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
      this.panelWithProtocol.SuspendLayout();
      this.panelInteraction3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3Background)).BeginInit();
      this.panelInteraction4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4Background)).BeginInit();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.WorkerReportsProgress = true;
      this.backgroundWorker1.WorkerSupportsCancellation = true;
      this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
      this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
      // 
      // statusStrip1
      // 
      resources.ApplyResources(this.statusStrip1, "statusStrip1");
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.SizingGrip = false;
      // 
      // panelStepList
      // 
      this.panelStepList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      resources.ApplyResources(this.panelStepList, "panelStepList");
      this.panelStepList.Name = "panelStepList";
      // 
      // panelWithProtocol
      // 
      this.panelWithProtocol.Controls.Add(this.panelInteraction3);
      this.panelWithProtocol.Controls.Add(this.panelInteraction4);
      this.panelWithProtocol.Controls.Add(this.rtbxProtocol);
      this.panelWithProtocol.Controls.Add(this.lblProtocol);
      resources.ApplyResources(this.panelWithProtocol, "panelWithProtocol");
      this.panelWithProtocol.Name = "panelWithProtocol";
      // 
      // panelInteraction3
      // 
      this.panelInteraction3.Controls.Add(this.rtbxInteraction3);
      this.panelInteraction3.Controls.Add(this.pbxInteraction3);
      this.panelInteraction3.Controls.Add(this.btnInteraction3Yes);
      this.panelInteraction3.Controls.Add(this.lblInteraction3);
      this.panelInteraction3.Controls.Add(this.btnInteraction3No);
      this.panelInteraction3.Controls.Add(this.pbxInteraction3Background);
      resources.ApplyResources(this.panelInteraction3, "panelInteraction3");
      this.panelInteraction3.Name = "panelInteraction3";
      // 
      // rtbxInteraction3
      // 
      this.rtbxInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction3.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction3, "rtbxInteraction3");
      this.rtbxInteraction3.Name = "rtbxInteraction3";
      this.rtbxInteraction3.ReadOnly = true;
      // 
      // pbxInteraction3
      // 
      this.pbxInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction3, "pbxInteraction3");
      this.pbxInteraction3.Name = "pbxInteraction3";
      this.pbxInteraction3.TabStop = false;
      // 
      // btnInteraction3Yes
      // 
      resources.ApplyResources(this.btnInteraction3Yes, "btnInteraction3Yes");
      this.btnInteraction3Yes.Name = "btnInteraction3Yes";
      this.btnInteraction3Yes.UseVisualStyleBackColor = true;
      this.btnInteraction3Yes.Click += new System.EventHandler(this.btnInteraction3Yes_Click);
      // 
      // lblInteraction3
      // 
      this.lblInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction3, "lblInteraction3");
      this.lblInteraction3.Name = "lblInteraction3";
      // 
      // btnInteraction3No
      // 
      resources.ApplyResources(this.btnInteraction3No, "btnInteraction3No");
      this.btnInteraction3No.Name = "btnInteraction3No";
      this.btnInteraction3No.UseVisualStyleBackColor = true;
      this.btnInteraction3No.Click += new System.EventHandler(this.btnInteraction3No_Click);
      // 
      // pbxInteraction3Background
      // 
      this.pbxInteraction3Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction3Background.Image = global::Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.InteractionPanelBackground697;
      resources.ApplyResources(this.pbxInteraction3Background, "pbxInteraction3Background");
      this.pbxInteraction3Background.Name = "pbxInteraction3Background";
      this.pbxInteraction3Background.TabStop = false;
      // 
      // panelInteraction4
      // 
      this.panelInteraction4.Controls.Add(this.rtbxInteraction4);
      this.panelInteraction4.Controls.Add(this.pbxInteraction4);
      this.panelInteraction4.Controls.Add(this.lblInteraction4);
      this.panelInteraction4.Controls.Add(this.btnInteraction4Close);
      this.panelInteraction4.Controls.Add(this.pbxInteraction4Background);
      resources.ApplyResources(this.panelInteraction4, "panelInteraction4");
      this.panelInteraction4.Name = "panelInteraction4";
      // 
      // rtbxInteraction4
      // 
      this.rtbxInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction4.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction4, "rtbxInteraction4");
      this.rtbxInteraction4.Name = "rtbxInteraction4";
      this.rtbxInteraction4.ReadOnly = true;
      // 
      // pbxInteraction4
      // 
      this.pbxInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction4, "pbxInteraction4");
      this.pbxInteraction4.Name = "pbxInteraction4";
      this.pbxInteraction4.TabStop = false;
      // 
      // lblInteraction4
      // 
      this.lblInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction4, "lblInteraction4");
      this.lblInteraction4.Name = "lblInteraction4";
      // 
      // btnInteraction4Close
      // 
      resources.ApplyResources(this.btnInteraction4Close, "btnInteraction4Close");
      this.btnInteraction4Close.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnInteraction4Close.Name = "btnInteraction4Close";
      this.btnInteraction4Close.UseVisualStyleBackColor = true;
      // 
      // pbxInteraction4Background
      // 
      this.pbxInteraction4Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction4Background.Image = global::Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources.InteractionPanelBackground697;
      resources.ApplyResources(this.pbxInteraction4Background, "pbxInteraction4Background");
      this.pbxInteraction4Background.Name = "pbxInteraction4Background";
      this.pbxInteraction4Background.TabStop = false;
      // 
      // rtbxProtocol
      // 
      this.rtbxProtocol.BackColor = System.Drawing.SystemColors.Control;
      this.rtbxProtocol.ContextMenuStrip = this.contextMenuStrip1;
      resources.ApplyResources(this.rtbxProtocol, "rtbxProtocol");
      this.rtbxProtocol.Name = "rtbxProtocol";
      this.rtbxProtocol.ReadOnly = true;
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
      // 
      // copyToClipboardToolStripMenuItem
      // 
      this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
      resources.ApplyResources(this.copyToClipboardToolStripMenuItem, "copyToClipboardToolStripMenuItem");
      this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
      // 
      // lblProtocol
      // 
      resources.ApplyResources(this.lblProtocol, "lblProtocol");
      this.lblProtocol.Name = "lblProtocol";
      // 
      // backgroundWorker2
      // 
      this.backgroundWorker2.WorkerReportsProgress = true;
      this.backgroundWorker2.WorkerSupportsCancellation = true;
      this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      // 
      // backgroundWorker3
      // 
      this.backgroundWorker3.WorkerReportsProgress = true;
      this.backgroundWorker3.WorkerSupportsCancellation = true;
      this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
      this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
      // 
      // SelectResolverWizardForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panelWithProtocol);
      this.Controls.Add(this.panelStepList);
      this.Controls.Add(this.statusStrip1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "SelectResolverWizardForm";
      this.Load += new System.EventHandler(this.SelectEncoderWizardForm_Load);
      this.panelWithProtocol.ResumeLayout(false);
      this.panelInteraction3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3Background)).EndInit();
      this.panelInteraction4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4Background)).EndInit();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.Panel panelStepList;
    private System.Windows.Forms.Panel panelWithProtocol;
    private System.Windows.Forms.Label lblProtocol;
    private System.Windows.Forms.RichTextBox rtbxProtocol;
    private System.Windows.Forms.Panel panelInteraction3;
    private System.Windows.Forms.RichTextBox rtbxInteraction3;
    private System.Windows.Forms.PictureBox pbxInteraction3;
    private System.Windows.Forms.Button btnInteraction3Yes;
    private System.Windows.Forms.Label lblInteraction3;
    private System.Windows.Forms.Button btnInteraction3No;
    private System.Windows.Forms.PictureBox pbxInteraction3Background;
    private System.ComponentModel.BackgroundWorker backgroundWorker2;
    private System.Windows.Forms.Panel panelInteraction4;
    private System.Windows.Forms.RichTextBox rtbxInteraction4;
    private System.Windows.Forms.PictureBox pbxInteraction4;
    private System.Windows.Forms.Label lblInteraction4;
    private System.Windows.Forms.Button btnInteraction4Close;
    private System.Windows.Forms.PictureBox pbxInteraction4Background;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
    private System.ComponentModel.BackgroundWorker backgroundWorker3;
  }
}
