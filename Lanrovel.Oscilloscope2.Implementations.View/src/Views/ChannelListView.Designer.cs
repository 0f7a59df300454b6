namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    using System.ComponentModel;

    using Lanrovel.Oscilloscope2.Contracts.View;
    using Lanrovel.Oscilloscope2.Implementations.View;

    using global::System.Windows.Forms;

    public sealed partial class ChannelListView
    {
        private MyDataGridView dataGridView;

        /// <summary>Required designer variable.</summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelListView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView = new Lanrovel.Oscilloscope2.Implementations.View.Views.MyDataGridView();
            this.ColorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OriginColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChannelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VisibleColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsInvertedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ChannelSymbolColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TaskContextColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.yPos1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yPos2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeltaYPosColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AutoScaleColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DivColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.OffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PositionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectChannelColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetChannelColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.resetAllChannelColorsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signalSourceContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectSignalSourceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMathChannelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSignalSourceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeAllSignalSourcesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scalingContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editValueScalingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.channelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectMergedChannelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMergedChannelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.removeAllMergedChannelsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mathChannelContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.configureMathChannelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeMathSignalSourceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.removeAllSignalSourcesMathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.colorContextMenuStrip.SuspendLayout();
            this.signalSourceContextMenuStrip.SuspendLayout();
            this.scalingContextMenuStrip.SuspendLayout();
            this.channelContextMenuStrip.SuspendLayout();
            this.mathChannelContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
            this.ColorColumn,
            this.OriginColumn,
            this.ChannelColumn,
            this.VisibleColumn,
            this.IsInvertedColumn,
            this.ChannelSymbolColumn,
            this.NameColumn,
            this.TaskContextColumn,
            this.yPos1Column,
            this.yPos2Column,
            this.DeltaYPosColumn,
            this.UnitColumn,
            this.AutoScaleColumn,
            this.DivColumn,
            this.OffsetColumn,
            this.PositionColumn});
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.ShowCellErrors = false;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.ShowRowErrors = false;
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellLeave);
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseUp);
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView_EditingControlShowing);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyUp);
            this.dataGridView.Resize += new System.EventHandler(this.dataGridView_Resize);
            // 
            // ColorColumn
            // 
            this.ColorColumn.Frozen = true;
            resources.ApplyResources(this.ColorColumn, "ColorColumn");
            this.ColorColumn.Name = "ColorColumn";
            this.ColorColumn.ReadOnly = true;
            this.ColorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // OriginColumn
            // 
            this.OriginColumn.Frozen = true;
            resources.ApplyResources(this.OriginColumn, "OriginColumn");
            this.OriginColumn.Name = "OriginColumn";
            this.OriginColumn.ReadOnly = true;
            // 
            // ChannelColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ChannelColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.ChannelColumn.Frozen = true;
            resources.ApplyResources(this.ChannelColumn, "ChannelColumn");
            this.ChannelColumn.Name = "ChannelColumn";
            this.ChannelColumn.ReadOnly = true;
            this.ChannelColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // VisibleColumn
            // 
            this.VisibleColumn.Frozen = true;
            resources.ApplyResources(this.VisibleColumn, "VisibleColumn");
            this.VisibleColumn.Name = "VisibleColumn";
            this.VisibleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // IsInvertedColumn
            // 
            this.IsInvertedColumn.Frozen = true;
            resources.ApplyResources(this.IsInvertedColumn, "IsInvertedColumn");
            this.IsInvertedColumn.Name = "IsInvertedColumn";
            this.IsInvertedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ChannelSymbolColumn
            // 
            this.ChannelSymbolColumn.Frozen = true;
            resources.ApplyResources(this.ChannelSymbolColumn, "ChannelSymbolColumn");
            this.ChannelSymbolColumn.Name = "ChannelSymbolColumn";
            this.ChannelSymbolColumn.ReadOnly = true;
            this.ChannelSymbolColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // NameColumn
            // 
            resources.ApplyResources(this.NameColumn, "NameColumn");
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // TaskContextColumn
            // 
            this.TaskContextColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.TaskContextColumn.DisplayStyleForCurrentCellOnly = true;
            resources.ApplyResources(this.TaskContextColumn, "TaskContextColumn");
            this.TaskContextColumn.Name = "TaskContextColumn";
            this.TaskContextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // yPos1Column
            // 
            resources.ApplyResources(this.yPos1Column, "yPos1Column");
            this.yPos1Column.Name = "yPos1Column";
            this.yPos1Column.ReadOnly = true;
            // 
            // yPos2Column
            // 
            resources.ApplyResources(this.yPos2Column, "yPos2Column");
            this.yPos2Column.Name = "yPos2Column";
            this.yPos2Column.ReadOnly = true;
            // 
            // DeltaYPosColumn
            // 
            resources.ApplyResources(this.DeltaYPosColumn, "DeltaYPosColumn");
            this.DeltaYPosColumn.Name = "DeltaYPosColumn";
            this.DeltaYPosColumn.ReadOnly = true;
            // 
            // UnitColumn
            // 
            resources.ApplyResources(this.UnitColumn, "UnitColumn");
            this.UnitColumn.Name = "UnitColumn";
            this.UnitColumn.ReadOnly = true;
            // 
            // AutoScaleColumn
            // 
            resources.ApplyResources(this.AutoScaleColumn, "AutoScaleColumn");
            this.AutoScaleColumn.Name = "AutoScaleColumn";
            this.AutoScaleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // DivColumn
            // 
            this.DivColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.DivColumn.DisplayStyleForCurrentCellOnly = true;
            resources.ApplyResources(this.DivColumn, "DivColumn");
            this.DivColumn.Name = "DivColumn";
            this.DivColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DivColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // OffsetColumn
            // 
            resources.ApplyResources(this.OffsetColumn, "OffsetColumn");
            this.OffsetColumn.Name = "OffsetColumn";
            // 
            // PositionColumn
            // 
            resources.ApplyResources(this.PositionColumn, "PositionColumn");
            this.PositionColumn.Name = "PositionColumn";
            // 
            // colorContextMenuStrip
            // 
            this.colorContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
            this.selectChannelColorMenuItem,
            this.resetChannelColorMenuItem,
            this.toolStripMenuItem1,
            this.resetAllChannelColorsMenuItem});
            this.colorContextMenuStrip.Name = "colorContextMenuStrip";
            resources.ApplyResources(this.colorContextMenuStrip, "colorContextMenuStrip");
            // 
            // selectChannelColorMenuItem
            // 
            this.selectChannelColorMenuItem.Name = "selectChannelColorMenuItem";
            resources.ApplyResources(this.selectChannelColorMenuItem, "selectChannelColorMenuItem");
            this.selectChannelColorMenuItem.Click += new System.EventHandler(this.selectChannelColorMenuItem_Click);
            // 
            // resetChannelColorMenuItem
            // 
            this.resetChannelColorMenuItem.Name = "resetChannelColorMenuItem";
            resources.ApplyResources(this.resetChannelColorMenuItem, "resetChannelColorMenuItem");
            this.resetChannelColorMenuItem.Click += new System.EventHandler(this.resetChannelColorMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // resetAllChannelColorsMenuItem
            // 
            this.resetAllChannelColorsMenuItem.Name = "resetAllChannelColorsMenuItem";
            resources.ApplyResources(this.resetAllChannelColorsMenuItem, "resetAllChannelColorsMenuItem");
            this.resetAllChannelColorsMenuItem.Click += new System.EventHandler(this.resetAllChannelColorsMenuItem_Click);
            // 
            // signalSourceContextMenuStrip
            // 
            this.signalSourceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
            this.selectSignalSourceMenuItem,
            this.addMathChannelMenuItem,
            this.removeSignalSourceMenuItem,
            this.toolStripMenuItem5,
            this.copyToolStripMenuItem,
            this.toolStripSeparator1,
            this.removeAllSignalSourcesMenuItem});
            this.signalSourceContextMenuStrip.Name = "signalSourceContextMenuStrip";
            resources.ApplyResources(this.signalSourceContextMenuStrip, "signalSourceContextMenuStrip");
            // 
            // selectSignalSourceMenuItem
            // 
            this.selectSignalSourceMenuItem.Name = "selectSignalSourceMenuItem";
            resources.ApplyResources(this.selectSignalSourceMenuItem, "selectSignalSourceMenuItem");
            this.selectSignalSourceMenuItem.Click += new System.EventHandler(this.selectSignalSourceMenuItem_Click);
            // 
            // addMathChannelMenuItem
            // 
            this.addMathChannelMenuItem.Name = "addMathChannelMenuItem";
            resources.ApplyResources(this.addMathChannelMenuItem, "addMathChannelMenuItem");
            this.addMathChannelMenuItem.Click += new System.EventHandler(this.addMathChannelMenuItem_Click);
            // 
            // removeSignalSourceMenuItem
            // 
            this.removeSignalSourceMenuItem.Name = "removeSignalSourceMenuItem";
            resources.ApplyResources(this.removeSignalSourceMenuItem, "removeSignalSourceMenuItem");
            this.removeSignalSourceMenuItem.Click += new System.EventHandler(this.removeSignalSourceMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyValueToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // removeAllSignalSourcesMenuItem
            // 
            this.removeAllSignalSourcesMenuItem.Name = "removeAllSignalSourcesMenuItem";
            resources.ApplyResources(this.removeAllSignalSourcesMenuItem, "removeAllSignalSourcesMenuItem");
            this.removeAllSignalSourcesMenuItem.Click += new System.EventHandler(this.removeAllSignalSourcesMenuItem_Click);
            // 
            // scalingContextMenuStrip
            // 
            this.scalingContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
            this.editValueScalingMenuItem});
            this.scalingContextMenuStrip.Name = "scalingContextMenuStrip";
            resources.ApplyResources(this.scalingContextMenuStrip, "scalingContextMenuStrip");
            // 
            // editValueScalingMenuItem
            // 
            this.editValueScalingMenuItem.Name = "editValueScalingMenuItem";
            resources.ApplyResources(this.editValueScalingMenuItem, "editValueScalingMenuItem");
            this.editValueScalingMenuItem.Click += new System.EventHandler(this.editValueScalingMenuItem_Click);
            // 
            // channelContextMenuStrip
            // 
            this.channelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
            this.selectMergedChannelMenuItem,
            this.removeMergedChannelMenuItem,
            this.toolStripMenuItem2,
            this.copyValueToolStripMenuItem,
            this.toolStripMenuItem4,
            this.removeAllMergedChannelsMenuItem});
            this.channelContextMenuStrip.Name = "channelContextMenuStrip";
            resources.ApplyResources(this.channelContextMenuStrip, "channelContextMenuStrip");
            // 
            // selectMergedChannelMenuItem
            // 
            this.selectMergedChannelMenuItem.Name = "selectMergedChannelMenuItem";
            resources.ApplyResources(this.selectMergedChannelMenuItem, "selectMergedChannelMenuItem");
            this.selectMergedChannelMenuItem.Click += new System.EventHandler(this.selectMergedChannelMenuItem_Click);
            // 
            // removeMergedChannelMenuItem
            // 
            this.removeMergedChannelMenuItem.Name = "removeMergedChannelMenuItem";
            resources.ApplyResources(this.removeMergedChannelMenuItem, "removeMergedChannelMenuItem");
            this.removeMergedChannelMenuItem.Click += new System.EventHandler(this.removeMergedChannelMenuItem_Click);
            //
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // copyValueToolStripMenuItem
            // 
            this.copyValueToolStripMenuItem.Name = "copyValueToolStripMenuItem";
            resources.ApplyResources(this.copyValueToolStripMenuItem, "copyValueToolStripMenuItem");
            this.copyValueToolStripMenuItem.Click += new System.EventHandler(this.copyValueToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // removeAllMergedChannelsMenuItem
            // 
            this.removeAllMergedChannelsMenuItem.Name = "removeAllMergedChannelsMenuItem";
            resources.ApplyResources(this.removeAllMergedChannelsMenuItem, "removeAllMergedChannelsMenuItem");
            this.removeAllMergedChannelsMenuItem.Click += new System.EventHandler(this.removeAllMergedChannelsMenuItem_Click);
            // 
            // mathChannelContextMenuStrip
            // 
            this.mathChannelContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
            this.configureMathChannelToolStripMenuItem,
            this.removeMathSignalSourceMenuItem,
            this.toolStripMenuItem3,
            this.removeAllSignalSourcesMathMenuItem});
            this.mathChannelContextMenuStrip.Name = "mathChannelContextMenuStrip";
            resources.ApplyResources(this.mathChannelContextMenuStrip, "mathChannelContextMenuStrip");
            // 
            // configureMathChannelToolStripMenuItem
            // 
            this.configureMathChannelToolStripMenuItem.Name = "configureMathChannelToolStripMenuItem";
            resources.ApplyResources(this.configureMathChannelToolStripMenuItem, "configureMathChannelToolStripMenuItem");
            this.configureMathChannelToolStripMenuItem.Click += new System.EventHandler(this.configureMathChannelToolStripMenuItem_Click);
            // 
            // removeMathSignalSourceMenuItem
            // 
            this.removeMathSignalSourceMenuItem.Name = "removeMathSignalSourceMenuItem";
            resources.ApplyResources(this.removeMathSignalSourceMenuItem, "removeMathSignalSourceMenuItem");
            this.removeMathSignalSourceMenuItem.Click += new System.EventHandler(this.removeMathChannelMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // removeAllSignalSourcesMathMenuItem
            // 
            this.removeAllSignalSourcesMathMenuItem.Name = "removeAllSignalSourcesMathMenuItem";
            resources.ApplyResources(this.removeAllSignalSourcesMathMenuItem, "removeAllSignalSourcesMathMenuItem");
            this.removeAllSignalSourcesMathMenuItem.Click += new System.EventHandler(this.removeAllSignalSourcesMenuItem2_Click);
            // 
            // ChannelListView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "ChannelListView";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.colorContextMenuStrip.ResumeLayout(false);
            this.signalSourceContextMenuStrip.ResumeLayout(false);
            this.scalingContextMenuStrip.ResumeLayout(false);
            this.channelContextMenuStrip.ResumeLayout(false);
            this.mathChannelContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ContextMenuStrip colorContextMenuStrip;

        private ToolStripMenuItem resetAllChannelColorsMenuItem;

        private ContextMenuStrip signalSourceContextMenuStrip;

        private ToolStripMenuItem selectSignalSourceMenuItem;

        private ToolStripMenuItem removeSignalSourceMenuItem;
        private ToolStripMenuItem selectChannelColorMenuItem;
        private ToolStripMenuItem resetChannelColorMenuItem;
        private ToolStripMenuItem removeAllSignalSourcesMenuItem;
        private ContextMenuStrip scalingContextMenuStrip;
        private ToolStripMenuItem editValueScalingMenuItem;
        private ContextMenuStrip channelContextMenuStrip;
        private ToolStripMenuItem selectMergedChannelMenuItem;
        private ToolStripMenuItem removeMergedChannelMenuItem;
        private ToolStripMenuItem removeAllMergedChannelsMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem addMathChannelMenuItem;
        private ContextMenuStrip mathChannelContextMenuStrip;
        private ToolStripMenuItem configureMathChannelToolStripMenuItem;
        private ToolStripMenuItem removeMathSignalSourceMenuItem;
        private ToolStripMenuItem removeAllSignalSourcesMathMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private DataGridViewTextBoxColumn ColorColumn;
        private DataGridViewTextBoxColumn OriginColumn;
        private DataGridViewTextBoxColumn ChannelColumn;
        private DataGridViewCheckBoxColumn VisibleColumn;
        private DataGridViewCheckBoxColumn IsInvertedColumn;
        private DataGridViewImageColumn ChannelSymbolColumn;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewComboBoxColumn TaskContextColumn;
        private DataGridViewTextBoxColumn yPos1Column;
        private DataGridViewTextBoxColumn yPos2Column;
        private DataGridViewTextBoxColumn DeltaYPosColumn;
        private DataGridViewTextBoxColumn UnitColumn;
        private DataGridViewCheckBoxColumn AutoScaleColumn;
        private DataGridViewComboBoxColumn DivColumn;
        private DataGridViewTextBoxColumn OffsetColumn;
        private DataGridViewTextBoxColumn PositionColumn;
        private ToolStripMenuItem copyValueToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ColorDialog colorDialog;
        #endregion Component Designer generated code
    }
}
