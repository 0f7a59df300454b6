namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
	partial class IdentificationListControl
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationListControl));
			this.grid = new System.Windows.Forms.DataGridView();
			this.identificationWorker = new System.ComponentModel.BackgroundWorker();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewProgressCellColumn1 = new Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.cIcon = new System.Windows.Forms.DataGridViewImageColumn();
			this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cProgress = new Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn();
			this.cMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BackgroundColor = System.Drawing.SystemColors.Window;
			columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
			columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.cCheck,
			this.cIcon,
			this.cName,
			this.cType,
			this.cVersion,
			this.cAddress,
			this.cProgress,
			this.cMessage});
			resources.ApplyResources(this.grid, "grid");
			this.grid.Name = "grid";
			this.grid.RowHeadersVisible = false;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.grid.ShowCellToolTips = false;
			this.grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellValueChanged);
			this.grid.CurrentCellDirtyStateChanged += new System.EventHandler(this.grid_CurrentCellDirtyStateChanged);
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			// 
			// identificationWorker
			// 
			this.identificationWorker.WorkerReportsProgress = true;
			this.identificationWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.identificationWorker_DoWork);
			this.identificationWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.identificationWorker_ProgressChanged);
			this.identificationWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.identificationWorker_RunWorkerCompleted);
			// 
			// dataGridViewTextBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn2
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn3
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn4
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			// 
			// dataGridViewProgressCellColumn1
			// 
			resources.ApplyResources(this.dataGridViewProgressCellColumn1, "dataGridViewProgressCellColumn1");
			this.dataGridViewProgressCellColumn1.Name = "dataGridViewProgressCellColumn1";
			this.dataGridViewProgressCellColumn1.ReadOnly = true;
			// 
			// dataGridViewTextBoxColumn5
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			// 
			// cCheck
			// 
			resources.ApplyResources(this.cCheck, "cCheck");
			this.cCheck.Name = "cCheck";
			this.cCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// cIcon
			// 
			resources.ApplyResources(this.cIcon, "cIcon");
			this.cIcon.Name = "cIcon";
			this.cIcon.ReadOnly = true;
			this.cIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// cName
			// 
			resources.ApplyResources(this.cName, "cName");
			this.cName.Name = "cName";
			this.cName.ReadOnly = true;
			// 
			// cType
			// 
			resources.ApplyResources(this.cType, "cType");
			this.cType.Name = "cType";
			this.cType.ReadOnly = true;
			// 
			// cVersion
			// 
			resources.ApplyResources(this.cVersion, "cVersion");
			this.cVersion.Name = "cVersion";
			this.cVersion.ReadOnly = true;
			// 
			// cAddress
			// 
			resources.ApplyResources(this.cAddress, "cAddress");
			this.cAddress.Name = "cAddress";
			this.cAddress.ReadOnly = true;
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
			// IdentificationListControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.grid);
			this.Name = "IdentificationListControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.DataGridView grid;
		private System.ComponentModel.BackgroundWorker identificationWorker;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn dataGridViewProgressCellColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewCheckBoxColumn cCheck;
		private System.Windows.Forms.DataGridViewImageColumn cIcon;
		private System.Windows.Forms.DataGridViewTextBoxColumn cName;
		private System.Windows.Forms.DataGridViewTextBoxColumn cType;
		private System.Windows.Forms.DataGridViewTextBoxColumn cVersion;
		private System.Windows.Forms.DataGridViewTextBoxColumn cAddress;
		private Lanrovel.Gui.Common.DataGrid.DataGridViewProgressCellColumn cProgress;
		private System.Windows.Forms.DataGridViewTextBoxColumn cMessage;
	}
}
