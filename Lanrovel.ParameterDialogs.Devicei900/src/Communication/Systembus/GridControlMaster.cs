/*
 * Shows the master row of a system-bus parameter grid, with four device parameters per row
 * (torque, timestamp and two TA-specific values), each beside an icon cell that flags a difference
 * from the factory default. Initialize, and later RefreshGridData through the background worker,
 * rebuild the grid on the UI thread through InsertRows. InsertRows creates the columns, builds
 * rows whose Tag is a GridRow holding the parameters, fills in default values and then replaces
 * them with the results of one batched read. Bit-field parameters are edited in a modal editor and
 * all others in the cell, where grid_CellParsing takes the value; both paths start a write with a
 * WriteParameterResultNotification bound to the edited cell. IsDataLoading is true from
 * construction until the waiting hint is hidden, and it blocks editing while the grid is being
 * built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    /// <summary>
    /// Implements IGrid. The grid, the monitor component, the loading panel and the background
    /// worker are created in InitializeComponent, and a host must call Initialize with the device
    /// before the grid shows rows or reads any parameter.
    /// </summary>
    public class GridControlMaster : UserControl, IGrid
    {
        #region Constants

        /// <summary>
        /// Column positions of the four value columns. They must agree with the order in
        /// CreateColumns: the line column is at 0, and an icon column comes before each value
        /// column, so the value columns are 2, 4, 6 and 8. The factory-setting icon of a value
        /// column is always at its index minus one, and GetRowParameter switches on these same
        /// literal numbers.
        /// </summary>
        private const int ColumnIndexValue1 = 2;
        private const int ColumnIndexValue2 = 4;
        private const int ColumnIndexValue3 = 6;
        private const int ColumnIndexValue4 = 8;

        #endregion

        #region Fields

        /// <summary>
        /// Column indexes returned by Columns.Add in CreateColumns. The columns are cleared first,
        /// so these become 0 through 8 in the order they are declared here. InitializeRow and
        /// InitializeValues address cells through them, so they are only meaningful after
        /// CreateColumns has run.
        /// </summary>
        private int columnIndexLine;
        private int columnIndexTorqueFactorySetting;
        private int columnIndexTorqueParameter;
        private int columnIndexTimestampFactorySetting;
        private int columnIndexTimestampParameter;
        private int columnIndexTaSpecific1FactorySetting;
        private int columnIndexTaSpecific1Parameter;
        private int columnIndexTaSpecific2FactorySetting;
        private int columnIndexTaSpecific2Parameter;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is data loading.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is data loading; otherwise, <c>false</c>.
        /// </value>
        public bool IsDataLoading { get; private set; }

        /// <summary>
        /// Gets or sets the action manager.
        /// </summary>
        /// <value>
        /// The action manager.
        /// </value>
        private IActionManager ActionManager { get; set; }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        /// <value>
        /// The parameter manager.
        /// </value>
        private IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        private IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the application controller.
        /// </summary>
        /// <value>
        /// The application controller.
        /// </value>
        private IApplicationController ApplicationController { get; set; }

        /// <summary>
        /// Gets or sets the connection manager.
        /// </summary>
        /// <value>
        /// The connection manager.
        /// </value>
        private IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Gets or sets the current culture.
        /// </summary>
        /// <value>
        /// The current culture.
        /// </value>
        CultureInfo CurrentCulture { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="GridControlMaster"/> class.
        /// </summary>
        public GridControlMaster()
        {
            // InitializeComponent must run first because it creates grid,
            // parameterMonitorComponent, panelLoading and backgroundWorker, which every other
            // member of the control uses.
            InitializeComponent();

            // Prepare culture information for worker thread
            this.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // The services are fetched only when SystemManager is initialized; otherwise
            // ActionManager and ParameterManager stay null. grid_CellBeginEdit checks
            // ActionManager for null, but the read and write paths call ParameterManager directly.
            if (SystemManager.IsInitialized)
            {
                this.ActionManager = SystemManager.GetService<IActionManager>();
                this.ParameterManager = SystemManager.GetService<IParameterManager>();
            }

            // Data loading will be started immediately after construction
            this.IsDataLoading = true;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device.</param>
        public void Initialize(IDevice device)
        {
            // Device has to be set before the monitor is initialized with it. The monitor then
            // runs until RefreshGridData stops it for a rebuild or Dispose stops it.
            this.Device = device;
            this.parameterMonitorComponent.Initialize(this.Device);
            this.parameterMonitorComponent.Start();

            // Both services must be set before InsertRows, because InitializeValues asks
            // ApplicationController for the report-processing switch and grid_CellBeginEdit uses
            // both of them.
            this.ApplicationController = SystemManager.GetService<IApplicationController>();
            this.ConnectionManager = SystemManager.GetService<IConnectionManager>();

            // Builds the grid synchronously on the calling thread. Hiding the hint afterwards
            // clears IsDataLoading, which allows edits, and raises RefreshGridDataComplete, on
            // this first load as well.
            InsertRows();
            ShowWaitingHint(false);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [show all slaves].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show all slaves]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowAllSlaves { get; set; }

        /// <summary>
        /// Gets a value indicating whether [show active slaves complete].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show active slaves complete]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSlavesComplete
        {
            // True only when the grid holds exactly 16 rows. Any other count gives false,
            // including the single master row that CreateRows builds.
            get { return this.grid.Rows.Count == 16; }
        }

        #endregion
        /// <summary>
        /// Inserts the rows into the grid.
        /// </summary>
        private void InsertRows()
        {
            // InsertRows runs on the UI thread from Initialize and from DoWork, which marshals it
            // there once the control has a handle. The lock keeps the two runs from rebuilding the
            // grid at the same time.
            lock (this.grid)
            {
                ((ISupportInitialize)grid).BeginInit();

                // Both collections are cleared before CreateColumns, so the column indexes restart
                // at 0 and the old rows are dropped along with their GridRow tags.
                grid.Columns.Clear();
                grid.Rows.Clear();

                // Any exception during the build is written to the console and swallowed, so
                // EndInit below still runs, but the grid may be left only partly filled.
                try
                {
                    CreateColumns(this.grid);

                    IEnumerable<DataGridViewRow> rows = CreateRows();

                    // Rows created without cells get them when they are added to the grid with its
                    // columns, so AddRange has to come before InitializeRow, which writes cell
                    // values by column index.
                    this.grid.Rows.AddRange(rows.ToArray());

                    foreach (DataGridViewRow row in this.grid.Rows)
                    {
                        // Each row carries the GridRow that CreateRows set in its Tag.
                        // InitializeRow writes the line label and the default values from it.
                        InitializeRow(row, row.Tag as GridRow);
                    }

                    // Runs only after every row is initialized, and replaces the default values
                    // with the values read from the parameter manager.
                    InitializeValues(this.grid);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception init grid: {0}", ex);
                }

                ((ISupportInitialize)grid).EndInit();
            }
        }

        /// <summary>
        /// Handles the CellBeginEdit event of the grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only columns 2 through 8 may be edited, so the line column 0 and icon column 1 are
            // refused here. Icon columns 3, 5 and 7 fall inside this range and go on to the checks
            // below, where GetParameter finds no parameter for them.
            if (e.ColumnIndex < ColumnIndexValue1 || e.ColumnIndex > ColumnIndexValue4)
            {
                e.Cancel = true;
                return;
            }

            // Editing is refused when the action manager is at any level other than Monitoring,
            // when a device report is being processed, or while the grid is loading. A null
            // ActionManager skips only the first of these tests.
            if ((this.ActionManager != null &&
                 this.ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Monitoring) ||
                this.ApplicationController.IsSwitchSet(ApplicationSwitches.IsDeviceReportProcessing) ||
                this.IsDataLoading)
            {
                e.Cancel = true;
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Parameters without write access, or with a string value type, are shown in the
            // read-only color and never edited.
            IParameter parameter = GetParameter(cell);
            if (parameter != null)
            {
                if (!parameter.Attributes.HasWriteAccess() || (parameter.ValueDataType == typeof(string)))
                {
                    // Parameter is readonly
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    e.Cancel = true;
                    return;
                }
            }

            // While the device is online, the cell takes the device-value color for the duration
            // of the edit. grid_CellEndEdit sets it back to the offline color.
            if (this.ConnectionManager.GetConnectionState(this.Device) == ConnectionState.Online)
            {
                cell.Style.BackColor = Colors.DeviceValue;
            }

            // ShowParameterEditor returns true when it showed a modal editor, which has already
            // handled the value, so the in-cell edit is cancelled and the color reset. When it
            // returns false, in-cell editing continues and grid_CellParsing takes the entered
            // value.
            if (ShowParameterEditor(cell))
            {
                // Cancel edit anyway
                cell.Style.BackColor = Colors.OfflineValue;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the grid control cell.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header row.
            if(e.RowIndex < 0)
            {
                return;
            }

            // Clicks outside columns 2 to 8 do nothing.
            if (e.ColumnIndex < ColumnIndexValue1 || e.ColumnIndex > ColumnIndexValue4)
            {
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (cell== null)
            {
                return;
            }

            // A cell without a value is not put into edit mode by a click. This happens, for
            // example, when InitializeRow found the default value invalid and left the cell empty.
            if (cell.Value == null)
            {
                return;
            }

            // Making the cell current and calling BeginEdit(true) starts editing on a single click
            // with the content selected. This raises grid_CellBeginEdit, which can still cancel
            // the edit.
            this.grid.CurrentCell = cell;

            this.grid.BeginEdit(true);
        }

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>The parameter of the specified cell.</returns>
        private IParameter GetParameter(DataGridViewCell cell)
        {
            // Maps a value cell to its row's parameter: column 2 gives torque, 4 timestamp, 6 the
            // first TA-specific and 8 the second. Any other column, a cell without an owning row,
            // or a row whose Tag is not a GridRow gives null.
            IParameter parameter = null;

            if (cell != null)
            {
                if ((cell.ColumnIndex == ColumnIndexValue1) ||
                    (cell.ColumnIndex == ColumnIndexValue2) ||
                    (cell.ColumnIndex == ColumnIndexValue3) ||
                    (cell.ColumnIndex == ColumnIndexValue4))
                {
                    if (cell.OwningRow != null)
                    {
                        GridRow gridRow = cell.OwningRow.Tag as GridRow;
                        if (gridRow != null)
                        {
                            switch (cell.ColumnIndex)
                            {
                                case ColumnIndexValue1:
                                    parameter = gridRow.ParameterTorque;
                                    break;
                                case ColumnIndexValue2:
                                    parameter = gridRow.ParameterTimestamp;
                                    break;

                                case ColumnIndexValue3:
                                    parameter = gridRow.ParameterTaSpecific1;
                                    break;

                                case ColumnIndexValue4:
                                    parameter = gridRow.ParameterTaSpecific2;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            return parameter;
        }

        /// <summary>
        /// Gets the parameter value.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>The parameter of the specified cell.</returns>
        private IParameter GetParameterValue(DataGridViewCell cell)
        {
            // Resolves the cell through the same column switch as GetParameter and returns the
            // same IParameter. ShowParameterEditor passes both results to the editor, and
            // grid_CellParsing uses this one to write and to re-read.
            IParameter parameter = null;

            if (cell != null)
            {
                if ((cell.ColumnIndex == ColumnIndexValue1) ||
                    (cell.ColumnIndex == ColumnIndexValue2) ||
                    (cell.ColumnIndex == ColumnIndexValue3) ||
                    (cell.ColumnIndex == ColumnIndexValue4))
                {
                    if (cell.OwningRow != null)
                    {
                        GridRow gridRow = cell.OwningRow.Tag as GridRow;
                        if (gridRow != null)
                        {
                            switch (cell.ColumnIndex)
                            {
                                case ColumnIndexValue1:
                                    parameter = gridRow.ParameterTorque;
                                    break;
                                case ColumnIndexValue2:
                                    parameter = gridRow.ParameterTimestamp;
                                    break;

                                case ColumnIndexValue3:
                                    parameter = gridRow.ParameterTaSpecific1;
                                    break;

                                case ColumnIndexValue4:
                                    parameter = gridRow.ParameterTaSpecific2;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            return parameter;
        }

        /// <summary>
        /// Shows the parameter editor.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>True if shown, false otherwise.</returns>
        private bool ShowParameterEditor(DataGridViewCell cell)
        {
            // Returns false, so that in-cell editing continues, when the cell has no parameter or
            // when no modal editor exists for the parameter.
            IParameter parameter = GetParameter(cell);

            if (parameter == null)
            {
                return false;
            }

            IParameter parameterValue = GetParameterValue(cell);

            if (parameterValue == null)
            {
                return false;
            }

            // Only bit-field parameters get an editor; GetParameterEditor returns null for all
            // others.
            IParameterEditor editor = GetParameterEditor(parameter);
            if (editor == null)
            {
                return false;
            }

            // The editor receives the current value through a synchronous read from the parameter
            // manager, made before the dialog opens.
            editor.Initialize(parameter, parameterValue, this.ParameterManager.Read(parameterValue).ParameterValue);

            // The notification is bound to this control and to the cell, so a write result can be
            // placed in that cell. It is handed to the editor and then reused for the write below.
            WriteParameterResultNotification writeParameterResultNotification = new WriteParameterResultNotification(this, cell);
            editor.ParameterResultNotification = writeParameterResultNotification;

            // The write starts only on OK, with a non-null edited value and a cell that is not
            // read-only. True is returned whether or not the dialog was confirmed, because the
            // dialog was shown either way.
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                IParameterValue editedValue = editor.EditedParameterValue;

                if (editedValue != null && !cell.ReadOnly)
                {
                    this.ParameterManager.StartWrite(writeParameterResultNotification, editedValue);
                }
            }

            return true;
        }

        /// <summary>
        /// Handles the CellEndEdit event of the grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //the cell has to be changed to grey color
            this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Colors.OfflineValue;

            // refresh only the edited parameter
            RefreshSingleValue(e.ColumnIndex, e.RowIndex);
            // After the color reset, RefreshSingleValue re-reads only the edited parameter and
            // updates its value and factory-setting icon. Refresh then repaints the whole grid.
            this.grid.Refresh();
        }

        /// <summary>
        /// Activated when the cell is parsed.
        /// This will be done every time when the focus for the cell is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Turns the value from the edit control into a write. A cell without a parameter, or
            // an editing control that is not a CellEditControl, is left to the grid's own parsing.
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            IParameter parameterValue = GetParameterValue(cell);

            if (parameterValue == null)
            {
                return;
            }

            CellEditControl editControl = this.grid.EditingControl as CellEditControl;
            if (editControl == null)
            {
                return;
            }

            IParameterValue editedValue = e.Value as IParameterValue;


            // A write starts only for a valid IParameterValue that the edit control marks as
            // confirmed. Setting ParsingApplied stops the grid from parsing the value itself.
            if (editedValue != null && editedValue.IsValid && editControl.IsValueConfirmed)
            {
                e.ParsingApplied = true;

                WriteParameterResultNotification writeParameterResultNotification = new WriteParameterResultNotification(this, cell);
                // The write result is reported to a notification bound to this control and this
                // cell, the same way as for the modal editor.
                this.ParameterManager.StartWrite(writeParameterResultNotification, editedValue);

                // write in the row this parameter so that it can be read from the color strategy
                e.Value = editedValue;

                // Column 2 stores the value in ParameterValueTorque, 4 in ParameterValueTimestamp,
                // and 6 and 8 in the two TA-specific fields. Any other column changes nothing.
                GridRow gridRow = this.grid.Rows[e.RowIndex].Tag as GridRow;
                if (gridRow != null)
                {
                    switch (e.ColumnIndex)
                    {
                        case ColumnIndexValue1:
                            gridRow.ParameterValueTorque = editedValue;
                            break;
                        case ColumnIndexValue2:
                            gridRow.ParameterValueTimestamp = editedValue;
                            break;

                        case ColumnIndexValue3:
                            gridRow.ParameterValueTaSpecific1 = editedValue;
                            break;

                        case ColumnIndexValue4:
                            gridRow.ParameterValueTaSpecific2 = editedValue;
                            break;

                        default:
                            break;
                    }
                }

                // Returning here skips the re-read below.
                return;
            }

            // Value was not parsed.
            e.ParsingApplied = true;

            // Refresh from device.
            IParameterResult result = this.ParameterManager.Read(parameterValue);
            // An invalid or unconfirmed entry is replaced by a fresh read from the parameter
            // manager, so the cell shows the current value again and nothing is written.
            e.Value = result.ParameterValue;
        }

        /// <summary>
        /// Gets the parameter editor.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The parameter editor. Null if the parameter cannot be edited.</returns>
        /// <exception cref="System.ArgumentNullException">parameter</exception>
        static IParameterEditor GetParameterEditor(IParameter parameter)
        {
            // A null parameter throws, but the one caller passes the result of GetParameter only
            // after testing it for null. Only parameters whose Option is an IBitField get a
            // BitListForm; all others return null and are edited in place.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            IParameterEditor editor = null;
            if (parameter.Option is IBitField)
            {
                editor = new BitListForm();
            }

            return editor;
        }

        /// <summary>
        /// This function will be called when the event Button GridActualization is pushed.
        /// </summary>
        public void RefreshGridData()
        {
            // Does nothing when the worker is missing or still running, so a request made during a
            // load is dropped rather than queued.
            if (this.backgroundWorker == null)
            {
                return;
            }

            if (this.backgroundWorker.IsBusy)
            {
                return;
            }

            // The hint is shown first because it sets IsDataLoading, which blocks editing until
            // backgroundWorker_RunWorkerCompleted hides the hint again.
            ShowWaitingHint(true);

            // Kill all the pending Load Values from the grid
            AbortReadParameterValues();

            // The monitor is stopped while the grid is rebuilt and restarted in
            // backgroundWorker_RunWorkerCompleted.
            this.parameterMonitorComponent.Stop();

            // DoWork first copies the UI culture captured in the constructor onto its pool thread.
            // It then runs InsertRows through Invoke when InvokeRequired is true, so all grid work
            // stays on the UI thread.
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Occurs when [load complete].
        /// </summary>
        public event EventHandler GridLoadComplete;

        /// <summary>
        /// Occurs when [refresh grid data complete].
        /// </summary>
        public event EventHandler RefreshGridDataComplete;

        /// <summary>
        /// Shows the waiting hint.
        /// </summary>
        /// <param name="show">if set to <c>true</c> [show].</param>
        private void ShowWaitingHint(bool show)
        {
            // Centers the loading panel in the control. For a control 600 wide and a panel 200
            // wide, x = (600 - 200) / 2 = 200; y is computed the same way from the heights.
            if (show)
            {
                this.IsDataLoading = true;
                int x = (this.Width - this.panelLoading.Width) / 2;
                int y = (this.Height - this.panelLoading.Height) / 2;

                this.panelLoading.Location = new Point(x, y);
                this.panelLoading.Visible = true;
            }
            else
            {
                // Hiding clears IsDataLoading and raises RefreshGridDataComplete with this control
                // as sender, after the first load in Initialize as well as after each refresh.
                this.IsDataLoading = false;
                this.panelLoading.Visible = false;
                if (RefreshGridDataComplete != null)
                {
                    this.RefreshGridDataComplete(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restarts the monitor that RefreshGridData stopped and hides the hint, which raises
            // RefreshGridDataComplete. GridLoadComplete is raised after that, with a null sender.
            this.parameterMonitorComponent.Start();

            ShowWaitingHint(false);
            if (this.GridLoadComplete != null)
            {
                this.GridLoadComplete(null, new EventArgs());
            }
        }

        /// <summary>
        /// Handles the DoWork event of the backgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Restore culture information for worker thread
            System.Threading.Thread.CurrentThread.CurrentUICulture = this.CurrentCulture;

            //The grid is set in the array for load the values
            if (this.InvokeRequired)
                this.Invoke((MethodInvoker)InsertRows);
            else
                InsertRows();
        }

        /// <summary>
        /// Aborts the read parameter values.
        /// </summary>
        public void AbortReadParameterValues()
        {
            // The null check lets the method be called safely when there is no worker.
            if (this.backgroundWorker == null)
            {
                return;
            }

            // CancelAsync only sets CancellationPending on the worker and does not stop a DoWork
            // that is already running. InitializeComponent sets WorkerSupportsCancellation to
            // true, which CancelAsync requires. RefreshGridData reaches this call only after it
            // has found the worker not busy.
            this.backgroundWorker.CancelAsync();
        }

        private void CreateColumns(DataGridView dataGridView)
        {
            // Adds nine columns in a fixed order: a line text column, then for torque, timestamp
            // and the two TA-specific values an image column 25 wide followed by a
            // ParameterValueColumn 138 wide.
            dataGridView.Columns.Clear();

            // Because the collection was just cleared, Add returns 0 here, and the following
            // columns get 1 to 8, which must match the ColumnIndexValue constants.
            this.columnIndexLine = dataGridView.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.ThisDevice,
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

            // NullValue is set to null so that an image cell without a value draws nothing instead
            // of the default missing-image picture. InitializeValues and RefreshSingleValue hide
            // the icon by setting the cell value to null.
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
                Name = String.Empty,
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
                Name = String.Empty,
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
                Name = String.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });
            dataGridView.Columns[this.columnIndexTaSpecific2FactorySetting].DefaultCellStyle.NullValue = null;


            // Both TA-specific value columns use the same header text, Resource.TaSpecific.
            this.columnIndexTaSpecific2Parameter = dataGridView.Columns.Add(new ParameterValueColumn
            {
                Name = Resource.TaSpecific,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 138
            });
        }

        private IParameter GetRowParameter(int columnIndex, int rowIndex)
        {
            // Each value column has its own block of parameter indexes, starting at 20, 40, 60 or
            // 80, and the row index is added to that start. Row 0 in the timestamp column gives
            // 40, and row 3 in the torque column would give 23. A column outside these four leaves
            // the start at 0.
            int firstParaIndex = 0;

            switch (columnIndex)
            {
                case 2://ColumnIndexTorqueParameter
                    firstParaIndex = 20;//First Torque Index
                    break;

                case 4://ColumnIndexTimestampParameter
                    firstParaIndex = 40;//First Timestamp Index
                    break;

                case 6://ColumnIndexTaSpecific1Parameter
                    firstParaIndex = 60;//First TA-specific 1 Index
                    break;

                case 8://ColumnIndexTaSpecific2Parameter
                    firstParaIndex = 80;//First TA-specific 2 Index
                    break;
                default:
                    break;
            }

            int parameterIndex = rowIndex + firstParaIndex;

            // The parameter is looked up by an IndexId whose first part is fixed at 20513 and
            // whose second part is the computed index.
            return this.ParameterManager.GetParameter(this.Device, new IndexId(20513, parameterIndex));
        }

        /// <summary>
        /// Creates the table rows from memory.
        /// </summary>
        /// <returns>The GridRow collection.</returns>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();

            // Add the master row
            for (int childNum = 0, childEnd = 0; childNum <= childEnd; childNum++)
            {
                // Both loop bounds are 0, so the loop runs once and builds only the master row,
                // with Number 0 and NodeId 1000; NodeId is 1000 plus the row number.
                GridRow gridRow = new GridRow();
                gridRow.Number = childNum;
                gridRow.NodeId = 1000 + childNum;

                // The lookups use the column indexes that CreateColumns stored, so CreateColumns
                // must run first, which InsertRows ensures by calling it before this method.
                gridRow.ParameterTorque = GetRowParameter(this.columnIndexTorqueParameter, childNum);
                gridRow.ParameterTimestamp = GetRowParameter(this.columnIndexTimestampParameter, childNum);
                gridRow.ParameterTaSpecific1 = GetRowParameter(this.columnIndexTaSpecific1Parameter, childNum);
                gridRow.ParameterTaSpecific2 = GetRowParameter(this.columnIndexTaSpecific2Parameter, childNum);

                // The row gets no cells here. It only carries the GridRow in Tag until it is added
                // to the grid.
                DataGridViewRow row = new DataGridViewRow { Tag = gridRow };

                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Initialize a Grid Row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="gridRow">The grid row.</param>
        public void InitializeRow(DataGridViewRow row, GridRow gridRow)
        {
            // Row number 0 is labelled as the master. Any other number gets the slave text and the
            // number, joined by a space.
            if (gridRow.Number == 0)
            {
                row.Cells[this.columnIndexLine].Value = Resource.Master;
            }
            else
            {
                row.Cells[this.columnIndexLine].Value = string.Format("{0} {1}", Resource.Slave, gridRow.Number);
            }

            // Is stored in the grid for the container
            // the entry for the parameters gets the attributes in the cell
            IParameterValue parValue = this.ParameterManager.CreateParameterValue(
                gridRow.ParameterTorque,
                null,
                gridRow.ParameterTorque.DefaultValue.DeviceValue);
            
            // Each value cell first shows the parameter's default device value, wrapped in a
            // parameter value. An invalid result leaves the cell empty, which also makes
            // grid_CellClick ignore it. InitializeValues later replaces these defaults with read
            // values.
            if (parValue.IsValid)
            {
                row.Cells[this.columnIndexTorqueParameter].Value = parValue;
            }

            parValue = this.ParameterManager.CreateParameterValue(
                gridRow.ParameterTimestamp,
                null,
                gridRow.ParameterTimestamp.DefaultValue.DeviceValue);
            if (parValue.IsValid)
            {
                row.Cells[this.columnIndexTimestampParameter].Value = parValue;
            }

            parValue = this.ParameterManager.CreateParameterValue(
                gridRow.ParameterTaSpecific1,
                null,
                gridRow.ParameterTaSpecific1.DefaultValue.DeviceValue);
            if (parValue.IsValid)
            {
                row.Cells[this.columnIndexTaSpecific1Parameter].Value = parValue;
            }

            parValue = this.ParameterManager.CreateParameterValue(
                gridRow.ParameterTaSpecific2,
                null,
                gridRow.ParameterTaSpecific2.DefaultValue.DeviceValue);
            if (parValue.IsValid)
            {
                row.Cells[this.columnIndexTaSpecific2Parameter].Value = parValue;
            }

            // Rows must not be read-only, because InitializeValues collects and shows parameters
            // only for rows that are not read-only.
            row.ReadOnly = false;
        }

        /// <summary>
        /// Notifies the write result.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterResult">The parameter result.</param>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            // Any data source other than Wsc counts as an online value.
            ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Wsc);
        }

        /// <summary>
        /// Shows the value.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterValue">The parameter value.</param>
        /// <param name="isOnlineValue">if set to <c>true</c> [is online value].</param>
        private void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            // A null cell is ignored; otherwise the work goes to the virtual UpdateValueCell, so a
            // derived grid can change how values are shown.
            if (cell == null)
            {
                return;
            }

            UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// Updates the value cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterValue">The parameter value.</param>
        /// <param name="isOnlineValue">if set to <c>true</c> [is online value].</param>
        protected virtual void UpdateValueCell(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            // This base version only stores the value. isOnlineValue is not read here and is left
            // for overrides.
            cell.Value = parameterValue;
        }

        /// <summary>
        /// Notifies the online result.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterResult">The parameter result.</param>
        public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            // A failed read turns the cell to the read-error color and shows the error object
            // itself in place of a value.
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
                return;
            }

            ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Wsc);
        }

        /// <summary>
        /// Notifies the offline value.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterValue">The parameter value.</param>
        public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
        {
            // Offline values are always passed on with isOnlineValue false.
            ShowValue(cell, parameterValue, false);
        }

        /// <summary>
        /// Initializes the values.
        /// </summary>
        /// <param name="dataGridView"></param>
        public void InitializeValues(DataGridView dataGridView)
        {
            // The first pass collects the non-null parameters of every row that is not read-only
            // into one list, so all of them are read in a single call to the parameter manager.
            List<IParameter> parametersToRead = new List<IParameter>();

            for (int indexRow = 0; indexRow < this.grid.RowCount; indexRow++)
            {
                if (!dataGridView.Rows[indexRow].ReadOnly)
                {
                    GridRow gridRow = dataGridView.Rows[indexRow].Tag as GridRow;
                    if (gridRow != null)
                    {
                        if (gridRow.ParameterTorque != null)
                        {
                            parametersToRead.Add(gridRow.ParameterTorque);
                        }

                        if (gridRow.ParameterTimestamp != null)
                        {
                            parametersToRead.Add(gridRow.ParameterTimestamp);
                        }

                        if (gridRow.ParameterTaSpecific1 != null)
                        {
                            parametersToRead.Add(gridRow.ParameterTaSpecific1);
                        }

                        if (gridRow.ParameterTaSpecific2 != null)
                        {
                            parametersToRead.Add(gridRow.ParameterTaSpecific2);
                        }
                    }
                }
            }

            // One batched read. Its results are matched back to cells below by comparing
            // Id.IdString, so the order of the result list does not matter.
            ReadOnlyCollection<IParameterResult> parameterResults = this.ParameterManager.Read(parametersToRead);

            for (int indexRow = 0; indexRow < this.grid.RowCount; indexRow++)
            {
                if (!dataGridView.Rows[indexRow].ReadOnly)
                {
                    IParameter parameter;

                    GridRow gridRow = dataGridView.Rows[indexRow].Tag as GridRow;
                    if (gridRow != null)
                    {
                        parameter = gridRow.ParameterTorque;
                        // The line column and the four icon columns always get the read-only
                        // color.
                        dataGridView.Rows[indexRow].Cells[this.columnIndexLine].Style.BackColor = Colors.OfflineReadOnlyValue;

                        dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueFactorySetting].Style
                            .BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampFactorySetting].Style
                            .BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1FactorySetting].Style
                            .BackColor = Colors.OfflineReadOnlyValue;
                        dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2FactorySetting].Style
                            .BackColor = Colors.OfflineReadOnlyValue;

                        // Only writable, non-string parameters show a read value; the others get
                        // empty text and the read-only color. If the read has no result for the
                        // parameter, or returned an error, the cell keeps the default value that
                        // InitializeRow set.
                        if ((parameter.ValueDataType != typeof(string)) && parameter.Attributes.HasWriteAccess())
                        {
                            IParameterResult parameterResult =
                                parameterResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);

                            if ( parameterResult != null && !parameterResult.HasError)
                            {
                                gridRow.ParameterValueTorque = parameterResult.ParameterValue;
                                dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueParameter]
                                    .Value = parameterResult.ParameterValue;

                                // The read value and the default are compared as the strings of
                                // their device values. A read of 5 against a default of 5 clears
                                // the icon and tooltip and sets FactorySettingTorque to true; a
                                // read of 7 against 5 shows the difference icon and its tooltip.
                                if (parameterResult.ParameterValue.DeviceValue.ToString() ==
                                    parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueFactorySetting].Value = null;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueFactorySetting].ToolTipText = null;
                                    gridRow.FactorySettingTorque = true;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueFactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueFactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    gridRow.FactorySettingTorque = false;
                                }

                                // During device report processing the value gets the read-only
                                // color, matching grid_CellBeginEdit, which refuses edits at that
                                // time.
                                if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.IsDeviceReportProcessing))
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueParameter]
                                        .Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueParameter]
                                        .Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueParameter].Value = string.Empty;
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTorqueParameter]
                                .Style.BackColor = Colors.OfflineReadOnlyValue;
                        }

                        // The timestamp goes through the same steps as torque, using column 4,
                        // icon column 3, ParameterValueTimestamp and FactorySettingTimestamp.
                        parameter = gridRow.ParameterTimestamp;
                        if ((parameter.ValueDataType != typeof(string)) && parameter.Attributes.HasWriteAccess())
                        {
                            IParameterResult parameterResult =
                                parameterResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);

                            if (parameterResult != null && !parameterResult.HasError)
                            {
                                gridRow.ParameterValueTimestamp = parameterResult.ParameterValue;
                                dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampParameter].Value =
                                    parameterResult.ParameterValue;

                                if (parameterResult.ParameterValue.DeviceValue.ToString() ==
                                    parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampFactorySetting].Value = null;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampFactorySetting].ToolTipText = null;
                                    gridRow.FactorySettingTimestamp = true;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampFactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampFactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    gridRow.FactorySettingTimestamp = false;
                                }

                                if (
                                    this.ApplicationController.IsSwitchSet(
                                        ApplicationSwitches.IsDeviceReportProcessing))
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampParameter]
                                        .Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampParameter]
                                        .Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampParameter
                                ].Value = string.Empty;
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTimestampParameter
                                ].Style.BackColor =
                                Colors.OfflineReadOnlyValue;
                        }

                        // The first TA-specific parameter follows the same rules, using column 6,
                        // icon column 5, ParameterValueTaSpecific1 and FactorySettingTaSpecific1.
                        parameter = gridRow.ParameterTaSpecific1;
                        if ((parameter.ValueDataType != typeof(string)) && parameter.Attributes.HasWriteAccess())
                        {
                            IParameterResult parameterResult =
                                parameterResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);

                            if (parameterResult != null && !parameterResult.HasError)
                            {
                                gridRow.ParameterValueTaSpecific1 = parameterResult.ParameterValue;
                                dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1Parameter
                                    ].Value = parameterResult.ParameterValue;

                                if (parameterResult.ParameterValue.DeviceValue.ToString() ==
                                    parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1FactorySetting].Value = null;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1FactorySetting].ToolTipText = null;
                                    gridRow.FactorySettingTaSpecific1 = true;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1FactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1FactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    gridRow.FactorySettingTaSpecific1 = false;
                                }

                                if (
                                    this.ApplicationController.IsSwitchSet(
                                        ApplicationSwitches.IsDeviceReportProcessing))
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1Parameter
                                        ].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1Parameter
                                        ].Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1Parameter
                                ].Value = string.Empty;
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific1Parameter
                                ].Style.BackColor =
                                Colors.OfflineReadOnlyValue;
                        }


                        // The second TA-specific parameter is written to column 8, with its icon
                        // in column 7 and its flags in the TaSpecific2 fields of the GridRow.
                        parameter = gridRow.ParameterTaSpecific2;
                        if ((parameter.ValueDataType != typeof(string)) && parameter.Attributes.HasWriteAccess())
                        {
                            IParameterResult parameterResult =
                                parameterResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                            if (parameterResult != null && !parameterResult.HasError)
                            {
                                gridRow.ParameterValueTaSpecific2 = parameterResult.ParameterValue;
                                dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2Parameter
                                    ].Value = parameterResult.ParameterValue;

                                if (parameterResult.ParameterValue.DeviceValue.ToString() ==
                                    parameter.DefaultValue.DeviceValue.ToString())
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2FactorySetting].Value = null;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2FactorySetting].ToolTipText = null;
                                    gridRow.FactorySettingTaSpecific2 = true;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2FactorySetting].Value = CommonResources.LanrovelSettingDifference;
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2FactorySetting].ToolTipText = Resource.ValueDiffersFactorySettings;
                                    gridRow.FactorySettingTaSpecific2 = false;
                                }

                                if (
                                    this.ApplicationController.IsSwitchSet(
                                        ApplicationSwitches.IsDeviceReportProcessing))
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2Parameter
                                        ].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2Parameter
                                        ].Style.BackColor = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2Parameter
                                ].Value = string.Empty;
                            dataGridView.Rows[indexRow].Cells[this.columnIndexTaSpecific2Parameter
                                ].Style.BackColor =
                                Colors.OfflineReadOnlyValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the single value of a parameter.
        /// </summary>
        /// <param name="columnIndex">Index of the column of the cell.</param>
        /// <param name="rowIndex">Index of the row of the cell.</param>
        private void RefreshSingleValue(int columnIndex, int rowIndex)
        {
            // Called after each edit with the edited cell. Rows without a GridRow and columns
            // other than 2, 4, 6 and 8 are ignored.
            GridRow gridRow = this.grid.Rows[rowIndex].Tag as GridRow;

            if (gridRow == null)
            {
                return;
            }

            switch (columnIndex)
            {
                case ColumnIndexValue1:
                case ColumnIndexValue2:
                case ColumnIndexValue3:
                case ColumnIndexValue4:

                    IParameter parameter = null;
                    switch (columnIndex)
                    {
                        case ColumnIndexValue1:
                            parameter = gridRow.ParameterTorque;
                            break;
                        case ColumnIndexValue2:
                            parameter = gridRow.ParameterTimestamp;
                            break;

                        case ColumnIndexValue3:
                            parameter = gridRow.ParameterTaSpecific1;
                            break;

                        case ColumnIndexValue4:
                            parameter = gridRow.ParameterTaSpecific2;
                            break;
                        default:
                            break;
                    }

                    if (parameter == null)
                    {
                        return;
                    }

                    // The read is synchronous, on the UI thread. With a null result or an error,
                    // the cell keeps its current content.
                    IParameterResult parameterResult = this.ParameterManager.Read(parameter);
                    if (parameterResult != null && !parameterResult.HasError)
                    {
                        this.grid.Rows[rowIndex].Cells[columnIndex].Value = parameterResult.ParameterValue;

                        // After each write, update the factory setting difference icon
                        if (parameterResult.ParameterValue.DeviceValue.ToString() == parameter.DefaultValue.DeviceValue.ToString())
                        {
                            // The icon cell sits directly left of its value column, so an edit in
                            // column 4 updates icon column 3.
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


                default:
                    break;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Stopping the monitor here ends the monitoring that was started in Initialize or
            // restarted after a refresh.
            if (disposing && (components != null))
            {
                this.components.Dispose();
                this.parameterMonitorComponent.Stop();
            }

            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridControlMaster));
            this.grid = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.ParameterDataGridView();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.panelLoading = new System.Windows.Forms.Panel();
            this.labelLoading = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panelLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.grid, "grid");
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
            this.grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.grid_CellParsing);
            // 
            // panelLoading
            // 
            this.panelLoading.BackColor = System.Drawing.Color.White;
            this.panelLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // GridControlMaster
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.grid);
            resources.ApplyResources(this, "$this");
            this.Name = "GridControlMaster";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panelLoading.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owns the components created with it in InitializeComponent, among them
        /// parameterMonitorComponent, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid's CellBeginEdit, CellClick, CellEndEdit and CellParsing events are wired in
        /// InitializeComponent, and InsertRows also uses the grid as its lock object.
        /// </summary>
        private Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.ParameterDataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        /// <summary>
        /// Started in Initialize, stopped for the duration of a refresh, restarted when the worker
        /// completes, and stopped in Dispose.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// The loading hint; ShowWaitingHint centers it over the grid and shows or hides it.
        /// </summary>
        private System.Windows.Forms.Panel panelLoading;
        private System.Windows.Forms.Label labelLoading;
        /// <summary>
        /// Supports cancellation. Its DoWork handler rebuilds the grid on the UI thread, and its
        /// RunWorkerCompleted handler ends the loading state.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        #endregion
    }
}
