/*
 * Shows sixteen speed profiles of a device in a grid: one row per profile number, with its four
 * bits, a status LED and four parameter cells (velocity, acceleration, deceleration and jerk, per
 * the resource names). InsertRows builds the columns and rows, maps each cell to a subindex of
 * index 20529, fills in default values and then reads all values in one batch. It runs directly
 * from Initialize, and from RefreshGridData through the background worker, which marshals it back
 * to the UI thread. Edits go either through a bit-list dialog or through inline parsing, and both
 * end in an asynchronous ParameterManager write whose result comes back through the Notify
 * methods. A monitored parameter lights the LED of the row whose number equals bits 16 to 19 of
 * its value, and Initialize must run before any refresh because it sets up the device, the
 * controller services and the monitor.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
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
    using Lanrovel.Services.Action;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Parameter;
    using ParameterMonitorComponent = Gui.ParameterToolbox.ParameterMonitorComponent;

    /// <summary>
    /// The control is fixed at 703 by 386 pixels by InitializeComponent, and the centering of the
    /// loading panel relies on that size.
    /// </summary>
    public class ProfilesGridControl : UserControl, IProfilesGrid
    {
        /// <summary>
        /// Column positions are assigned by CreateColumns in the order the columns are added: LED
        /// at 0, bits 3 to 0 at 1 to 4, the gap at 5, the number at 6 and the first parameter
        /// column at 7. The loops in InsertRows, CreateColumns and grid_CellPainting use these
        /// numbers literally.
        /// </summary>
        private int columnIndexLed;

        private int columnIndexBit3;

        private int columnIndexBit2;

        private int columnIndexBit1;

        private int columnIndexBit0;

        private int columnIndexEmpty;

        private int columnIndexNumber;

        /// <summary>
        /// Index of the velocity column; the other three parameter columns follow it, so a cell's
        /// parameter slot is its column index minus this value, e.g. column 9 maps to slot 2.
        /// </summary>
        private int columnIndexFirstParameter;

        /// <summary>
        /// Set by InsertRows when a batch read reports an error or the rebuild throws, and cleared
        /// by ShowWaitingHint(true); while it is set, ShowWaitingHint(false) leaves the panel
        /// visible.
        /// </summary>
        private bool ReadParameterError;

        /// <summary>
        /// Number of parameters whose batch read returned an error in the latest InitializeValues;
        /// it is shown at the start of the error hint text.
        /// </summary>
        private int ReadParameterErrorCount;

        private System.ComponentModel.IContainer components;

        private ParameterDataGridView grid;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;

        private ParameterMonitorComponent parameterMonitorComponent;

        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;

        private System.Windows.Forms.Panel panelLoading;

        private System.Windows.Forms.Label labelLoading;

        /// <summary>
        /// Its DoWork only switches the culture and invokes InsertRows on the UI thread, so the
        /// rebuild itself does not run on the worker thread; IsBusy is used to reject overlapping
        /// refreshes.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        /// <summary>
        /// Watches the parameter set in InitializeComponent through the monitor component; its
        /// result handler moves the green LED to the row of the active profile.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x5030Sub10;

        /// <summary>
        /// Enabled by ShowErrorHint(true) with a 5000 ms interval; its first tick disables it and
        /// hides the error hint.
        /// </summary>
        private System.Windows.Forms.Timer timerReadError;

        /// <summary>
        /// True from construction until the first load finishes, during a refresh and while the
        /// error hint is shown; grid_CellBeginEdit refuses every edit while it is set.
        /// </summary>
        public bool IsDataLoading { get; private set; }

        private IActionManager ActionManager { get; set; }

        private IParameterManager ParameterManager { get; set; }

        private Model.Device.IDevice Device { get; set; }

        private IApplicationController ApplicationController { get; set; }

        private IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// UI culture of the thread that created the control, copied onto the worker thread in
        /// backgroundWorker_DoWork.
        /// </summary>
        private CultureInfo CurrentCulture { get; set; }

        public ProfilesGridControl()
        {
            this.InitializeComponent();

            this.CurrentCulture = Thread.CurrentThread.CurrentUICulture;

            // Services are fetched only when the system manager is initialized, so the control can
            // be constructed without it; ApplicationController and ConnectionManager are fetched
            // later in Initialize without this check.
            if (SystemManager.IsInitialized)
            {
                this.ActionManager = SystemManager.GetService<IActionManager>();
                this.ParameterManager = SystemManager.GetService<IParameterManager>();
            }

            // Custom header painting for the bit columns is attached here rather than in
            // InitializeComponent.
            this.grid.CellPainting +=
                new DataGridViewCellPaintingEventHandler(this.grid_CellPainting);

            // Stays true until Initialize or a refresh finishes without a read error, so no cell
            // can be edited before values are loaded.
            this.IsDataLoading = true;
        }

        public void Initialize(Model.Device.IDevice device)
        {
            // Device must be set before InsertRows, since CreateColumns reads the parameter units
            // from it and GetRowParameter looks the parameters up on it.
            this.Device = device;

            // The monitor feeds the profile LED component; RefreshGridData stops it and
            // backgroundWorker_RunWorkerCompleted restarts it.
            this.parameterMonitorComponent.Initialize(this.Device);
            this.parameterMonitorComponent.Start();

            // get services and do initialization after init of grid
            this.ApplicationController = SystemManager.GetService<IApplicationController>();
            this.ConnectionManager = SystemManager.GetService<IConnectionManager>();

            this.InsertRows();
            // On a read error the error hint is shown and ShowWaitingHint(false) is skipped, so
            // IsDataLoading stays true until the error timer fires and RefreshGridDataComplete is
            // not raised for this load.
            if (this.ReadParameterError)
            {
                this.ShowErrorHint(true);
                return;
            }

            this.ShowWaitingHint(false);
        }

        /// <summary>
        /// Rebuilds columns, rows and values from scratch. It runs on the UI thread from Initialize
        /// and, invoked by the worker, from RefreshGridData. The lock keeps the two runs from
        /// overlapping.
        /// </summary>
        private void InsertRows()
        {
            // fill parameters and run through grid
            lock (this.grid)
            {
                // BeginInit suspends grid updates while every column, row and cell is replaced;
                // EndInit still runs after an exception because the catch block does not rethrow.
                ISupportInitialize supportInitializeGrid = this.grid;
                supportInitializeGrid.BeginInit();
                this.grid.Columns.Clear();
                this.grid.Rows.Clear();
                try
                {
                    // Columns must exist before rows are added, because the rows take their cells
                    // from the column set.
                    this.CreateColumns(this.grid);
                    IEnumerable<DataGridViewRow> dataGridViewRows = this.CreateRows();
                    // ToArray materializes the sixteen rows so they are added in one call.
                    this.grid.Rows.AddRange(dataGridViewRows.ToArray());

                    for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
                    {
                        // 7 is the first parameter column, equal to columnIndexFirstParameter
                        // after CreateColumns; each of the four parameter cells in every row gets
                        // its own ParameterValueCell.
                        for (int columnIndex = 7; columnIndex < this.grid.ColumnCount; columnIndex++)
                        {
                            this.grid[columnIndex, rowIndex] = new ParameterValueCell();
                        }
                    }

                    // initialize control values
                    foreach (DataGridViewRow dataGridViewRow in this.grid.Rows)
                    {
                        // The Tag is the ProfilesGridRow built in CreateRows; InitializeRow writes
                        // its bits, number and default values into the cells.
                        this.InitializeRow(dataGridViewRow, dataGridViewRow.Tag as ProfilesGridRow);
                    }

                    // If an exception is thrown before this line, ReadParameterError is set in
                    // the catch block.
                    this.ReadParameterError = !this.InitializeValues(this.grid);
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine("Exception init grid: {0}", ex);
                    // Any exception during the rebuild is reported as a read error, so the caller
                    // shows the error hint.
                    this.ReadParameterError = true;
                }

                supportInitializeGrid.EndInit();
            }
        }

        /// <summary>
        /// Decides whether a cell may be edited. Edits are refused for non-parameter columns, while
        /// an action runs at a non-interactive level, while the Read switch is set, during loading,
        /// and for read-only or string parameters. For bit-field parameters the dialog is shown
        /// from here and inline editing is cancelled; other parameters fall through to inline
        /// editing, which grid_CellParsing completes.
        /// </summary>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // only edit certain columns
            if (e.ColumnIndex < this.columnIndexFirstParameter)
            {
                e.Cancel = true;
                return;
            }

            // don't edit if parameter manager is busy
            if ((this.ActionManager != null
                    && this.ActionManager.ExecutionLevel
                     != ActionManagerExecutionLevel.Interactive) || this.ApplicationController.IsSwitchSet(ApplicationSwitches.Read) || this.IsDataLoading)
            {
                e.Cancel = true;
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // check if ReadOnly or String
            IParameter parameter = this.GetParameter(cell);
            if (parameter != null)
            {
                if (!parameter.Attributes.HasWriteAccess() || (parameter.ValueDataType == typeof(string)))
                {
                    // Read-only and string parameters get the read-only color and are never
                    // edited.
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    e.Cancel = true;
                    return;
                }
            }

            // set device value for background color
            if (this.ConnectionManager.GetConnectionState(this.Device) == ConnectionState.Online)
            {
                // While the device is online the cell shows the device-value color during editing;
                // grid_CellEndEdit sets it back to the offline color.
                cell.Style.BackColor = Colors.DeviceValue;
            }

            // show editor and cancel editing
            if (this.ShowParameterEditor(cell))
            {
                // ShowParameterEditor returns true whenever a dialog was shown, whether or not it
                // was confirmed, so inline editing is cancelled and the color is reset.
                cell.Style.BackColor = Colors.OfflineValue;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A single click on a parameter cell selects it and starts editing at once, which raises
        /// grid_CellBeginEdit; header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // only edit certain columns
            if (e.ColumnIndex < this.columnIndexFirstParameter)
            {
                return;
            }

            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null)
            {
                return;
            }

            this.grid.CurrentCell = cell;
            this.grid.BeginEdit(true);
        }

        /// <summary>
        /// Maps a cell to a parameter of its row by column offset, e.g. column 8 of any row gives
        /// slot 1 (acceleration). Returns null for cells left of the parameter columns and for rows
        /// without a ProfilesGridRow tag.
        /// </summary>
        private IParameter GetParameter(DataGridViewCell cell)
        {
            IParameter parameterVal = null;
            if (cell != null && cell.ColumnIndex >= this.columnIndexFirstParameter && cell.OwningRow != null)
            {
                ProfilesGridRow gridRow = cell.OwningRow.Tag as ProfilesGridRow;
                if (gridRow != null)
                {
                    parameterVal = gridRow.Parameters[cell.ColumnIndex - this.columnIndexFirstParameter];
                }
            }

            return parameterVal;
        }

        /// <summary>
        /// Same lookup as GetParameter; its result is used where the parameter is read or handed to
        /// the editor as the value parameter.
        /// </summary>
        private IParameter GetParameterValue(DataGridViewCell cell)
        {
            IParameter parameterVal = null;
            if (cell != null && cell.ColumnIndex >= this.columnIndexFirstParameter && cell.OwningRow != null)
            {
                ProfilesGridRow gridRow = cell.OwningRow.Tag as ProfilesGridRow;
                if (gridRow != null)
                {
                    parameterVal = gridRow.Parameters[cell.ColumnIndex - this.columnIndexFirstParameter];
                }
            }

            return parameterVal;
        }

        /// <summary>
        /// Opens a modal editor for the cell's parameter and returns whether one was shown.
        /// GetParameterEditor supplies an editor only for bit-field options, so other parameters
        /// return false and are edited inline. On OK, a non-null edited value is written
        /// asynchronously, and its result goes to a WriteParameterResultNotification built from
        /// this control and the cell.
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

            IParameterEditor editor = GetParameterEditor(parameter);
            if (editor == null)
            {
                return false;
            }

            // The editor starts from whatever ParameterManager.Read returns at this moment, not
            // from the cell's displayed value.
            editor.Initialize(parameter, parameterValue, this.ParameterManager.Read(parameterValue).ParameterValue);
            IParameterResultNotification parameterWrite = new WriteParameterResultNotification(this, cell);
            editor.ParameterResultNotification = parameterWrite;

            // Cancel still returns true, because a dialog was shown and inline editing must not
            // start.
            if (editor.ShowDialog(this) != DialogResult.OK)
            {
                return true;
            }

            // A null edited value or a read-only cell means nothing is written, yet true is still
            // returned.
            var pv = editor.EditedParameterValue;
            if (pv == null || cell.ReadOnly)
            {
                return true;
            }

            // The write completes later; the cell is not changed here but through the notification
            // object.
            this.ParameterManager.StartWrite(parameterWrite, pv);

            return true;
        }

        /// <summary>
        /// After editing, the cell gets the offline color back and its value is read again from
        /// ParameterManager; if that read fails, the cell keeps its current value.
        /// </summary>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Colors.OfflineValue;
            this.RefreshSingleValue(e.ColumnIndex, e.RowIndex);
            this.grid.Refresh();
        }

        /// <summary>
        /// Turns inline edit input into a write, and only when the editing control is a
        /// CellEditControl; otherwise the grid's default parsing stays in place. A valid, confirmed
        /// IParameterValue is written asynchronously and stored both in the cell and in
        /// ParameterValues. Any other input is replaced by the value read back from
        /// ParameterManager. ParsingApplied is set in both branches so the grid never converts the
        /// text itself.
        /// </summary>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            IParameter parameter = this.GetParameterValue(cell);
            if (parameter == null)
            {
                return;
            }

            CellEditControl editControl = this.grid.EditingControl as CellEditControl;
            if (editControl == null)
            {
                return;
            }

            // check if new value is valid
            IParameterValue pValue = e.Value as IParameterValue;
            if (pValue != null && pValue.IsValid && editControl.IsValueConfirmed)
            {
                e.ParsingApplied = true;

                // set ParameterValue
                this.ParameterManager.StartWrite(new WriteParameterResultNotification(this, cell), pValue);

                e.Value = pValue;
                if (this.grid.Rows[e.RowIndex].Tag is ProfilesGridRow gridRow)
                {
                    // The slot is the column minus the first parameter column, e.g. editing column
                    // 10 stores the jerk value in slot 3.
                    gridRow.ParameterValues[e.ColumnIndex - this.columnIndexFirstParameter] = pValue;
                }
            }
            else
            {
                // not valid -> take old value
                e.ParsingApplied = true;
                IParameterValue value = this.ParameterManager.Read(parameter).ParameterValue;
                e.Value = value;
            }
        }

        /// <summary>
        /// Returns a BitListForm for parameters whose option is an IBitField and null for all
        /// others; callers take null as the cue to edit inline.
        /// </summary>
        private static IParameterEditor GetParameterEditor(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            IParameterEditor paraEditor = null;

            // check for bit field
            if (parameter.Option is IBitField)
            {
                paraEditor = new BitListForm();
            }

            return paraEditor;
        }

        /// <summary>
        /// Starts an asynchronous rebuild unless the worker is missing or already running, so a
        /// second call during a refresh is dropped rather than queued. The monitor stays stopped
        /// until backgroundWorker_RunWorkerCompleted restarts it.
        /// </summary>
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

            // Sets IsDataLoading and clears ReadParameterError before the rebuild, so an earlier
            // error does not carry over.
            this.ShowWaitingHint(true);

            this.AbortReadParameterValues();
            this.parameterMonitorComponent.Stop();

            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Raised by ShowWaitingHint(false): after Initialize only when loading succeeded, and
        /// after each background refresh whether or not reads failed.
        /// </summary>
        public event EventHandler RefreshGridDataComplete;

        /// <summary>
        /// Shows or hides the centered white loading panel. Hiding clears IsDataLoading and raises
        /// RefreshGridDataComplete, but leaves the panel up while ReadParameterError is set so the
        /// error hint can reuse it.
        /// </summary>
        private void ShowWaitingHint(bool show)
        {
            if (show)
            {
                this.IsDataLoading = true;
                this.ReadParameterError = false;
                // Centers the panel in the fixed 703 by 386 control; for example, a panel 303
                // pixels wide lands at x = (703 - 303) / 2 = 200.
                int horzCenter = (this.Width - this.panelLoading.Width) / 2;
                int vertCenter = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(horzCenter, vertCenter);
                this.panelLoading.BackColor = Color.White;
                this.labelLoading.Text = Resource.LoadParameter;
                this.panelLoading.Visible = true;
            }
            else
            {
                this.IsDataLoading = false;
                if (!this.ReadParameterError)
                {
                    this.panelLoading.Visible = false;
                }

                if (this.RefreshGridDataComplete != null)
                {
                    this.RefreshGridDataComplete(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Shows the same panel in red with the failed-read count and the error text, and enables
        /// timerReadError. Hiding clears IsDataLoading, which allows editing again.
        /// </summary>
        private void ShowErrorHint(bool show)
        {
            if (show)
            {
                this.IsDataLoading = true;
                int horzCenter = (this.Width - this.panelLoading.Width) / 2;
                int vertCenter = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(horzCenter, vertCenter);
                this.panelLoading.BackColor = Color.Red;
                // For example, three failed reads give the count 3, a space and then
                // Resource.LoadParameterError.
                this.labelLoading.Text = string.Format("{0} {1}", this.ReadParameterErrorCount, Resource.LoadParameterError);
                this.panelLoading.Visible = true;
                this.timerReadError.Enabled = true;
            }
            else
            {
                this.IsDataLoading = false;
                this.panelLoading.Visible = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread after InsertRows has finished. The monitor restarts first, then
        /// loading ends. On a read error, a new 5000 ms timer replaces timerReadError and the error
        /// hint is shown, which sets IsDataLoading back to true until the timer ticks.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.parameterMonitorComponent.Start();
            this.ShowWaitingHint(false);
            if (this.ReadParameterError)
            {
                this.timerReadError = new System.Windows.Forms.Timer();
                this.timerReadError.Interval = 5000;
                this.timerReadError.Tick += new EventHandler(this.timerReadError_Tick);
                this.timerReadError.Enabled = true;
                this.ShowErrorHint(true);
            }
        }

        /// <summary>
        /// Only the culture switch runs on the worker thread; Invoke blocks the worker until
        /// InsertRows has run on the UI thread, so the grid is built there and the worker merely
        /// waits.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = this.CurrentCulture;
            this.Invoke((MethodInvoker)this.InsertRows);
        }

        /// <summary>
        /// Requests cancellation on the background worker when one exists; RefreshGridData calls
        /// this just before starting the worker.
        /// </summary>
        public void AbortReadParameterValues()
        {
            if (this.backgroundWorker != null)
            {
                this.backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Rebuilds eleven columns: an LED image column, four narrow bit columns headed 19 down to
        /// 16 (matching the bits 16 to 19 that the LED handler extracts), an empty gap, the profile
        /// number and four ParameterValueColumns. Each parameter header is a resource label plus,
        /// on a second line, the unit of subindex 3 to 6 of index 20529 on the current device, so
        /// Device must be set first.
        /// </summary>
        private void CreateColumns(DataGridView dataGridView)
        {
            // clear columns
            dataGridView.Columns.Clear();

            // add column for led
            this.columnIndexLed = dataGridView.Columns.Add(new DataGridViewImageColumn()
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 25
            });

            // add columns for bit 3 to 0
            this.columnIndexBit3 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "19",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            this.columnIndexBit2 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "18",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            this.columnIndexBit1 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "17",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            this.columnIndexBit0 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "16",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            // add empty gap
            this.columnIndexEmpty = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            // add column for number
            this.columnIndexNumber = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resource.NumberShort,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });

            // add columns for parameter for general header
            this.columnIndexFirstParameter = dataGridView.Columns.Add(
                new ParameterValueColumn()
                    {
                        Name = Resource.TaSpeedProfileProfileVelocity + Environment.NewLine
                               + Defines.GetParameterUnit(this.Device, new IndexId(20529, 3)),
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        ReadOnly = false,
                        Width = 138
                    });

            // Columns 8, 9 and 10 follow the first parameter column in the order of
            // ProfilesGridRow parameter slots 1 to 3.
            dataGridView.Columns.Add(
                new ParameterValueColumn()
                    {
                        Name = Resource.TaSpeedProfileProfileAcceleration + Environment.NewLine
                               + Defines.GetParameterUnit(this.Device, new IndexId(20529, 4)),
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        ReadOnly = false,
                        Width = 138
                    });

            dataGridView.Columns.Add(
                new ParameterValueColumn()
                    {
                        Name = Resource.TaSpeedProfileProfileDeceleration + Environment.NewLine
                               + Defines.GetParameterUnit(this.Device, new IndexId(20529, 5)),
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        ReadOnly = false,
                        Width = 138
                    });

            dataGridView.Columns.Add(
                new ParameterValueColumn()
                    {
                        Name = Resource.TaSpeedProfileProfileJerk + Environment.NewLine
                               + Defines.GetParameterUnit(this.Device, new IndexId(20529, 6)),
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                        ReadOnly = false,
                        Width = 138
                    });

            // align header
            for (int columnIndex = 1; columnIndex < 7; columnIndex++)
            {
                // Columns 1 to 6 (bits, gap and number) are centered; the LED column 0 and the
                // parameter columns keep their default alignment.
                dataGridView.Columns[columnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            // reset cell padding of header because of special text layout
            for (int columnIndex = 1; columnIndex < 6; columnIndex++)
            {
                // Padding is removed for columns 1 to 5 only; grid_CellPainting draws the header
                // text of columns 1 to 4 itself.
                dataGridView.Columns[columnIndex].HeaderCell.Style.Padding = new Padding(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Maps a column slot and a profile row to a subindex of index 20529 and looks the
        /// parameter up on the current device. Row 0 uses subindices 3 to 6; every other row r
        /// starts at 12 + 11 × r, e.g. row 1 gives 23 to 26 and row 15 gives 177 to 180.
        /// </summary>
        private IParameter GetRowParameter(int columnIndex, int rowIndex)
        {
            int paraChannel3 = 0;

            if (rowIndex == 0)
            {
                paraChannel3 = 3;
            }
            else
            {
                // Each later profile starts 11 subindices after the previous one, so row 2, column
                // 3 is 12 + 22 + 3 = 37.
                paraChannel3 = 12 + (11 * rowIndex);
            }

            paraChannel3 += columnIndex;

            ParameterId id = new IndexId(20529, paraChannel3);
            return this.ParameterManager.GetParameter(this.Device, id);
        }

        /// <summary>
        /// Builds the sixteen unbound rows for profiles 0 to 15, each tagged with a ProfilesGridRow
        /// that holds its number, its four bits and its four parameters; InitializeRow fills the
        /// cells later.
        /// </summary>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            var list = new List<DataGridViewRow>();

            // create rows for the grid
            for (int i = 0; i < 16; i++)
            {
                // create grid row object
                ProfilesGridRow row = new ProfilesGridRow(4)
                {
                    Number = i
                };

                // Bits of the profile number: i = 5 gives Bit0 = 1, Bit1 = 0, Bit2 = 1, Bit3 = 0,
                // since BitConverter emits the low byte first on little-endian hosts.
                BitArray bits = new BitArray(BitConverter.GetBytes((uint)i));
                row.Bit0 = bits.Get(0);
                row.Bit1 = bits.Get(1);
                row.Bit2 = bits.Get(2);
                row.Bit3 = bits.Get(3);

                // create parameters
                for (int j = 0; j < 4; j++)
                {
                    // create parameter
                    IParameter parameter = this.GetRowParameter(j, i);
                    row.Parameters[j] = parameter;
                }

                // CreateColumns has already run at this point, so the row object gets the real
                // index of its first parameter column.
                row.FirstParameterColumnIndex = this.columnIndexFirstParameter;

                // create row for grid
                DataGridViewRow dataGridViewRow = new DataGridViewRow() { Tag = row };
                list.Add(dataGridViewRow);
            }

            return list;
        }

        /// <summary>
        /// Writes the LED-off image, the bit digits and the number into a row, and clears its
        /// ReadOnly flag so InitializeValues includes the row. Each parameter's default device
        /// value goes into its cell when ParameterManager reports it valid. Every parameter slot
        /// must be non-null, because DefaultValue is read without a check; an exception here ends
        /// up in the catch block of InsertRows.
        /// </summary>
        public void InitializeRow(DataGridViewRow row, ProfilesGridRow gridRow)
        {
            row.Cells[this.columnIndexLed].Value = Resource.LED_off_grey_16x16;

            row.Cells[this.columnIndexBit3].Value = gridRow.Bit3 ? "1" : "0";
            row.Cells[this.columnIndexBit2].Value = gridRow.Bit2 ? "1" : "0";
            row.Cells[this.columnIndexBit1].Value = gridRow.Bit1 ? "1" : "0";
            row.Cells[this.columnIndexBit0].Value = gridRow.Bit0 ? "1" : "0";

            row.Cells[this.columnIndexNumber].Value = gridRow.Number.ToString();
            row.ReadOnly = false;

            // fill grid row with values
            for (int i = 0; i < gridRow.Parameters.Length; i++)
            {
                // set default device value
                var parameterValue = this.ParameterManager.CreateParameterValue(gridRow.Parameters[i], null, gridRow.Parameters[i].DefaultValue.DeviceValue);
                if (parameterValue.IsValid)
                {
                    row.Cells[this.columnIndexFirstParameter + i].Value = parameterValue;
                }
            }
        }

        /// <summary>
        /// Result of an asynchronous write for the given cell; a result whose DataSource is not the
        /// cache counts as an online value.
        /// </summary>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Cache);
        }

        private void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }
            this.UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// Virtual hook for derived grids; this version ignores isOnlineValue and only sets the
        /// cell value.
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
        /// On an error the cell gets the ReadError color and shows the error object instead of a
        /// value.
        /// </summary>
        public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
                return;
            }

            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Cache);
        }

        /// <summary>
        /// Values from the offline source are always passed on with isOnlineValue false.
        /// </summary>
        public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
        {
            this.ShowValue(cell, parameterValue, false);
        }

        /// <summary>
        /// Reads all parameters of editable rows in one batch and shows the results. Writable,
        /// non-string parameters show the read value, or their default value when the read reported
        /// an error; that error also counts towards ReadParameterErrorCount and makes the method
        /// return false. Read-only and string parameters are blanked. Parameters without a matching
        /// result keep the default written by InitializeRow.
        /// </summary>
        public bool InitializeValues(DataGridView dataGridView)
        {
            bool result = true;

            // get parameters
            var parameters = new List<IParameter>();
            for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
            {
                if (!dataGridView.Rows[rowIndex].ReadOnly)
                {
                    ProfilesGridRow gridRow = dataGridView.Rows[rowIndex].Tag as ProfilesGridRow;
                    if (gridRow != null)
                    {
                        foreach (Model.Parameter.IParameter parameter in gridRow.Parameters)
                        {
                            if (parameter != null)
                            {
                                parameters.Add(parameter);
                            }
                        }
                    }
                }
            }

            // read parameters
            var paramResList = this.ParameterManager.Read(parameters);

            this.ReadParameterErrorCount = 0;

            // set cell values
            for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
            {
                if (!dataGridView.Rows[rowIndex].ReadOnly)
                {
                    ProfilesGridRow gridRow = dataGridView.Rows[rowIndex].Tag as ProfilesGridRow;
                    if (gridRow != null)
                    {
                        for (int paraIndex = 0; paraIndex < gridRow.Parameters.Length; paraIndex++)
                        {
                            if (gridRow.Parameters[paraIndex] != null)
                            {
                                var parameter = gridRow.Parameters[paraIndex];
                                if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess())
                                {
                                    // Results are matched by IdString, so the order of
                                    // paramResList need not follow the request order; the first
                                    // match wins.
                                    IParameterResult paraRes = paramResList.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                                    if (paraRes != null)
                                    {
                                        if (!paraRes.HasError)
                                        {
                                            gridRow.ParameterValues[paraIndex] = paraRes.ParameterValue;
                                            dataGridView.Rows[rowIndex].Cells[this.columnIndexFirstParameter + paraIndex].Value = paraRes.ParameterValue;
                                        }
                                        else
                                        {
                                            result = false;
                                            this.ReadParameterErrorCount++;
                                            gridRow.ParameterValues[paraIndex] = paraRes.Parameter.DefaultValue;
                                            dataGridView.Rows[rowIndex].Cells[this.columnIndexFirstParameter + paraIndex].Value = paraRes.Parameter.DefaultValue;
                                        }

                                        // The cell color follows the Read switch: the read-only
                                        // color while the switch is set, the offline color
                                        // otherwise.
                                        if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.Read))
                                        {
                                            dataGridView.Rows[rowIndex].Cells[this.columnIndexFirstParameter + paraIndex].Style.BackColor = Colors.OfflineReadOnlyValue;
                                        }
                                        else
                                        {
                                            dataGridView.Rows[rowIndex].Cells[this.columnIndexFirstParameter + paraIndex].Style.BackColor = Colors.OfflineValue;
                                        }
                                    }
                                }
                                else
                                {
                                    dataGridView.Rows[rowIndex].Cells[this.columnIndexFirstParameter + paraIndex].Value = string.Empty;
                                    dataGridView.Rows[rowIndex].Cells[this.columnIndexFirstParameter + paraIndex].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reloads one parameter cell from ParameterManager after editing; columns left of the
        /// parameter columns are ignored, and a read error leaves the cell unchanged.
        /// </summary>
        private void RefreshSingleValue(int columnIndex, int rowIndex)
        {
            ProfilesGridRow gridRow = this.grid.Rows[rowIndex].Tag as ProfilesGridRow;
            if (gridRow == null)
            {
                return;
            }

            if (columnIndex - this.columnIndexFirstParameter < 0 || gridRow.Parameters.Length < columnIndex - this.columnIndexFirstParameter)
            {
                return;
            }

            IParameter parameter = gridRow.Parameters[columnIndex - this.columnIndexFirstParameter];
            IParameterResult paraRes = this.ParameterManager.Read(parameter);
            if (paraRes != null && !paraRes.HasError)
            {
                this.grid.Rows[rowIndex].Cells[columnIndex].Value = paraRes.ParameterValue;
            }
        }

        /// <summary>
        /// Lights the LED of the active profile. The monitored value is converted to an integer and
        /// bits 16 to 19 become the row number; e.g. 0x00050000 (327680) gives 5, so row 5 turns
        /// green and all other rows grey. Null values and error results leave the LEDs as they are.
        /// </summary>
        private void parameterValueComponentparameterValueComponent0x5030Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            int val = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            val = (val >> 16) & 0x0F;

            for (int row = 0; row < this.grid.RowCount; row++)
            {
                if (row == val)
                {
                    this.grid.Rows[row].Cells[this.columnIndexLed].Value = Resource.LED_on_green_16x16;
                }
                else
                {
                    this.grid.Rows[row].Cells[this.columnIndexLed].Value = Resource.LED_off_grey_16x16;
                }
            }
        }

        /// <summary>
        /// Paints the headers of bit columns 1 to 4: the background is drawn with its border, the
        /// header text 1 pixel right of and 12 pixels below the column's top-left corner, and
        /// Handled suppresses the default header drawing. All other cells paint normally.
        /// </summary>
        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && e.ColumnIndex > 0 && e.ColumnIndex < 5)
            {
                // paint border of cell for column group
                e.PaintBackground(e.ClipBounds, true);

                // paint text, that is spread onto multiple columns
                Rectangle rect = this.grid.GetColumnDisplayRectangle(e.ColumnIndex, true);

                e.Graphics.DrawString(e.Value.ToString(), this.Font, Brushes.Black, new PointF(rect.X + 1, rect.Y + 12));
                e.Handled = true;
            }
        }

        /// <summary>
        /// One-shot timer: it disables itself, then hides the error panel and clears IsDataLoading,
        /// which allows editing again.
        /// </summary>
        private void timerReadError_Tick(object sender, EventArgs e)
        {
            this.timerReadError.Enabled = false;
            this.ShowErrorHint(false);
        }

        /// <summary>
        /// When disposing managed resources and components exists, the components are disposed
        /// first and the monitor is stopped afterwards.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesGridControl));
            this.grid = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.ParameterDataGridView();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.panelLoading = new System.Windows.Forms.Panel();
            this.labelLoading = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.parameterValueComponent0x5030Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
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
            this.timerReadError = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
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
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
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
            // parameterValueComponent0x5030Sub10
            // 
            this.parameterValueComponent0x5030Sub10.ParameterId = "I5030:10";
            this.parameterValueComponent0x5030Sub10.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x5030Sub10.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(parameterValueComponentparameterValueComponent0x5030Sub10_ParameterResultNotified);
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
            // timerReadError
            // 
            this.timerReadError.Interval = 5000;
            this.timerReadError.Tick += new System.EventHandler(this.timerReadError_Tick);
            // 
            // ProfilesGridControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.grid);
            this.MaximumSize = new System.Drawing.Size(703, 386);
            this.MinimumSize = new System.Drawing.Size(703, 386);
            this.Name = "ProfilesGridControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panelLoading.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
