namespace Lanrovel.Gui.DataTransfer
{
    partial class DownloadDeviceApplicationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadDeviceApplicationForm));
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxStop = new System.Windows.Forms.CheckBox();
            this.checkBoxStart = new System.Windows.Forms.CheckBox();
            this.labelAfterTransfer = new System.Windows.Forms.Label();
            this.grid = new System.Windows.Forms.DataGridView();
            this.cIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.cType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cProgress = new Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn();
            this.cMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxInhibt = new System.Windows.Forms.CheckBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewProgressCellColumn1 = new Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBoxInfoImage = new System.Windows.Forms.PictureBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.labelBeforeTransfer = new System.Windows.Forms.Label();
            this.panelBoxDetails = new Lanrovel.Gui.GraphicsToolbox.PanelBoxControl();
            this.rtfFileInformation = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelAfter = new System.Windows.Forms.Panel();
            this.panelBefore = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoImage)).BeginInit();
            this.panelBoxDetails.SuspendLayout();
            this.panelAfter.SuspendLayout();
            this.panelBefore.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxEnable, "checkBoxEnable");
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxStop
            // 
            this.checkBoxStop.Checked = true;
            this.checkBoxStop.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxStop, "checkBoxStop");
            this.checkBoxStop.Name = "checkBoxStop";
            this.checkBoxStop.UseVisualStyleBackColor = true;
            // 
            // checkBoxStart
            // 
            this.checkBoxStart.Checked = true;
            this.checkBoxStart.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxStart, "checkBoxStart");
            this.checkBoxStart.Name = "checkBoxStart";
            this.checkBoxStart.UseVisualStyleBackColor = true;
            // 
            // labelAfterTransfer
            // 
            resources.ApplyResources(this.labelAfterTransfer, "labelAfterTransfer");
            this.labelAfterTransfer.Name = "labelAfterTransfer";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cIcon,
            this.cType,
            this.cAddress,
            this.cName,
            this.cProgress,
            this.cMessage});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = defaultCellStyle;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.RowHeadersDefaultCellStyle = rowHeaderStyle;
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // checkBoxInhibt
            // 
            this.checkBoxInhibt.Checked = true;
            this.checkBoxInhibt.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxInhibt, "checkBoxInhibt");
            this.checkBoxInhibt.Name = "checkBoxInhibt";
            this.checkBoxInhibt.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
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
            // textBoxLog
            // 
            resources.ApplyResources(this.textBoxLog, "textBoxLog");
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // pictureBoxInfoImage
            // 
            resources.ApplyResources(this.pictureBoxInfoImage, "pictureBoxInfoImage");
            this.pictureBoxInfoImage.Name = "pictureBoxInfoImage";
            this.pictureBoxInfoImage.TabStop = false;
            // 
            // buttonAbort
            // 
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // labelBeforeTransfer
            // 
            resources.ApplyResources(this.labelBeforeTransfer, "labelBeforeTransfer");
            this.labelBeforeTransfer.Name = "labelBeforeTransfer";
            // 
            // panelBoxDetails
            // 
            resources.ApplyResources(this.panelBoxDetails, "panelBoxDetails");
            this.panelBoxDetails.Controls.Add(this.rtfFileInformation);
            this.panelBoxDetails.FlatStyle = false;
            this.panelBoxDetails.Name = "panelBoxDetails";
            // 
            // rtfFileInformation
            // 
            resources.ApplyResources(this.rtfFileInformation, "rtfFileInformation");
            this.rtfFileInformation.Name = "rtfFileInformation";
            this.rtfFileInformation.ReadOnly = true;
            this.rtfFileInformation.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // panelAfter
            // 
            this.panelAfter.Controls.Add(this.checkBoxEnable);
            this.panelAfter.Controls.Add(this.checkBoxStart);
            this.panelAfter.Controls.Add(this.labelAfterTransfer);
            resources.ApplyResources(this.panelAfter, "panelAfter");
            this.panelAfter.Name = "panelAfter";
            // 
            // panelBefore
            // 
            this.panelBefore.Controls.Add(this.checkBoxStop);
            this.panelBefore.Controls.Add(this.checkBoxInhibt);
            this.panelBefore.Controls.Add(this.labelBeforeTransfer);
            resources.ApplyResources(this.panelBefore, "panelBefore");
            this.panelBefore.Name = "panelBefore";
            // 
            // DownloadDeviceApplicationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pictureBoxInfoImage);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.panelBoxDetails);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.panelAfter);
            this.Controls.Add(this.panelBefore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DownloadDeviceApplicationForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadDeviceApplicationForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownloadDeviceApplicationForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoImage)).EndInit();
            this.panelBoxDetails.ResumeLayout(false);
            this.panelAfter.ResumeLayout(false);
            this.panelBefore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.CheckBox checkBoxStop;
        private System.Windows.Forms.CheckBox checkBoxStart;
        private System.Windows.Forms.Label labelAfterTransfer;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewImageColumn cIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn cType;
        private System.Windows.Forms.DataGridViewTextBoxColumn cAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn cName;
        private Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn cProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMessage;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxInhibt;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn dataGridViewProgressCellColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBoxInfoImage;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Label labelBeforeTransfer;
        private Lanrovel.Gui.GraphicsToolbox.PanelBoxControl panelBoxDetails;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Panel panelAfter;
        private System.Windows.Forms.Panel panelBefore;
        private System.Windows.Forms.RichTextBox rtfFileInformation;
    }
}
