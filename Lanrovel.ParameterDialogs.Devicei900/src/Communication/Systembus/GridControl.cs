/*
 * Shows a grid with one row per system-bus slave, each holding four device parameters (torque,
 * timestamp, TaSpecific1, TaSpecific2), lets the user edit them, and marks values that differ from
 * their defaults. Initialize stores the device and services, then InsertRows builds the columns,
 * creates rows through CreateRows, seeds default values with InitializeRow and fills live values
 * in one batched read with InitializeValues. RefreshGridData repeats that rebuild through a
 * BackgroundWorker that marshals InsertRows to the UI thread. It stops the parameter monitor while
 * the rebuild runs and raises RefreshGridDataComplete and then GridLoadComplete when it finishes.
 * Edits start in grid_CellBeginEdit and are written asynchronously from grid_CellParsing or
 * ShowParameterEditor; results come back through the public Notify methods. IsDataLoading blocks
 * editing while a rebuild is pending, and several methods rely on the fixed column positions 2, 4,
 * 6 and 8 that CreateColumns produces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Action;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    /// <summary>
    /// Implements IGrid. The public Notify methods take a parameter result or value for one cell
    /// and show it there, and InitializeRow and InitializeValues fill rows and cells from GridRow
    /// tags.
    /// </summary>
    public class GridControl : UserControl, IGrid
    {
        private int columnIndexLine;
        /// <summary>
        /// Each FactorySetting column sits directly before its parameter column, which is why
        /// RefreshSingleValue reaches the marker cell with columnIndex - 1.
        /// </summary>
        private int columnIndexTorqueFactorySetting;
        private int columnIndexTorqueParameter;
        private int columnIndexTimestampFactorySetting;
        private int columnIndexTimestampParameter;
        private int columnIndexTaSpecific1FactorySetting;
        private int columnIndexTaSpecific1Parameter;
        private int columnIndexTaSpecific2FactorySetting;
        private int columnIndexTaSpecific2Parameter;
        /// <summary>
        /// This container is handed to ParameterMonitorComponent in InitializeComponent and
        /// disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ParameterDataGridView grid;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        /// <summary>
        /// The monitor is started in Initialize, stopped while a background refresh runs, and
        /// restarted in backgroundWorker_RunWorkerCompleted.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// ShowWaitingHint centres this panel over the control and shows it while a rebuild is
        /// pending.
        /// </summary>
        private Panel panelLoading;
        private Label labelLoading;
        /// <summary>
        /// Runs the rebuild started by RefreshGridData. Cancellation is enabled on it in
        /// InitializeComponent, which AbortReadParameterValues needs.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Raised only after a background refresh finishes, never by Initialize, and always with a
        /// null sender.
        /// </summary>
        public event EventHandler GridLoadComplete;

        /// <summary>
        /// True from construction until Initialize finishes, and again for the whole of each
        /// background refresh. grid_CellBeginEdit cancels every edit while it is set.
        /// </summary>
        public bool IsDataLoading { get; private set; }

        /// <summary>
        /// Stays null when SystemManager was not initialized at construction; grid_CellBeginEdit
        /// then skips the execution-level check rather than cancelling.
        /// </summary>
        private IActionManager ActionManager { get; set; }
        private IParameterManager ParameterManager { get; set; }
        private IDevice Device { get; set; }
        /// <summary>
        /// Set in Initialize and read on every edit start and value load for the SystemReadOnly
        /// switch, so Initialize must run first.
        /// </summary>
        private IApplicationController ApplicationController { get; set; }
        private IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Holds the UI culture of the constructing thread, which backgroundWorker_DoWork applies
        /// to the worker thread before it does any work.
        /// </summary>
        private CultureInfo CurrentCulture { get; set; }

        public GridControl()
        {
            this.InitializeComponent();
            // Captured here so the worker thread can be given the same UI culture that resource
            // lookups on this thread use.
            this.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
            // When SystemManager is not initialized, both managers stay null. Initialize and the
            // loading and editing paths call ParameterManager directly, so SystemManager must be
            // initialized before this control is constructed.
            if (SystemManager.IsInitialized)
            {
                this.ActionManager = SystemManager.GetService<IActionManager>();
                this.ParameterManager = SystemManager.GetService<IParameterManager>();
            }

            // Starting in the loading state means no edit is accepted before Initialize has built
            // and filled the grid.
            this.IsDataLoading = true;
        }

        /// <summary>
        /// Must run once before any refresh or edit. It supplies the device that CreateRows and
        /// GetRowParameter look parameters up on, and the ApplicationController and
        /// ConnectionManager that InitializeValues and grid_CellBeginEdit call. It builds the grid
        /// synchronously on the caller's thread, then clears IsDataLoading and raises
        /// RefreshGridDataComplete through ShowWaitingHint(false).
        /// </summary>
        public void Initialize(IDevice device)
        {
            this.Device = device;
            // Device is assigned before the monitor is initialized with it.
            this.parameterMonitorComponent.Initialize(this.Device);
            this.parameterMonitorComponent.Start();
            // These services are fetched before InsertRows because CreateRows queries the
            // connection state and InitializeValues reads the SystemReadOnly switch.
            this.ApplicationController = SystemManager.GetService<IApplicationController>();
            this.ConnectionManager = SystemManager.GetService<IConnectionManager>();
            this.InsertRows();
            this.ShowWaitingHint(false);
        }

        public bool ShowAllSlaves { get; set; }
        /// <summary>
        /// True only when the grid holds exactly 16 rows.
        /// </summary>
        public bool ShowSlavesComplete
        {
            get
            {
                return this.grid.Rows.Count == 16;
            }
        }

        /// <summary>
        /// Rebuilds columns, rows and values from scratch. It runs on the UI thread from Initialize
        /// and from RefreshGridData's worker, which marshals it there once the control has a
        /// handle. The lock keeps the two paths from rebuilding the grid at the same time.
        /// </summary>
        private void InsertRows()
        {
            lock (this.grid)
            {
                ((ISupportInitialize)this.grid).BeginInit();
                // Both collections are cleared so a rebuild never carries over rows or columns
                // from the previous state. The work sits between BeginInit and EndInit so the grid
                // finishes initialization only after the whole rebuild.
                this.grid.Columns.Clear();
                this.grid.Rows.Clear();
                try
                {
                    // Columns must come first: CreateRows passes the column index fields to
                    // GetRowParameter, so those fields must already hold this build's positions.
                    this.CreateColumns(this.grid);
                    var rowsToAdd = this.CreateRows();
                    // All rows are added in one AddRange. Each row's Tag carries its GridRow,
                    // which InitializeRow and every later lookup read back.
                    this.grid.Rows.AddRange(rowsToAdd.ToArray());
                    foreach (DataGridViewRow row in this.grid.Rows)
                    {
                        // Seeds every row with default values and marks it editable before
                        // InitializeValues runs, because InitializeValues skips read-only rows.
                        this.InitializeRow(row, row.Tag as GridRow);
                    }

                    this.InitializeValues(this.grid);
                }
                catch(Exception ex)
                {
                    // Any failure in building or reading is written to the console and swallowed,
                    // so the grid can be left part-built; EndInit and the lock release still
                    // happen.
                    Console.WriteLine("Exception init grid: {0}", ex);
                }

                ((ISupportInitialize)this.grid).EndInit();
            }
        }
        /// <summary>
        /// Checks run in order: the column range, then the global edit state, then the parameter's
        /// access, then whether a dialog editor takes over. The range 2..8 also covers the image
        /// columns 3, 5 and 7; GetParameter returns null for those, so the access check is skipped
        /// for them.
        /// </summary>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex < this.columnIndexTorqueParameter || e.ColumnIndex > this.columnIndexTaSpecific2Parameter)
            {
                e.Cancel = true;
                return;
            }

            // Cancels when the action manager is not in Online execution, when the application is
            // in system read-only mode, or while a rebuild is pending.
            if ((this.ActionManager != null && this.ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Online)
                || this.ApplicationController.IsSwitchSet(ApplicationSwitches.SystemReadOnly)
                || this.IsDataLoading)
            {
                e.Cancel = true;
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var param = this.GetParameter(cell);
            if (param != null)
            {
                // Parameters without write access, and any parameter with a string value type, are
                // never edited inline; the cell is painted in the read-only colour.
                if (!param.Attributes.HasWriteAccess() || param.ValueDataType == typeof(string))
                {
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    e.Cancel = true;
                    return;
                }
            }

            // While the device connection is online, the cell is painted in the device-value
            // colour for the duration of the edit.
            if (this.ConnectionManager.GetConnectionState(this.Device) == ConnectionState.Online)
            {
                cell.Style.BackColor = Colors.DeviceValue;
            }

            // For bit-field parameters a modal dialog does the edit. After it closes, the inline
            // edit is cancelled and the colour reset, whether the dialog was confirmed or not.
            var isEditorShow = this.ShowParameterEditor(cell);
            if (isEditorShow)
            {
                cell.Style.BackColor = Colors.OfflineValue;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Lets a single click open a parameter cell for editing instead of only selecting the row.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header.
            if (e.RowIndex < 0)
            {
                return;
            }


            if (e.ColumnIndex < this.columnIndexTorqueParameter || e.ColumnIndex > this.columnIndexTaSpecific2Parameter)
            {
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (cell == null)
            {
                return;
            }

            // A cell with no value is not opened; InitializeRow leaves a cell empty when its
            // default value is not valid.
            if (cell.Value == null)
            {
                return;
            }

            this.grid.CurrentCell = cell;
            // BeginEdit(true) selects the whole cell content and raises CellBeginEdit, which can
            // still cancel the edit.
            this.grid.BeginEdit(true);
        }
        /// <summary>
        /// Maps a cell in one of the four parameter columns to the matching IParameter on its row's
        /// GridRow. Returns null for any other column, for a cell without an owning row, or for a
        /// row whose Tag is not a GridRow.
        /// </summary>
        private IParameter GetParameter(DataGridViewCell cell)
        {
            IParameter parameter = null;
            if (cell != null)
            {
                if (cell.ColumnIndex == this.columnIndexTorqueParameter
                    || cell.ColumnIndex == this.columnIndexTimestampParameter
                    || cell.ColumnIndex == this.columnIndexTaSpecific1Parameter
                    || cell.ColumnIndex == this.columnIndexTaSpecific2Parameter)
                {
                    if (cell.OwningRow != null)
                    {
                        GridRow gridRow = cell.OwningRow.Tag as GridRow;
                        if (gridRow != null)
                        {
                            if (cell.ColumnIndex == this.columnIndexTorqueParameter)
                            {
                                parameter = gridRow.ParameterTorque;
                            }
                            else if (cell.ColumnIndex == this.columnIndexTimestampParameter)
                            {
                                parameter = gridRow.ParameterTimestamp;
                            }
                            else if (cell.ColumnIndex == this.columnIndexTaSpecific1Parameter)
                            {
                                parameter = gridRow.ParameterTaSpecific1;
                            }
                            else if (cell.ColumnIndex == this.columnIndexTaSpecific2Parameter)
                            {
                                parameter = gridRow.ParameterTaSpecific2;
                            }
                        }
                    }
                }
            }

            return parameter;
        }

        /// <summary>
        /// Resolves the same GridRow parameter as GetParameter for each column. ShowParameterEditor
        /// and grid_CellParsing use its result as the parameter whose current value is read or
        /// written.
        /// </summary>
        private IParameter GetParameterValue(DataGridViewCell cell)
        {
            IParameter parameterValue = null;
            if (cell != null)
            {
                if (cell.ColumnIndex == this.columnIndexTorqueParameter
                    || cell.ColumnIndex == this.columnIndexTimestampParameter
                    || cell.ColumnIndex == this.columnIndexTaSpecific1Parameter
                    || cell.ColumnIndex == this.columnIndexTaSpecific2Parameter)
                {
                    if (cell.OwningRow != null)
                    {
                        GridRow gridRow = cell.OwningRow.Tag as GridRow;
                        if (gridRow != null)
                        {
                            if (cell.ColumnIndex == this.columnIndexTorqueParameter)
                            {
                                parameterValue = gridRow.ParameterTorque;
                            }
                            else if (cell.ColumnIndex == this.columnIndexTimestampParameter)
                            {
                                parameterValue = gridRow.ParameterTimestamp;
                            }
                            else if (cell.ColumnIndex == this.columnIndexTaSpecific1Parameter)
                            {
                                parameterValue = gridRow.ParameterTaSpecific1;
                            }
                            else if (cell.ColumnIndex == this.columnIndexTaSpecific2Parameter)
                            {
                                parameterValue = gridRow.ParameterTaSpecific2;
                            }
                        }
                    }
                }
            }

            return parameterValue;
        }

        /// <summary>
        /// Returns true whenever a dialog was shown, confirmed or not, so grid_CellBeginEdit can
        /// cancel the inline edit. Returns false when no parameter maps to the cell or the
        /// parameter's Option is not a bit field.
        /// </summary>
        private bool ShowParameterEditor(DataGridViewCell cell)
        {
            IParameter parameter = this.GetParameter(cell);
            if (parameter == null)
            {
                return false;
            }

            IParameter parameterValue = this.GetParameterValue(cell);
            if (parameterValue == null)
            {
                return false;
            }

            IParameterEditor parameterEditor = GetParameterEditor(parameter);
            if (parameterEditor == null)
            {
                return false;
            }

            // The editor receives the parameter and its current value, read synchronously through
            // ParameterManager before the dialog opens.
            parameterEditor.Initialize(parameter, parameterValue, this.ParameterManager.Read(parameterValue).ParameterValue);

            // One notification object, built from this control and this cell, is given both to the
            // editor and to StartWrite.
            IParameterResultNotification notification = new WriteParameterResultNotification(this, cell);
            parameterEditor.ParameterResultNotification = notification;

            if (parameterEditor.ShowDialog(this) == DialogResult.OK)
            {
                IParameterValue editedParameterValue = parameterEditor.EditedParameterValue;
                // A write starts only after OK, with a non-null edited value, and only for a cell
                // not marked read-only.
                if (editedParameterValue != null && !cell.ReadOnly)
                {
                    this.ParameterManager.StartWrite(notification, editedParameterValue);
                }
            }

            return true;
        }

        /// <summary>
        /// After any inline edit ends, the cell colour is reset, the value is re-read through
        /// ParameterManager with the default marker updated, and the grid is repainted.
        /// </summary>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Colors.OfflineValue;
            RefreshSingleValue(e.ColumnIndex, e.RowIndex);
            this.grid.Refresh();
        }

        /// <summary>
        /// Takes over the grid's own parsing of edited values. ParsingApplied is set in both
        /// branches below, so the grid keeps e.Value exactly as assigned here.
        /// </summary>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            IParameter parameterValue = this.GetParameterValue(cell);

            if (parameterValue == null)
            {
                return;
            }

            // Only a CellEditControl carries IsValueConfirmed. With any other editing control the
            // handler returns early, and the grid's default parsing runs.
            var cellEditControl = this.grid.EditingControl as CellEditControl;
            if (cellEditControl == null)
            {
                return;
            }

            IParameterValue newValue = e.Value as IParameterValue;
            // A valid value the user confirmed is written asynchronously and kept in the cell. Its
            // copy on the GridRow is chosen by the fixed column positions 2, 4, 6 and 8.
            if (newValue != null && newValue.IsValid && cellEditControl.IsValueConfirmed)
            {
                e.ParsingApplied = true;
                this.ParameterManager.StartWrite(new WriteParameterResultNotification(this, cell), newValue);
                e.Value = newValue;
                var dataGridViewRow = this.grid.Rows[e.RowIndex].Tag as GridRow;
                if (dataGridViewRow != null)
                {
                    switch (e.ColumnIndex)
                    {
                        case 2:
                            dataGridViewRow.ParameterValueTorque = newValue;
                            break;
                        case 4:
                            dataGridViewRow.ParameterValueTimestamp = newValue;
                            break;
                        case 6:
                            dataGridViewRow.ParameterValueTaSpecific1 = newValue;
                            break;
                        case 8:
                            dataGridViewRow.ParameterValueTaSpecific2 = newValue;
                            break;
                    }
                }
            }
            else
            {
                // Otherwise the typed value is dropped and the cell falls back to the value
                // ParameterManager.Read returns for the parameter.
                e.ParsingApplied = true;
                var resultValue = this.ParameterManager.Read(parameterValue).ParameterValue;
                e.Value = resultValue;
            }
        }

        /// <summary>
        /// Picks a dialog editor for a parameter. Only parameters whose Option is an IBitField get
        /// one (a BitListForm); every other parameter yields null and is edited inline. Callers
        /// check for null before calling, so the exception is reached only by a new caller passing
        /// null.
        /// </summary>
        private static IParameterEditor GetParameterEditor(IParameter parameter)
        {
            if (parameter == null)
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

        /// <summary>
        /// Starts a background rebuild. A call made while the worker is busy is ignored rather than
        /// queued. Before starting, it shows the loading panel, which blocks edits, requests
        /// cancellation on the worker and stops the parameter monitor;
        /// backgroundWorker_RunWorkerCompleted restarts the monitor.
        /// </summary>
        [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "He would not be removed")]
        public void RefreshGridData()
        {
            if (this.backgroundWorker == null)
            {
                return;
            }

            if (this.backgroundWorker.IsBusy)
            {
                return;
            }

            this.ShowWaitingHint(true);
            this.AbortReadParameterValues();
            this.parameterMonitorComponent.Stop();
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Raised each time the loading state is cleared: once at the end of Initialize and once
        /// after every background refresh.
        /// </summary>
        public event EventHandler RefreshGridDataComplete;

        /// <summary>
        /// Showing the hint centres the panel over the control; for example, a 600×400 control and
        /// a 200×100 panel give the location (200, 150). Hiding clears IsDataLoading before raising
        /// RefreshGridDataComplete, so handlers already see the grid as editable.
        /// </summary>
        private void ShowWaitingHint(bool show)
        {
            if (show)
            {
                this.IsDataLoading = true;
                var x = (this.Width - this.panelLoading.Width) / 2;
                var y = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(x, y);
                this.panelLoading.Visible = true;
            }
            else
            {
                this.IsDataLoading = false;
                this.panelLoading.Visible = false;

                if (this.RefreshGridDataComplete != null)
                {
                    this.RefreshGridDataComplete(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Runs on the thread that started the worker when that thread has a synchronization
        /// context, as the UI thread does. It restarts the monitor, hides the hint (raising
        /// RefreshGridDataComplete), and then raises GridLoadComplete.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.parameterMonitorComponent.Start();
            this.ShowWaitingHint(false);

            if (this.GridLoadComplete != null)
            {
                this.GridLoadComplete(null, new EventArgs());
            }
        }

        /// <summary>
        /// The rebuild touches controls, so it is marshalled to the UI thread with a blocking
        /// Invoke. The worker thread waits until InsertRows returns, and only then does
        /// RunWorkerCompleted fire. When the control has no handle yet, InvokeRequired is false and
        /// InsertRows runs on the worker thread under the captured culture.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = this.CurrentCulture;
            if (this.InvokeRequired)
                this.Invoke((MethodInvoker)InsertRows);
            else
                this.InsertRows();
        }

        /// <summary>
        /// Requests cancellation on the worker and does nothing when there is no worker.
        /// CancelAsync needs WorkerSupportsCancellation, which InitializeComponent sets; without it
        /// the call throws.
        /// </summary>
        public void AbortReadParameterValues()
        {
            if (this.backgroundWorker != null)
            {
                this.backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Adds nine columns in a fixed order and stores each returned index. Every column is
        /// created with ReadOnly false, so whether a cell can be edited is decided in
        /// grid_CellBeginEdit. Widths are 120 pixels for the label column, 25 for each marker
        /// column and 138 for each parameter column.
        /// </summary>
        private void CreateColumns(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();

            this.columnIndexLine = dataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.SystembusDevices,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 120
            });

            this.columnIndexTorqueFactorySetting = dataGridView.Columns.Add(new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });
            // A null NullValue makes a marker cell with no value draw nothing instead of the
            // default placeholder image, so only values that differ from their default show an
            // image.
            dataGridView.Columns[this.columnIndexTorqueFactorySetting].DefaultCellStyle.NullValue = null;

            this.columnIndexTorqueParameter = dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = Resource.Torque,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 138
            });

            this.columnIndexTimestampFactorySetting = dataGridView.Columns.Add(new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });
            dataGridView.Columns[this.columnIndexTimestampFactorySetting].DefaultCellStyle.NullValue = null;

            this.columnIndexTimestampParameter = dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = Resource.Timestamp,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 138
            });

            this.columnIndexTaSpecific1FactorySetting = dataGridView.Columns.Add(new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });
            dataGridView.Columns[this.columnIndexTaSpecific1FactorySetting].DefaultCellStyle.NullValue = null;

            this.columnIndexTaSpecific1Parameter = dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = Resource.TaSpecific,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 138
            });

            this.columnIndexTaSpecific2FactorySetting = dataGridView.Columns.Add(new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });
            dataGridView.Columns[this.columnIndexTaSpecific2FactorySetting].DefaultCellStyle.NullValue = null;

            // This column uses the same TaSpecific header resource as the TaSpecific1 column.
            this.columnIndexTaSpecific2Parameter = dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = Resource.TaSpecific,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 138
            });
        }

        /// <summary>
        /// Looks up the parameter for one slave and one column under IndexId 0x5021. The second
        /// value is rowIndex plus a column offset: 20 for column 2, 40 for 4, 60 for 6, 80 for 8,
        /// and 0 for any other column. rowIndex is the 1-based slave number from CreateRows, so
        /// slave 3 in column 4 gives 43.
        /// </summary>
        private IParameter GetRowParameter(int columnIndex, int rowIndex)
        {
            int baseIndex = 0;
            switch (columnIndex)
            {
                case 2:
                    baseIndex = 20;
                    break;
                case 4:
                    baseIndex = 40;
                    break;
                case 6:
                    baseIndex = 60;
                    break;
                case 8:
                    baseIndex = 80;
                    break;
            }

            int index = rowIndex + baseIndex;

            return this.ParameterManager.GetParameter(this.Device, new IndexId(0x5021, index));
        }

        /// <summary>
        /// Creates one detached row per slave, each tagged with a GridRow holding its four
        /// parameters. The count defaults to 15. When the device is online it is read from
        /// IndexId(0x5851, 6) and used only if it lies within 0..15. For example, a read of 4 gives
        /// slaves 1 to 4; a value of 20, a failed read or an offline device gives 15; and 0 gives
        /// no rows.
        /// </summary>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            var list = new List<DataGridViewRow>();

            int numberOfSystemBusSlaves = 15;
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager != null && connectionManager.GetConnectionState(this.Device) == ConnectionState.Online)
            {
                var numberOfSystemBusSlavesParameter = this.ParameterManager.GetParameter(this.Device, new IndexId(0x5851, 6));
                if (numberOfSystemBusSlavesParameter != null)
                {
                    var result = this.ParameterManager.Read(numberOfSystemBusSlavesParameter);
                    if (result != null && !result.HasError && result.ParameterValue != null)
                    {
                        // Convert.ToInt32 throws on a value it cannot convert or that overflows
                        // Int32; the catch in InsertRows then ends the rebuild.
                        var value = Convert.ToInt32(result.ParameterValue.Value);
                        if (value >= 0 && value <= 15)
                        {
                            numberOfSystemBusSlaves = value;
                        }
                    }
                }
            }

            for (int i = 1; i <= numberOfSystemBusSlaves; i++)
            {
                // Numbering starts at 1, so InitializeRow labels every row built here as a slave.
                // NodeId is 1000 plus the number, for example 1003 for slave 3.
                var gridRow = new GridRow()
                {
                    Number = i,
                    NodeId = 1000 + i
                };

                // These calls read the column index fields, which CreateColumns must already have
                // set in this rebuild.
                gridRow.ParameterTorque = this.GetRowParameter(this.columnIndexTorqueParameter, i);
                gridRow.ParameterTimestamp = this.GetRowParameter(this.columnIndexTimestampParameter, i);
                gridRow.ParameterTaSpecific1 = this.GetRowParameter(this.columnIndexTaSpecific1Parameter, i);
                gridRow.ParameterTaSpecific2 = this.GetRowParameter(this.columnIndexTaSpecific2Parameter, i);

                var dataGridViewRow = new DataGridViewRow()
                {
                    Tag = gridRow
                };

                list.Add(dataGridViewRow);
            }

            return list;
        }

        /// <summary>
        /// Writes the row label and, for each of the four parameters, a value built from the
        /// parameter's default DeviceValue. A value is placed only when it is valid and stays until
        /// InitializeValues reads live values. All four parameters must be non-null, because their
        /// DefaultValue is dereferenced. The row is then marked editable, which InitializeValues
        /// requires.
        /// </summary>
        public void InitializeRow(DataGridViewRow row, GridRow gridRow)
        {
            // Number 0 is labelled as the master; any other number is labelled as a slave followed
            // by its number.
            if (gridRow.Number == 0)
            {
                row.Cells[this.columnIndexLine].Value = Resource.Master;
            }
            else
            {
                row.Cells[this.columnIndexLine].Value = string.Format("{0} {1}", Resource.Slave, gridRow.Number);
            }

            IParameterValue parameterValueTorque = this.ParameterManager.CreateParameterValue(gridRow.ParameterTorque, null, gridRow.ParameterTorque.DefaultValue.DeviceValue);
            if (parameterValueTorque.IsValid)
            {
                row.Cells[this.columnIndexTorqueParameter].Value = parameterValueTorque;
            }

            IParameterValue parameterValueTimestamp = this.ParameterManager.CreateParameterValue(gridRow.ParameterTimestamp, null, gridRow.ParameterTimestamp.DefaultValue.DeviceValue);
            if (parameterValueTimestamp.IsValid)
            {
                row.Cells[this.columnIndexTimestampParameter].Value = parameterValueTimestamp;
            }

            IParameterValue parameterValueTaSpecific1 = this.ParameterManager.CreateParameterValue(gridRow.ParameterTaSpecific1, null, gridRow.ParameterTaSpecific1.DefaultValue.DeviceValue);
            if (parameterValueTaSpecific1.IsValid)
            {
                row.Cells[this.columnIndexTaSpecific1Parameter].Value = parameterValueTaSpecific1;
            }

            IParameterValue parameterValueTaSpecific2 = this.ParameterManager.CreateParameterValue(gridRow.ParameterTaSpecific2, null, gridRow.ParameterTaSpecific2.DefaultValue.DeviceValue);
            if (parameterValueTaSpecific2.IsValid)
            {
                row.Cells[this.columnIndexTaSpecific2Parameter].Value = parameterValueTaSpecific2;
            }

            row.ReadOnly = false;
        }

        /// <summary>
        /// Shows a write result in its cell; the value counts as online unless its data source is
        /// File.
        /// </summary>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.File);
        }


        /// <summary>
        /// A null cell is ignored; the display itself is left to the overridable UpdateValueCell.
        /// </summary>
        private void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            this.UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// Subclasses override this to change how a value is displayed. The base implementation
        /// stores the value in the cell and leaves the cell style unchanged.
        /// </summary>
        protected virtual void UpdateValueCell(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            cell.Value = parameterValue;
        }

        /// <summary>
        /// On an error, the cell shows the error object on the read-error colour and the parameter
        /// value is not applied. Otherwise the result follows the same path as a write result.
        /// </summary>
        public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
                return;
            }

            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.File);
        }

        /// <summary>
        /// Offline values are always shown with isOnlineValue false.
        /// </summary>
        public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
        {
            this.ShowValue(cell, parameterValue, false);
        }

        /// <summary>
        /// Works in two passes so the device is read once: it collects the parameters of every
        /// editable row, reads them in one batch, then matches each result back by IdString. Both
        /// loops are bounded by this.grid.RowCount, so dataGridView must be this.grid, as it is
        /// when InsertRows calls this method.
        /// </summary>
        public void InitializeValues(DataGridView dataGridView)
        {
            var parameters = new List<IParameter>();
            for (int i = 0; i < this.grid.RowCount; i++)
            {
                if (!dataGridView.Rows[i].ReadOnly)
                {
                    var row = dataGridView.Rows[i].Tag as GridRow;
                    if (row != null)
                    {
                        if (row.ParameterTorque != null)
                        {
                            parameters.Add(row.ParameterTorque);
                        }

                        if (row.ParameterTimestamp != null)
                        {
                            parameters.Add(row.ParameterTimestamp);
                        }

                        if (row.ParameterTaSpecific1 != null)
                        {
                            parameters.Add(row.ParameterTaSpecific1);
                        }

                        if (row.ParameterTaSpecific2 != null)
                        {
                            parameters.Add(row.ParameterTaSpecific2);
                        }
                    }
                }
            }

            // One batched read for all collected parameters; its results are searched per cell
            // below.
            var resultList = this.ParameterManager.Read(parameters);

            for (int i = 0; i < this.grid.RowCount; i++)
            {
                if (!dataGridView.Rows[i].ReadOnly)
                {
                    var row = dataGridView.Rows[i].Tag as GridRow;
                    if (row != null)
                    {
                        // Init torque parameter.
                        IParameter parameter = row.ParameterTorque;
                        // The label and marker columns of every editable row are painted in the
                        // read-only colour.
                        dataGridView.Rows[i].Cells[this.columnIndexLine].Style.BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[i].Cells[this.columnIndexTorqueFactorySetting].Style.BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[i].Cells[this.columnIndexTimestampFactorySetting].Style.BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1FactorySetting].Style.BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2FactorySetting].Style.BackColor = Colors.OfflineReadOnlyValue;
                        // Only writable parameters without a string value type show a read value;
                        // any other parameter gets an empty cell in the read-only colour. A
                        // missing or failed result leaves the default value that InitializeRow
                        // placed.
                        if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                        {
                            // Results are matched by IdString rather than by their order in the
                            // list; if two results share an IdString, the first one wins.
                            var result = resultList.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                            if (result != null && !result.HasError)
                            {
                                row.ParameterValueTorque = result.ParameterValue;
                                dataGridView.Rows[i].Cells[this.columnIndexTorqueParameter].Value = result.ParameterValue;

                                // Compares the string forms of the read and default DeviceValue.
                                // For example, a read of 100 against a default of 100 clears the
                                // marker and sets FactorySettingTorque to true. A read of 120
                                // shows the difference image and tooltip and sets the flag to
                                // false.
                                if (result.ParameterValue.DeviceValue.ToString() == parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTorqueFactorySetting].Value = null;
                                    dataGridView.Rows[i].Cells[this.columnIndexTorqueFactorySetting].ToolTipText = null;
                                    row.FactorySettingTorque = true;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTorqueFactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[i].Cells[this.columnIndexTorqueFactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    row.FactorySettingTorque = false;
                                }

                                // In system read-only mode the value is shown in the read-only
                                // colour; otherwise it uses the normal offline colour.
                                if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.SystemReadOnly))
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTorqueParameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTorqueParameter].Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[i].Cells[this.columnIndexTorqueParameter].Value = string.Empty;
                            dataGridView.Rows[i].Cells[this.columnIndexTorqueParameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                        }

                        // Init timestamp parameter.
                        parameter = row.ParameterTimestamp;
                        // Timestamp, TaSpecific1 and TaSpecific2 below follow the same steps as
                        // torque, each with its own marker column, value field and FactorySetting
                        // flag on the GridRow.
                        if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                        {
                            var result = resultList.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                            if (result != null && !result.HasError)
                            {
                                row.ParameterValueTimestamp = result.ParameterValue;
                                dataGridView.Rows[i].Cells[this.columnIndexTimestampParameter].Value = result.ParameterValue;

                                if (result.ParameterValue.DeviceValue.ToString() == parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTimestampFactorySetting].Value = null;
                                    dataGridView.Rows[i].Cells[this.columnIndexTimestampFactorySetting].ToolTipText = null;
                                    row.FactorySettingTimestamp = true;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTimestampFactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[i].Cells[this.columnIndexTimestampFactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    row.FactorySettingTimestamp = false;
                                }

                                if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.SystemReadOnly))
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTimestampParameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTimestampParameter].Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[i].Cells[this.columnIndexTimestampParameter].Value = string.Empty;
                            dataGridView.Rows[i].Cells[this.columnIndexTimestampParameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                        }

                        // Init TaSpecific1 parameter.
                        parameter = row.ParameterTaSpecific1;
                        if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                        {
                            var result = resultList.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                            if (result != null && !result.HasError)
                            {
                                row.ParameterValueTaSpecific1 = result.ParameterValue;
                                dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1Parameter].Value = result.ParameterValue;

                                if (result.ParameterValue.DeviceValue.ToString() == parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1FactorySetting].Value = null;
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1FactorySetting].ToolTipText = null;
                                    row.FactorySettingTaSpecific1 = true;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1FactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1FactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    row.FactorySettingTaSpecific1 = false;
                                }

                                if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.SystemReadOnly))
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1Parameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1Parameter].Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1Parameter].Value = string.Empty;
                            dataGridView.Rows[i].Cells[this.columnIndexTaSpecific1Parameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                        }

                        // Init TaSpecific2 parameter.
                        parameter = row.ParameterTaSpecific2;
                        if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                        {
                            var result = resultList.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                            if (result != null && !result.HasError)
                            {
                                row.ParameterValueTaSpecific2 = result.ParameterValue;
                                dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2Parameter].Value = result.ParameterValue;

                                if (result.ParameterValue.DeviceValue.ToString() == parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2FactorySetting].Value = null;
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2FactorySetting].ToolTipText = null;
                                    row.FactorySettingTaSpecific2 = true;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2FactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2FactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    row.FactorySettingTaSpecific2 = false;
                                }

                                if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.SystemReadOnly))
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2Parameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2Parameter].Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2Parameter].Value = string.Empty;
                            dataGridView.Rows[i].Cells[this.columnIndexTaSpecific2Parameter].Style.BackColor = Colors.OfflineReadOnlyValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads one parameter after an edit and updates its cell and the marker cell at
        /// columnIndex - 1; for example, an edit in column 4 refreshes the marker in column 3. Only
        /// columns 2, 4, 6 and 8 are handled. Unlike InitializeValues, it does not change the
        /// GridRow's value fields or FactorySetting flags.
        /// </summary>
        private void RefreshSingleValue(int columnIndex, int rowIndex)
        {
            var row = this.grid.Rows[rowIndex].Tag as GridRow;
            if (row == null)
            {
                return;
            }

            switch (columnIndex)
            {
                case 2:
                case 4:
                case 6:
                case 8:
                    IParameter parameter = null;
                    switch (columnIndex)
                    {
                        case 2:
                            parameter = row.ParameterTorque;
                            break;
                        case 4:
                            parameter = row.ParameterTimestamp;
                            break;
                        case 6:
                            parameter = row.ParameterTaSpecific1;
                            break;
                        case 8:
                            parameter = row.ParameterTaSpecific2;
                            break;
                    }

                    if (parameter == null)
                    {
                        return;
                    }

                    var result = this.ParameterManager.Read(parameter);
                    // When the read fails or returns null, the previous cell value and marker stay
                    // as they were.
                    if (result != null && !result.HasError)
                    {
                        this.grid.Rows[rowIndex].Cells[columnIndex].Value = result.ParameterValue;

                        if (result.ParameterValue.DeviceValue.ToString() == parameter.DefaultValue.DeviceValue.ToString())
                        {
                            this.grid.Rows[rowIndex].Cells[columnIndex - 1].Value = null;
                            this.grid.Rows[rowIndex].Cells[columnIndex - 1].ToolTipText = null;
                        }
                        else
                        {
                            this.grid.Rows[rowIndex].Cells[columnIndex - 1].Value = CommonResources.LanrovelSettingDifference;
                            this.grid.Rows[rowIndex].Cells[columnIndex - 1].ToolTipText = Resource.ValueDiffersFactorySettings;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// The container is disposed and the monitor stopped only on explicit disposal; the
        /// finalizer path goes straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.parameterMonitorComponent.Stop();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the grid with no user-added, deleted or resized rows and columns, full-row
        /// single selection, and the four cell handlers that drive editing. The worker gets
        /// cancellation and its DoWork and RunWorkerCompleted handlers. panelLoading is added
        /// before grid, so it sits in front of the grid in z-order when shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(GridControl));
            this.grid = new ParameterDataGridView();
            this.parameterMonitorComponent = new ParameterMonitorComponent(this.components);
            this.panelLoading = new Panel();
            this.labelLoading = new Label();
            this.backgroundWorker = new BackgroundWorker();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.panelLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BorderStyle = BorderStyle.None;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.grid, "grid");
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
            this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.CellEndEdit += new DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.CellParsing += new DataGridViewCellParsingEventHandler(this.grid_CellParsing);
            // 
            // panelLoading
            // 
            this.panelLoading.BackColor = Color.White;
            this.panelLoading.BorderStyle = BorderStyle.FixedSingle;
            this.panelLoading.Controls.Add(this.labelLoading);
            resources.ApplyResources(this.panelLoading, "panelLoading");
            this.panelLoading.Name = "panelLoading";
            // 
            // labelLoading
            // 
            resources.ApplyResources(this.labelLoading, "labelLoading");
            this.labelLoading.Name = "labelLoading";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn6.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn7.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn9.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // GridControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.grid);
            resources.ApplyResources(this, "$this");
            this.Name = "GridControl";
            ((ISupportInitialize)(this.grid)).EndInit();
            this.panelLoading.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
