/*
 * A WinForms user control that shows the device's sequencer segments as a grid: ten rows of
 * settings, each backed by one parameter per segment, across nine value columns. Initialize takes
 * the device, gets services, starts the parameter monitor and builds the grid. The grid is later
 * rebuilt through RefreshGridData, whose background worker marshals InsertRows back to the UI
 * thread. Inline edits and the bit-field dialog both start asynchronous writes through the
 * parameter manager; results come back through the Notify methods. A monitored parameter reports
 * the active segment, whose column is painted green, and IsDataLoading blocks editing until the
 * waiting hint is hidden.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JetBrains.Annotations;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.Action;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterGuiManager;
using Lanrovel.Services.WriteAccessProtection;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    public partial class SegmentsGridControl : UserControl, ISequencerGrid
    {
        #region Fields

        /// <summary>
        /// Column indexes assigned by CreateColumns. As it builds them, Description is 0, Unit is 1
        /// and the first segment column is 2; all value lookups subtract columnSegment1 from a
        /// column index to get a segment index.
        /// </summary>
        private int columnDescription;
        private int columnUnit;
        private int columnSegment1;

        /// <summary>
        /// One-based number of the active segment, set from the monitored parameter's
        /// notifications. Every highlight check first tests activeSegment &gt; 0, so 0 marks no
        /// column green.
        /// </summary>
        private int activeSegment;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentsGridControl"/> class.
        /// </summary>
        public SegmentsGridControl()
        {
            this.InitializeComponent();

            // Captured on the constructing thread so backgroundWorker_DoWork can apply the same UI
            // culture to the worker thread.
            CurrentCulture = Thread.CurrentThread.CurrentUICulture;

            // Services are fetched only when the system manager is up; if it is not, these
            // properties stay null and Initialize skips building the grid.
            if (SystemManager.IsInitialized)
            {
                ActionManager = SystemManager.GetService<IActionManager>();
                ParameterGuiManager = SystemManager.GetService<IParameterGuiManager>();
                ParameterManager = SystemManager.GetService<IParameterManager>();
            }

            // Editing stays blocked (see grid_CellBeginEdit) until ShowWaitingHint(false) clears
            // this flag.
            this.IsDataLoading = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// True while the grid is being built or refreshed; grid_CellBeginEdit cancels every edit
        /// while it is set.
        /// </summary>
        public bool IsDataLoading { get; private set; }

        private IActionManager ActionManager { [UsedImplicitly] get; set; }

        private IParameterGuiManager ParameterGuiManager { [UsedImplicitly] get; set; }

        private IParameterManager ParameterManager { [UsedImplicitly] get; set; }

        /// <summary>
        /// Set by Initialize; every parameter lookup, read and protection check uses it, so
        /// Initialize must run before any grid interaction.
        /// </summary>
        private IDevice Device { get; set; }

        private IApplicationController ApplicationController { [UsedImplicitly] get; set; }

        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        private IConnectionManager ConnectionManager { [UsedImplicitly] get; set; }

        /// <summary>
        /// UI culture of the thread that created the control, reapplied on the worker thread before
        /// the rebuild.
        /// </summary>
        private CultureInfo CurrentCulture { get; set; }

        /// <summary>
        /// Last seen write-protection state of Device, used to refresh only when the state really
        /// changes.
        /// </summary>
        private WriteProtectionState WapState { get; set; }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Must be called once with the device before the grid is usable. The monitor is started so
        /// the active-segment component receives values. The protection handler is unsubscribed in
        /// Dispose. ShowWaitingHint(false) runs even without an initialized system manager, so
        /// IsDataLoading is cleared and RefreshGridDataComplete is raised in both cases.
        /// </summary>
        public void Initialize([NotNull] IDevice device)
        {
            Device = device;
            if (SystemManager.IsInitialized)
            {
                this.parameterMonitorComponent.Initialize(Device);
                this.parameterMonitorComponent.Start();

                ApplicationController = SystemManager.GetService<IApplicationController>();

                ConnectionManager = SystemManager.GetService<IConnectionManager>();
                WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
                WapState = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged += this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

                // InsertRows clears and recreates the columns anyway; this first call sets the
                // column index fields beforehand.
                CreateColumns(grid);
                InsertRows();
            }
            ShowWaitingHint(false);
        }

        /// <summary>
        /// Called from Initialize on the calling thread and from backgroundWorker_DoWork, which
        /// marshals it to the UI thread once the control has a handle. The lock on grid keeps two
        /// rebuilds from interleaving. BeginInit/EndInit
        /// bracket the whole rebuild, and EndInit also runs when the try block fails, because the
        /// catch only logs.
        /// </summary>
        private void InsertRows()
        {
            // ReSharper disable once InconsistentlySynchronizedField
            lock (grid)
            {
                ((ISupportInitialize)grid).BeginInit();

                // Both collections are cleared so a refresh starts from an empty grid instead of
                // appending a second set of rows.
                grid.Columns.Clear();
                grid.Rows.Clear();

                try
                {
                    // Columns must exist before CreateRows, which places cells at columnSegment1 +
                    // i.
                    CreateColumns(grid);
                    CreateRows();


                    // Each row's Tag holds its SegmentsGridRow. The placeholder row 7, used when
                    // the third bit is not present, has a null Tag and is skipped here.
                    foreach (var item in grid.Rows)
                    {
                        if (item is DataGridViewRow)
                        {
                            DataGridViewRow row = (DataGridViewRow)item;

                            if (row.Tag != null)
                            {
                                InitializeRow(row, row.Tag as SegmentsGridRow);
                            }
                        }
                    }

                    // Overwrites the default values placed by InitializeRow with one batch read
                    // from the device.
                    InitializeValues(grid);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(@"Exception init grid: {0}", exception);
                }

                ((ISupportInitialize)grid).EndInit();
            }
        }

        /// <summary>
        /// The event arguments are not inspected; the state is re-read for this control's device
        /// and the grid is rebuilt only if it differs from WapState, so unrelated notifications
        /// cause no refresh.
        /// </summary>
        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            WriteProtectionState wapState = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
            if (wapState != WapState)
            {
                WapState = wapState;
                RefreshGridData();
            }
        }

        /// <summary>
        /// Runs before any inline edit and decides whether it may proceed. Because &amp;&amp; binds
        /// tighter than ||, the first test cancels when an action manager exists and its level is
        /// not TriggerActionsForSet, or when the read-only switch is set, the device is
        /// write-protected, or data is loading. Bit-field parameters are then edited in a modal
        /// dialog instead of inline.
        /// </summary>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // ReSharper disable once PossibleNullReferenceException
            if (ActionManager != null && ActionManager.ExecutionLevel != ActionManagerExecutionLevel.TriggerActionsForSet ||
                // ReSharper disable once PossibleNullReferenceException
                ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly) || WriteAccessProtectionManager.IsWriteProtected(Device) ||
                IsDataLoading)
            {
                e.Cancel = true;
                return;
            }

            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            IParameter parameter = GetParameter(cell);

            if (null != parameter)
            {
                // Parameters without write access or of string type are shaded as read-only and
                // never edited.
                if (!parameter.Attributes.HasWriteAccess() || parameter.ValueDataType == typeof(string))
                {
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    e.Cancel = true;
                    return;
                }
            }

            // ReSharper disable once PossibleNullReferenceException
            if (ConnectionManager.GetConnectionState(Device) == ConnectionState.Active)
            {
                cell.Style.BackColor = Colors.DeviceValue;
            }

            // Bit cells are toggled inline. For other cells, a true result from
            // ShowParameterEditor means a dialog was shown and any write already started, so the
            // inline edit is cancelled.
            if (!(cell is ParameterValueBitCell))
            {
                if (ShowParameterEditor(cell))
                {
                    cell.Style.BackColor = Colors.OfflineValue;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Lets one click start editing a segment cell. Header clicks (row index -1) and the
        /// Description and Unit columns are ignored.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex < this.columnSegment1)
            {
                return;
            }

            DataGridViewCell activeCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (activeCell == null)
            {
                return;
            }

            grid.CurrentCell = activeCell;
            // BeginEdit raises CellBeginEdit, which may cancel the edit or open the bit-field
            // dialog.
            grid.BeginEdit(true);
        }

        #endregion

        #region Handling Cell Editing

        /// <summary>
        /// Maps a cell to its segment parameter: the row's SegmentsGridRow is indexed by column
        /// minus columnSegment1. For example, column 4 gives 4 - 2 = 2, the third segment's
        /// parameter. Returns null for a missing cell, a missing row or a row without a
        /// SegmentsGridRow tag.
        /// </summary>
        private IParameter GetParameter(DataGridViewCell cell)
        {
            IParameter parameter = null;
            if ((cell != null) && (cell.OwningRow != null))
            {
                SegmentsGridRow gridRow = cell.OwningRow.Tag as SegmentsGridRow;
                if (gridRow != null)
                {
                    parameter = gridRow.ParameterSequences[cell.ColumnIndex - this.columnSegment1];
                }
            }

            return parameter;
        }

        /// <summary>
        /// Uses the same lookup as GetParameter, so both return the same parameter for a given
        /// cell.
        /// </summary>
        private IParameter GetParameterValue(DataGridViewCell cell)
        {
            IParameter parameterValue = null;
            if ((cell != null) && (cell.OwningRow != null))
            {
                SegmentsGridRow gridRow = cell.OwningRow.Tag as SegmentsGridRow;
                if (gridRow != null)
                {
                    parameterValue = gridRow.ParameterSequences[cell.ColumnIndex - this.columnSegment1];
                }
            }

            return parameterValue;
        }

        /// <summary>
        /// Returns true only when a dialog editor exists for the cell's parameter and was shown,
        /// whether or not the user confirmed it. Only parameters whose Option is an IBitField get
        /// an editor, so other cells return false and edit inline. On OK, a non-null edited value
        /// is written asynchronously unless the cell is read-only. The notification object carries
        /// this control and the cell for the write result.
        /// </summary>
        private bool ShowParameterEditor(DataGridViewCell cell)
        {
            IParameter parameter = this.GetParameter(cell);
            if (null == parameter)
            {
                return false;
            }

            IParameter parameterValue = this.GetParameterValue(cell);
            if (null == parameterValue)
            {
                return false;
            }

            IParameterEditor parameterEditor = GetParameterEditor(parameter);
            if (null == parameterEditor)
            {
                return false;
            }

            // The editor is seeded with the parameter's current value from ParameterManager.Read.
            parameterEditor.Initialize(parameter, parameterValue, this.ParameterManager.Read(parameterValue).ParameterValue);
            IParameterResultNotification parameterResultNotification = new WriteParameterResultNotification(this, cell);
            parameterEditor.ParameterResultNotification = parameterResultNotification;

            if (parameterEditor.ShowDialog(this) == DialogResult.OK)
            {
                IParameterValue editedParameterValue = parameterEditor.EditedParameterValue;
                if ((editedParameterValue != null) && !cell.ReadOnly)
                {
                    this.ParameterManager.StartWrite(parameterResultNotification, editedParameterValue);
                }
            }

            return true;
        }

        /// <summary>
        /// After an edit the cell's color is restored: green if it sits in the active segment's
        /// column, otherwise the offline color. With activeSegment 3, the green column is 3 + 2 - 1
        /// = 4. The value is then re-read from the parameter manager.
        /// </summary>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (this.activeSegment > 0 && e.ColumnIndex == this.activeSegment + this.columnSegment1 - 1)
            {
                cell.Style.BackColor = Color.Green;
            }
            else
            {
                cell.Style.BackColor = Colors.OfflineValue;
            }

            // Rows 5 to 7 hold the bit cells, as CreateRows builds them; their edits are committed
            // at once.
            if (e.RowIndex == 5 || e.RowIndex == 6 || e.RowIndex == 7)
            {
                this.grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            this.RefreshSingleValue(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Turns an edited cell value into a parameter write. Rows 5 to 7 share one byte-valued
        /// parameter per segment and each toggles one bit of it. Other rows take an IParameterValue
        /// from the editing control.
        /// </summary>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            IParameter iParameter = GetParameterValue(cell);

            if (iParameter == null)
            {
                return;
            }

            if (e.RowIndex == 5 || e.RowIndex == 6 || e.RowIndex == 7)
            {
                int bitIndex = 0;

                // The row-to-bit mapping must match the BitIndex given to the
                // ParameterValueBitCell of rows 5, 6 and 7 in CreateRows.
                switch (e.RowIndex)
                {
                    case 5:
                        bitIndex = 0;
                        break;
                    case 6:
                        bitIndex = 1;
                        break;
                    case 7:
                        bitIndex = 2;
                        break;
                }

                // The current byte is read first, so only the toggled bit changes. For example, a
                // stored 5 (binary 101) with row 6 checked sets bit 1 and gives 7; with row 5
                // unchecked it clears bit 0 and gives 4.
                IParameterResult rawValue = ParameterManager.Read(iParameter);
                if ((null != rawValue) && !rawValue.HasError && (rawValue.ParameterValue != null))
                {
                    byte value = Convert.ToByte(rawValue.ParameterValue.Value);
                    SetBit(ref value, bitIndex, Convert.ToBoolean(e.Value));
                    object parmValue = Convert.ChangeType(value, iParameter.ValueDataType, CultureInfo.InvariantCulture);
                    IParameterValue ipv = ParameterManager.CreateParameterValue(iParameter, null, parmValue);
                    if (ipv != null && ipv.IsValid)
                    {
                        // The write is started asynchronously, and the cell shows the bit as
                        // parsed from the new value, not a device confirmation.
                        e.ParsingApplied = true;
                        ParameterManager.StartWrite(new WriteParameterResultNotification(this, cell), ipv);
                        e.Value = GetBit((byte)ipv.Value, bitIndex);
                    }
                    else
                    {
                        // An invalid value is not written; the cell shows the bit from the
                        // rejected value, or false when no value could be created.
                        e.ParsingApplied = true;
                        e.Value = ipv != null && GetBit((byte)ipv.Value, bitIndex);
                    }
                }
            }
            else
            {
                // Non-bit cells are parsed only when the active editor is a CellEditControl;
                // otherwise the default parsing stays in effect.
                CellEditControl editingControl = grid.EditingControl as CellEditControl;
                if (null == editingControl)
                {
                    return;
                }

                IParameterValue parameterValue = e.Value as IParameterValue;
                // A value is written only if it is valid and the user confirmed it in the editor.
                // In any other case the cell reverts to the value read from the parameter manager.
                if (parameterValue != null && parameterValue.IsValid && editingControl.IsValueConfirmed)
                {
                    e.ParsingApplied = true;
                    ParameterManager.StartWrite(new WriteParameterResultNotification(this, cell), parameterValue);
                    e.Value = parameterValue;
                }
                else
                {
                    e.ParsingApplied = true;
                    IParameterValue data = ParameterManager.Read(iParameter).ParameterValue;
                    e.Value = data;
                }

            }
        }

        /// <summary>
        /// Sets or clears one bit in place. Example: 5 with index 1 set gives 5 | 2 = 7; 5 with
        /// index 2 cleared gives 5 &amp; ~4 = 1.
        /// </summary>
        private void SetBit(ref byte aByte, int index, bool value)
        {
            if (value)
            {
                aByte = (byte)(aByte | (1 << index));
            }
            else
            {
                aByte = (byte)(aByte & ~(1 << index));
            }
        }

        /// <summary>
        /// Example: byte 5 with index 2 gives (5 &amp; 4) != 0, which is true.
        /// </summary>
        private bool GetBit(byte aByte, int index)
        {
            return (aByte & (1 << index)) != 0;
        }

        /// <summary>
        /// Only parameters whose Option is an IBitField get a dialog editor (BitListForm); for all
        /// others null is returned, so the cell is edited inline.
        /// </summary>
        private static IParameterEditor GetParameterEditor([NotNull] IParameter parameter)
        {
            if (null == parameter)
            {
                throw new ArgumentNullException("parameter");
            }

            IParameterEditor parameterEditor = null;
            if (parameter.Option is IBitField)
            {
                parameterEditor = new BitListForm();
            }

            return parameterEditor;
        }

        #endregion

        #region Handling Cell Values

        /// <summary>
        /// Starts an asynchronous rebuild of the grid. A request made while the worker is still
        /// busy is dropped, not queued. The monitor is stopped during the rebuild and restarted in
        /// backgroundWorker_RunWorkerCompleted.
        /// </summary>
        public void RefreshGridData()
        {
            if (null == this.backgroundWorker)
            {
                return;
            }

            if (this.backgroundWorker.IsBusy)
            {
                return;
            }

            ShowWaitingHint(true);

            AbortReadParameterValues();
            this.parameterMonitorComponent.Stop();
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Raised when the waiting hint is hidden, both after Initialize and after each background
        /// refresh.
        /// </summary>
        public event EventHandler RefreshGridDataComplete;

        /// <summary>
        /// Showing the hint sets IsDataLoading and centers the panel in the control: a
        /// 400-pixel-wide control with a 200-pixel panel puts it at x = (400 - 200) / 2 = 100.
        /// Hiding it clears the flag and raises RefreshGridDataComplete.
        /// </summary>
        private void ShowWaitingHint(bool show)
        {
            if (show)
            {
                IsDataLoading = true;

                int x = (this.Width - this.panelLoading.Width) / 2;
                int y = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(x, y);

                this.panelLoading.Visible = true;
            }
            else
            {
                IsDataLoading = false;
                this.panelLoading.Visible = false;
                if (RefreshGridDataComplete != null)
                {
                    RefreshGridDataComplete(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Runs after DoWork returns, which happens only once the marshalled InsertRows has
        /// finished, so the grid is already rebuilt here.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.parameterMonitorComponent.Start();
            ShowWaitingHint(false);
        }

        /// <summary>
        /// The rebuild touches controls, so it is invoked on the UI thread and the worker thread
        /// waits for it to finish. The worker thread's UI culture is set first to the culture
        /// captured in the constructor.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = CurrentCulture;
            if (this.InvokeRequired)
                this.Invoke((MethodInvoker)InsertRows);
            else
                InsertRows();
        }

        /// <summary>
        /// Only sets the worker's cancellation flag. WorkerSupportsCancellation is enabled in the
        /// designer, so CancelAsync is allowed to be called.
        /// </summary>
        public void AbortReadParameterValues()
        {
            if (this.backgroundWorker != null)
            {
                this.backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Builds two frozen read-only text columns followed by nine editable value columns:
        /// segments 1 to 8 and the end segment. With a freshly cleared grid, the stored indexes
        /// come out as 0, 1 and 2. The nine value columns match the nine parameters that CreateRows
        /// puts in each row.
        /// </summary>
        private void CreateColumns(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();

            this.columnDescription = dataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.Description,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 180,
                Frozen = true
            });

            this.columnUnit = dataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 60,
                Frozen = true
            });

            // segment nr
            this.columnSegment1 = dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 1),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 2),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 3),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 4),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 5),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 6),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 7),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = string.Format(Resource.SegmentNumber, 8),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });

            dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = Resource.EndSegment,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 100
            });
        }

        /// <summary>
        /// Each segment has its own parameter index: 0x4026 plus the segment index. For example,
        /// segment index 8, the end-segment column, gives 0x4026 + 8 = 0x402E. The subindex selects
        /// which setting of that segment is read.
        /// </summary>
        private IParameter GetSegmentParameter(int segmentIndex, int subIndex)
        {
            int id = 0x4026 + segmentIndex;
            int subId = subIndex;
            return ParameterManager.GetParameter(Device, new IndexId(id, subId));
        }

        /// <summary>
        /// Builds ten rows in a fixed order. Their subindexes are 3, 1, 6, 7 and 2, then three rows
        /// for bits 0 to 2 of subindex 4, then 5 and 8. Labels and units come from the first
        /// segment's parameter (index 0x4026). The row positions 5 to 7 are relied on by
        /// grid_CellEndEdit and grid_CellParsing, so the order must not change without updating
        /// them.
        /// </summary>
        private void CreateRows()
        {
            string parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 3));
            string unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 3));
            SegmentsGridRow row = new SegmentsGridRow
            {
                Index = 0,
                Description = parameterText,
                Unit = unitText
            };
            // Segment indexes 0 to 8 fill the nine value columns from columnSegment1 onward.
            for (int i = 0; i < 9; i++)
            {
                IParameter seqPin = this.GetSegmentParameter(i, 3);
                row.ParameterSequences[i] = seqPin;
            }

            DataGridViewRow dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                // Value cells are replaced after the row is added, because the grid creates the
                // row's cells from the column types.
                grid[i + this.columnSegment1, 0] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }

            parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 1));
            unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 1));
            row = new SegmentsGridRow
            {
                Index = 1,
                Description = parameterText,
                Unit = unitText
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 1);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 1] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }

            parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 6));
            unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 6));
            row = new SegmentsGridRow
            {
                Index = 2,
                Description = parameterText,
                Unit = unitText
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 6);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 2] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }

            parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 7));
            unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 7));
            row = new SegmentsGridRow
            {
                Index = 3,
                Description = parameterText,
                Unit = unitText
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 7);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 3] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }

            parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 2));
            unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 2));
            row = new SegmentsGridRow
            {
                Index = 4,
                Description = parameterText,
                Unit = unitText
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 2);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 4] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }

            // Rows 5 to 7 all reference the same subindex-4 parameters; each shows one bit of it
            // through a ParameterValueBitCell.
            parameterText = Defines.GetParameterBitValueName(Device, new IndexId(0x4026, 4), 0);
            row = new SegmentsGridRow
            {
                Index = 5,
                Description = parameterText,
                Unit = string.Empty
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 4);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 5] = new ParameterValueBitCell { BitIndex = 0 };
            }

            parameterText = Defines.GetParameterBitValueName(Device, new IndexId(0x4026, 4), 1);
            row = new SegmentsGridRow
            {
                Index = 6,
                Description = parameterText,
                Unit = string.Empty
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 4);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 6] = new ParameterValueBitCell { BitIndex = 1 };
            }

            // The third bit row is shown only if the device has the parameter with index 9780,
            // subindex 3. Otherwise a read-only placeholder row with a null Tag and plain text
            // cells keeps later rows at their fixed positions.
            if (ParameterManager.GetParameter(Device, new IndexId(9780, 3)) != null)
            {
                parameterText = Defines.GetParameterBitValueName(Device, new IndexId(0x4026, 4), 2);
                row = new SegmentsGridRow
                {
                    Index = 7,
                    Description = parameterText,
                    Unit = string.Empty
                };
                for (int i = 0; i < 9; i++)
                {

                    IParameter seqPin = this.GetSegmentParameter(i, 4);
                    row.ParameterSequences[i] = seqPin;
                }

                dataRow = new DataGridViewRow
                {
                    Tag = row
                };

                grid.Rows.Add(dataRow);
                for (int i = 0; i < 9; i++)
                {
                    grid[i + this.columnSegment1, 7] = new ParameterValueBitCell { BitIndex = 2 };
                }
            }
            else
            {
                row = new SegmentsGridRow
                {
                    Index = 7,
                    Description = string.Empty,
                    Unit = string.Empty
                };
                for (int i = 0; i < 9; i++)
                {

                    IParameter seqPin = this.GetSegmentParameter(i, 4);
                    row.ParameterSequences[i] = seqPin;
                }

                dataRow = new DataGridViewRow { Tag = null, ReadOnly = true };

                grid.Rows.Add(dataRow);
                for (int i = 0; i < 9; i++)
                {
                    grid[i + this.columnSegment1, 7] = new DataGridViewTextBoxCell();
                }
            }

            parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 5));
            unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 5));
            row = new SegmentsGridRow
            {
                Index = 8,
                Description = parameterText,
                Unit = unitText
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 5);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 8] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }

            parameterText = Defines.GetParameterDisplayNameAfterColon(Device, new IndexId(0x4026, 8));
            unitText = Defines.GetParameterUnit(Device, new IndexId(0x4026, 8));
            row = new SegmentsGridRow
            {
                Index = 9,
                Description = parameterText,
                Unit = unitText
            };
            for (int i = 0; i < 9; i++)
            {

                IParameter seqPin = this.GetSegmentParameter(i, 8);
                row.ParameterSequences[i] = seqPin;
            }

            dataRow = new DataGridViewRow
            {
                Tag = row
            };

            grid.Rows.Add(dataRow);
            for (int i = 0; i < 9; i++)
            {
                grid[i + this.columnSegment1, 9] = new ParameterValueCell { FirstEditableColumnIndex = this.columnSegment1 };
            }
        }

        /// <summary>
        /// Fills the label cells and puts each segment parameter's default value into its cell.
        /// Only valid values are shown, and only when the grid row carries a tag. This assumes
        /// every ParameterSequences entry is non-null.
        /// </summary>
        public void InitializeRow(DataGridViewRow row, SegmentsGridRow segmentsGridRow)
        {
            row.Cells[this.columnDescription].Value = segmentsGridRow.Description;
            row.Cells[this.columnDescription].Style.BackColor = Colors.OfflineReadOnlyValue;
            row.Cells[this.columnUnit].Value = segmentsGridRow.Unit;
            row.Cells[this.columnUnit].Style.BackColor = Colors.OfflineReadOnlyValue;
            row.ReadOnly = false;
            for (int i = 0; i < segmentsGridRow.ParameterSequences.Length; i++)
            {
                IParameterValue value = this.ParameterManager.CreateParameterValue(
                    segmentsGridRow.ParameterSequences[i],
                    null,
                    segmentsGridRow.ParameterSequences[i].DefaultValue.DeviceValue);
                if (value.IsValid)
                {
                    if (row.Tag != null)
                    {
                        row.Cells[this.columnSegment1 + i].Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Called with the result of a write that was started for the given cell. The value is
        /// shown as online unless its data source is Offline.
        /// </summary>
        public void NotifyWriteResult(
            [NotNull] DataGridViewCell cell,
            [NotNull] IParameterResult parameterResult)
        {
            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Offline);
        }

        private void ShowValue(
            DataGridViewCell cell,
            IParameterValue parameterValue,
            bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            this.UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// The base version only assigns the value; isOnlineValue is passed along for overriding
        /// classes.
        /// </summary>
        protected virtual void UpdateValueCell(
            [NotNull] DataGridViewCell cell,
            [CanBeNull] IParameterValue parameterValue,
            bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            cell.Value = parameterValue;
        }

        /// <summary>
        /// On a read error, the cell is shaded with the error color and shows the error object in
        /// place of a value.
        /// </summary>
        public void NotifyOnlineResult(
            [NotNull] DataGridViewCell cell,
            [NotNull] IParameterResult parameterResult)
        {
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
            }
            else
            {
                this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Offline);
            }
        }

        public void NotifyOfflineValue(
            [NotNull] DataGridViewCell cell,
            [NotNull] IParameterValue parameterValue)
        {
            this.ShowValue(cell, parameterValue, false);
        }

        /// <summary>
        /// Reads every parameter of the editable, tagged rows in one batch, then writes the
        /// converted values into both the row's ParameterValuesSequences and the cells. Rows 5 to 7
        /// add the same parameters, so the batch can contain duplicates. Each cell takes the first
        /// result whose id string matches. Parameters that are strings or lack write access are
        /// blanked and shaded read-only, except in the active segment's column.
        /// </summary>
        public void InitializeValues(DataGridView dataGridView)
        {
            List<IParameter> parameters = new List<IParameter>();

            for (int i = 0; i < grid.RowCount; i++)
            {
                if (!dataGridView.Rows[i].ReadOnly)
                {
                    SegmentsGridRow row = dataGridView.Rows[i].Tag as SegmentsGridRow;
                    if (row != null)
                    {
                        foreach (IParameter parameter in row.ParameterSequences)
                        {
                            if (parameter != null)
                            {
                                parameters.Add(parameter);
                            }
                        }
                    }
                }
            }

            ReadOnlyCollection<IParameterResult> parametersResults = this.ParameterManager.Read(parameters);

            for (int i = 0; i < grid.RowCount; i++)
            {
                if (!dataGridView.Rows[i].ReadOnly)
                {
                    SegmentsGridRow row = dataGridView.Rows[i].Tag as SegmentsGridRow;
                    if (row != null)
                    {
                        for (int j = 0; j < row.ParameterSequences.Length; j++)
                        {
                            if (row.ParameterSequences[j] != null)
                            {
                                IParameter parameter = row.ParameterSequences[j];

                                if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                                {
                                    IParameterResult parameterResult = parametersResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                                    if ((parameterResult != null) && parameterResult.HasError == false)
                                    {
                                        // The raw device value is converted to the parameter's
                                        // value type with the invariant culture before a typed
                                        // value is created.
                                        object parmValue = Convert.ChangeType(parameterResult.ParameterValue.DeviceValue, parameter.ValueDataType, CultureInfo.InvariantCulture);
                                        IParameterValue value = this.ParameterManager.CreateParameterValue(parameter, null, parmValue);
                                        row.ParameterValuesSequences[j] = value;
                                        dataGridView.Rows[i].Cells[j + this.columnSegment1].Value = value;

                                        // activeSegment is one-based while j is zero-based:
                                        // segment 3 matches j = 2.
                                        if (this.activeSegment > 0 && this.activeSegment == j + 1)
                                        {
                                            dataGridView.Rows[i].Cells[j + this.columnSegment1].Style.BackColor = Color.Green;
                                        }
                                        else
                                        {
                                            if (ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly) ||
                                                WriteAccessProtectionManager.IsWriteProtected(Device))
                                            {
                                                dataGridView.Rows[i].Cells[j + this.columnSegment1].Style.BackColor = Colors.OfflineReadOnlyValue;
                                            }
                                            else
                                            {
                                                dataGridView.Rows[i].Cells[j + this.columnSegment1].Style.BackColor = Colors.OfflineValue;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (this.activeSegment > 0 && this.activeSegment == j + 1)
                                    {
                                        dataGridView.Rows[i].Cells[j + this.columnSegment1].Style.BackColor = Color.Green;
                                    }
                                    else
                                    {
                                        dataGridView.Rows[i].Cells[j + this.columnSegment1].Value = string.Empty;
                                        dataGridView.Rows[i].Cells[j + this.columnSegment1].Style.BackColor = Colors.OfflineReadOnlyValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repaints all cells: the active segment's column is green, the other value columns use
        /// the offline or read-only color, and the Description and Unit columns are read-only. With
        /// activeSegment 0, the green column would be 2 + 0 - 1 = 1, which is below columnSegment1,
        /// so nothing turns green.
        /// </summary>
        private void SetActiveSegment()
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ColumnIndex >= this.columnSegment1)
                    {
                        if (cell.ColumnIndex == this.activeSegment + this.columnSegment1 - 1)
                        {
                            cell.Style.BackColor = Color.Green;
                        }
                        else
                        {
                            if (ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly) ||
                                WriteAccessProtectionManager.IsWriteProtected(Device))
                            {
                                cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                            }
                            else
                            {
                                cell.Style.BackColor = Colors.OfflineValue;
                            }
                        }
                    }
                    else
                    {
                        cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    }
                }
            }
        }

        /// <summary>
        /// Notifications that are null, carry no value or report an error are ignored, so the last
        /// good activeSegment is kept.
        /// </summary>
        private void parameterValueComponentI2DAES7_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            this.activeSegment = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);

            SetActiveSegment();
        }

        /// <summary>
        /// Re-reads the value for one cell after an edit. The offset 2 equals columnSegment1 as
        /// CreateColumns builds it. Rows without a SegmentsGridRow tag, such as the placeholder
        /// row, are skipped.
        /// </summary>
        private void RefreshSingleValue(int columnIndex, int rowIndex)
        {
            SegmentsGridRow row = grid.Rows[rowIndex].Tag as SegmentsGridRow;

            if (row == null)
            {
                return;
            }

            if (row.ParameterSequences.Length < columnIndex - 2)
            {
                return;
            }

            IParameter parameter = row.ParameterSequences[columnIndex - 2];

            IParameterResult parameterResult = this.ParameterManager.Read(parameter);

            if ((parameterResult != null) && parameterResult.HasError == false)
            {
                object parmValue = Convert.ChangeType(parameterResult.ParameterValue.DeviceValue, parameter.ValueDataType, CultureInfo.InvariantCulture);
                IParameterValue value = this.ParameterManager.CreateParameterValue(parameter, null, parmValue);
                row.ParameterValuesSequences[columnIndex - 2] = value;
                grid.Rows[rowIndex].Cells[columnIndex].Value = value;
            }
        }

        #endregion

        /// <summary>
        /// Cells whose value type is bool are committed as soon as they become dirty, so a checkbox
        /// click runs CellParsing and its write at once instead of when the cell loses focus.
        /// </summary>
        private void grid_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            if (grid.CurrentCell != null)
            {
                if (grid.CurrentCell.ValueType == typeof(bool))
                {
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);

                }
            }
        }

        /// <summary>
        /// The protection-state handler subscribed in Initialize is removed here, so the manager
        /// keeps no reference to a disposed control. components is always created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (WriteAccessProtectionManager != null)
                {
                    WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
                }

                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
