namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback {

  partial class CcForm {

    private System.ComponentModel.IContainer components;

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcForm));
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.panelStepList = new System.Windows.Forms.Panel();
      this.rtbxProtocol = new System.Windows.Forms.RichTextBox();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.lblProtocol = new System.Windows.Forms.Label();
      this.panelInteraction1 = new System.Windows.Forms.Panel();
      this.rtbxInteraction1 = new System.Windows.Forms.RichTextBox();
      this.lblInteraction1 = new System.Windows.Forms.Label();
      this.pbxInteraction1 = new System.Windows.Forms.PictureBox();
      this.btnInteraction1Close = new System.Windows.Forms.Button();
      this.pbxInteraction1Background = new System.Windows.Forms.PictureBox();
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker5 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker6 = new System.ComponentModel.BackgroundWorker();
      this.panelInteraction3 = new System.Windows.Forms.Panel();
      this.rtbxInteraction3 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction3 = new System.Windows.Forms.PictureBox();
      this.lblInteraction3 = new System.Windows.Forms.Label();
      this.btnInteraction3OK = new System.Windows.Forms.Button();
      this.btnInteraction3Cancel = new System.Windows.Forms.Button();
      this.pbxInteraction3Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction4 = new System.Windows.Forms.Panel();
      this.lblRotorAngle = new System.Windows.Forms.Label();
      this.btnInteraction4Cancel = new System.Windows.Forms.Button();
      this.pbxInteraction4Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction5 = new System.Windows.Forms.Panel();
      this.rtbxInteraction5 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction5 = new System.Windows.Forms.PictureBox();
      this.btnInteraction5Yes = new System.Windows.Forms.Button();
      this.lblInteraction5 = new System.Windows.Forms.Label();
      this.btnInteraction5No = new System.Windows.Forms.Button();
      this.pbxInteraction5Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction7 = new System.Windows.Forms.Panel();
      this.rtbxInteraction7 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction7 = new System.Windows.Forms.PictureBox();
      this.btnInteraction7Yes = new System.Windows.Forms.Button();
      this.lblInteraction7 = new System.Windows.Forms.Label();
      this.btnInteraction7No = new System.Windows.Forms.Button();
      this.pbxInteraction7Background = new System.Windows.Forms.PictureBox();
      this.statusStrip.SuspendLayout();
      this.contextMenuStrip.SuspendLayout();
      this.panelInteraction1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1Background)).BeginInit();
      this.panelInteraction3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3Background)).BeginInit();
      this.panelInteraction4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4Background)).BeginInit();
      this.panelInteraction5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5Background)).BeginInit();
      this.panelInteraction7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7Background)).BeginInit();
      this.SuspendLayout();
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
      resources.ApplyResources(this.statusStrip, "statusStrip");
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.SizingGrip = false;
      // 
      // toolStripProgressBar
      // 
      this.toolStripProgressBar.Name = "toolStripProgressBar";
      resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
      this.toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      // 
      // panelStepList
      // 
      this.panelStepList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
      resources.ApplyResources(this.panelStepList, "panelStepList");
      this.panelStepList.Name = "panelStepList";
      // 
      // rtbxProtocol
      // 
      this.rtbxProtocol.BackColor = System.Drawing.SystemColors.Control;
      this.rtbxProtocol.ContextMenuStrip = this.contextMenuStrip;
      resources.ApplyResources(this.rtbxProtocol, "rtbxProtocol");
      this.rtbxProtocol.Name = "rtbxProtocol";
      this.rtbxProtocol.ReadOnly = true;
      // 
      // contextMenuStrip
      // 
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
      this.contextMenuStrip.Name = "contextMenuStrip";
      resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
      this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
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
      // panelInteraction1
      // 
      this.panelInteraction1.Controls.Add(this.rtbxInteraction1);
      this.panelInteraction1.Controls.Add(this.lblInteraction1);
      this.panelInteraction1.Controls.Add(this.pbxInteraction1);
      this.panelInteraction1.Controls.Add(this.btnInteraction1Close);
      this.panelInteraction1.Controls.Add(this.pbxInteraction1Background);
      resources.ApplyResources(this.panelInteraction1, "panelInteraction1");
      this.panelInteraction1.Name = "panelInteraction1";
      // 
      // rtbxInteraction1
      // 
      this.rtbxInteraction1.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction1, "rtbxInteraction1");
      this.rtbxInteraction1.Name = "rtbxInteraction1";
      this.rtbxInteraction1.ReadOnly = true;
      // 
      // lblInteraction1
      // 
      this.lblInteraction1.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction1, "lblInteraction1");
      this.lblInteraction1.Name = "lblInteraction1";
      // 
      // pbxInteraction1
      // 
      this.pbxInteraction1.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction1, "pbxInteraction1");
      this.pbxInteraction1.Name = "pbxInteraction1";
      this.pbxInteraction1.TabStop = false;
      // 
      // btnInteraction1Close
      // 
      resources.ApplyResources(this.btnInteraction1Close, "btnInteraction1Close");
      this.btnInteraction1Close.Name = "btnInteraction1Close";
      this.btnInteraction1Close.UseVisualStyleBackColor = true;
      this.btnInteraction1Close.Click += new System.EventHandler(this.btnInteraction1Close_Click);
      // 
      // pbxInteraction1Background
      // 
      this.pbxInteraction1Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction1Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.pbxInteraction1Background, "pbxInteraction1Background");
      this.pbxInteraction1Background.Name = "pbxInteraction1Background";
      this.pbxInteraction1Background.TabStop = false;
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.WorkerReportsProgress = true;
      this.backgroundWorker1.WorkerSupportsCancellation = true;
      this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
      this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
      // 
      // backgroundWorker2
      // 
      this.backgroundWorker2.WorkerReportsProgress = true;
      this.backgroundWorker2.WorkerSupportsCancellation = true;
      // 
      // backgroundWorker3
      // 
      this.backgroundWorker3.WorkerReportsProgress = true;
      this.backgroundWorker3.WorkerSupportsCancellation = true;
      this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
      this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
      // 
      // backgroundWorker4
      // 
      this.backgroundWorker4.WorkerReportsProgress = true;
      this.backgroundWorker4.WorkerSupportsCancellation = true;
      this.backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker4_DoWork);
      this.backgroundWorker4.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      this.backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker4_RunWorkerCompleted);
      // 
      // backgroundWorker5
      // 
      this.backgroundWorker5.WorkerReportsProgress = true;
      this.backgroundWorker5.WorkerSupportsCancellation = true;
      this.backgroundWorker5.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker5_DoWork);
      this.backgroundWorker5.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      this.backgroundWorker5.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker5_RunWorkerCompleted);
      // 
      // backgroundWorker6
      // 
      this.backgroundWorker6.WorkerReportsProgress = true;
      this.backgroundWorker6.WorkerSupportsCancellation = true;
      this.backgroundWorker6.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker6_DoWork);
      this.backgroundWorker6.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
      this.backgroundWorker6.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker6_RunWorkerCompleted);
      // 
      // panelInteraction3
      // 
      this.panelInteraction3.Controls.Add(this.rtbxInteraction3);
      this.panelInteraction3.Controls.Add(this.pbxInteraction3);
      this.panelInteraction3.Controls.Add(this.lblInteraction3);
      this.panelInteraction3.Controls.Add(this.btnInteraction3OK);
      this.panelInteraction3.Controls.Add(this.btnInteraction3Cancel);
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
      // lblInteraction3
      // 
      this.lblInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction3, "lblInteraction3");
      this.lblInteraction3.Name = "lblInteraction3";
      // 
      // btnInteraction3OK
      // 
      resources.ApplyResources(this.btnInteraction3OK, "btnInteraction3OK");
      this.btnInteraction3OK.Name = "btnInteraction3OK";
      this.btnInteraction3OK.UseVisualStyleBackColor = true;
      this.btnInteraction3OK.Click += new System.EventHandler(this.btnInteraction3OK_Click);
      // 
      // btnInteraction3Cancel
      // 
      resources.ApplyResources(this.btnInteraction3Cancel, "btnInteraction3Cancel");
      this.btnInteraction3Cancel.Name = "btnInteraction3Cancel";
      this.btnInteraction3Cancel.UseVisualStyleBackColor = true;
      this.btnInteraction3Cancel.Click += new System.EventHandler(this.btnInteraction3Cancel_Click);
      // 
      // pbxInteraction3Background
      // 
      this.pbxInteraction3Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction3Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.pbxInteraction3Background, "pbxInteraction3Background");
      this.pbxInteraction3Background.Name = "pbxInteraction3Background";
      this.pbxInteraction3Background.TabStop = false;
      // 
      // panelInteraction4
      // 
      this.panelInteraction4.Controls.Add(this.lblRotorAngle);
      this.panelInteraction4.Controls.Add(this.btnInteraction4Cancel);
      this.panelInteraction4.Controls.Add(this.pbxInteraction4Background);
      resources.ApplyResources(this.panelInteraction4, "panelInteraction4");
      this.panelInteraction4.Name = "panelInteraction4";
      // 
      // lblRotorAngle
      // 
      this.lblRotorAngle.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.lblRotorAngle, "lblRotorAngle");
      this.lblRotorAngle.Name = "lblRotorAngle";
      // 
      // btnInteraction4Cancel
      // 
      resources.ApplyResources(this.btnInteraction4Cancel, "btnInteraction4Cancel");
      this.btnInteraction4Cancel.Name = "btnInteraction4Cancel";
      this.btnInteraction4Cancel.UseVisualStyleBackColor = true;
      this.btnInteraction4Cancel.Click += new System.EventHandler(this.btnInteraction4Cancel_Click);
      // 
      // pbxInteraction4Background
      // 
      this.pbxInteraction4Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction4Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.pbxInteraction4Background, "pbxInteraction4Background");
      this.pbxInteraction4Background.Name = "pbxInteraction4Background";
      this.pbxInteraction4Background.TabStop = false;
      // 
      // panelInteraction5
      // 
      this.panelInteraction5.Controls.Add(this.rtbxInteraction5);
      this.panelInteraction5.Controls.Add(this.pbxInteraction5);
      this.panelInteraction5.Controls.Add(this.btnInteraction5Yes);
      this.panelInteraction5.Controls.Add(this.lblInteraction5);
      this.panelInteraction5.Controls.Add(this.btnInteraction5No);
      this.panelInteraction5.Controls.Add(this.pbxInteraction5Background);
      resources.ApplyResources(this.panelInteraction5, "panelInteraction5");
      this.panelInteraction5.Name = "panelInteraction5";
      // 
      // rtbxInteraction5
      // 
      this.rtbxInteraction5.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction5.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction5, "rtbxInteraction5");
      this.rtbxInteraction5.Name = "rtbxInteraction5";
      this.rtbxInteraction5.ReadOnly = true;
      // 
      // pbxInteraction5
      // 
      this.pbxInteraction5.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction5, "pbxInteraction5");
      this.pbxInteraction5.Name = "pbxInteraction5";
      this.pbxInteraction5.TabStop = false;
      // 
      // btnInteraction5Yes
      // 
      resources.ApplyResources(this.btnInteraction5Yes, "btnInteraction5Yes");
      this.btnInteraction5Yes.Name = "btnInteraction5Yes";
      this.btnInteraction5Yes.UseVisualStyleBackColor = true;
      this.btnInteraction5Yes.Click += new System.EventHandler(this.btnInteraction5Yes_Click);
      // 
      // lblInteraction5
      // 
      this.lblInteraction5.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction5.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction5, "lblInteraction5");
      this.lblInteraction5.Name = "lblInteraction5";
      // 
      // btnInteraction5No
      // 
      resources.ApplyResources(this.btnInteraction5No, "btnInteraction5No");
      this.btnInteraction5No.Name = "btnInteraction5No";
      this.btnInteraction5No.UseVisualStyleBackColor = true;
      this.btnInteraction5No.Click += new System.EventHandler(this.btnInteraction5No_Click);
      // 
      // pbxInteraction5Background
      // 
      this.pbxInteraction5Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction5Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.pbxInteraction5Background, "pbxInteraction5Background");
      this.pbxInteraction5Background.Name = "pbxInteraction5Background";
      this.pbxInteraction5Background.TabStop = false;
      // 
      // panelInteraction7
      // 
      this.panelInteraction7.Controls.Add(this.rtbxInteraction7);
      this.panelInteraction7.Controls.Add(this.pbxInteraction7);
      this.panelInteraction7.Controls.Add(this.btnInteraction7Yes);
      this.panelInteraction7.Controls.Add(this.lblInteraction7);
      this.panelInteraction7.Controls.Add(this.btnInteraction7No);
      this.panelInteraction7.Controls.Add(this.pbxInteraction7Background);
      resources.ApplyResources(this.panelInteraction7, "panelInteraction7");
      this.panelInteraction7.Name = "panelInteraction7";
      // 
      // rtbxInteraction7
      // 
      this.rtbxInteraction7.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction7.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction7, "rtbxInteraction7");
      this.rtbxInteraction7.Name = "rtbxInteraction7";
      this.rtbxInteraction7.ReadOnly = true;
      // 
      // pbxInteraction7
      // 
      this.pbxInteraction7.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction7, "pbxInteraction7");
      this.pbxInteraction7.Name = "pbxInteraction7";
      this.pbxInteraction7.TabStop = false;
      // 
      // btnInteraction7Yes
      // 
      resources.ApplyResources(this.btnInteraction7Yes, "btnInteraction7Yes");
      this.btnInteraction7Yes.Name = "btnInteraction7Yes";
      this.btnInteraction7Yes.UseVisualStyleBackColor = true;
      // 
      // lblInteraction7
      // 
      this.lblInteraction7.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction7.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction7, "lblInteraction7");
      this.lblInteraction7.Name = "lblInteraction7";
      // 
      // btnInteraction7No
      // 
      resources.ApplyResources(this.btnInteraction7No, "btnInteraction7No");
      this.btnInteraction7No.Name = "btnInteraction7No";
      this.btnInteraction7No.UseVisualStyleBackColor = true;
      // 
      // pbxInteraction7Background
      // 
      this.pbxInteraction7Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction7Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.pbxInteraction7Background, "pbxInteraction7Background");
      this.pbxInteraction7Background.Name = "pbxInteraction7Background";
      this.pbxInteraction7Background.TabStop = false;
      // 
      // CcForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.panelInteraction3);
      this.Controls.Add(this.panelInteraction4);
      this.Controls.Add(this.panelInteraction5);
      this.Controls.Add(this.panelInteraction1);
      this.Controls.Add(this.panelInteraction7);
      this.Controls.Add(this.lblProtocol);
      this.Controls.Add(this.rtbxProtocol);
      this.Controls.Add(this.panelStepList);
      this.Controls.Add(this.statusStrip);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CcForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CcForm_FormClosing);
      this.Load += new System.EventHandler(this.CcForm_Load);
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.contextMenuStrip.ResumeLayout(false);
      this.panelInteraction1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1Background)).EndInit();
      this.panelInteraction3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3Background)).EndInit();
      this.panelInteraction4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4Background)).EndInit();
      this.panelInteraction5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5Background)).EndInit();
      this.panelInteraction7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7Background)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.Panel panelStepList;
    private System.Windows.Forms.RichTextBox rtbxProtocol;
    private System.Windows.Forms.Label lblProtocol;
    private System.Windows.Forms.Panel panelInteraction1;
    private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.ComponentModel.BackgroundWorker backgroundWorker2;
    private System.ComponentModel.BackgroundWorker backgroundWorker3;
    private System.ComponentModel.BackgroundWorker backgroundWorker4;
    private System.ComponentModel.BackgroundWorker backgroundWorker5;
    private System.ComponentModel.BackgroundWorker backgroundWorker6;
    private System.Windows.Forms.Button btnInteraction1Close;
    private System.Windows.Forms.Panel panelInteraction3;
    private System.Windows.Forms.Label lblInteraction3;
    private System.Windows.Forms.Button btnInteraction3OK;
    private System.Windows.Forms.Button btnInteraction3Cancel;
    private System.Windows.Forms.Panel panelInteraction4;
    private System.Windows.Forms.Button btnInteraction4Cancel;
    private System.Windows.Forms.Panel panelInteraction5;
    private System.Windows.Forms.Button btnInteraction5Yes;
    private System.Windows.Forms.Label lblInteraction5;
    private System.Windows.Forms.Button btnInteraction5No;
    private System.Windows.Forms.PictureBox pbxInteraction3;
    private System.Windows.Forms.PictureBox pbxInteraction5;
    private System.Windows.Forms.PictureBox pbxInteraction5Background;
    private System.Windows.Forms.RichTextBox rtbxInteraction5;
    private System.Windows.Forms.PictureBox pbxInteraction3Background;
    private System.Windows.Forms.RichTextBox rtbxInteraction3;
    private System.Windows.Forms.PictureBox pbxInteraction4Background;
    private System.Windows.Forms.PictureBox pbxInteraction1Background;
    private System.Windows.Forms.PictureBox pbxInteraction1;
    private System.Windows.Forms.Label lblInteraction1;
    private System.Windows.Forms.RichTextBox rtbxInteraction1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
    private System.Windows.Forms.Panel panelInteraction7;
    private System.Windows.Forms.RichTextBox rtbxInteraction7;
    private System.Windows.Forms.PictureBox pbxInteraction7;
    private System.Windows.Forms.Button btnInteraction7Yes;
    private System.Windows.Forms.Label lblInteraction7;
    private System.Windows.Forms.Button btnInteraction7No;
    private System.Windows.Forms.PictureBox pbxInteraction7Background;
    private System.Windows.Forms.Label lblRotorAngle;
  }
}
