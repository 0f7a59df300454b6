namespace Lanrovel.Datalogger.Core.Controls
{
    public partial class ChannelControl
    {
        private System.ComponentModel.IContainer components;
        private Xceed.Grid.GridControl channelGrid;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.Column columnColor;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.Column columnChannel;
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.Column columnVisible;
        private Xceed.Grid.DataCell celldataRowTemplate1column21;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column21;
        private Xceed.Grid.Column columnInvert;
        private Xceed.Grid.DataCell celldataRowTemplate1column22;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column22;
        private Xceed.Grid.Column columnCode;
        private Xceed.Grid.DataCell celldataRowTemplate1column23;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column23;
        private Xceed.Grid.Column columnSubCode;
        private Xceed.Grid.DataCell celldataRowTemplate1column24;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column24;
        private Xceed.Grid.Column columnDevice;
        private Xceed.Grid.DataCell celldataRowTemplate1column25;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column25;
        private Xceed.Grid.Column columnName;
        private Xceed.Grid.DataCell celldataRowTemplate1column26;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column26;
        private Xceed.Grid.Column columnUnit;
        private Xceed.Grid.DataCell celldataRowTemplate1column27;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column27;
        private Xceed.Grid.Column columnRatio;
        private Xceed.Grid.DataCell celldataRowTemplate1column28;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column28;
        private Xceed.Grid.Column columnOffset;
        private Xceed.Grid.DataCell celldataRowTemplate1column29;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column29;
        private Xceed.Grid.Column columnPosition;
        private Xceed.Grid.DataCell celldataRowTemplate1column210;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column210;
        private Xceed.Grid.Editors.ComboBoxEditor comboBoxEditor1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEditChannels;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChooseChannel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteChannel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTakeOverOnline;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelControl));
            this.channelGrid = new Xceed.Grid.GridControl();
            this.columnColor = new Xceed.Grid.Column();
            this.columnChannel = new Xceed.Grid.Column();
            this.columnVisible = new Xceed.Grid.Column();
            this.columnInvert = new Xceed.Grid.Column();
            this.columnCode = new Xceed.Grid.Column();
            this.columnSubCode = new Xceed.Grid.Column();
            this.columnDevice = new Xceed.Grid.Column();
            this.columnName = new Xceed.Grid.Column();
            this.columnUnit = new Xceed.Grid.Column();
            this.columnRatio = new Xceed.Grid.Column();
            this.comboBoxEditor1 = new Xceed.Grid.Editors.ComboBoxEditor();
            this.columnOffset = new Xceed.Grid.Column();
            this.columnPosition = new Xceed.Grid.Column();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.contextMenuStripEditChannels = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemChooseChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTakeOverOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column21 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column22 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column23 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column24 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column25 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column26 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column27 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column28 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column29 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column210 = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column21 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column22 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column23 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column24 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column25 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column26 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column27 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column28 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column29 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column210 = new Xceed.Grid.ColumnManagerCell();
            ((System.ComponentModel.ISupportInitialize)(this.channelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor1.TemplateControl.DropDownControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            this.contextMenuStripEditChannels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // channelGrid
            // 
            resources.ApplyResources(this.channelGrid, "gridControl1");
            this.channelGrid.Columns.Add(this.columnColor);
            this.channelGrid.Columns.Add(this.columnChannel);
            this.channelGrid.Columns.Add(this.columnVisible);
            this.channelGrid.Columns.Add(this.columnInvert);
            this.channelGrid.Columns.Add(this.columnCode);
            this.channelGrid.Columns.Add(this.columnSubCode);
            this.channelGrid.Columns.Add(this.columnDevice);
            this.channelGrid.Columns.Add(this.columnName);
            this.channelGrid.Columns.Add(this.columnUnit);
            this.channelGrid.Columns.Add(this.columnRatio);
            this.channelGrid.Columns.Add(this.columnOffset);
            this.channelGrid.Columns.Add(this.columnPosition);
            this.channelGrid.DataRowTemplate = this.dataRowTemplate1;
            this.channelGrid.FixedColumnSplitter.Visible = false;
            this.channelGrid.FixedHeaderRows.Add(this.groupByRow1);
            this.channelGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.channelGrid.GridLineBackColor = System.Drawing.Color.LightGray;
            this.channelGrid.InactiveSelectionBackColor = System.Drawing.Color.White;
            this.channelGrid.InactiveSelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.channelGrid.Name = "gridControl1";
            this.channelGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnChannelGridKeyDown);
            this.channelGrid.GotFocus += new System.EventHandler(this.OnChannelGridGotFocus);
            this.channelGrid.RowSelectorPane.Visible = false;
            this.channelGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.channelGrid.SingleClickEdit = true;
            // 
            // columnColor
            // 
            this.columnColor.ReadOnly = true;
            this.columnColor.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnColor, "columnColor");
            this.columnColor.Initialize(COLUMN_COLOR, typeof(System.Drawing.Bitmap));
            // 
            // columnChannel
            // 
            this.columnChannel.CanBeSorted = false;
            this.columnChannel.Fixed = false;
            resources.ApplyResources(this.columnChannel, "columnChannel");
            this.columnChannel.ReadOnly = true;
            this.columnChannel.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnChannel.Initialize(COLUMN_CHANNEL, typeof(int));
            // 
            // columnVisible
            // 
            this.columnVisible.CanBeSorted = false;
            resources.ApplyResources(this.columnVisible, "columnVisible");
            this.columnVisible.ReadOnly = false;
            this.columnVisible.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnVisible.Initialize(COLUMN_ENABLED, typeof(bool));
            // 
            // columnInvert
            // 
            this.columnInvert.CanBeSorted = false;
            resources.ApplyResources(this.columnInvert, "columnInvert");
            this.columnInvert.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnInvert.Initialize(COLUMN_INV, typeof(bool));
            // 
            // columnCode
            // 
            this.columnCode.CanBeSorted = false;
            resources.ApplyResources(this.columnCode, "columnCode");
            this.columnCode.ReadOnly = true;
            this.columnCode.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnCode.Initialize(COLUMN_CODE, typeof(string));
            // 
            // columnSubCode
            // 
            this.columnSubCode.CanBeSorted = false;
            resources.ApplyResources(this.columnSubCode, "columnSubCode");
            this.columnSubCode.ReadOnly = true;
            this.columnSubCode.SortDirection = Xceed.Grid.SortDirection.None;
            this.columnSubCode.Initialize(COLUMN_SUBCODE, typeof(int));
            // 
            // columnDevice
            // 
            this.columnDevice.CanBeSorted = false;
            this.columnDevice.ReadOnly = true;
            this.columnDevice.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnDevice, "columnDevice");
            this.columnDevice.Initialize(COLUMN_DEVICE, typeof(string));
            // 
            // columnName
            // 
            this.columnName.CanBeSorted = false;
            this.columnName.ReadOnly = true;
            this.columnName.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.Initialize(COLUMN_VARIABLE, typeof(string));
            // 
            // columnUnit
            // 
            this.columnUnit.CanBeSorted = false;
            this.columnUnit.ReadOnly = true;
            this.columnUnit.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnUnit, "columnUnit");
            this.columnUnit.Initialize(COLUMN_UNIT, typeof(string));
            // 
            // columnRatio
            // 
            this.columnRatio.CanBeSorted = false;
            this.columnRatio.CellEditorManager = this.comboBoxEditor1;
            this.columnRatio.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnRatio, "columnResolution");
            this.columnRatio.Initialize(COLUMN_RESOLUTION, typeof(string));
            // 
            // comboBoxEditor1
            // 
            this.comboBoxEditor1.TemplateControl.AllowFreeText = false;
            this.comboBoxEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboBoxEditor1.TemplateControl.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 78, -1, Xceed.Editors.ColumnSortDirection.Ascending, true)});
            this.comboBoxEditor1.TemplateControl.Controls.Add(this.comboBoxEditor1.TemplateControl.TextBoxArea);
            this.comboBoxEditor1.TemplateControl.DropDownControl.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxEditor1.TemplateControl.DropDownControl.Size")));
            this.comboBoxEditor1.TemplateControl.DropDownControl.TabIndex = ((int)(resources.GetObject("comboBoxEditor1.TemplateControl.DropDownControl.TabIndex")));
            this.comboBoxEditor1.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboBoxEditor1.TemplateControl.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxEditor1.TemplateControl.Location")));
            this.comboBoxEditor1.TemplateControl.Name = "";
            this.comboBoxEditor1.TemplateControl.TabIndex = ((int)(resources.GetObject("comboBoxEditor1.TemplateControl.TabIndex")));
            this.comboBoxEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // columnOffset
            // 
            this.columnOffset.CanBeSorted = false;
            this.columnOffset.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnOffset, "columnOffset");
            this.columnOffset.Initialize(COLUMN_OFFSET, typeof(double));
            // 
            // columnPosition
            // 
            this.columnPosition.CanBeSorted = false;
            this.columnPosition.CellEditorManager = this.numericEditor1;
            this.columnPosition.CellViewerManager = this.numericViewer1;
            this.columnPosition.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.columnPosition, "columnPosition");
            this.columnPosition.Initialize(COLOUMN_POSITION, typeof(double));
            // 
            // numericEditor1
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = ((System.Drawing.Size)(resources.GetObject("numericEditor1.TemplateControl.DropDownControl.Size")));
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = ((int)(resources.GetObject("numericEditor1.TemplateControl.DropDownControl.TabIndex")));
            this.numericEditor1.TemplateControl.Location = ((System.Drawing.Point)(resources.GetObject("numericEditor1.TemplateControl.Location")));
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = ((int)(resources.GetObject("numericEditor1.TemplateControl.TabIndex")));
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // contextMenuStripEditChannels
            // 
            this.contextMenuStripEditChannels.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemChooseChannel,
            this.toolStripMenuItemDeleteChannel,
            this.toolStripMenuItemTakeOverOnline});
            this.contextMenuStripEditChannels.Name = "contextMenuStripEditChannels";
            resources.ApplyResources(this.contextMenuStripEditChannels, "contextMenuStripEditChannels");
            // 
            // toolStripMenuItemChooseChannel
            // 
            this.toolStripMenuItemChooseChannel.Name = "toolStripMenuItemChooseChannel";
            resources.ApplyResources(this.toolStripMenuItemChooseChannel, "toolStripMenuItemChooseChannel");
            this.toolStripMenuItemChooseChannel.Tag = "Kanal {0} wählen";
            this.toolStripMenuItemChooseChannel.Click += new System.EventHandler(this.OnChooseChannelClick);
            // 
            // toolStripMenuItemDeleteChannel
            // 
            this.toolStripMenuItemDeleteChannel.Name = "toolStripMenuItemDeleteChannel";
            resources.ApplyResources(this.toolStripMenuItemDeleteChannel, "toolStripMenuItemDeleteChannel");
            this.toolStripMenuItemDeleteChannel.Tag = "Kanal {0} löschen";
            this.toolStripMenuItemDeleteChannel.Click += new System.EventHandler(this.OnDeleteChannelClick);
            // 
            // toolStripMenuItemTakeOverOnline
            // 
            this.toolStripMenuItemTakeOverOnline.Name = "toolStripMenuItemTakeOverOnline";
            resources.ApplyResources(this.toolStripMenuItemTakeOverOnline, "toolStripMenuItemTakeOverOnline");
            this.toolStripMenuItemTakeOverOnline.Tag = "Kanal {0} zum Datensatz ONLINE übernehmen";
            this.toolStripMenuItemTakeOverOnline.Click += new System.EventHandler(this.OnUseChannelAsOnlineDataSetClick);
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column21);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column22);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column23);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column24);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column25);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column26);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column27);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column28);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column29);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column210);
            this.celldataRowTemplate1column1.Initialize(COLUMN_COLOR);
            this.celldataRowTemplate1column2.Initialize(COLUMN_CHANNEL);
            this.celldataRowTemplate1column21.Initialize(COLUMN_ENABLED);
            this.celldataRowTemplate1column22.Initialize(COLUMN_INV);
            this.celldataRowTemplate1column23.Initialize(COLUMN_CODE);
            this.celldataRowTemplate1column24.Initialize(COLUMN_SUBCODE);
            this.celldataRowTemplate1column25.Initialize(COLUMN_DEVICE);
            this.celldataRowTemplate1column26.Initialize(COLUMN_VARIABLE);
            this.celldataRowTemplate1column27.Initialize(COLUMN_UNIT);
            this.celldataRowTemplate1column28.Initialize(COLUMN_RESOLUTION);
            this.celldataRowTemplate1column29.Initialize(COLUMN_OFFSET);
            this.celldataRowTemplate1column210.Initialize(COLOUMN_POSITION);
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column21);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column22);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column23);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column24);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column25);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column26);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column27);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column28);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column29);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column210);
            this.cellcolumnManagerRow1column1.Initialize(COLUMN_COLOR);
            this.cellcolumnManagerRow1column2.Initialize(COLUMN_CHANNEL);
            this.cellcolumnManagerRow1column21.Initialize(COLUMN_ENABLED);
            this.cellcolumnManagerRow1column22.Initialize(COLUMN_INV);
            this.cellcolumnManagerRow1column23.Initialize(COLUMN_CODE);
            this.cellcolumnManagerRow1column24.Initialize(COLUMN_SUBCODE);
            this.cellcolumnManagerRow1column25.Initialize(COLUMN_DEVICE);
            this.cellcolumnManagerRow1column26.Initialize(COLUMN_VARIABLE);
            this.cellcolumnManagerRow1column27.Initialize(COLUMN_UNIT);
            this.cellcolumnManagerRow1column28.Initialize(COLUMN_RESOLUTION);
            this.cellcolumnManagerRow1column29.Initialize(COLUMN_OFFSET);
            this.cellcolumnManagerRow1column210.Initialize(COLOUMN_POSITION);
            // 
            // ChannelControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.channelGrid);
            this.Name = "ChannelList";
            ((System.ComponentModel.ISupportInitialize)(this.channelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor1.TemplateControl.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            this.contextMenuStripEditChannels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
