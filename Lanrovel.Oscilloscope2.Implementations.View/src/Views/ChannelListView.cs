/*
 * Shows an oscillogram's channels as rows of a grid and keeps the grid and the model in step in
 * both directions. Assigning Oscillogram, which RefreshView also does, rebuilds every row, tags
 * each row with its IChannel and subscribes to channel and oscillogram events.
 * Channel_PropertyChanged and Oscillogram_PropertyChanged then push single property changes and
 * cursor readouts into cells. UpdateDataFromView and the Div combo box handler write user edits
 * back to the channel, and three re-entrancy flags keep model-driven cell writes from being
 * treated as user edits. Double-clicks and right-click menus open dialogs for signal source,
 * merged channel reference, color, scaling and math channel settings, and CleanUp detaches all
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Implementations.View.Dialogs;
using Math = Lanrovel.Oscilloscope2.Common.Math;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    public sealed partial class ChannelListView : UserControl, IChannelListView
    {
        #region Global Fields

        /// <summary>
        /// The model currently shown. It is replaced only through the Oscillogram setter, which
        /// moves the event subscriptions from the old instance to the new one.
        /// </summary>
        private IOscillogram _oscillogram;

        /// <summary>
        /// Channel of the row last right-clicked, read by the context menu click handlers. It is
        /// null when that row has no IChannel tag; the handlers that check for null then do
        /// nothing.
        /// </summary>
        private IChannel _contextMenuChannel;

        /// <summary>
        /// True while Channel_PropertyChanged writes cells. UpdateDataFromView checks it so the
        /// CellValueChanged events caused by those writes are not sent back to the channel, and the
        /// handler uses it to ignore nested notifications.
        /// </summary>
        private bool _updatingDataFromModel;

        /// <summary>
        /// Same role for Oscillogram_PropertyChanged, which writes cursor readouts and changes the
        /// selection. It also stops that handler from running again when selecting a row sets
        /// CursorChannel.
        /// </summary>
        private bool _updatingDataFromModel2;

        /// <summary>
        /// Set while the Oscillogram setter rebuilds the grid, so that row creation and restoring
        /// the selection are not treated as user edits.
        /// </summary>
        private bool _updatingDataFromModel3;

        /// <summary>
        /// Makes RefreshView do nothing during bulk removals. Each removal can raise model events
        /// that would otherwise rebuild the whole grid once per channel.
        /// </summary>
        private bool _isRefreshViewSuppressed;

        /// <summary>
        /// State of the signal source selection view. It is saved after a committed selection and
        /// handed to the next view, so the view can reopen where the user left off.
        /// </summary>
        private object _memento;

        /// <summary>
        /// Row and column of the last right-click, used by the copy handlers. A value of -1 means
        /// none, and both are reset to -1 after a successful copy.
        /// </summary>
        private int _selectedRowIndex = -1;

        private int _selectedColumnIndex = -1;

        /// <summary>
        /// INT32 number set from ToolBase. AddChannelRow uses it to create the zero given to a
        /// channel that has a signal source but no Position or Offset.
        /// </summary>
        private readonly INumberSet _int32NumberSet;

        /// <summary>
        /// Text box editing the Position cell, captured in EditingControlShowing and null while any
        /// other column is edited. The arrow key handlers write the stepped value into it so the
        /// editor shows the new position.
        /// </summary>
        private TextBox _positionEditControl;

        /// <summary>
        /// State of the merged channel selection view, kept between dialogs like _memento but saved
        /// even when the dialog is cancelled.
        /// </summary>
        private object _mergedChannelSelectionViewMemento;

        #endregion

        #region Constructs and Destructs

        /// <summary>
        /// ToolBase must be assigned before GetNumberSet is called. InitializeComponent must run
        /// first because it creates DeltaYPosColumn, whose header is set below.
        /// </summary>
        public ChannelListView(IToolBase toolBase)
        {
            IsReadOnly = false;
            InitializeComponent();
            ToolBase = toolBase;

            // The header and tooltip follow the global summarization choice: Difference shows the
            // delta-Y labels and any other method the root mean square labels. RefreshView repeats
            // this when the choice changes.
            DeltaYPosColumn.HeaderText = GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.Difference
                ? ViewResources.DeltaY : ViewResources.RootMeanSquare;
            DeltaYPosColumn.ToolTipText = GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.Difference
                ? ViewResources.DeltaYToolTipText : ViewResources.RootMeanSquareToolTipText;

            // The global settings instance outlives this control, so CleanUp removes this
            // subscription again.
            GlobalToolSettings.Instance.CursorValuesSummarizationSelectionChanged += ToolBase_CursorValuesSummarizationSelectionChanged;

            dataGridView.ShowEditingIcon = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            // DataError and the two arrow key events of the custom grid are wired here rather than
            // in the designer. CleanUp detaches exactly these three.
            this.dataGridView.DataError += dataGridView_DataError;
            this.dataGridView.DownArrowKeyPressed += dataGridView_DownArrowKeyPressed;
            this.dataGridView.UpArrowKeyPressed += dataGridView_UpArrowKeyPressed;

            _int32NumberSet = ToolBase.GetNumberSet("INT32");
        }

        /// <summary>
        /// Reacts to a change of the global summarization method. RefreshView rebuilds the rows and
        /// relabels the DeltaY column.
        /// </summary>
        private void ToolBase_CursorValuesSummarizationSelectionChanged(object sender, SummarizationSelectionEventArgs e)
        {
            RefreshView();
        }

        #endregion Constructs and Destructs

        #region Properties

        /// <summary>
        /// Assigning rebuilds the grid from scratch, even when the same instance is assigned again.
        /// That is how RefreshView refreshes.
        /// </summary>
        public IOscillogram Oscillogram
        {
            get => _oscillogram;
            set
            {
                // Stays set for the whole rebuild, including the early return, because the finally
                // block clears it.
                _updatingDataFromModel3 = true;

                try
                {
                    // The selected row index is taken before the rows are cleared so that the same
                    // position can be selected again afterwards; it is -1 if nothing is selected.
                    int selectedRowIndex = dataGridView.SelectedCells.Count > 0 ? dataGridView.SelectedCells[0].RowIndex : -1;

                    // Handlers are removed from the channels of the old rows before those rows are
                    // discarded, because the row tags are the only references to them here.
                    UnregisterAllChannelPropertyChangedEvents();

                    // Clear can throw InvalidOperationException while a cell is being edited;
                    // cancelling the edit and clearing again handles that case.
                    try
                    {
                        dataGridView.Rows.Clear();
                    }
                    catch (InvalidOperationException)
                    {
                        dataGridView.CancelEdit();
                        dataGridView.Rows.Clear();
                    }

                    // UpdateChannelToGridView fills this with the collection of the first PLC
                    // channel that has a signal source. It supplies the task names for the
                    // TaskContext combo box.
                    IPlcSignalSourceCollection plcSignalSourceCollection = null;
                    if (value != null)
                    {
                        // The TaskContext column is shown when at least one added channel is a PLC
                        // channel.
                        bool taskContextColumnIsVisible = false;
                        foreach (IChannel channel in value.Channels)
                        {
                            taskContextColumnIsVisible |= UpdateChannelToGridView(value, channel, ref plcSignalSourceCollection);
                        }

                        TaskContextColumn.Visible = taskContextColumnIsVisible;
                    }

                    // Div choices are refilled on every rebuild as the text form of
                    // ToolBase.DivYSelectionValues. UpdateDataFromView and
                    // comboBox_SelectedIndexChanged map a chosen text back to its number by
                    // comparing the same text.
                    DivColumn.Items.Clear();
                    foreach (INumber div in ToolBase.DivYSelectionValues)
                    {
                        DivColumn.Items.Add(Converter.ToStringExt(div));
                    }

                    // Without a PLC collection the task list stays empty.
                    TaskContextColumn.Items.Clear();
                    if (plcSignalSourceCollection != null)
                    {
                        foreach (ITask task in plcSignalSourceCollection.Tasks)
                        {
                            TaskContextColumn.Items.Add(task.Name);
                        }
                    }

                    // Unsubscribing happens after the rows were built for the new value. The old
                    // instance stops sending channel added, removed and source changed events
                    // before the new one is hooked up.
                    if ((_oscillogram != null) && (_oscillogram.Channels != null))
                    {
                        _oscillogram.Channels.ChannelAdded -= Channels_ChannelAdded;
                        _oscillogram.Channels.ChannelRemoved -= Channels_ChannelRemoved;
                        _oscillogram.Channels.ChannelSignalSourceChanged -= Channels_ChannelSignalSourceChanged;
                    }

                    if (_oscillogram != null)
                    {
                        _oscillogram.PropertyChanged -= Oscillogram_PropertyChanged;
                    }

                    _oscillogram = value;

                    if (_oscillogram != null)
                    {
                        _oscillogram.PropertyChanged += Oscillogram_PropertyChanged;

                        _oscillogram.Channels.ChannelAdded += Channels_ChannelAdded;
                        _oscillogram.Channels.ChannelRemoved += Channels_ChannelRemoved;
                        _oscillogram.Channels.ChannelSignalSourceChanged += Channels_ChannelSignalSourceChanged;
                    }

                    // Nothing more is done when no row was selected before, or when the old index
                    // is beyond the new row count, for example index 5 with only 4 rows.
                    if (selectedRowIndex < 0 || dataGridView.Rows.Count <= selectedRowIndex)
                    {
                        return;
                    }

                    // Reached only when a selection is restored. The Origin column, which names
                    // the referenced oscillogram, is shown for merged oscillograms.
                    OriginColumn.Visible = Oscillogram is IMergedOscillogram;

                    // Selecting the row and making its first cell current raises SelectionChanged,
                    // which sets the oscillogram's CursorChannel to this row's channel.
                    dataGridView.ClearSelection();
                    dataGridView.Rows[selectedRowIndex].Selected = true;
                    dataGridView.CurrentCell = dataGridView.Rows[selectedRowIndex].Cells[0];
                }
                finally
                {
                    _updatingDataFromModel3 = false;
                }
            }
        }

        /// <summary>
        /// Adds one row for the channel, styles it and subscribes to its property changes. Returns
        /// true when the channel is a PLC channel, so the caller can OR the results to decide
        /// whether the TaskContext column is visible. The ref collection is set only the first time
        /// a PLC channel with a signal source is met; later channels leave it unchanged.
        /// </summary>
        private bool UpdateChannelToGridView(IOscillogram value, IChannel channel, ref IPlcSignalSourceCollection plcSignalSourceCollection)
        {
            // A source whose name is null or empty counts as no source, so such a row is shown
            // like an empty channel.
            bool isSignalSourceDefined = (channel.SignalSource != null) && (!string.IsNullOrEmpty(channel.SignalSource.Name));

            IPlcChannel plcChannel = channel as IPlcChannel;
            bool taskContextColumnIsVisible = plcChannel != null;

            if ((plcChannel?.SignalSource != null) && (plcSignalSourceCollection == null))
            {
                plcSignalSourceCollection = plcChannel.SignalSource.Parent as IPlcSignalSourceCollection;
            }

            int channelRowIndex = AddChannelRow(channel, isSignalSourceDefined, plcChannel);
            // AddChannelRow returns -1 only for a null channel, and then there is no row to style.
            if (channelRowIndex == -1)
            {
                return false;
            }

            // The tag links the row to its channel. FindRow, SelectedChannel and every handler
            // that reads a row's channel depend on it.
            dataGridView.Rows[channelRowIndex].Tag = channel;

            // Cell 0 is ColorColumn, and its background shows the channel color.
            // SelectionBackColor is set too so the color stays visible while the row is selected.
            if (isSignalSourceDefined)
            {
                dataGridView.Rows[channelRowIndex].Cells[0].Style.BackColor = Color.FromArgb(channel.Color);
                dataGridView.Rows[channelRowIndex].Cells[0].Style.SelectionBackColor = Color.FromArgb(channel.Color);
            }
            else
            {
                // Rows without a defined source get a fixed fallback color instead of the channel
                // color.
                dataGridView.Rows[channelRowIndex].Cells[0].Style.BackColor = Color.FromArgb(unchecked((int)0xFF999999));
                dataGridView.Rows[channelRowIndex].Cells[0].Style.SelectionBackColor = Color.FromArgb(unchecked((int)0xFF999999));
            }

            // The task cell is editable only on online oscillograms, for PLC channels whose source
            // belongs to a PLC signal source collection. Otherwise it is read-only and drawn in
            // gray text.
            var isIPlcChannelColumnEditable = value is IOnlineOscillogram && (plcChannel?.SignalSource?.Parent is IPlcSignalSourceCollection);
            dataGridView.Rows[channelRowIndex].Cells["TaskContextColumn"].ReadOnly = !isIPlcChannelColumnEditable;
            dataGridView.Rows[channelRowIndex].Cells["TaskContextColumn"].Style.ForeColor = isIPlcChannelColumnEditable ? SystemColors.ControlText : SystemColors.GrayText;

            // Div, Offset and Position start editable; the loop below makes them read-only again
            // when no source is defined.
            dataGridView.Rows[channelRowIndex].Cells["DivColumn"].ReadOnly = false;

            dataGridView.Rows[channelRowIndex].Cells["OffsetColumn"].ReadOnly = false;

            dataGridView.Rows[channelRowIndex].Cells["PositionColumn"].ReadOnly = false;

            // Subscribed during each rebuild. UnregisterAllChannelPropertyChangedEvents removes it
            // from every tagged row at the start of the next rebuild.
            channel.PropertyChanged += Channel_PropertyChanged;

            //if there is no signal source, all cells in this row except the color cell in the first column must be read-only
            if (isSignalSourceDefined)
            {
                return taskContextColumnIsVisible;
            }

            // A source assigned later leads through ChannelSignalSourceChanged to RefreshView,
            // which rebuilds the row with its editable cells.
            foreach (DataGridViewCell cell in dataGridView.Rows[channelRowIndex].Cells)
            {
                cell.ReadOnly = true;
            }

            return taskContextColumnIsVisible;
        }

        /// <summary>
        /// Adds the row and returns its index, or -1 for a null channel. The value array must
        /// follow the designer's column order, one entry for each of the 16 columns. Cursor
        /// readouts start empty and are filled by Oscillogram_PropertyChanged.
        /// </summary>
        private int AddChannelRow(IChannel channel, bool isSignalSourceDefined, IPlcChannel plcChannel)
        {
            if (channel == null)
            {
                return -1;
            }

            // The regional culture of the frame environment is used for the channel number and the
            // Position text; Offset and Div are formatted by Converter instead.
            CultureInfo cultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

            IScaled scaled = channel.SignalSource as IScaled;
            var mergedChannel = channel as IMergedChannel;
            // For a merged channel whose referenced channel has a parent oscillogram, the Origin
            // cell shows that oscillogram's text, a dot, the channel abbreviation and the
            // referenced number, so referenced channel 3 gives "<oscillogram>.<abbreviation>3";
            // otherwise it is empty. Position uses "0.###", so 1.23456 shows as "1.235" and 2 as
            // "2". The checkbox values are false whenever no source is defined.
            int channelRowIndex = dataGridView.Rows.Add(new object[]
            {
                string.Empty,
                mergedChannel?.ReferencedChannel?.ParentOscillogram != null ? mergedChannel.ReferencedChannel.ParentOscillogram?.ToString() + "." + ViewResources.ChannelAbbreviation + mergedChannel.ReferencedChannel.Number.ToString() : string.Empty,
                channel.Number > 0 ? channel.Number.ToString(cultureInfo) : string.Empty, //Just merged channels have a number of 0, so number should not be displayed in this case
                channel.IsVisible && isSignalSourceDefined,
                channel.IsInverted && isSignalSourceDefined,
                Common.GetChannelSymbolImage(channel),
                isSignalSourceDefined ? channel.SignalSource.Name : string.Empty,
                isSignalSourceDefined && plcChannel?.TaskContext != null ? plcChannel.TaskContext.Name : string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                scaled != null ? scaled.Unit : string.Empty,
                isSignalSourceDefined && channel.IsAutoScaled,
                isSignalSourceDefined ? Converter.ToStringExt(channel.Div) : string.Empty,
                isSignalSourceDefined ? Converter.ToString(channel.Offset) : string.Empty,
                isSignalSourceDefined && channel.Position != null ? channel.Position.ToString("0.###", cultureInfo) : string.Empty
            });

            var zeroNumber = _int32NumberSet.CreateNumber(0);
            // Defaults are given only to channels that have a source. The row was filled before
            // this and the PropertyChanged handler is attached only after this method returns, so
            // a Position cell filled as empty shows the new zero only after the next rebuild.
            if ((channel.Position == null) && (channel.SignalSource != null))
            {
                channel.Position = zeroNumber;
            }

            if ((channel.Offset == null) && (channel.SignalSource != null))
            {
                channel.Offset = zeroNumber;
            }

            return channelRowIndex;
        }

        //Selected dataGridView-channel <-> Oscillogram.CursorChannel
        public IChannel SelectedChannel
        {
            // The channel of the first selected row, or null when nothing is selected or the row
            // has no IChannel tag.
            get => dataGridView.SelectedRows.Count > 0 ? dataGridView.SelectedRows[0].Tag as IChannel : null;
            set
            {
                // Because the selection is cleared first, assigning null or a channel that has no
                // row leaves nothing selected. With MultiSelect off, at most one row is selected
                // afterwards.
                dataGridView.ClearSelection();

                if (value == null)
                {
                    return;
                }

                // Rows are matched by the reference of their tag.
                DataGridViewRow row = dataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(row0 => row0.Tag == value);
                if (row != null)
                {
                    row.Selected = true;
                }
            }
        }

        /// <summary>
        /// Set by the constructor and nulled by CleanUp. Nearly every handler dereferences it, so
        /// none of them may run after CleanUp.
        /// </summary>
        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// Released by CleanUp, which first calls Cleanup on it.
        /// </summary>
        public IPresenter Presenter { get; set; }

        /// <summary>
        /// When true, right-click menus, key handling and signal source selection by double-click
        /// are blocked. Double-clicking the color or unit cell still works because those checks
        /// come first.
        /// </summary>
        public bool IsReadOnly { get; set; }

        #endregion

        #region IView Members

        /// <summary>
        /// Rebuilds the grid by reassigning the current oscillogram, then relabels the DeltaY
        /// column for the current summarization method. While _isRefreshViewSuppressed is set, the
        /// whole call, relabelling included, is skipped.
        /// </summary>
        public void RefreshView()
        {
            if (_isRefreshViewSuppressed)
            {
                return;
            }

            Oscillogram = _oscillogram; // update view

            DeltaYPosColumn.HeaderText = GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.Difference
                ? ViewResources.DeltaY : ViewResources.RootMeanSquare;
            DeltaYPosColumn.ToolTipText = GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.Difference
                ? ViewResources.DeltaYToolTipText : ViewResources.RootMeanSquareToolTipText;
        }

        #endregion IView Members

        #region Trace list

        /// <summary>
        /// Walks the current rows and removes Channel_PropertyChanged from each tagged channel. It
        /// must run before the rows are cleared, because the tags are the only references to those
        /// channels here.
        /// </summary>
        private void UnregisterAllChannelPropertyChangedEvents()
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Tag is IChannel channel)
                {
                    channel.PropertyChanged -= Channel_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Linear search by tag reference. Returns null when the channel has no row, and
        /// Channel_PropertyChanged then updates nothing.
        /// </summary>
        private DataGridViewRow FindRow(IChannel channel)
        {
            return dataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(row0 => row0.Tag == channel);
        }

        /// <summary>
        /// Writes an edited cell back to the row's channel. Every model-driven write sets one of
        /// the three flags first, so only user edits reach the column switch; rows without an
        /// IChannel tag and negative indices are ignored.
        /// </summary>
        private void UpdateDataFromView(int columnIndex, int rowIndex)
        {
            if (_updatingDataFromModel)
            {
                return;
            }

            if (_updatingDataFromModel2)
            {
                return;
            }

            if (_updatingDataFromModel3)
            {
                return;
            }

            if (rowIndex < 0)
            {
                return;
            }

            if (columnIndex < 0)
            {
                return;
            }

            IChannel channel = dataGridView.Rows[rowIndex].Tag as IChannel;
            if (channel == null)
            {
                return;
            }

            DataGridViewColumn column = dataGridView.Columns[columnIndex];
            if (column == null)
            {
                return;
            }

            CultureInfo cultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            // Checkbox cells hold bool values. The casts rely on the cells having been filled with
            // true or false, as AddChannelRow and Channel_PropertyChanged do.
            if (column == VisibleColumn)
            {
                channel.IsVisible = (bool)dataGridView.Rows[rowIndex].Cells[columnIndex].Value;
            }
            else if (column == IsInvertedColumn)
            {
                channel.IsInverted = (bool)dataGridView.Rows[rowIndex].Cells[columnIndex].Value;
            }
            else if (column == AutoScaleColumn)
            {
                // Turning auto-scaling on or off leaves Div, Offset and Position editable.
                channel.IsAutoScaled = (bool)dataGridView.Rows[rowIndex].Cells[columnIndex].Value;
                dataGridView.Rows[rowIndex].Cells["DivColumn"].ReadOnly = false;
                dataGridView.Rows[rowIndex].Cells["OffsetColumn"].ReadOnly = false;
                dataGridView.Rows[rowIndex].Cells["PositionColumn"].ReadOnly = false;
            }
            else if (column == DivColumn)
            {
                // The cell holds text, so the chosen Div is found by comparing the text with that
                // of each allowed value. With no match, channel.Div stays unchanged.
                foreach (INumber div in ToolBase.DivYSelectionValues)
                {
                    if (Converter.ToStringExt(div) != dataGridView.Rows[rowIndex].Cells[columnIndex].Value.ToString())
                    {
                        continue;
                    }

                    channel.Div = div;
                    break;
                }
            }
            else if (column == TaskContextColumn)
            {
                // Task changes apply only to online oscillograms, for PLC channels whose source
                // sits in a PLC collection. In every other case the cell is locked and grayed.
                if (!(Oscillogram is IOnlineOscillogram))
                {
                    dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].ReadOnly = true;
                    dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].Style.ForeColor = SystemColors.GrayText;
                    return;
                }
                IPlcSignalSourceCollection plcSignalSourceCollection = channel.SignalSource.Parent as IPlcSignalSourceCollection;
                if (plcSignalSourceCollection == null)
                {
                    dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].ReadOnly = true;
                    dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].Style.ForeColor = SystemColors.GrayText;
                    return;
                }
                IPlcChannel plcChannel = channel as IPlcChannel;
                if (plcChannel == null)
                {
                    dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].ReadOnly = true;
                    dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].Style.ForeColor = SystemColors.GrayText;
                    return;
                }

                // The cell text is matched against the task names. IsChangedByUser is set only
                // when a different existing task is replaced, not when the channel had no task
                // before.
                foreach (ITask task in plcSignalSourceCollection.Tasks)
                {
                    if (task.Name != dataGridView.Rows[rowIndex].Cells[columnIndex].Value.ToString())
                    {
                        continue;
                    }
                    IOnlineOscillogram onlineOscillogram = Oscillogram as IOnlineOscillogram;
                    if (plcChannel.TaskContext != null && plcChannel.TaskContext.Name != task.Name)
                    {
                        onlineOscillogram.IsChangedByUser = true;
                    }
                    plcChannel.TaskContext = task;
                    break;
                }

                // After a handled edit the cell is editable again and uses the normal text color.
                dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].ReadOnly = false;
                dataGridView.Rows[rowIndex].Cells["TaskContextColumn"].Style.ForeColor = SystemColors.ControlText;
            }
            else if (column == OffsetColumn)
            {
                // An empty cell resets Offset to zero in the source's own number set. Text that
                // the number set cannot parse yields null, and the ?? keeps the old Offset, so
                // "abc" leaves it as it was.
                if (channel.SignalSource != null)
                {
                    //Set offset to default
                    if (dataGridView.Rows[rowIndex].Cells[columnIndex].Value == null)
                    {
                        channel.Offset = channel.SignalSource.NumberSet.CreateNumber(NumberSymbol.ZERO);
                    }
                    else
                    {
                        channel.Offset = channel.SignalSource.NumberSet.CreateNumber(dataGridView.Rows[rowIndex].Cells[columnIndex].Value.ToString(), cultureInfo) ?? channel.Offset;
                    }
                }

            }
            else if (column == PositionColumn)
            {
                // Position uses the DOUBLE number set: an empty cell resets it to 0.0, and
                // unparsable text keeps the previous value.
                if (dataGridView.Rows[rowIndex].Cells[columnIndex].Value == null)
                {
                    //Set position to 0 / cursor to default
                    channel.Position = ToolBase.CreateNumber(0.0);
                }
                else
                {
                    //set position to the value
                    channel.Position = ToolBase.CreateNumber("DOUBLE", dataGridView.Rows[rowIndex].Cells[columnIndex].Value.ToString(), cultureInfo) ?? channel.Position;
                }
            }

            // the offset can only be changed in if and only if the channel view is not auto-scaling
            if (column.Index >= DivColumn.Index)
            {
                // Div, Offset and Position are the last three columns, so this covers exactly
                // those edits. Setting any of them switches auto-scaling off in the model and in
                // the AutoScale cell. Writing that cell raises CellValueChanged again, which sets
                // IsAutoScaled to false once more through the AutoScale branch.
                channel.IsAutoScaled = false;
                dataGridView.Rows[rowIndex].Cells[AutoScaleColumn.Index].Value = false;
            }
        }

        /// <summary>
        /// Empties all three cursor readouts. It is used whenever no valid value can be shown for a
        /// row.
        /// </summary>
        private static void ResetCursorRow(DataGridViewRow row)
        {
            row.Cells["yPos1Column"].Value = string.Empty;
            row.Cells["yPos2Column"].Value = string.Empty;
            row.Cells["DeltaYPosColumn"].Value = string.Empty;
        }

        /// <summary>
        /// "-" marks the cursor 1 value and the summary as invalid, while cursor 2 keeps its value;
        /// InvalidateCursor2Row does the same for cursor 2.
        /// </summary>
        private static void InvalidateCursor1Row(DataGridViewRow row)
        {
            row.Cells["yPos1Column"].Value = "-";
            row.Cells["DeltaYPosColumn"].Value = "-";
        }

        private static void InvalidateCursor2Row(DataGridViewRow row)
        {
            row.Cells["yPos2Column"].Value = "-";
            row.Cells["DeltaYPosColumn"].Value = "-";
        }

        /// <summary>
        /// Pushes the grid selection into the model as CursorChannel, and an empty selection leaves
        /// the cursor channel unchanged. If the model answers with a PropertyChanged for
        /// CursorChannel, Oscillogram_PropertyChanged selects the row again, and its own flag stops
        /// that loop.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (Oscillogram == null)
            {
                return;
            }

            if (dataGridView.SelectedRows.Count <= 0)
            {
                return;
            }

            IChannel channel = dataGridView.SelectedRows[0].Tag as IChannel;
            Oscillogram.CursorChannel = channel;
        }

        /// <summary>
        /// Double-click dispatches by column. The color cell opens the color dialog and the unit
        /// cell the scaling dialog, both even in read-only mode; the other allowed columns open
        /// signal source selection.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.RowIndex >= dataGridView.RowCount)
            {
                return;
            }

            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridViewColumn column = dataGridView.Columns[e.ColumnIndex];

            IChannel channel = dataGridView.Rows[e.RowIndex].Tag as IChannel;
            if (channel == null)
            {
                return;
            }

            if (column == ColorColumn)
            {
                SelectColor(channel);
                return;
            }

            if (column == UnitColumn)
            {
                EditScaling(channel);
                return;
            }

            if (IsReadOnly)
            {
                return;
            }

            //only "ApplyRecordingConfiguration()" command is allowed during recording
            if ((Oscillogram is IOnlineOscillogram) && (!ToolBase.DeviceFacade.CheckIfRecordingConfigurationIsAllowed()))
            {
                return;
            }

            // The task cell has its own combo box editor, so double-clicking it does not open the
            // source dialog.
            if (column == TaskContextColumn)
            {
                return;
            }

            // Only ColorColumn (index 0, already handled above), ChannelColumn and the range from
            // ChannelSymbolColumn to DeltaYPosColumn pass. A double-click on VisibleColumn or
            // DivColumn returns here, while one on NameColumn continues.
            if ((e.ColumnIndex != 0) && (e.ColumnIndex != ChannelColumn.Index) &&
                ((e.ColumnIndex < ChannelSymbolColumn.Index) || (e.ColumnIndex > DeltaYPosColumn.Index)))
            {
                return;
            }

            // Merged oscillograms skip the recording check, and SelectSignalSource then opens the
            // merged channel selection for them.
            if (!(Oscillogram is IMergedOscillogram))
            {
                //only "ApplyRecordingConfiguration()" command is allowed during recording
                if (!ToolBase.DeviceFacade.CheckIfRecordingConfigurationIsAllowed())
                {
                    return;
                }
            }

            SelectSignalSource(channel);
        }

        /// <summary>
        /// Right-click handler. It records which cell was clicked, sets the Enabled state of the
        /// menu items for that row, then opens the menu that matches the column.
        /// </summary>
        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (IsReadOnly)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.RowIndex >= dataGridView.RowCount)
            {
                return;
            }

            // Column and row are kept for the copy handlers, which run later when the menu item is
            // clicked.
            _selectedColumnIndex = e.ColumnIndex;
            _selectedRowIndex = e.RowIndex;
            _contextMenuChannel = dataGridView.Rows[e.RowIndex].Tag as IChannel;

            // When _contextMenuChannel is null, the conditional parts below evaluate to true, so
            // enabling then depends only on the oscillogram type.
            selectSignalSourceMenuItem.Enabled = Oscillogram is IOnlineOscillogram;
            addMathChannelMenuItem.Enabled = Oscillogram is IOnlineOscillogram;
            removeSignalSourceMenuItem.Enabled = (Oscillogram is IOnlineOscillogram) && ((_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true);
            removeAllSignalSourcesMenuItem.Enabled = (Oscillogram is IOnlineOscillogram) && ((_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true);

            // Disabling the whole color menu strip when the channel has no source disables all of
            // its items.
            colorContextMenuStrip.Enabled = (_contextMenuChannel != null) && (_contextMenuChannel.SignalSource != null);

            // Removing a math source is allowed on any oscillogram that is not archived, provided
            // the channel has a source.
            removeMathSignalSourceMenuItem.Enabled = (!(Oscillogram is IArchivedOscillogram)) && ((_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true);
            removeAllSignalSourcesMathMenuItem.Enabled = (!(Oscillogram is IArchivedOscillogram)) && ((_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true);
            // This assignment replaces the online-only value set above. The item ends up enabled
            // exactly when the channel's source is a math signal source.
            addMathChannelMenuItem.Enabled = (_contextMenuChannel != null) && (_contextMenuChannel.SignalSource is IMathSignalSource);

            copyToolStripMenuItem.Enabled = (_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true;
            removeMergedChannelMenuItem.Enabled = (Oscillogram is IMergedOscillogram) && ((_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true);
            removeAllMergedChannelsMenuItem.Enabled = (Oscillogram is IMergedOscillogram) && ((_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true);
            copyValueToolStripMenuItem.Enabled = (_contextMenuChannel != null) ? _contextMenuChannel.SignalSource != null : true;

            if (e.ColumnIndex == ColorColumn.Index)
            {
                // A merged channel without a reference shows no color menu.
                if ((_contextMenuChannel is IMergedChannel) && (_contextMenuChannel.SignalSource == null))
                {
                    return;
                }

                colorContextMenuStrip.Show(Cursor.Position);
            }
            else if (e.ColumnIndex == UnitColumn.Index)
            {
                scalingContextMenuStrip.Show(Cursor.Position);
            }
            else if ((e.ColumnIndex == ChannelColumn.Index) || ((e.ColumnIndex >= NameColumn.Index) && (e.ColumnIndex <= DeltaYPosColumn.Index)))
            {
                // The channel number column and the columns from Name to DeltaY open a menu.
                // Merged channels get the merged channel menu and all other channels the signal
                // source menu; other columns open nothing.
                if (_contextMenuChannel is IMergedChannel)
                {
                    channelContextMenuStrip.Show(Cursor.Position);
                }
                else
                {
                    signalSourceContextMenuStrip.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Checks the current cell's edited text, not its committed value, and treats empty or
        /// whitespace text as invalid. Parsing uses the current culture and allows only a sign, a
        /// decimal point and surrounding spaces. With an en-US culture, "-1.5" passes, while
        /// "1,000" and "1e3" fail because thousands separators and exponents are not allowed.
        /// </summary>
        private bool validate()
        {
            int rowIndex = dataGridView.CurrentCell.RowIndex;
            int columnIndex = dataGridView.CurrentCell.ColumnIndex;

            double val;
            string testVal = dataGridView.Rows[rowIndex].Cells[columnIndex].EditedFormattedValue.ToString();
            if (string.IsNullOrWhiteSpace(testVal))
            {
                return false;
            }

            bool b = double.TryParse(testVal, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out val);

            if (!b)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs for the grid and, through EditingControlShowing, for its editing controls. Delete
        /// removes the selected channel's source, navigation keys on a source-less row are
        /// swallowed, and while editing the text turns red when it does not parse.
        /// </summary>
        private void dataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsReadOnly)
            {
                return;
            }

            if (_oscillogram == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                // Delete on a row without a channel tag passes null, which RemoveSignalSource
                // ignores.
                RemoveSignalSource(SelectedChannel);
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Return ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Left)
            {
                if (SelectedChannel != null && SelectedChannel.SignalSource == null)
                {
                    e.Handled = true;
                    return;
                }
            }

            if (dataGridView.EditingControl != null)
            {
                // Empty text is not flagged, since an empty Offset or Position resets to zero when
                // it is committed.
                if (string.IsNullOrWhiteSpace(dataGridView.EditingControl.Text))
                {
                    dataGridView.EditingControl.ForeColor = Color.Black;
                    return;
                }

                if (!validate())
                {
                    dataGridView.EditingControl.ForeColor = Color.Red;
                    return;
                }

                dataGridView.EditingControl.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Raised by the grid for the up arrow. While the Position cell is being edited, the
        /// selected channel's Position goes up by 0.01 and the editor shows it rounded to three
        /// decimals, so 1.234 becomes 1.244. In every other case Cancel is set.
        /// </summary>
        void dataGridView_UpArrowKeyPressed(object sender, MyKeyPressEventArgs e)
        {
            bool returnValue = false;

            if (dataGridView.CurrentCell.ColumnIndex == PositionColumn.Index)
            {
                if (dataGridView.CurrentCell.IsInEditMode)
                {
                    IChannel channel = dataGridView.SelectedRows[0].Tag as IChannel;

                    if (channel != null)
                    {
                        if (channel.Position != null)
                        {
                            // The model is changed right away, without waiting for the edit to be
                            // committed.
                            channel.Position = channel.Position.Add(0.01);

                            CultureInfo cultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
                            if (_positionEditControl != null)
                            {
                                _positionEditControl.Text = Math.Round(channel.Position, 3).ToString(cultureInfo);
                            }
                            returnValue = true;
                        }
                    }
                }
            }

            if (!returnValue)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Mirror of the up-arrow handler that subtracts 0.01, so 0.005 becomes -0.005 and is shown
        /// as "-0.005".
        /// </summary>
        void dataGridView_DownArrowKeyPressed(object sender, MyKeyPressEventArgs e)
        {
            bool returnValue = false;

            if (dataGridView.CurrentCell.ColumnIndex == PositionColumn.Index)
            {
                if (dataGridView.CurrentCell.IsInEditMode)
                {
                    IChannel channel = dataGridView.SelectedRows[0].Tag as IChannel;

                    if (channel != null)
                    {
                        if (channel.Position != null)
                        {
                            channel.Position = channel.Position.Sub(0.01);

                            CultureInfo cultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
                            if (_positionEditControl != null)
                            {
                                _positionEditControl.Text = Math.Round(channel.Position, 3).ToString(cultureInfo);
                            }
                            returnValue = true;
                        }
                    }
                }
            }

            if (!returnValue)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every committed cell change goes through UpdateDataFromView, which filters out
        /// model-driven writes.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateDataFromView(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// A checkbox cell commits its value only when the edit ends. Ending the edit on left
        /// mouse-up makes CellValueChanged, and with it the model update, happen on the click
        /// instead of when the cell is left.
        /// </summary>
        private void dataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                return;
            }

            if (e.RowIndex < 0)
            {
                return;
            }

            if (!(dataGridView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
            {
                dataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Handling DataError with an empty body keeps the grid from showing its default error
        /// dialog, for example when a value does not match a combo box's items.
        /// </summary>
        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //nothing to do
        }

        /// <summary>
        /// Keeps NameColumn filling the spare width after every resize.
        /// </summary>
        private void dataGridView_Resize(object sender, EventArgs e)
        {
            AlignColumnsSize();
        }

        /// <summary>
        /// WinForms reuses editing controls, so the combo box handler is removed before it is added
        /// again, which avoids it being called twice. _positionEditControl is reset first so it is
        /// only set while Position is being edited.
        /// </summary>
        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            _positionEditControl = null;

            if (dataGridView.CurrentCell.ColumnIndex == DivColumn.Index)
            {
                if (!(e.Control is ComboBox comboBox))
                {
                    return;
                }

                comboBox.SelectedIndexChanged -= comboBox_SelectedIndexChanged;
                comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            }
            else if (dataGridView.CurrentCell.ColumnIndex == PositionColumn.Index)
            {
                _positionEditControl = e.Control as TextBox;
            }

            // The KeyUp handler is attached to every editing control shown, so text typed into it
            // is checked as it is entered.
            e.Control.KeyUp += dataGridView_KeyUp;
        }

        /// <summary>
        /// For Position and Offset on rows with a source, text that validate rejects is reverted by
        /// CancelEdit, and e.Cancel keeps the user in the cell. An exception from these checks is
        /// ignored and the value is then accepted.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                if (e.FormattedValue == null)
                {
                    return;
                }

                if (e.RowIndex < 0)
                {
                    return;
                }

                if (e.ColumnIndex < 0)
                {
                    return;
                }

                IChannel channel = dataGridView.Rows[e.RowIndex].Tag as IChannel;
                if (channel?.SignalSource == null)
                {
                    return;
                }

                if ((e.ColumnIndex == PositionColumn.Index) || (e.ColumnIndex == OffsetColumn.Index))
                {
                    if (!validate())
                    {
                        dataGridView.CancelEdit();
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception)
            {
                //Ignore
            }
        }

        /// <summary>
        /// Unlike validate, this treats empty or whitespace text as valid, because an empty Offset
        /// or Position means a reset to zero. Any other text must parse with the same number
        /// styles.
        /// </summary>
        private bool ValidateNumberValue(string formattedValue)
        {
            if (string.IsNullOrEmpty(formattedValue))
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(formattedValue))
            {
                return true;
            }

            return double.TryParse(formattedValue, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out _);
        }

        #endregion

        #region Eventhandlers to the model and the model's members

        /// <summary>
        /// Any change to the channel collection rebuilds the grid.
        /// </summary>
        private void Channels_ChannelRemoved(object sender, ChannelEventArgs args)
        {
            RefreshView();
        }

        private void Channels_ChannelAdded(object sender, ChannelEventArgs args)
        {
            RefreshView();
        }

        /// <summary>
        /// After a channel's source changes, a merged channel copies Position, Offset and Div from
        /// its referenced channel. Any other channel gets Position 0.0 and an Offset of zero in its
        /// source's number set, or an integer zero when there is no source. The grid is then
        /// rebuilt.
        /// </summary>
        private void Channels_ChannelSignalSourceChanged(object sender, ChannelEventArgs args)
        {
            if (args?.Channel != null)
            {
                IMergedChannel mergedChannel = args.Channel as IMergedChannel;

                if ((mergedChannel?.ReferencedChannel != null))
                {
                    args.Channel.Position = mergedChannel.ReferencedChannel.Position;
                    args.Channel.Offset = mergedChannel.ReferencedChannel.Offset;
                    args.Channel.Div = mergedChannel.ReferencedChannel.Div;
                }
                else
                {
                    args.Channel.Position = ToolBase.CreateNumber(0.0);
                    args.Channel.Offset = args.Channel.SignalSource?.NumberSet?.CreateNumber(NumberSymbol.ZERO) ?? ToolBase.CreateNumber(0);
                }
            }

            RefreshView();
        }

        /// <summary>
        /// Pushes one changed channel property into its row. The flag is set for the whole switch
        /// so the resulting CellValueChanged events are not written back, and a notification raised
        /// from within is ignored. Property names that are not listed change nothing.
        /// </summary>
        private void Channel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_updatingDataFromModel)
            {
                return;
            }

            _updatingDataFromModel = true;

            try
            {
                IChannel channel = sender as IChannel;
                if (channel == null)
                {
                    return;
                }

                // Checkbox cells show true only when a named source exists, matching
                // AddChannelRow.
                bool isSignalSourceDefined = (channel.SignalSource != null) && (!string.IsNullOrEmpty(channel.SignalSource.Name));

                switch (e.PropertyName)
                {
                    case "Color":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[ColorColumn.Index].Style.BackColor = Color.FromArgb(channel.Color);
                                row.Cells[ColorColumn.Index].Style.SelectionBackColor = Color.FromArgb(channel.Color);
                            }
                            break;
                        }

                    case "IsVisible":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[VisibleColumn.Index].Value = channel.IsVisible && isSignalSourceDefined;
                            }
                            break;
                        }

                    case "IsInverted":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[IsInvertedColumn.Index].Value = channel.IsInverted && isSignalSourceDefined;
                            }
                            break;
                        }

                    case "Unit":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[UnitColumn.Index].Value = channel.Unit;
                            }
                            break;
                        }

                    // Any change of the source, of a math source's operands or operator, or of a
                    // merged channel's referenced source redraws the color cell and the name.
                    case "SignalSource":
                    case "SignalSource.Name":
                    case "SignalSource.Operator":
                    case "SignalSource.ChannelA":
                    case "SignalSource.ChannelB":
                    case "ReferencedChannel.SignalSource":
                    case "ReferencedChannel.SignalSource.Name":
                    case "ReferencedChannel.SignalSource.Operator":
                    case "ReferencedChannel.SignalSource.ChannelA":
                    case "ReferencedChannel.SignalSource.ChannelB":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                if (isSignalSourceDefined)
                                {
                                    row.Cells[ColorColumn.Index].Style.BackColor = Color.FromArgb(channel.Color);
                                    row.Cells[ColorColumn.Index].Style.SelectionBackColor = Color.FromArgb(channel.Color);
                                }
                                else
                                {
                                    row.Cells[ColorColumn.Index].Style.BackColor = Color.FromArgb(unchecked((int)0xFF999999));
                                    row.Cells[ColorColumn.Index].Style.SelectionBackColor = Color.FromArgb(unchecked((int)0xFF999999));
                                }
                                // Unlike the color cell, the name is written whenever a source
                                // exists, even when its name is empty.
                                row.Cells["NameColumn"].Value = channel.SignalSource != null ? channel.SignalSource.Name : string.Empty;
                            }
                            break;
                        }

                    case "Div":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[DivColumn.Index].Value = channel.Div != null ? Converter.ToStringExt(channel.Div) : string.Empty;
                            }
                            break;
                        }

                    // The task name is shown only for PLC channels whose source sits in a PLC
                    // collection; other channels get an empty cell.
                    case "TaskContext":
                        {
                            DataGridViewRow row = FindRow(channel);
                            IPlcChannel plcChannel = channel as IPlcChannel;
                            var isIPlcChannelColumnEditable = plcChannel != null && plcChannel.SignalSource?.Parent is IPlcSignalSourceCollection;
                            if (row != null)
                            {
                                row.Cells[TaskContextColumn.Index].Value = (plcChannel?.TaskContext != null) && isIPlcChannelColumnEditable ? plcChannel.TaskContext.Name : string.Empty;
                            }
                            break;
                        }

                    case "IsAutoScaled":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[AutoScaleColumn.Index].Value = channel.IsAutoScaled && isSignalSourceDefined;
                            }
                            break;
                        }

                    case "Offset":
                        {
                            DataGridViewRow row = FindRow(channel);
                            if (row != null)
                            {
                                row.Cells[OffsetColumn.Index].Value = channel.Offset != null ? channel.Offset.ToString() : string.Empty;
                            }
                            break;
                        }

                    case "Position":
                        {
                            DataGridViewRow row = FindRow(channel);

                            CultureInfo cultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
                            if (row != null)
                            {
                                // Uses the same "0.###" format and regional culture as
                                // AddChannelRow, so 0.5 shows as "0.5".
                                row.Cells[PositionColumn.Index].Value = channel.Position != null ? channel.Position.ToString("0.###", cultureInfo) : string.Empty;
                            }

                            break;
                        }
                }
            }
            finally
            {
                _updatingDataFromModel = false;
            }
        }

        /// <summary>
        /// Refreshes the cursor readout columns. Only cursor visibility, cursor indices, cursor
        /// channel and Position are handled, and every other property returns at once. The flag
        /// also blocks UpdateDataFromView, so the cell writes below are not sent back.
        /// </summary>
        private void Oscillogram_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ignore events when it is caused by e.g. the channels trace list view
            if (_updatingDataFromModel2)
            {
                return;
            }

            _updatingDataFromModel2 = true;

            try
            {
                switch (e.PropertyName)
                {
                    case "IsCursorVisible":
                    case "Cursor1Index":
                    case "Cursor2Index":
                    case "CursorChannel":
                        {
                            break;
                        }
                    case "Position":
                        {
                            break;
                        }
                    default:
                        {
                            return;
                        }
                }

                // A row gets readouts only when its channel has a source, is visible and samples
                // at the same rate as the cursor channel. A channel at the cursor channel's rate
                // continues, while a different rate or a rate of 0 clears the row.
                if (Oscillogram.IsCursorVisible)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        IChannel channel = row.Tag as IChannel;
                        if ((channel?.SignalSource != null) && channel.IsVisible)
                        {
                            ulong rateOfchannel = GetSampleRate(channel);
                            ulong rateOfCursor = Oscillogram.CursorChannel != null ? GetSampleRate(Oscillogram.CursorChannel) : 0;

                            if (rateOfchannel == 0 || rateOfCursor == 0)
                            {
                                ResetCursorRow(row);
                                continue;
                            }
                            if (rateOfchannel != rateOfCursor)
                            {
                                ResetCursorRow(row);
                                continue;
                            }

                            // In a merged oscillogram, the channel and the cursor channel must
                            // also come from oscillograms at the same position.
                            if (Oscillogram is IMergedOscillogram mergedOscillogram)
                            {
                                long channelPosition = mergedOscillogram.GetPosition(channel.ParentOscillogram);
                                long cursorChannelPosition = mergedOscillogram.GetPosition(Oscillogram.CursorChannel.ParentOscillogram);

                                if (channelPosition != cursorChannelPosition)
                                {
                                    ResetCursorRow(row);
                                    continue;
                                }
                            }

                            INumber cursor1Y = Oscillogram.GetCursor1Y(channel.Number);
                            if (cursor1Y == null)
                            {
                                ResetCursorRow(row);
                                continue;
                            }

                            // Cursor values are rounded to 7 digits before they are formatted.
                            INumber cursor1YRounded = Math.Round(cursor1Y, 7);
                            row.Cells[yPos1Column.Index].Value = Converter.ToString(cursor1YRounded);

                            INumber cursor2Y = Oscillogram.GetCursor2Y(channel.Number);
                            if (cursor2Y == null)
                            {
                                ResetCursorRow(row);
                                continue;
                            }

                            INumber cursor2YRounded = Math.Round(cursor2Y, 7);
                            row.Cells[yPos2Column.Index].Value = Converter.ToString(cursor2YRounded);

                            // The summary is a difference or a root mean square, depending on the
                            // global setting that also picks the column header.
                            INumber diff = Oscillogram.SummarizeChannel(ToolBase, channel);
                            if (diff == null)
                            {
                                ResetCursorRow(row);
                                continue;
                            }

                            row.Cells[DeltaYPosColumn.Index].Value = diff.ToString(CultureInfo.CurrentCulture);

                            // Invalid cursor values are replaced with "-" after being written,
                            // which also marks the summary cell.
                            if (!Oscillogram.GetCursor1Valid(channel.Number))
                            {
                                InvalidateCursor1Row(row);
                            }

                            if (!Oscillogram.GetCursor2Valid(channel.Number))
                            {
                                InvalidateCursor2Row(row);
                            }
                        }
                        else
                        {
                            ResetCursorRow(row);
                        }
                    }

                    // Keeps the grid selection on the cursor channel after each update.
                    if (Oscillogram.CursorChannel != null)
                    {
                        SelectedChannel = Oscillogram.CursorChannel;
                    }
                }
                else
                {
                    // With cursors hidden, all readouts are emptied.
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        ResetCursorRow(row);
                    }
                }
            }
            finally
            {
                _updatingDataFromModel2 = false;
            }
        }

        #endregion

        #region Local Control Events

        /// <summary>
        /// The menu handlers act on the channel captured at the right-click, not on the current
        /// selection.
        /// </summary>
        private void selectSignalSourceMenuItem_Click(object sender, EventArgs e)
        {
            SelectSignalSource(_contextMenuChannel);
        }

        private void removeSignalSourceMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSignalSource(_contextMenuChannel);
        }

        private void removeAllSignalSourcesMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAllSignalSources(Oscillogram);
        }

        /// <summary>
        /// Copies the text of the right-clicked cell to the clipboard. The stored indices are
        /// cleared after a successful copy, so a second click without a new right-click does
        /// nothing.
        /// </summary>
        private void copyValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedColumnIndex < 0 || _selectedRowIndex < 0)
            {
                return;
            }

            object value = dataGridView.Rows[_selectedRowIndex].Cells[_selectedColumnIndex].Value;

            if (value == null)
            {
                return;
            }

            try
            {
                Clipboard.Clear();
                DataObject data = new DataObject();
                // Passing true for autoConvert lets the text also be offered in other text
                // formats. Passing true to SetDataObject keeps the data on the clipboard after the
                // application exits.
                data.SetData(DataFormats.Text, true, value.ToString());
                Clipboard.SetDataObject(data, true);
                _selectedColumnIndex = -1;
                _selectedRowIndex = -1;
            }
            catch (Exception ex)
            {
                // Clipboard access can fail while another process holds the clipboard. The error
                // is shown quietly and the indices are kept.
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ViewResources.ErrorCopyOperation, ex);
            }
        }

        private void selectMergedChannelMenuItem_Click(object sender, EventArgs e)
        {
            SelectSignalSource(_contextMenuChannel);
        }

        private void removeMergedChannelMenuItem_Click(object sender, EventArgs e)
        {
            // For a channel that is not merged the cast gives null, and nothing happens.
            RemoveReferencedChannel(_contextMenuChannel as IMergedChannel);
        }

        private void removeAllMergedChannelsMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAllReferencedChannels(Oscillogram);
        }

        private void selectChannelColorMenuItem_Click(object sender, EventArgs e)
        {
            SelectColor(_contextMenuChannel);
        }

        private void resetChannelColorMenuItem_Click(object sender, EventArgs e)
        {
            ResetColor(Oscillogram, _contextMenuChannel);
        }

        private void resetAllChannelColorsMenuItem_Click(object sender, EventArgs e)
        {
            ResetAllChannelColors(Oscillogram);
        }

        private void editValueScalingMenuItem_Click(object sender, EventArgs e)
        {
            EditScaling(_contextMenuChannel);
        }

        /// <summary>
        /// Both math menu items open the configuration of the channel's math source. Configure does
        /// nothing when the source is not a math source.
        /// </summary>
        private void addMathChannelMenuItem_Click(object sender, EventArgs e)
        {
            if (_contextMenuChannel != null)
            {
                Configure(_contextMenuChannel.SignalSource as IMathSignalSource);
            }
        }

        private void configureMathChannelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_contextMenuChannel != null)
            {
                Configure(_contextMenuChannel.SignalSource as IMathSignalSource);
            }
        }

        private void removeMathChannelMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSignalSource(_contextMenuChannel);
        }

        private void removeAllSignalSourcesMenuItem2_Click(object sender, EventArgs e)
        {
            RemoveAllSignalSources(Oscillogram);
        }

        #endregion Local Control Events

        #region Methods

        /// <summary>
        /// Opens the dialog that assigns a source to the channel. Archived oscillograms cannot be
        /// changed; merged oscillograms choose a referenced channel, and all others choose a signal
        /// source offered by the device. Every committed change ends with auto-scaling.
        /// </summary>
        private void SelectSignalSource(IChannel channel)
        {
            if (channel == null)
            {
                return;
            }

            if (Oscillogram is IArchivedOscillogram)
            {
                return;
            }

            if (Oscillogram is IMergedOscillogram)
            {
                using (var mergedChannelSelectionView = new MergedChannelSelectionView(ToolBase))
                {
                    // The saved view state is restored before the dialog is shown and saved right
                    // after it closes, whether or not it was committed.
                    mergedChannelSelectionView.SetMemento(_mergedChannelSelectionViewMemento);

                    using (var viewContainerPopupDialog = ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(ToolBase))
                    {
                        viewContainerPopupDialog.Title = ViewResources.MergedChannelSelection;
                        viewContainerPopupDialog.View = mergedChannelSelectionView;

                        viewContainerPopupDialog.ShowPopupDialog();

                        _mergedChannelSelectionViewMemento = mergedChannelSelectionView.CreateMemento();

                        // user clicked "Cancel" button
                        if (!viewContainerPopupDialog.IsCommitted)
                        {
                            return;
                        }

                        // Only merged channels can hold a reference, so other channels change
                        // nothing even after a commit.
                        if (!(channel is IMergedChannel mergedChannel))
                        {
                            return;
                        }

                        mergedChannel.ReferencedChannel = mergedChannelSelectionView.SelectedChannel;

                        // A channel that was given a reference is made visible; clearing the
                        // reference leaves its visibility as it was.
                        if (mergedChannel.ReferencedChannel != null)
                        {
                            mergedChannel.IsVisible = true;
                        }
                    }
                }

                return;
            }

            ISignalSourceSelectionView signalSourceSelectionView = ToolBase.ViewFactory.CreateView<ISignalSourceSelectionView>(ToolBase);
            // All signal source collections the device offers are listed.
            signalSourceSelectionView.SignalSources = ToolBase.DeviceFacade.GetAllSignalSourceCollections();

            IViewContainerPopupDialog viewContainerPopupDialog2 = ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(ToolBase);
            viewContainerPopupDialog2.Title = ViewResources.SignalSourceSelection;
            viewContainerPopupDialog2.View = signalSourceSelectionView;
            signalSourceSelectionView.SetMemento(_memento);

            {
                viewContainerPopupDialog2.ShowPopupDialog();

                if (!viewContainerPopupDialog2.IsCommitted)
                {
                    return;
                }

                // Unlike the merged path, the view state is saved only after a commit.
                _memento = signalSourceSelectionView.CreateMemento();

                ISignalSource selectedSignalSource = signalSourceSelectionView.SelectedSignalSource;
                if (selectedSignalSource == null)
                {
                    return;
                }

// clone the signal source. Every channel shall have its own instance of a signal source
                selectedSignalSource = selectedSignalSource.Clone();

                IOnlineOscillogram onlineOscillogram = channel.ParentOscillogram as IOnlineOscillogram;
                if (onlineOscillogram != null)
                {
                    onlineOscillogram.IsChangedByUser = true;
                }

                // The channel gets the clone, and the unit and scaling settings below follow from
                // it.
                channel.SignalSource = selectedSignalSource;

                IScaled scaled = selectedSignalSource as IScaled;
                if (scaled != null)
                {
                    // Copying the unit keeps the channel's Unit, shown in the Unit column, in line
                    // with the new scaled source.
                    channel.Unit = scaled.Unit;
                }

                IConfigurableScaling configurableScaling = selectedSignalSource as IConfigurableScaling;
                if ((configurableScaling != null) && configurableScaling.IsConfigurationEnabled)
                {
                    configurableScaling.UpdateScalingValues();
                }

                // A PLC channel keeps its existing task. Without one, the task with Index 0 of its
                // collection is chosen. TakenTaskZero stays true only when no task was kept or
                // chosen, and the task is then cleared. A collection whose tasks have indices 1
                // and 2 leaves the channel without a task, as does a source outside a PLC
                // collection.
                IPlcChannel plcChannel = channel as IPlcChannel;
                if (plcChannel != null)
                {
                    bool TakenTaskZero = true;
                    if (plcChannel.SignalSource != null)
                    {
                        IPlcSignalSourceCollection plcSignalSourceCollection = plcChannel.SignalSource.Parent as IPlcSignalSourceCollection;
                        if (plcSignalSourceCollection != null)
                        {
                            if (plcChannel.TaskContext == null)
                            {
                                foreach (ITask task in plcSignalSourceCollection.Tasks)
                                {
                                    if (task.Index == 0)
                                    {
                                        plcChannel.TaskContext = task;
                                        TakenTaskZero = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                TakenTaskZero = false;
                            }
                        }
                    }
                    if (TakenTaskZero)
                    {
                        plcChannel.TaskContext = null;
                    }
                }
                // A math source needs its parent channel before Configure runs, because Configure
                // writes the source back through ParentChannel.
                IMathSignalSource mathSignalSource = selectedSignalSource as IMathSignalSource;
                if (mathSignalSource != null)
                {
                    mathSignalSource.ParentChannel = channel;
                    Configure(mathSignalSource);
                }

                //auto scale all visible channels
                ToolBase.AutoScale(Oscillogram);
            }
        }

        /// <summary>
        /// Removes the source from the given channel
        /// </summary>
        /// <param name="channel"></param>
        private void RemoveSignalSource(IChannel channel)
        {
            if (channel == null)
            {
                return;
            }

            // Channels of archived oscillograms are left unchanged.
            if (channel.ParentOscillogram is IArchivedOscillogram)
            {
                return;
            }

            IMergedChannel mergedChannel = channel as IMergedChannel;

            // For a merged channel, removing means dropping its reference.
            if (mergedChannel != null)
            {
                RemoveReferencedChannel(mergedChannel);
                ToolBase.AutoScale(Oscillogram);
                return;
            }

            channel.SignalSource = null;

            IPlcChannel plcChannel = channel as IPlcChannel;
            // Clearing the task as well keeps a PLC channel from holding a task without a source.
            if (plcChannel != null)
            {
                plcChannel.TaskContext = null;
            }

            IOnlineOscillogram onlineOscillogram = channel.ParentOscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null)
            {
                onlineOscillogram.IsChangedByUser = true;
            }

            //auto scale all visible channels
            ToolBase.AutoScale(Oscillogram);
        }

        /// <summary>
        /// Removes the source of every channel and rebuilds the grid only once, at the end.
        /// </summary>
        private void RemoveAllSignalSources(IOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                return;
            }

            try
            {
                // Suppression prevents a rebuild for each channel from the model events raised by
                // each removal. The finally block lifts it even if a removal throws.
                _isRefreshViewSuppressed = true;

                // clone channels and remove using ToList<..>() to avoid an exception, if Channels are removed in RemoveSignalSource
                List<IChannel> channelList = oscillogram.Channels.ToList();
                foreach (IChannel channel in channelList)
                {
                    RemoveSignalSource(channel);
                }
            }
            finally
            {
                _isRefreshViewSuppressed = false;
            }

            RefreshView();
        }

        /// <summary>
        /// Opens the color dialog at the current color; cancelling writes the old color back.
        /// Afterwards a trigger color change is always announced. Channels without a source are
        /// skipped.
        /// </summary>
        private void SelectColor(IChannel channel)
        {
            if (channel.SignalSource == null)
            {
                return;
            }

            int oldColor = channel.Color;
            colorDialog.Color = Color.FromArgb(channel.Color);
            channel.Color = colorDialog.ShowDialog(ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().FrameApplicationWindow as IWin32Window) == DialogResult.OK ? colorDialog.Color.ToArgb() : oldColor;
            Oscillogram.OnPropertyChanged("Trigger.TriggerChannel.Color");
        }

        /// <summary>
        /// Restores the default color. The trigger color notice is raised only when the channel's
        /// Number equals that of the trigger channel.
        /// </summary>
        private static void ResetColor(IOscillogram oscillogram, IChannel channel)
        {
            if (oscillogram == null)
            {
                return;
            }

            if (channel == null)
            {
                return;
            }

            channel.Color = channel.DefaultColor;

            IChannelTrigger channelTrigger = oscillogram.Trigger as IChannelTrigger;
            if (channelTrigger == null)
            {
                return;
            }

            if (channelTrigger.TriggerChannel != null && channel.Number == channelTrigger.TriggerChannel.Number)
            {
                oscillogram.OnPropertyChanged("Trigger.TriggerChannel.Color");
            }
        }

        /// <summary>
        /// Resets the color of every channel. The notice is raised inside the loop for a matching
        /// trigger channel and once more at the end in every case, so a trigger on channel 2 yields
        /// two notices.
        /// </summary>
        private static void ResetAllChannelColors(IOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                return;
            }

            IChannelTrigger channelTrigger = oscillogram.Trigger as IChannelTrigger;
            foreach (IChannel channel in oscillogram.Channels)
            {
                channel.Color = channel.DefaultColor;

                if (channelTrigger?.TriggerChannel != null && channel.Number == channelTrigger.TriggerChannel.Number)
                {
                    oscillogram.OnPropertyChanged("Trigger.TriggerChannel.Color");
                }
            }

            oscillogram.OnPropertyChanged("Trigger.TriggerChannel.Color");
        }

        /// <summary>
        /// Edit scaling for given channel
        /// </summary>
        /// <param name="channel"></param>
        private void EditScaling(IChannel channel)
        {
            // Only sources that accept user scaling can be edited; for any other source the
            // double-click or menu item does nothing.
            IUserScalable signalSource = channel.SignalSource as IUserScalable;
            if (signalSource == null)
            {
                return;
            }

            using (UserScalingEditDialog userScalingEditDialog = new UserScalingEditDialog(ToolBase, signalSource))
            {
                userScalingEditDialog.ShowPopupDialog();
                if (!userScalingEditDialog.IsCommitted)
                {
                    return;
                }

                // if this scaling belongs to the trigger source we will adapt the trigger limit
                IChannelTrigger channelTrigger = Oscillogram.Trigger as IChannelTrigger;
                INumber oldValue = null;

                // When the channel is the trigger channel, the trigger value is read in scaled
                // units with the old limits. After the limits change, it is turned back into a raw
                // value with the new limits, so the trigger stays at the same scaled level.
                if ((channelTrigger != null) && (channelTrigger.TriggerChannel != null) && (channelTrigger.TriggerChannel.Number == channel.Number))
                {
                    oldValue = signalSource.Scale(channelTrigger.TriggerValue);
                }

                signalSource.LowerLimit = userScalingEditDialog.LowerLimit;
                signalSource.UpperLimit = userScalingEditDialog.UpperLimit;
                signalSource.Unit = userScalingEditDialog.Unit;

                if ((channelTrigger != null) && (oldValue != null))
                {
                    channelTrigger.TriggerValue = signalSource.UnScale(oldValue);
                }
            }

            // After a committed edit, the grid, this channel's graph and the auto-scaling are all
            // refreshed; a cancelled dialog returns before any of them.
            RefreshView();

            ToolBase.OscilloscopeControl.GraphView.RefreshView(channel);

            //auto scale all visible channels
            ToolBase.AutoScale(Oscillogram);
        }

        private void RemoveReferencedChannel(IMergedChannel channel)
        {
            // A null channel, which includes a channel that is not merged when reached through the
            // menu cast, is ignored.
            if (channel == null)
            {
                return;
            }

            channel.ReferencedChannel = null;

            //auto scale all visible channels
            ToolBase.AutoScale(Oscillogram);
        }

        /// <summary>
        /// Clears the reference of every merged channel and skips other channel types, with the
        /// same refresh suppression as RemoveAllSignalSources.
        /// </summary>
        private void RemoveAllReferencedChannels(IOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                return;
            }

            try
            {
                _isRefreshViewSuppressed = true;

                // clone channels and remove using ToList<..>() to avoid an exception, if Channels are removed in RemoveSignalSource
                List<IChannel> channelList = oscillogram.Channels.ToList();
                foreach (IMergedChannel channel in channelList.OfType<IMergedChannel>())
                {
                    channel.ReferencedChannel = null;
                }

                // auto scale all visible channels
                ToolBase.AutoScale(Oscillogram);
            }
            finally
            {
                _isRefreshViewSuppressed = false;
            }

            RefreshView();
        }

        /// <summary>
        /// Shows the math configuration dialog and, on commit, copies the operands, operator and
        /// window function from the view into the source. Returns true only on commit.
        /// ParentChannel must already be set, because the source is assigned through it.
        /// </summary>
        private bool Configure(IMathSignalSource mathSignalSource)
        {
            if (mathSignalSource == null)
            {
                return false;
            }

            IMathChannelConfigurationView mathChannelConfigurationView = ToolBase.ViewFactory.CreateView<IMathChannelConfigurationView>(ToolBase);
            IViewContainerPopupDialog viewContainerPopupDialog = ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(ToolBase);
            viewContainerPopupDialog.Title = ViewResources.EditCalculation;
            mathChannelConfigurationView.MathSignalSource = mathSignalSource;
            viewContainerPopupDialog.View = mathChannelConfigurationView;

            
            viewContainerPopupDialog.ShowPopupDialog();

            ((IView)mathChannelConfigurationView).CleanUp();

            // The view has already been cleaned up at this point, whether or not the dialog was
            // committed.
            if (!viewContainerPopupDialog.IsCommitted)
            {
                return false;
            }
            mathSignalSource.ParentChannel.SignalSource = mathSignalSource;
            mathSignalSource.ChannelA = mathChannelConfigurationView.ChannelA;
            mathSignalSource.ChannelB = mathChannelConfigurationView.ChannelB;
            mathSignalSource.Operator = mathChannelConfigurationView.Operator;
            mathSignalSource.WindowFunction = mathChannelConfigurationView.WindowFunction;
            mathSignalSource.ParentChannel.SignalSource = mathSignalSource;

            // Calling the handler directly with a name from its SignalSource group redraws the
            // color cell and the source name of the parent channel's row.
            Channel_PropertyChanged(mathSignalSource.ParentChannel, new PropertyChangedEventArgs("ReferencedChannel.SignalSource.Name"));
            ToolBase.AutoScale(Oscillogram);
            return true;
        }

        /// <summary>
        /// Sample rate used to match channels to the cursor channel: the record setup rate of an
        /// online oscillogram, otherwise the oscillogram's own rate, and 0 for a channel without a
        /// parent, which empties its cursor row.
        /// </summary>
        private static ulong GetSampleRate(IChannel channel)
        {
            IOscillogram oscillogram = channel.ParentOscillogram;

            if (oscillogram == null)
            {
                return 0;
            }

            IOnlineOscillogram onlineOscillogram = oscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null)
            {
                return onlineOscillogram.RecordSetup.SampleRate;
            }

            return oscillogram.SampleRate;
        }

        /// <summary>
        /// Applies a Div choice as soon as it is selected in the combo box, before the cell is
        /// committed. The selected text is mapped back to a number in the same way as in
        /// UpdateDataFromView.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(sender is ComboBox comboBox))
            {
                return;
            }

            int changedColumnIndex = dataGridView.CurrentCell.ColumnIndex;
            int changedRowIndex = dataGridView.CurrentCell.RowIndex;

            if (changedColumnIndex < 0)
            {
                return;
            }

            if (changedRowIndex < 0)
            {
                return;
            }

            if (comboBox.SelectedItem == null)
            {
                return;
            }

            IChannel channel = dataGridView.Rows[changedRowIndex].Tag as IChannel;
            if (channel == null)
            {
                return;
            }

            foreach (INumber div in ToolBase.DivYSelectionValues)
            {
                if (Converter.ToStringExt(div) != comboBox.SelectedItem.ToString())
                {
                    continue;
                }

                try
                {
                    // Auto-scaling is switched off only when the new Div differs from the current
                    // one. An OverflowException from the comparison is treated as a difference.
                    if (!channel.Div.IsEqualTo(div))
                    {
                        channel.IsAutoScaled = false;
                    }
                }
                catch (OverflowException)
                {
                    channel.IsAutoScaled = false;
                }
                channel.Div = div;
                break;
            }
        }

        /// <summary>
        /// Name absorbs all spare width: one pixel per visible column for the grid line plus a
        /// 5-pixel margin. For example, a client width of 800 with visible columns totalling 700
        /// including the extra pixels adds 95 to Name; a narrower client subtracts width instead, down to
        /// Name's minimum width (the grid then scrolls).
        /// </summary>
        private void AlignColumnsSize()
        {
            // Hidden columns are not counted, and this runs only on Resize, so showing or hiding
            // Origin or TaskContext changes the spare width only at the next resize.
            int visibleColumnsWidth = 0;
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (column.Visible)
                {
                    visibleColumnsWidth += column.Width + 1;
                }
            }

            int difference = dataGridView.ClientSize.Width - visibleColumnsWidth - 5;
            NameColumn.Width = System.Math.Max(NameColumn.MinimumWidth, NameColumn.Width + difference);

        }
        #endregion Methods
    }

    public partial class ChannelListView
    {
        /// <summary>Cleans the object up.</summary>
        /// <remarks>
        /// Call this method to trigger the following:
        /// <list type="bullet">
        /// <item><description>unregistering event listeners</description></item>
        /// <item><description>detaching this view from the model</description></item>
        /// </list><para>Ignoring this method may lead to memory leaks.</para></remarks>
        public void CleanUp()
        {
            // Detaches the three grid handlers added in the constructor.
            dataGridView.DataError -= dataGridView_DataError;
            dataGridView.DownArrowKeyPressed -= dataGridView_DownArrowKeyPressed;
            dataGridView.UpArrowKeyPressed -= dataGridView_UpArrowKeyPressed;

            GlobalToolSettings.Instance.CursorValuesSummarizationSelectionChanged -= ToolBase_CursorValuesSummarizationSelectionChanged;

            // Assigning null runs the setter, which removes the channel handlers of all rows,
            // clears the rows and detaches the model events. The setter also reads
            // ToolBase.DivYSelectionValues, so ToolBase is cleared only at the end.
            Oscillogram = null;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                row.Tag = null;
            }

            Presenter?.Cleanup();
            Presenter = null;
            ToolBase = null;
        }
    }

    public partial class ChannelListView
    {
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// When the user leaves an Offset or Position cell that is still being edited, text that
        /// does not parse as a number is reverted by CancelEdit, while empty text is kept. Any
        /// exception while the value is read also reverts the edit.
        /// </summary>
        private void dataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            //try to parse value, determines if value belongs to cell
            if (dataGridView.CurrentCell.IsInEditMode)
            {
                if (e.ColumnIndex != OffsetColumn.Index && e.ColumnIndex != PositionColumn.Index)
                {
                    return;
                }

                try
                {
                    Object value = dataGridView.CurrentCell.GetEditedFormattedValue(e.RowIndex, DataGridViewDataErrorContexts.LeaveControl);
                    string formattedValue = value as string;

                    if (!ValidateNumberValue(formattedValue))
                    {
                        dataGridView.CancelEdit();
                    }
                }
                catch(Exception)
                {
                    dataGridView.CancelEdit();
                }
            }
        }
    }
}
