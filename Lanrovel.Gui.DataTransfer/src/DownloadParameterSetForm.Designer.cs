using System;

namespace Lanrovel.Gui.DataTransfer
{
    partial class DownloadParameterSetForm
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadParameterSetForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBoxDetails = new Lanrovel.Gui.GraphicsToolbox.PanelBoxControl();
            this.panelInvalidValues = new System.Windows.Forms.Panel();
            this.labelInvalidValues2 = new System.Windows.Forms.Label();
            this.labelInvalidValues = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelValues = new System.Windows.Forms.Panel();
            this.labelSaveUserSettingText = new System.Windows.Forms.Label();
            this.labelLanrovelDefaultSettingText = new System.Windows.Forms.Label();
            this.labelEncodedTypeText = new System.Windows.Forms.Label();
            this.labelParameters = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelPdbId = new System.Windows.Forms.Label();
            this.labelFile = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSaveUserSetting = new System.Windows.Forms.Label();
            this.labelLanrovelDefaultSetting = new System.Windows.Forms.Label();
            this.labelEncodedType = new System.Windows.Forms.Label();
            this.labelTextNumberOfParameters = new System.Windows.Forms.Label();
            this.labelTextName = new System.Windows.Forms.Label();
            this.labelTextPDBID = new System.Windows.Forms.Label();
            this.labelTextFile = new System.Windows.Forms.Label();
            this.panelBefore = new System.Windows.Forms.Panel();
            this.checkBoxStop = new System.Windows.Forms.CheckBox();
            this.checkBoxInhibt = new System.Windows.Forms.CheckBox();
            this.labelBeforeTransfer = new System.Windows.Forms.Label();
            this.panelAfter = new System.Windows.Forms.Panel();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxStart = new System.Windows.Forms.CheckBox();
            this.labelAfterTransfer = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.grid = new System.Windows.Forms.DataGridView();
            this.cIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.cType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cProgress = new Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn();
            this.cMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.workerAnalyze = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewProgressCellColumn1 = new Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxInfoImage = new System.Windows.Forms.PictureBox();
            this.panelBoxDetails.SuspendLayout();
            this.panelInvalidValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelValues.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelBefore.SuspendLayout();
            this.panelAfter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoImage)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelBoxDetails
            // 
            resources.ApplyResources(this.panelBoxDetails, "panelBoxDetails");
            this.panelBoxDetails.Controls.Add(this.panelInvalidValues);
            this.panelBoxDetails.Controls.Add(this.panelValues);
            this.panelBoxDetails.Controls.Add(this.panel1);
            this.panelBoxDetails.FlatStyle = false;
            this.panelBoxDetails.Name = "panelBoxDetails";
            // 
            // panelInvalidValues
            // 
            resources.ApplyResources(this.panelInvalidValues, "panelInvalidValues");
            this.panelInvalidValues.Controls.Add(this.labelInvalidValues2);
            this.panelInvalidValues.Controls.Add(this.labelInvalidValues);
            this.panelInvalidValues.Controls.Add(this.pictureBox1);
            this.panelInvalidValues.Name = "panelInvalidValues";
            // 
            // labelInvalidValues2
            // 
            resources.ApplyResources(this.labelInvalidValues2, "labelInvalidValues2");
            this.labelInvalidValues2.AutoEllipsis = true;
            this.labelInvalidValues2.Name = "labelInvalidValues2";
            // 
            // labelInvalidValues
            // 
            resources.ApplyResources(this.labelInvalidValues, "labelInvalidValues");
            this.labelInvalidValues.AutoEllipsis = true;
            this.labelInvalidValues.Name = "labelInvalidValues";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelValues
            // 
            resources.ApplyResources(this.panelValues, "panelValues");
            this.panelValues.Controls.Add(this.labelSaveUserSettingText);
            this.panelValues.Controls.Add(this.labelLanrovelDefaultSettingText);
            this.panelValues.Controls.Add(this.labelEncodedTypeText);
            this.panelValues.Controls.Add(this.labelParameters);
            this.panelValues.Controls.Add(this.labelName);
            this.panelValues.Controls.Add(this.labelPdbId);
            this.panelValues.Controls.Add(this.labelFile);
            this.panelValues.Name = "panelValues";
            // 
            // labelSaveUserSettingText
            // 
            resources.ApplyResources(this.labelSaveUserSettingText, "labelSaveUserSettingText");
            this.labelSaveUserSettingText.Name = "labelSaveUserSettingText";
            // 
            // labelLanrovelDefaultSettingText
            // 
            resources.ApplyResources(this.labelLanrovelDefaultSettingText, "labelLanrovelDefaultSettingText");
            this.labelLanrovelDefaultSettingText.Name = "labelLanrovelDefaultSettingText";
            // 
            // labelEncodedTypeText
            // 
            resources.ApplyResources(this.labelEncodedTypeText, "labelEncodedTypeText");
            this.labelEncodedTypeText.Name = "labelEncodedTypeText";
            // 
            // labelParameters
            // 
            resources.ApplyResources(this.labelParameters, "labelParameters");
            this.labelParameters.Name = "labelParameters";
            this.labelName.AutoEllipsis = true;
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            this.labelPdbId.AutoEllipsis = true;
            // 
            // labelPdbId
            // 
            resources.ApplyResources(this.labelPdbId, "labelPdbId");
            this.labelPdbId.Name = "labelPdbId";
            this.labelFile.AutoEllipsis = true;
            // 
            // labelFile
            // 
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.Name = "labelFile";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelSaveUserSetting);
            this.panel1.Controls.Add(this.labelLanrovelDefaultSetting);
            this.panel1.Controls.Add(this.labelEncodedType);
            this.panel1.Controls.Add(this.labelTextNumberOfParameters);
            this.panel1.Controls.Add(this.labelTextName);
            this.panel1.Controls.Add(this.labelTextPDBID);
            this.panel1.Controls.Add(this.labelTextFile);
            this.panel1.Name = "panel1";
            // 
            // labelSaveUserSetting
            // 
            resources.ApplyResources(this.labelSaveUserSetting, "labelSaveUserSetting");
            this.labelSaveUserSetting.Name = "labelSaveUserSetting";
            // 
            // labelLanrovelDefaultSetting
            // 
            resources.ApplyResources(this.labelLanrovelDefaultSetting, "labelLanrovelDefaultSetting");
            this.labelLanrovelDefaultSetting.Name = "labelLanrovelDefaultSetting";
            // 
            // labelEncodedType
            // 
            resources.ApplyResources(this.labelEncodedType, "labelEncodedType");
            this.labelEncodedType.Name = "labelEncodedType";
            // 
            // labelTextNumberOfParameters
            // 
            resources.ApplyResources(this.labelTextNumberOfParameters, "labelTextNumberOfParameters");
            this.labelTextNumberOfParameters.Name = "labelTextNumberOfParameters";
            // 
            // labelTextName
            // 
            resources.ApplyResources(this.labelTextName, "labelTextName");
            this.labelTextName.Name = "labelTextName";
            // 
            // labelTextPDBID
            // 
            resources.ApplyResources(this.labelTextPDBID, "labelTextPDBID");
            this.labelTextPDBID.Name = "labelTextPDBID";
            // 
            // labelTextFile
            // 
            resources.ApplyResources(this.labelTextFile, "labelTextFile");
            this.labelTextFile.Name = "labelTextFile";
            // 
            // panelBefore
            // 
            this.panelBefore.Controls.Add(this.checkBoxStop);
            this.panelBefore.Controls.Add(this.checkBoxInhibt);
            this.panelBefore.Controls.Add(this.labelBeforeTransfer);
            resources.ApplyResources(this.panelBefore, "panelBefore");
            this.panelBefore.Name = "panelBefore";
            // 
            // checkBoxStop
            // 
            this.checkBoxStop.Checked = true;
            this.checkBoxStop.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxStop, "checkBoxStop");
            this.checkBoxStop.Name = "checkBoxStop";
            this.checkBoxStop.UseVisualStyleBackColor = true;
            // 
            // checkBoxInhibt
            // 
            this.checkBoxInhibt.Checked = true;
            this.checkBoxInhibt.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxInhibt, "checkBoxInhibt");
            this.checkBoxInhibt.Name = "checkBoxInhibt";
            this.checkBoxInhibt.UseVisualStyleBackColor = true;
            // 
            // labelBeforeTransfer
            // 
            resources.ApplyResources(this.labelBeforeTransfer, "labelBeforeTransfer");
            this.labelBeforeTransfer.Name = "labelBeforeTransfer";
            // 
            // panelAfter
            // 
            this.panelAfter.Controls.Add(this.checkBoxEnable);
            this.panelAfter.Controls.Add(this.checkBoxStart);
            this.panelAfter.Controls.Add(this.labelAfterTransfer);
            resources.ApplyResources(this.panelAfter, "panelAfter");
            this.panelAfter.Name = "panelAfter";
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
            // checkBoxStart
            // 
            this.checkBoxStart.Checked = true;
            this.checkBoxStart.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxStart, "checkBoxStart");
            this.checkBoxStart.Name = "checkBoxStart";
            this.checkBoxStart.UseVisualStyleBackColor = true;
            this.checkBoxStart.CheckedChanged += new System.EventHandler(this.checkBoxStart_CheckedChanged);
            // 
            // labelAfterTransfer
            // 
            resources.ApplyResources(this.labelAfterTransfer, "labelAfterTransfer");
            this.labelAfterTransfer.Name = "labelAfterTransfer";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cIcon,
            this.cType,
            this.cAddress,
            this.cName,
            this.cProgress,
            this.cMessage});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowHeadersVisible = false;
            // 
            // cIcon
            // 
            resources.ApplyResources(this.cIcon, "cIcon");
            this.cIcon.Name = "cIcon";
            this.cIcon.ReadOnly = true;
            // 
            // cType
            // 
            resources.ApplyResources(this.cType, "cType");
            this.cType.Name = "cType";
            this.cType.ReadOnly = true;
            // 
            // cAddress
            // 
            resources.ApplyResources(this.cAddress, "cAddress");
            this.cAddress.Name = "cAddress";
            this.cAddress.ReadOnly = true;
            // 
            // cName
            // 
            resources.ApplyResources(this.cName, "cName");
            this.cName.Name = "cName";
            this.cName.ReadOnly = true;
            // 
            // cProgress
            // 
            resources.ApplyResources(this.cProgress, "cProgress");
            this.cProgress.Name = "cProgress";
            this.cProgress.ReadOnly = true;
            // 
            // cMessage
            // 
            this.cMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.cMessage, "cMessage");
            this.cMessage.Name = "cMessage";
            this.cMessage.ReadOnly = true;
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // buttonAbort
            // 
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // workerAnalyze
            // 
            this.workerAnalyze.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerAnalyze_DoWork);
            this.workerAnalyze.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerAnalyze_RunWorkerCompleted);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewProgressCellColumn1
            // 
            resources.ApplyResources(this.dataGridViewProgressCellColumn1, "dataGridViewProgressCellColumn1");
            this.dataGridViewProgressCellColumn1.Name = "dataGridViewProgressCellColumn1";
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // textBoxLog
            // 
            resources.ApplyResources(this.textBoxLog, "textBoxLog");
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.TabStop = false;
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
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // pictureBoxInfoImage
            // 
            resources.ApplyResources(this.pictureBoxInfoImage, "pictureBoxInfoImage");
            this.pictureBoxInfoImage.Name = "pictureBoxInfoImage";
            this.pictureBoxInfoImage.TabStop = false;
            // 
            // DownloadParameterSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.pictureBoxInfoImage);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panelAfter);
            this.Controls.Add(this.panelBefore);
            this.Controls.Add(this.panelBoxDetails);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DownloadParameterSetForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DowloadParameterSetForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DowloadParameterSetForm_FormClosed);
            this.panelBoxDetails.ResumeLayout(false);
            this.panelInvalidValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelValues.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelBefore.ResumeLayout(false);
            this.panelAfter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.GraphicsToolbox.PanelBoxControl panelBoxDetails;
        private System.Windows.Forms.Panel panelValues;
        private System.Windows.Forms.Label labelParameters;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelPdbId;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTextNumberOfParameters;
        private System.Windows.Forms.Label labelTextName;
        private System.Windows.Forms.Label labelTextPDBID;
        private System.Windows.Forms.Label labelTextFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelBefore;
        private System.Windows.Forms.CheckBox checkBoxStop;
        private System.Windows.Forms.CheckBox checkBoxInhibt;
        private System.Windows.Forms.Label labelBeforeTransfer;
        private System.Windows.Forms.Panel panelAfter;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.CheckBox checkBoxStart;
        private System.Windows.Forms.Label labelAfterTransfer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonStart;
        private System.ComponentModel.BackgroundWorker workerAnalyze;
        private System.Windows.Forms.Panel panelInvalidValues;
        private System.Windows.Forms.Label labelInvalidValues;
        private System.Windows.Forms.Label labelInvalidValues2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn dataGridViewProgressCellColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.Label labelEncodedType;
        private System.Windows.Forms.Label labelEncodedTypeText;
        private System.Windows.Forms.Label labelSaveUserSetting;
        private System.Windows.Forms.Label labelLanrovelDefaultSetting;
        private System.Windows.Forms.Label labelSaveUserSettingText;
        private System.Windows.Forms.Label labelLanrovelDefaultSettingText;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.PictureBox pictureBoxInfoImage;
        private System.Windows.Forms.DataGridViewImageColumn cIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn cType;
        private System.Windows.Forms.DataGridViewTextBoxColumn cAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn cName;
        private Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn cProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMessage;
    }
}
