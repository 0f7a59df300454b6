namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    partial class AddOnlineDevicePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddOnlineDevicePage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblBusServer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelBoxSlection = new Lanrovel.Gui.GraphicsToolbox.PanelBoxControl();
            this.comboBoxPC = new System.Windows.Forms.ComboBox();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.pictureBoxDevice = new System.Windows.Forms.PictureBox();
            this.pictureBoxConverter = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaptop = new System.Windows.Forms.PictureBox();
            this.grid = new System.Windows.Forms.DataGridView();
            this.cImage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelSoltanoInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelBoxDetails = new Lanrovel.Gui.GraphicsToolbox.PanelBoxControl();
            this.pbTooltip = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblChannel = new System.Windows.Forms.Label();
            this.panelSoltanoStatus = new Lanrovel.Gui.GraphicsToolbox.PanelBoxControl();
            this.panelBoxSlection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConverter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaptop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTooltip)).BeginInit();
            this.panelSoltanoStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBusServer
            // 
            resources.ApplyResources(this.lblBusServer, "lblBusServer");
            this.lblBusServer.Name = "lblBusServer";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panelBoxSlection
            // 
            resources.ApplyResources(this.panelBoxSlection, "panelBoxSlection");
            this.panelBoxSlection.Controls.Add(this.comboBoxPC);
            this.panelBoxSlection.Controls.Add(this.comboBoxDevice);
            this.panelBoxSlection.Controls.Add(this.pictureBoxDevice);
            this.panelBoxSlection.Controls.Add(this.pictureBoxConverter);
            this.panelBoxSlection.Controls.Add(this.pictureBoxLaptop);
            this.panelBoxSlection.Controls.Add(this.grid);
            this.panelBoxSlection.FlatStyle = true;
            this.panelBoxSlection.Name = "panelBoxSlection";
            // 
            // comboBoxPC
            // 
            this.comboBoxPC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPC.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPC, "comboBoxPC");
            this.comboBoxPC.Name = "comboBoxPC";
            this.comboBoxPC.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDevice, "comboBoxDevice");
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // pictureBoxDevice
            // 
            this.pictureBoxDevice.Image = global::Lanrovel.Gui.DeviceInsertionControls.Properties.Resources.DeviceIcon;
            resources.ApplyResources(this.pictureBoxDevice, "pictureBoxDevice");
            this.pictureBoxDevice.Name = "pictureBoxDevice";
            this.pictureBoxDevice.TabStop = false;
            // 
            // pictureBoxConverter
            // 
            this.pictureBoxConverter.Image = global::Lanrovel.Gui.DeviceInsertionControls.Properties.Resources.GatewayIcon;
            resources.ApplyResources(this.pictureBoxConverter, "pictureBoxConverter");
            this.pictureBoxConverter.Name = "pictureBoxConverter";
            this.pictureBoxConverter.TabStop = false;
            // 
            // pictureBoxLaptop
            // 
            this.pictureBoxLaptop.Image = global::Lanrovel.Gui.DeviceInsertionControls.Properties.Resources.PcIcon;
            resources.ApplyResources(this.pictureBoxLaptop, "pictureBoxLaptop");
            this.pictureBoxLaptop.Name = "pictureBoxLaptop";
            this.pictureBoxLaptop.TabStop = false;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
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
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cImage});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.MultiSelect = false;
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
            this.grid.RowTemplate.Height = 85;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowEditingIcon = false;
            this.grid.StandardTab = true;
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            // 
            // cImage
            // 
            this.cImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.cImage, "cImage");
            this.cImage.Name = "cImage";
            this.cImage.ReadOnly = true;
            this.cImage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // labelSoltanoInfo
            // 
            resources.ApplyResources(this.labelSoltanoInfo, "labelSoltanoInfo");
            this.labelSoltanoInfo.Name = "labelSoltanoInfo";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.Gui.DeviceInsertionControls.Properties.Resources.message_warning_40x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelBoxDetails
            // 
            resources.ApplyResources(this.panelBoxDetails, "panelBoxDetails");
            this.panelBoxDetails.FlatStyle = true;
            this.panelBoxDetails.Name = "panelBoxDetails";
            // 
            // pbTooltip
            // 
            resources.ApplyResources(this.pbTooltip, "pbTooltip");
            this.pbTooltip.Image = global::Lanrovel.Gui.DeviceInsertionControls.Properties.Resources.info_tooltip;
            this.pbTooltip.Name = "pbTooltip";
            this.pbTooltip.TabStop = false;
            this.toolTip.SetToolTip(this.pbTooltip, resources.GetString("pbTooltip.ToolTip"));
            // 
            // lblChannel
            // 
            resources.ApplyResources(this.lblChannel, "lblChannel");
            this.lblChannel.Name = "lblChannel";
            // 
            // panelSoltanoStatus
            // 
            resources.ApplyResources(this.panelSoltanoStatus, "panelSoltanoStatus");
            this.panelSoltanoStatus.Controls.Add(this.labelSoltanoInfo);
            this.panelSoltanoStatus.Controls.Add(this.pictureBox1);
            this.panelSoltanoStatus.FlatStyle = true;
            this.panelSoltanoStatus.Name = "panelSoltanoStatus";
            // 
            // AddOnlineDevicePage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelSoltanoStatus);
            this.Controls.Add(this.lblBusServer);
            this.Controls.Add(this.pbTooltip);
            this.Controls.Add(this.panelBoxSlection);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelBoxDetails);
            this.Controls.Add(this.lblChannel);
            this.Name = "AddOnlineDevicePage";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ConnectionSelectControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ConnectionSelectControl_Paint);
            this.panelBoxSlection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConverter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaptop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTooltip)).EndInit();
            this.panelSoltanoStatus.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblBusServer;
        private Lanrovel.Gui.GraphicsToolbox.PanelBoxControl panelBoxSlection;
        private System.Windows.Forms.ComboBox comboBoxPC;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.PictureBox pictureBoxDevice;
        private System.Windows.Forms.PictureBox pictureBoxConverter;
        private System.Windows.Forms.PictureBox pictureBoxLaptop;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.GraphicsToolbox.PanelBoxControl panelBoxDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cImage;
        private System.Windows.Forms.PictureBox pbTooltip;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblChannel;
        private System.Windows.Forms.Label labelSoltanoInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.Gui.GraphicsToolbox.PanelBoxControl panelSoltanoStatus;
    }
}
