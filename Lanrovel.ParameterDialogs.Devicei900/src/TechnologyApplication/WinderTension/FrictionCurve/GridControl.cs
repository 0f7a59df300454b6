namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Engineering;
    using Gui.Common;
    using Gui.Deviceixxx.ParameterDialogs.Psco;
    using Gui.ParameterList;
    using Gui.ParameterToolbox;
    using Model.ConnectionManager;
    using Model.Device;
    using Model.Parameter;
    using Services.Action;
    using Services.ApplicationController;
    using Services.ConnectionManager;
    using Services.Parameter;

    /// <summary>
    /// grid control.
    /// </summary>
    public class GridControl : UserControl, IGrid
    {
        /// <summary>
        /// UI culture captured on the creating thread and copied onto the background worker thread
        /// in backgroundWorker_DoWork, so that any text formatted during the refresh uses the same
        /// culture as the UI.
        /// </summary>
        private readonly CultureInfo currentCulture;

        /// <summary>
        /// Index of the row-number column. CreateColumns sets it on every rebuild, and because the
        /// columns are cleared first it is 0.
        /// </summary>
        private int columnIndexLine;

        /// <summary>
        /// Index of the only editable column, the one holding the parameter value. It is 1 after
        /// CreateColumns. Every handler compares against it, and CreateRows passes it into the
        /// subindex calculation, so CreateColumns must run before CreateRows.
        /// </summary>
        private int columnIndexValue;

        /// <summary>
        /// Index of the unit column, which is 2 after CreateColumns. InitializeRow fills it from
        /// the parameter's unit.
        /// </summary>
        private int columnIndexUnit;

        /// <summary>
        /// Indicates that table is loading
        /// </summary>
        public bool IsDataLoading { get; private set; }

        /// <summary>
        /// Gets or sets the Action Manager.
        /// </summary>
        /// <value>
        /// The Action Manager.
        /// </value>
        private IActionManager ActionManager { get; set; }

        /// <summary>
        /// Gets or sets the Parameter Manager.
        /// </summary>
        /// <value>
        /// The Parameter Manager.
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
        /// Gets or sets the application controller for the logic switch
        /// </summary>
        private IApplicationController ApplicationController { get; set; }

        /// <summary>
        /// Gets or sets the connection manager.
        /// </summary>
        private IConnectionManager ConnectionManager { get; set; }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Besides being the displayed table, the grid instance is the lock object for InsertRows.
        /// </summary>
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
        /// Started in Initialize, stopped while RefreshGridData rebuilds the grid, and started
        /// again in backgroundWorker_RunWorkerCompleted.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// Loading hint that ShowWaitingHint centres over the control. Its visibility changes
        /// together with IsDataLoading.
        /// </summary>
        private Panel panelLoading;
        private Label labelLoading;
        /// <summary>
        /// Drives RefreshGridData. Cancellation is enabled in InitializeComponent, which
        /// AbortReadParameterValues relies on.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridControl" /> class.
        /// </summary>
        public GridControl()
        {
            // The designer-created fields, among them the grid, the panel and the worker, have to
            // exist before anything below or any later method uses them.
            this.InitializeComponent();
            // Captured here on the UI thread because the worker thread starts with its own
            // culture.
            this.currentCulture = Thread.CurrentThread.CurrentUICulture;

            // get services from service manager, if available (Problem: PocketPC does not provide a ServiceManager!)
            if (Lanrovel.Engineering.SystemManager.IsInitialized)
            {
                // When SystemManager is not initialized, ActionManager and ParameterManager stay
                // null. CellBeginEdit checks ActionManager for null before using it.
                this.ActionManager = Lanrovel.Engineering.SystemManager.GetService<IActionManager>();
                this.ParameterManager = Lanrovel.Engineering.SystemManager.GetService<IParameterManager>();

            }

            // Editing stays blocked from construction until Initialize hides the waiting hint,
            // because CellBeginEdit cancels any edit while this flag is true.
            IsDataLoading = true;
        }

        /// <summary>
        /// Initialize with device
        /// </summary>
        /// <param name="device">device information</param>
        public void Initialize(IDevice device)
        {
            // Device has to be set before InsertRows, since GetRowParameter looks up every row's
            // parameter on this device.
            Device = device;
            this.parameterMonitorComponent.Initialize(this.Device);
            this.parameterMonitorComponent.Start();

            // ApplicationController and ConnectionManager are assigned only here, and
            // CellBeginEdit and InitializeValues call them, so Initialize must run before the user
            // can edit or the grid is refreshed.
            ApplicationController = Lanrovel.Engineering.SystemManager.GetService<IApplicationController>();
            ConnectionManager = Lanrovel.Engineering.SystemManager.GetService<IConnectionManager>();

            // Builds columns, rows and values synchronously on the calling thread.
            this.InsertRows();
            // Clears IsDataLoading, hides the panel and raises RefreshGridDataComplete, so
            // subscribers also get the event after the first load.
            this.ShowWaitingHint(false);
        }

        /// <summary>
        /// Insert rows
        /// </summary>
        private void InsertRows()
        {
            // Initialize calls this on the UI thread and the background worker invokes it on the UI
            // thread, and the lock keeps two rebuilds from interleaving on the same grid.
            lock (this.grid)
            {
                ((ISupportInitialize)this.grid).BeginInit();

                // Rebuilding from scratch means the column indices are reassigned and every
                // GridRow is recreated, which drops any edited ParameterValue held by the old
                // rows.
                this.grid.Columns.Clear();
                this.grid.Rows.Clear(); // Necessary after device detection

                // On an exception the grid keeps whatever was built before the failure, the error
                // is only written to the console, and EndInit below still runs.
                try
                {
                    // Columns must exist before rows, because CreateRows reads columnIndexValue
                    // and InitializeRow indexes cells by the column fields.
                    this.CreateColumns(this.grid);
                    var rows = this.CreateRows();
                    this.grid.Rows.AddRange(rows.ToArray());

                    foreach (DataGridViewRow row in this.grid.Rows)
                    {
                        // Each row's Tag holds the GridRow that CreateRows attached, which carries
                        // its number and parameter.
                        this.InitializeRow(row, row.Tag as GridRow);
                    }

                    // Runs last so that the values read from the device replace the default values
                    // InitializeRow just wrote.
                    this.InitializeValues(this.grid);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception init grid: {0}", ex);
                }

                ((ISupportInitialize)this.grid).EndInit();
            }
        }

        /// <summary>
        /// handle begin edit event.
        /// </summary>
        /// <param name="sender">
        /// sender.
        /// </param>
        /// <param name="e">
        /// DataGridViewCellCancelEventArgs.
        /// </param>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the value column can be edited, even though CreateColumns marks all three
            // columns as not read-only.
            if (e.ColumnIndex != this.columnIndexValue)
            {
                e.Cancel = true;
                return;
            }

            // Editing is refused when an action manager exists and its execution level is anything
            // other than Progress, when the IoLocked switch is set, or while data is loading.
            // Because of short-circuit evaluation, ApplicationController is only queried when the
            // first test fails.
            if ((this.ActionManager != null && this.ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Progress) ||
                 this.ApplicationController.IsSwitchSet(ApplicationSwitches.IoLocked) || this.IsDataLoading)
            {
                e.Cancel = true;
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            IParameter parameter = this.GetParameter(cell);

            if (parameter != null)
            {
                // A parameter without write access, or one whose value is a string, gets the
                // read-only colour and no editor.
                if (parameter.Attributes.HasWriteAccess() == false || parameter.ValueDataType == typeof(string))
                {
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    e.Cancel = true;
                    return;
                }
            }

            // While the device is online, the cell is tinted with the device-value colour for the
            // duration of the edit.
            if (this.ConnectionManager.GetConnectionState(this.Device) == ConnectionState.Online)
            {
                cell.Style.BackColor = Colors.DeviceValue;
            }

            // When a dialog editor handled the edit, the in-cell edit is cancelled and the colour
            // is reset. When there is no dialog editor, the in-cell edit continues and CellParsing
            // later commits the value.
            if (this.ShowParameterEditor(cell))
            {
                cell.Style.BackColor = Colors.OfflineValue;
                e.Cancel = true;
            }
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the click was on a column header.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != this.columnIndexValue)
            {
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (cell == null)
            {
                return;
            }

            this.grid.CurrentCell = cell;
            // Passing true selects the cell's whole content. This call raises CellBeginEdit, so a
            // single click runs all of the edit checks.
            this.grid.BeginEdit(true);
        }

        /// <summary>
        /// Returns the parameter of the value cell's row, or null if the cell is not in the value
        /// column, has no row, or the row carries no GridRow.
        /// </summary>
        private IParameter GetParameter(DataGridViewCell cell)
        {
            IParameter parameter = null;

            if (cell != null && cell.ColumnIndex == this.columnIndexValue && cell.OwningRow != null)
            {
                GridRow gridRow = cell.OwningRow.Tag as GridRow;

                if (gridRow != null)
                {
                    parameter = gridRow.Parameter;
                }
            }

            return parameter;
        }

        /// <summary>
        /// Uses the same lookup as GetParameter and returns the row's Parameter object, not a value
        /// read from the device.
        /// </summary>
        private IParameter GetParameterValue(DataGridViewCell cell)
        {
            IParameter parameterValue = null;

            if (cell != null && cell.ColumnIndex == this.columnIndexValue && cell.OwningRow != null)
            {
                GridRow gridRow = cell.OwningRow.Tag as GridRow;
                if (gridRow != null)
                {
                    parameterValue = gridRow.Parameter;
                }
            }

            return parameterValue;
        }

        /// <summary>
        /// get and show the parameter editor.
        /// </summary>
        /// <param name="cell">
        /// parameter cell.
        /// </param>
        /// <returns>
        /// true if the editor can be opened, false otherwise.
        /// </returns>
        private bool ShowParameterEditor(DataGridViewCell cell)
        {
            // Returns false when there is no parameter or no dialog editor, which tells
            // CellBeginEdit to let the in-cell edit continue.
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

            IParameterEditor editor = GetParameterEditor(parameter);
            if (editor == null)
            {
                return false;
            }

            // The editor starts with the value currently held by the parameter manager, read
            // synchronously at this point.
            editor.Initialize(parameter, parameterValue, this.ParameterManager.Read(parameterValue).ParameterValue);

            // The same notification object is handed to the editor and to StartWrite, so results
            // during the dialog and the final write both refer to this cell.
            IParameterResultNotification notification = new WriteParameterResultNotification(this, cell);
            editor.ParameterResultNotification = notification;

            // A write starts only if the dialog returns OK, produced a value, and the cell is not
            // read-only. Cancelling the dialog writes nothing.
            if (editor.ShowDialog(this) == DialogResult.OK)
            {
                IParameterValue editedValue = editor.EditedParameterValue;

                if (editedValue != null && cell.ReadOnly == false)
                {
                    this.ParameterManager.StartWrite(notification, editedValue);
                }
            }

            // True whenever a dialog editor existed, whatever the dialog result was, so the caller
            // always cancels the in-cell edit.
            return true;
        }

        /// <summary>
        /// handle end edit event.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// DataGridViewCellEventArgs.
        /// </param>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Resets the edit tint and then reloads the stored value, so the cell shows what the
            // parameter manager holds rather than the text the user typed.
            this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Colors.OfflineValue;
            this.RefreshSingleValue(e.ColumnIndex, e.RowIndex);
            // Repaints the whole grid at once so the colour and value change are visible
            // immediately.
            this.grid.Refresh();
        }

        /// <summary>
        /// handle parsing event.
        /// </summary>
        /// <param name="sender">
        /// Sender.
        /// </param>
        /// <param name="e">
        /// DataGridViewCellParsingEventArgs.
        /// </param>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // Rows without a parameter fall through to the grid's default parsing.
            IParameter parameter = this.GetParameterValue(cell);
            if (parameter == null)
            {
                return;
            }

            // Custom parsing applies only when the active editor is a CellEditControl, which
            // provides the confirmation flag.
            CellEditControl cellEditControl = this.grid.EditingControl as CellEditControl;
            if (cellEditControl == null)
            {
                return;
            }

            IParameterValue parameterValue = e.Value as IParameterValue;

            // The value is committed only if the parsed object is a valid parameter value and the
            // user confirmed it. In that case a write starts, and the value is kept both in the
            // cell and in the row's GridRow.
            if (parameterValue != null && parameterValue.IsValid && cellEditControl.IsValueConfirmed)
            {
                e.ParsingApplied = true;
                this.ParameterManager.StartWrite(new WriteParameterResultNotification(this, cell), parameterValue);
                e.Value = parameterValue;
                GridRow gridRow = this.grid.Rows[e.RowIndex].Tag as GridRow;
                if (gridRow != null)
                {
                    gridRow.ParameterValue = parameterValue;
                }
            }
            else
            {
                // Setting ParsingApplied to true in this branch as well stops the grid from
                // parsing the raw input itself, and the cell goes back to the value the parameter
                // manager still holds.
                e.ParsingApplied = true;
                IParameterValue oldParameterValue = this.ParameterManager.Read(parameter).ParameterValue;
                e.Value = oldParameterValue;
            }
        }

        /// <summary>
        /// get the parameter editor
        /// 
        /// </summary>
        /// <param name="parameter">
        /// The parameter
        /// </param>
        /// <returns>
        /// The <see cref="IParameterEditor"/>.
        /// </returns>
        private static IParameterEditor GetParameterEditor(IParameter parameter)
        {
            // Callers check for null first, so this throw is reached only through a new call path.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            IParameterEditor editor = null;

            // Only parameters whose option is a bit field get a dialog editor, a BitListForm.
            // Every other parameter returns null and is edited in the cell.
            if (parameter.Option is IBitField)
            {
                editor = new BitListForm();
            }

            return editor;
        }

        /// <summary>
        /// Refresh data in grid
        /// </summary>
        public void RefreshGridData()
        {
            // A refresh requested while the worker is busy is ignored rather than queued.
            if (this.backgroundWorker == null)
            {
                return;
            }

            if (this.backgroundWorker.IsBusy)
            {
                return;
            }

            // Showing the hint first sets IsDataLoading, which blocks editing while the rebuild is
            // pending.
            this.ShowWaitingHint(true);

            // Asks any running worker to cancel before the new run is started.
            this.AbortReadParameterValues();

            // The monitor stays stopped until backgroundWorker_RunWorkerCompleted starts it again.
            this.parameterMonitorComponent.Stop();

            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Event is raised when updating of complete grid data is completed.
        /// </summary>
        public event EventHandler RefreshGridDataComplete;

        /// <summary>
        /// set hint if parameter data are loading.
        /// </summary>
        /// <param name="show">Show or hide a pop up hint</param>
        private void ShowWaitingHint(Boolean show)
        {
            // The two branches keep IsDataLoading and the panel's visibility in step, and only the
            // hide branch raises RefreshGridDataComplete.
            if (show)
            {
                IsDataLoading = true;

                // position dialog in the middle of the grid
                int centerX = (this.Width - this.panelLoading.Width) / 2;
                // Integer division rounds down. For example, a control 163 pixels wide with a
                // panel 120 pixels wide places the panel at x = (163 - 120) / 2 = 21.
                int centerY = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(centerX, centerY);

                this.panelLoading.Visible = true;
            }
            else
            {
                IsDataLoading = false;
                this.panelLoading.Visible = false;

                // Raise message that data reading is completed.
                if (this.RefreshGridDataComplete != null)
                {
                    // Raised on the thread that hides the hint. That is the UI thread both from
                    // Initialize and from RunWorkerCompleted when the worker was started from the
                    // UI.
                    this.RefreshGridDataComplete(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Runs after InsertRows has finished on the UI thread. It resumes monitoring and then
        /// hides the hint, which re-enables editing and raises RefreshGridDataComplete.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.parameterMonitorComponent.Start();
            this.ShowWaitingHint(false);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Copies the captured UI culture onto this worker thread.
            Thread.CurrentThread.CurrentUICulture = this.currentCulture;
            // Invoke blocks the worker until InsertRows has run on the UI thread, because grid
            // controls may only be changed from their own thread.
            this.Invoke(new MethodInvoker(this.InsertRows));
        }

        /// <summary>
        /// Cancel read if a thread is still running.
        /// </summary>
        public void AbortReadParameterValues()
        {
            if (this.backgroundWorker != null)
            {
                // CancelAsync only sets CancellationPending, and it throws
                // InvalidOperationException unless WorkerSupportsCancellation is true, which
                // InitializeComponent sets.
                this.backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Creates the line, value and unit columns.
        /// </summary>
        /// <param name="dataGridView">The grid view.</param>
        private void CreateColumns(DataGridView dataGridView)
        {
            // Clearing first is what makes the indices that Add returns below exactly 0, 1 and 2.
            dataGridView.Columns.Clear();

            this.columnIndexLine = dataGridView.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    Name = Resource.i,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    ReadOnly = false,
                    Width = 25
                });

            // The value column uses ParameterValueColumn, whose cells hold IParameterValue objects
            // and supply the editing control that CellParsing checks.
            this.columnIndexValue = dataGridView.Columns.Add(
                new ParameterValueColumn
                {
                    Name = Resource.M,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    ReadOnly = false,
                    Width = 80
                });

            this.columnIndexUnit = dataGridView.Columns.Add(
                new DataGridViewTextBoxColumn
                {
                    Name = Resource.Unit,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    ReadOnly = false,
                    Width = 40
                });
        }

        /// <summary>
        /// Gets the parameter of a curve point.
        /// </summary>
        /// <param name="columnIndex">The column index.</param>
        /// <param name="rowIndex">The row index.</param>
        /// <returns>The parameter.</returns>
        private IParameter GetRowParameter(int columnIndex, int rowIndex)
        {
            // The subindex is the row number plus 44 plus the column index. With the value column
            // at 1, row number 1 maps to subindex 46 and row number 66 to subindex 111.
            int subIndex = rowIndex + 44;
            subIndex += columnIndex;

            return this.ParameterManager.GetParameter(this.Device, new IndexId(20562, subIndex));
        }

        /// <summary>
        /// Creates the rows of the curve points.
        /// </summary>
        /// <returns>The rows.</returns>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();

            // Produces exactly 66 rows, numbered 1 to 66. Each row's parameter is looked up with
            // the value column index.
            for (int number = 1; number <= 66; number++)
            {
                GridRow gridRow = new GridRow { Number = number };
                IParameter parameter = this.GetRowParameter(this.columnIndexValue, number);
                gridRow.Parameter = parameter;

                DataGridViewRow row = new DataGridViewRow { Tag = gridRow };
                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Fills a row with its number, default value and unit.
        /// </summary>
        /// <param name="row">The grid row.</param>
        /// <param name="gridRow">The row infos.</param>
        public void InitializeRow(DataGridViewRow row, GridRow gridRow)
        {
            // Every value this method reads comes from gridRow.Parameter, so each row must have a
            // parameter.
            row.Cells[this.columnIndexLine].Value = gridRow.Number.ToString();

            // The default is built from the parameter's DefaultValue.DeviceValue. If it is not
            // valid, the value cell is left unchanged.
            IParameterValue defaultValue = this.ParameterManager.CreateParameterValue(gridRow.Parameter, null, gridRow.Parameter.DefaultValue.DeviceValue);
            if (defaultValue.IsValid)
            {
                row.Cells[this.columnIndexValue].Value = defaultValue;
            }

            // The unit shown is taken from the parameter, not from GridRow.Unit.
            row.Cells[this.columnIndexUnit].Value = gridRow.Parameter.Unit;
            // Rows must stay not read-only, because InitializeValues skips read-only rows in both
            // of its passes.
            row.ReadOnly = false;
        }

        /// <summary>
        /// Shows the result of a write.
        /// </summary>
        /// <param name="cell">The value cell.</param>
        /// <param name="parameterResult">The write result.</param>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            // The value counts as online unless its data source is Offline.
            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Offline);
        }

        private void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            // Cells that are null are ignored here before the virtual update runs.
            this.UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// Updates the value of a cell.
        /// </summary>
        /// <param name="cell">The value cell.</param>
        /// <param name="parameterValue">The value.</param>
        /// <param name="isOnlineValue">Whether the value comes from the device.</param>
        protected virtual void UpdateValueCell(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            // The base implementation only stores the value. Derived classes can override it to
            // use isOnlineValue.
            cell.Value = parameterValue;
        }

        /// <summary>
        /// Shows the result of an online read.
        /// </summary>
        /// <param name="cell">The value cell.</param>
        /// <param name="parameterResult">The read result.</param>
        public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            // On an error, the cell gets the read-error colour and shows the error object in place
            // of a value.
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
                return;
            }

            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Offline);
        }

        /// <summary>
        /// Shows an offline value.
        /// </summary>
        /// <param name="cell">The value cell.</param>
        /// <param name="parameterValue">The value.</param>
        public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
        {
            this.ShowValue(cell, parameterValue, false);
        }

        /// <summary>
        /// Reads the values of all rows and shows them.
        /// </summary>
        /// <param name="dataGridView">The grid view.</param>
        public void InitializeValues(DataGridView dataGridView)
        {
            List<IParameter> parameters = new List<IParameter>();

            // The loop bounds use this.grid while the rows are taken from the argument, so the
            // argument is expected to be this.grid, as InsertRows passes it.
            for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
            {
                if (!dataGridView.Rows[rowIndex].ReadOnly)
                {
                    GridRow gridRow = dataGridView.Rows[rowIndex].Tag as GridRow;
                    if (gridRow != null && gridRow.Parameter != null)
                    {
                        parameters.Add(gridRow.Parameter);
                    }
                }
            }

            // A single batch read for all collected parameters replaces one read per row.
            ReadOnlyCollection<IParameterResult> results = this.ParameterManager.Read(parameters);

            for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
            {
                if (dataGridView.Rows[rowIndex].ReadOnly)
                {
                    continue;
                }

                GridRow gridRow = dataGridView.Rows[rowIndex].Tag as GridRow;
                if (gridRow == null)
                {
                    continue;
                }

                IParameter parameter = gridRow.Parameter;
                DataGridViewCell valueCell = dataGridView.Rows[rowIndex].Cells[this.columnIndexValue];

                // Parameters that are not strings and have write access show their read value. All
                // others are blanked and shown in the read-only colour.
                if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                {
                    // Results are matched to rows by IdString. With 66 rows this makes up to 66 ×
                    // 66 comparisons. A missing or failed result leaves the default value from
                    // InitializeRow in place.
                    IParameterResult result = results.FirstOrDefault(r => r.Parameter.Id.IdString == parameter.Id.IdString);
                    if (result != null && !result.HasError)
                    {
                        gridRow.ParameterValue = result.ParameterValue;
                        valueCell.Value = result.ParameterValue;

                        // While IO is locked, a successfully read value is shown in the read-only
                        // colour.
                        if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.IoLocked))
                        {
                            valueCell.Style.BackColor = Colors.OfflineReadOnlyValue;
                        }
                        else
                        {
                            valueCell.Style.BackColor = Colors.OfflineValue;
                        }
                    }
                }
                else
                {
                    valueCell.Value = string.Empty;
                    valueCell.Style.BackColor = Colors.OfflineReadOnlyValue;
                }
            }
        }

        /// <summary>
        /// Reads and shows the value of a single cell.
        /// </summary>
        /// <param name="columnIndex">The column index.</param>
        /// <param name="rowIndex">The row index.</param>
        private void RefreshSingleValue(int columnIndex, int rowIndex)
        {
            // Re-reads a single parameter after an edit. On a null or failed result the cell keeps
            // its current content.
            GridRow gridRow = this.grid.Rows[rowIndex].Tag as GridRow;
            if (gridRow == null)
            {
                return;
            }

            if (columnIndex != this.columnIndexValue)
            {
                return;
            }

            IParameter parameter = gridRow.Parameter;
            IParameterResult result = this.ParameterManager.Read(parameter);
            if (result != null && !result.HasError)
            {
                this.grid.Rows[rowIndex].Cells[columnIndex].Value = result.ParameterValue;
            }
        }

        /// <summary>
        /// Disposes the resources used by the UserControl.
        /// </summary>
        /// <param name="disposing">
        /// A value indicating whether to release both managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the designer components and stops the parameter
            // monitor.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.parameterMonitorComponent.Stop();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GridControl));
            this.grid = new Gui.Deviceixxx.ParameterDialogs.Psco.ParameterDataGridView();
            this.parameterMonitorComponent = new Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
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
            // GridControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.grid);
            this.MinimumSize = new System.Drawing.Size(163, 400);
            this.Name = "GridControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panelLoading.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
