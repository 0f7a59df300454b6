namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
	partial class SelectEncoderWizardForm
	{
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectEncoderWizardForm));
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.panelSelectEncoder = new System.Windows.Forms.Panel();
			this.btnInteraction1Close = new System.Windows.Forms.Button();
			this.panelDescriptionIndexIsEmpty = new System.Windows.Forms.Panel();
			this.labelIndexEmptyInfo = new System.Windows.Forms.Label();
			this.pictureBoxIndexEmptyInfo = new System.Windows.Forms.PictureBox();
			this.richTextBoxIndexEmptyInfo = new System.Windows.Forms.RichTextBox();
			this.checkBoxOnlyAbsoluteEncoders = new System.Windows.Forms.CheckBox();
			this.comboBoxEncoderInterface = new System.Windows.Forms.ComboBox();
			this.lvDetails = new System.Windows.Forms.ListView();
			this.columnParameter = new System.Windows.Forms.ColumnHeader();
			this.columnValue = new System.Windows.Forms.ColumnHeader();
			this.btnInteraction1Cancel = new System.Windows.Forms.Button();
			this.btnInteraction1Next = new System.Windows.Forms.Button();
			this.lblType = new System.Windows.Forms.Label();
			this.lblOnlyAbsoluteEncoders = new System.Windows.Forms.Label();
			this.lblEncoderInterface = new System.Windows.Forms.Label();
			this.lblFilterCriteria = new System.Windows.Forms.Label();
			this.lblIncrementsPerRevolution = new System.Windows.Forms.Label();
			this.tbType = new System.Windows.Forms.TextBox();
			this.tbIncrementsPerRevolution = new System.Windows.Forms.TextBox();
			this.dgvEncoder = new System.Windows.Forms.DataGridView();
			this.dgvColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvColumnInterface = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvColumnIncrementsPerRevolution = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgvColumnAbsoluteRevolutions = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelDescription = new System.Windows.Forms.Label();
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
			this.panelSelectEncoder.SuspendLayout();
			this.panelDescriptionIndexIsEmpty.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIndexEmptyInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvEncoder)).BeginInit();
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
			// panelSelectEncoder
			// 
			this.panelSelectEncoder.Controls.Add(this.btnInteraction1Close);
			this.panelSelectEncoder.Controls.Add(this.panelDescriptionIndexIsEmpty);
			this.panelSelectEncoder.Controls.Add(this.checkBoxOnlyAbsoluteEncoders);
			this.panelSelectEncoder.Controls.Add(this.comboBoxEncoderInterface);
			this.panelSelectEncoder.Controls.Add(this.lvDetails);
			this.panelSelectEncoder.Controls.Add(this.btnInteraction1Cancel);
			this.panelSelectEncoder.Controls.Add(this.btnInteraction1Next);
			this.panelSelectEncoder.Controls.Add(this.lblType);
			this.panelSelectEncoder.Controls.Add(this.lblOnlyAbsoluteEncoders);
			this.panelSelectEncoder.Controls.Add(this.lblEncoderInterface);
			this.panelSelectEncoder.Controls.Add(this.lblFilterCriteria);
			this.panelSelectEncoder.Controls.Add(this.lblIncrementsPerRevolution);
			this.panelSelectEncoder.Controls.Add(this.tbType);
			this.panelSelectEncoder.Controls.Add(this.tbIncrementsPerRevolution);
			this.panelSelectEncoder.Controls.Add(this.dgvEncoder);
			this.panelSelectEncoder.Controls.Add(this.labelDescription);
			resources.ApplyResources(this.panelSelectEncoder, "panelSelectEncoder");
			this.panelSelectEncoder.Name = "panelSelectEncoder";
			// 
			// btnInteraction1Close
			// 
			resources.ApplyResources(this.btnInteraction1Close, "btnInteraction1Close");
			this.btnInteraction1Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnInteraction1Close.Name = "btnInteraction1Close";
			this.btnInteraction1Close.UseVisualStyleBackColor = true;
			// 
			// panelDescriptionIndexIsEmpty
			// 
			resources.ApplyResources(this.panelDescriptionIndexIsEmpty, "panelDescriptionIndexIsEmpty");
			this.panelDescriptionIndexIsEmpty.BackColor = System.Drawing.SystemColors.Control;
			this.panelDescriptionIndexIsEmpty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDescriptionIndexIsEmpty.Controls.Add(this.labelIndexEmptyInfo);
			this.panelDescriptionIndexIsEmpty.Controls.Add(this.pictureBoxIndexEmptyInfo);
			this.panelDescriptionIndexIsEmpty.Controls.Add(this.richTextBoxIndexEmptyInfo);
			this.panelDescriptionIndexIsEmpty.Name = "panelDescriptionIndexIsEmpty";
			// 
			// labelIndexEmptyInfo
			// 
			resources.ApplyResources(this.labelIndexEmptyInfo, "labelIndexEmptyInfo");
			this.labelIndexEmptyInfo.Name = "labelIndexEmptyInfo";
			// 
			// pictureBoxIndexEmptyInfo
			// 
			resources.ApplyResources(this.pictureBoxIndexEmptyInfo, "pictureBoxIndexEmptyInfo");
			this.pictureBoxIndexEmptyInfo.Name = "pictureBoxIndexEmptyInfo";
			this.pictureBoxIndexEmptyInfo.TabStop = false;
			// 
			// richTextBoxIndexEmptyInfo
			// 
			this.richTextBoxIndexEmptyInfo.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBoxIndexEmptyInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.richTextBoxIndexEmptyInfo, "richTextBoxIndexEmptyInfo");
			this.richTextBoxIndexEmptyInfo.Name = "richTextBoxIndexEmptyInfo";
			// 
			// checkBoxOnlyAbsoluteEncoders
			// 
			resources.ApplyResources(this.checkBoxOnlyAbsoluteEncoders, "checkBoxOnlyAbsoluteEncoders");
			this.checkBoxOnlyAbsoluteEncoders.Name = "checkBoxOnlyAbsoluteEncoders";
			this.checkBoxOnlyAbsoluteEncoders.UseVisualStyleBackColor = true;
			this.checkBoxOnlyAbsoluteEncoders.CheckedChanged += new System.EventHandler(this.checkBoxOnlyAbsoluteEncoders_CheckedChanged);
			// 
			// comboBoxEncoderInterface
			// 
			this.comboBoxEncoderInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEncoderInterface.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxEncoderInterface, "comboBoxEncoderInterface");
			this.comboBoxEncoderInterface.Name = "comboBoxEncoderInterface";
			this.comboBoxEncoderInterface.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncoderInterface_SelectedIndexChanged);
			// 
			// lvDetails
			// 
			this.lvDetails.BackColor = System.Drawing.SystemColors.Control;
			this.lvDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnParameter,
			this.columnValue});
			this.lvDetails.GridLines = true;
			this.lvDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			resources.ApplyResources(this.lvDetails, "lvDetails");
			this.lvDetails.MultiSelect = false;
			this.lvDetails.Name = "lvDetails";
			this.lvDetails.TabStop = false;
			this.lvDetails.UseCompatibleStateImageBehavior = false;
			this.lvDetails.View = System.Windows.Forms.View.Details;
			// 
			// columnParameter
			// 
			resources.ApplyResources(this.columnParameter, "columnParameter");
			// 
			// columnValue
			// 
			resources.ApplyResources(this.columnValue, "columnValue");
			// 
			// btnInteraction1Cancel
			// 
			resources.ApplyResources(this.btnInteraction1Cancel, "btnInteraction1Cancel");
			this.btnInteraction1Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnInteraction1Cancel.Name = "btnInteraction1Cancel";
			this.btnInteraction1Cancel.UseVisualStyleBackColor = true;
			// 
			// btnInteraction1Next
			// 
			resources.ApplyResources(this.btnInteraction1Next, "btnInteraction1Next");
			this.btnInteraction1Next.Name = "btnInteraction1Next";
			this.btnInteraction1Next.UseVisualStyleBackColor = true;
			this.btnInteraction1Next.Click += new System.EventHandler(this.btnInteraction1Next_Click);
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			// 
			// lblOnlyAbsoluteEncoders
			// 
			resources.ApplyResources(this.lblOnlyAbsoluteEncoders, "lblOnlyAbsoluteEncoders");
			this.lblOnlyAbsoluteEncoders.Name = "lblOnlyAbsoluteEncoders";
			// 
			// lblEncoderInterface
			// 
			resources.ApplyResources(this.lblEncoderInterface, "lblEncoderInterface");
			this.lblEncoderInterface.Name = "lblEncoderInterface";
			// 
			// lblFilterCriteria
			// 
			resources.ApplyResources(this.lblFilterCriteria, "lblFilterCriteria");
			this.lblFilterCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFilterCriteria.Name = "lblFilterCriteria";
			// 
			// lblIncrementsPerRevolution
			// 
			resources.ApplyResources(this.lblIncrementsPerRevolution, "lblIncrementsPerRevolution");
			this.lblIncrementsPerRevolution.Name = "lblIncrementsPerRevolution";
			// 
			// tbType
			// 
			resources.ApplyResources(this.tbType, "tbType");
			this.tbType.Name = "tbType";
			this.tbType.TextChanged += new System.EventHandler(this.tbType_TextChanged);
			// 
			// tbIncrementsPerRevolution
			// 
			resources.ApplyResources(this.tbIncrementsPerRevolution, "tbIncrementsPerRevolution");
			this.tbIncrementsPerRevolution.Name = "tbIncrementsPerRevolution";
			this.tbIncrementsPerRevolution.TextChanged += new System.EventHandler(this.tbIncrementsPerRevolution_TextChanged);
			// 
			// dgvEncoder
			// 
			this.dgvEncoder.AllowUserToAddRows = false;
			this.dgvEncoder.AllowUserToDeleteRows = false;
			this.dgvEncoder.AllowUserToResizeRows = false;
			this.dgvEncoder.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvEncoder.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvEncoder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvEncoder.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.dgvEncoder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvEncoder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dgvColumnType,
			this.dgvColumnInterface,
			this.dgvColumnIncrementsPerRevolution,
			this.dgvColumnAbsoluteRevolutions});
			this.dgvEncoder.GridColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.dgvEncoder, "dgvEncoder");
			this.dgvEncoder.MultiSelect = false;
			this.dgvEncoder.Name = "dgvEncoder";
			this.dgvEncoder.ReadOnly = true;
			this.dgvEncoder.RowHeadersVisible = false;
			this.dgvEncoder.RowTemplate.ReadOnly = true;
			this.dgvEncoder.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvEncoder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvEncoder.SelectionChanged += new System.EventHandler(this.dgvEncoder_SelectionChanged);
			// 
			// dgvColumnType
			// 
			this.dgvColumnType.FillWeight = 155F;
			resources.ApplyResources(this.dgvColumnType, "dgvColumnType");
			this.dgvColumnType.Name = "dgvColumnType";
			this.dgvColumnType.ReadOnly = true;
			this.dgvColumnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dgvColumnInterface
			// 
			this.dgvColumnInterface.FillWeight = 90F;
			resources.ApplyResources(this.dgvColumnInterface, "dgvColumnInterface");
			this.dgvColumnInterface.Name = "dgvColumnInterface";
			this.dgvColumnInterface.ReadOnly = true;
			this.dgvColumnInterface.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dgvColumnIncrementsPerRevolution
			// 
			this.dgvColumnIncrementsPerRevolution.FillWeight = 90F;
			resources.ApplyResources(this.dgvColumnIncrementsPerRevolution, "dgvColumnIncrementsPerRevolution");
			this.dgvColumnIncrementsPerRevolution.Name = "dgvColumnIncrementsPerRevolution";
			this.dgvColumnIncrementsPerRevolution.ReadOnly = true;
			this.dgvColumnIncrementsPerRevolution.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dgvColumnAbsoluteRevolutions
			// 
			this.dgvColumnAbsoluteRevolutions.FillWeight = 90F;
			resources.ApplyResources(this.dgvColumnAbsoluteRevolutions, "dgvColumnAbsoluteRevolutions");
			this.dgvColumnAbsoluteRevolutions.Name = "dgvColumnAbsoluteRevolutions";
			this.dgvColumnAbsoluteRevolutions.ReadOnly = true;
			this.dgvColumnAbsoluteRevolutions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// labelDescription
			// 
			resources.ApplyResources(this.labelDescription, "labelDescription");
			this.labelDescription.Name = "labelDescription";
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
			this.pbxInteraction3Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
			this.pbxInteraction4Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
			this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
			this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
			this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
			// 
			// backgroundWorker3
			// 
			this.backgroundWorker3.WorkerReportsProgress = true;
			this.backgroundWorker3.WorkerSupportsCancellation = true;
			this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
			this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
			this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
			// 
			// SelectEncoderWizardForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelWithProtocol);
			this.Controls.Add(this.panelSelectEncoder);
			this.Controls.Add(this.panelStepList);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SelectEncoderWizardForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectEncoderWizardForm_FormClosing);
			this.Load += new System.EventHandler(this.SelectEncoderWizardForm_Load);
			this.panelSelectEncoder.ResumeLayout(false);
			this.panelSelectEncoder.PerformLayout();
			this.panelDescriptionIndexIsEmpty.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxIndexEmptyInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvEncoder)).EndInit();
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
		private System.Windows.Forms.Panel panelSelectEncoder;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.CheckBox checkBoxOnlyAbsoluteEncoders;
		private System.Windows.Forms.ComboBox comboBoxEncoderInterface;
		private System.Windows.Forms.Panel panelDescriptionIndexIsEmpty;
		private System.Windows.Forms.Label labelIndexEmptyInfo;
		private System.Windows.Forms.PictureBox pictureBoxIndexEmptyInfo;
		private System.Windows.Forms.RichTextBox richTextBoxIndexEmptyInfo;
		private System.Windows.Forms.ListView lvDetails;
		private System.Windows.Forms.ColumnHeader columnParameter;
		private System.Windows.Forms.ColumnHeader columnValue;
		private System.Windows.Forms.Button btnInteraction1Cancel;
		private System.Windows.Forms.Button btnInteraction1Next;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblOnlyAbsoluteEncoders;
		private System.Windows.Forms.Label lblEncoderInterface;
		private System.Windows.Forms.Label lblFilterCriteria;
		private System.Windows.Forms.Label lblIncrementsPerRevolution;
		private System.Windows.Forms.TextBox tbType;
		private System.Windows.Forms.TextBox tbIncrementsPerRevolution;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Panel panelStepList;
		private System.Windows.Forms.DataGridView dgvEncoder;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColumnType;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColumnInterface;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColumnIncrementsPerRevolution;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvColumnAbsoluteRevolutions;
		private System.Windows.Forms.Button btnInteraction1Close;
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
