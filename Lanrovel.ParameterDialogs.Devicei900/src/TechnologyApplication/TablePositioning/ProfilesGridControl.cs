/*
 * Shows 15 positioning profiles as grid rows, each with a status LED, the row number in binary and
 * in decimal, and eleven editable values taken from subindexes of object 0x5031. Initialize binds
 * the device, starts the parameter monitor and builds the grid through InsertRows: columns first,
 * then tagged rows, default values, and one batch read of all values, after which the waiting or
 * red error hint is settled. Edits pass through CellBeginEdit, which refuses them or opens a
 * bit-field dialog, then CellParsing, which starts a write whose result comes back through
 * NotifyWriteResult, then CellEndEdit, which re-reads the stored value. RefreshGridData repeats
 * the rebuild through a background worker that runs InsertRows on the UI thread, while
 * IsDataLoading blocks edits until the hint clears. A monitored value of 0x5030:10 selects which
 * row's LED is green.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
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
using Defines = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.TablePositioning
{
    public class ProfilesGridControl : UserControl, Speed.IProfilesGrid
    {
        /// <summary>
        /// These column indexes are filled from the return values of Columns.Add in CreateColumns.
        /// Because the grid is cleared first and the add order is fixed, the LED column is 0,
        /// Bit3..Bit0 are 1..4, the spacer is 5 and the number column is 6.
        /// </summary>
        private int columnIndexLed;
        private int columnIndexBit3;
        private int columnIndexBit2;
        private int columnIndexBit1;
        private int columnIndexBit0;
        private int columnIndexEmpty;
        private int columnIndexNumber;
        /// <summary>
        /// This is the offset between a grid column index and an index into
        /// ProfilesGridRow.Parameters and ParameterValues. With the fixed build it is 7, so grid
        /// column 9 maps to entry 2.
        /// </summary>
        private int columnIndexFirstParameter;

        /// <summary>
        /// InsertRows sets this from the result of InitializeValues, and the waiting hint clears it
        /// when a refresh starts. Initialize, ShowWaitingHint(false) and RunWorkerCompleted read it
        /// to decide whether the panel stays up as the red error hint.
        /// </summary>
        private bool ReadParameterError;
        /// <summary>
        /// InitializeValues resets this to 0 at each batch read and adds one for each failed
        /// result. ShowErrorHint prints it in front of the error text.
        /// </summary>
        private int ReadParameterErrorCount;

        /// <summary>
        /// This container owns the monitor, the value component and the timer created in
        /// InitializeComponent, and Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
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
        /// The 0x5030:10 value component is attached to this monitor in InitializeComponent, so LED
        /// updates only arrive while the monitor is started. RefreshGridData stops it and
        /// RunWorkerCompleted starts it again.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        /// <summary>
        /// The waiting hint and the error hint share this one panel and label; they differ only in
        /// back colour and text.
        /// </summary>
        private System.Windows.Forms.Panel panelLoading;
        private System.Windows.Forms.Label labelLoading;
        /// <summary>
        /// The designer enables WorkerSupportsCancellation on this worker and hooks both DoWork and
        /// RunWorkerCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        /// <summary>
        /// This component is bound to parameter id "I5030:10" through parameterMonitorComponent,
        /// and its result notifications drive the row LEDs and pictureBoxVal0.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x5030Sub10;
        /// <summary>
        /// This indicator turns red when the decoded active profile is 0 and grey for any profile
        /// 1..15.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxVal0;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// ColumnWidthChange places pictures A..H above parameter columns at offsets 1..8 and
        /// pictures 1 and 2 above offsets 9 and 10. The first parameter column (offset 0) gets no
        /// picture.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxRefA;
        private System.Windows.Forms.PictureBox pictureBoxRefB;
        private System.Windows.Forms.PictureBox pictureBoxRefC;
        private System.Windows.Forms.PictureBox pictureBoxRefD;
        private System.Windows.Forms.PictureBox pictureBoxRefE;
        private System.Windows.Forms.PictureBox pictureBoxRefF;
        private System.Windows.Forms.PictureBox pictureBoxRefG;
        private System.Windows.Forms.PictureBox pictureBoxRefH;
        private System.Windows.Forms.PictureBox pictureBoxRef1;
        private System.Windows.Forms.PictureBox pictureBoxRef2;
        /// <summary>
        /// The timer has a 5000 ms interval, and each tick disables it and hides the error hint.
        /// InitializeComponent also sets it enabled, so the first tick arrives about five seconds
        /// after construction and hides the panel and clears IsDataLoading then as well.
        /// </summary>
        private System.Windows.Forms.Timer timerReadError;

        /// <summary>
        /// This is true from construction until a hint is cleared. grid_CellBeginEdit refuses every
        /// edit while it is set, and ShowErrorHint sets it again until the timer tick.
        /// </summary>
        public bool IsDataLoading { get; private set; }

        /// <summary>
        /// Both managers are fetched only in the constructor, and only when SystemManager is
        /// already initialized there. grid_CellBeginEdit null-checks ActionManager, while
        /// ParameterManager is used directly by the build, read and write paths.
        /// </summary>
        private IActionManager ActionManager { get; set; }

        private IParameterManager ParameterManager { get; set; }

        private IDevice Device { get; set; }

        /// <summary>
        /// ApplicationController and ConnectionManager are fetched in Initialize, so the edit
        /// handlers and InitializeValues depend on Initialize having run before them.
        /// </summary>
        private IApplicationController ApplicationController { get; set; }

        private IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// This holds the UI culture of the thread that constructed the control. DoWork copies it
        /// onto the worker thread.
        /// </summary>
        private System.Globalization.CultureInfo CurrentCulture { get; set; }

        /// <summary>
        /// InitializeComponent must run first so that grid exists before CellPainting is hooked.
        /// IsDataLoading starts true, so no edit is accepted until Initialize or a refresh clears
        /// the hint.
        /// </summary>
        public ProfilesGridControl()
        {
            InitializeComponent();

            // The culture is captured here because backgroundWorker_DoWork runs on a pool thread
            // that would otherwise keep its own culture.
            CurrentCulture = Thread.CurrentThread.CurrentUICulture;
            if (SystemManager.IsInitialized)
            {
                ActionManager = SystemManager.GetService<IActionManager>();
                ParameterManager = SystemManager.GetService<IParameterManager>();
            }
            // CellPainting is subscribed here, while the other grid events are wired in
            // InitializeComponent.
            grid.CellPainting += new DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            IsDataLoading = true;
        }

        /// <summary>
        /// Device must be set before InsertRows, because CreateColumns builds header texts from it
        /// and GetRowParameter looks up each row's parameters on it.
        /// </summary>
        public void Initialize(IDevice device)
        {
			Device = device;
			parameterMonitorComponent.Initialize(Device);
			parameterMonitorComponent.Start();

            // These services are fetched here rather than in the constructor. CellBeginEdit,
            // InitializeValues and GetConnectionState calls therefore rely on Initialize having
            // run.
            ApplicationController = SystemManager.GetService<IApplicationController>();

            ConnectionManager= SystemManager.GetService<IConnectionManager>();

            // Any column width change re-runs ColumnWidthChange, which keeps the reference
            // pictures over their columns and resizes the grid and the control.
            grid.ColumnWidthChanged += GridOnColumnWidthChanged;
            InsertRows();
			// The grid is built synchronously here, so the error or waiting state is settled right
			// away instead of in the worker completion.
			if (this.ReadParameterError)
			{
				// The error hint keeps IsDataLoading true and starts the timer, so editing is
				// re-enabled only about five seconds later.
				ShowErrorHint(true);
			}
			else
			{
				// This clears IsDataLoading and raises RefreshGridDataComplete even though no
				// worker ran, so subscribers also see the initial load finish.
				ShowWaitingHint(false);
			}
		}

        /// <summary>
        /// The event arguments are ignored; the whole layout is recomputed from every column's
        /// width.
        /// </summary>
        private void GridOnColumnWidthChanged(object sender, DataGridViewColumnEventArgs dataGridViewColumnEventArgs)
        {
            ColumnWidthChange();
        }

        /// <summary>
        /// The build order matters: columns, then tagged rows, then value cells, then per-row
        /// defaults, then the device read. CreateRows copies columnIndexFirstParameter, and
        /// InitializeRow needs the cell objects already replaced.
        /// </summary>
        private void InsertRows()
        {
            // InsertRows runs from Initialize and, marshalled onto the UI thread, from the
            // background worker, so the lock serialises grid rebuilds between them.
            lock (grid)
            {
                ((ISupportInitialize)grid).BeginInit();
                // Clearing both columns and rows first makes a refresh rebuild the grid from
                // scratch instead of appending a second set.
                grid.Columns.Clear();
                // Rows are cleared as well, although Columns.Clear would leave no cells behind, so
                // that a rebuild starts from an empty grid.
                grid.Rows.Clear();
                try
                {
                    // CreateColumns also sets all the columnIndex fields that the following steps
                    // use.
                    CreateColumns(grid);
                    // CreateRows must follow CreateColumns, because each ProfilesGridRow stores
                    // columnIndexFirstParameter.
                    var newRows = CreateRows();
                    // The rows carry only their Tag, and the grid supplies their cells from the
                    // column definitions.
                    grid.Rows.AddRange(newRows.ToArray());

                    for (int rowIndex = 0; rowIndex < grid.RowCount; rowIndex++)
                    {
                        // The literal 7 is the index of the first parameter column, equal to
                        // columnIndexFirstParameter after CreateColumns; replacing cells here lets
                        // the value cells hold IParameterValue objects.
                        for (int columnIndex = 7; columnIndex < grid.ColumnCount; columnIndex++)
                        {
                            // With 15 rows and 11 parameter columns, 165 cells are replaced here.
                            grid[columnIndex, rowIndex] = new Speed.ParameterValueCell();
                        }
                    }

                    foreach (var row in grid.Rows.Cast<DataGridViewRow>())
                    {
                        // Every row was tagged in CreateRows, so the cast succeeds for each row
                        // built here.
                        InitializeRow(row, row.Tag as Speed.ProfilesGridRow);
                    }

                    // A false result keeps the error state so Initialize or RunWorkerCompleted can
                    // show the red hint with the error count.
                    ReadParameterError = !InitializeValues(grid);
                }
                catch (Exception ex)
                {
                    // The exception is only written to the console and the build goes on to
                    // EndInit. If it occurs before InitializeValues returns, ReadParameterError
                    // keeps its previous value.
                    System.Console.WriteLine("Exception init grid: {0}", ex);
                }

                ((ISupportInitialize)grid).EndInit();
            }
        }

        /// <summary>
        /// The checks run in a fixed order: non-parameter column, then global state, then the
        /// parameter's own access, then the connection colour, and last the dialog editor. Each
        /// cancelling branch stops the in-cell edit.
        /// </summary>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only parameter columns are editable; the LED, bit, spacer and number columns refuse
            // edits.
            if (e.ColumnIndex < columnIndexFirstParameter)
            {
                e.Cancel = true;
                return;
            }

            // Editing is blocked outside productive execution, in read-only mode and while values
            // are loading.
            if ((ActionManager != null && ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Productive)
               || ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly) || IsDataLoading)
            {
                e.Cancel = true;
                return;
            }

            // The cell is looked up from the event's indexes so that its Style can be recoloured
            // below.
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            var parameter = GetParameter(cell);
            // A null parameter, for example in an untagged row, skips the access check and
            // continues to the connection and editor steps.
            if (parameter != null)
            {
                // Values without write access and string values are shown read-only; string
                // parameters are blanked in InitializeValues.
                if (!parameter.Attributes.HasWriteAccess() || parameter.ValueDataType == typeof(string))
                {
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    e.Cancel = true;
                    return;
                }
            }

            // The device-value colour marks the cell only while the device is connected. An
            // offline edit keeps its current colour until CellEndEdit sets the offline colour.
            if (ConnectionManager.GetConnectionState(Device) == ConnectionState.Connected)
            {
                cell.Style.BackColor = Colors.DeviceValue;
            }

            // When a dialog editor exists for the parameter, the in-cell edit is cancelled and the
            // dialog writes the value instead.
            if (ShowParameterEditor(cell))
            {
                // This branch is reached whether the dialog was confirmed or cancelled, because
                // ShowParameterEditor returns true whenever an editor exists.
                cell.Style.BackColor = Colors.OfflineValue;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A click on a value cell goes straight into edit mode, so one click is enough to start
        /// editing. BeginEdit still raises CellBeginEdit, which may refuse the edit.
        /// </summary>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, so header clicks never start an edit.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < columnIndexFirstParameter) return;
            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null) return;
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
        }

        /// <summary>
        /// This returns null for non-parameter columns, cells without a row, or rows whose Tag is
        /// not a ProfilesGridRow. Otherwise it indexes the row's Parameters by the offset from the
        /// first parameter column.
        /// </summary>
        private IParameter GetParameter(DataGridViewCell cell)
        {
            IParameter parameter = null;
            if (cell != null && cell.ColumnIndex >= columnIndexFirstParameter && cell.OwningRow != null)
            {
                Speed.ProfilesGridRow profilesGridRow = cell.OwningRow.Tag as Speed.ProfilesGridRow;
                if (profilesGridRow != null)
                {
                    parameter = profilesGridRow.Parameters[cell.ColumnIndex - columnIndexFirstParameter];
                }
            }

            return parameter;
        }

        /// <summary>
        /// The lookup is the same as in GetParameter; it returns the row's IParameter, which
        /// callers pass to ParameterManager.Read.
        /// </summary>
        private IParameter GetParameterValue(DataGridViewCell cell)
        {
            IParameter parameter = null;
            if (cell != null && cell.ColumnIndex >= columnIndexFirstParameter && cell.OwningRow != null)
            {
                Speed.ProfilesGridRow profilesGridRow = cell.OwningRow.Tag as Speed.ProfilesGridRow;
                if (profilesGridRow != null)
                {
                    parameter = profilesGridRow.Parameters[cell.ColumnIndex - columnIndexFirstParameter];
                }
            }

            return parameter;
        }

        /// <summary>
        /// This returns false without showing anything when the cell has no parameter or the
        /// parameter gets no editor. Once the dialog has been shown it returns true, whatever its
        /// result.
        /// </summary>
        private bool ShowParameterEditor(DataGridViewCell cell)
        {
            var parameter = GetParameter(cell);
            if (parameter == null)
            {
                return false;
            }

            var parameterValue = GetParameterValue(cell);
            if (parameterValue == null)
            {
                return false;
            }

            var editor = GetParameterEditor(parameter);
            if (editor == null)
            {
                return false;
            }
            
            // The editor starts from a fresh read of the parameter, not from the cell content.
            editor.Initialize(parameter, parameterValue, ParameterManager.Read(parameterValue).ParameterValue);
            // The same notification object goes to the editor and to StartWrite, and it is built
            // with this control and the cell, which are the targets of the Notify methods on this
            // control.
            IParameterResultNotification notification = new Speed.WriteParameterResultNotification(this, cell);
            editor.ParameterResultNotification = notification;
            // The dialog is modal and owned by this control, so the grid stays blocked until it
            // closes.
            if (DialogResult.OK == editor.ShowDialog(this))
            {
                IParameterValue newParameterValue = editor.EditedParameterValue;
                // A value confirmed in the dialog is not written when the cell itself is
                // read-only.
                if (newParameterValue != null && !cell.ReadOnly)
                {
                    // Only a confirmed, non-null edited value is written; a cancelled dialog
                    // leaves the device untouched.
                    ParameterManager.StartWrite(notification, newParameterValue);
                }
            }

            return true;
        }

        /// <summary>
        /// The colour is set back to the offline colour for every edit, whether it was accepted,
        /// aborted or refused. The device-value colour from CellBeginEdit lasts only for the
        /// duration of the edit.
        /// </summary>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Colors.OfflineValue;
            // After any edit the cell is re-read from the parameter manager so it shows the stored
            // value, not the typed text.
            RefreshSingleValue(e.ColumnIndex, e.RowIndex);
            // The full repaint makes the re-read value and the restored colour visible at once.
            grid.Refresh();
        }

        /// <summary>
        /// Both branches set ParsingApplied, so the grid never runs its own parsing of the edited
        /// text. The cell value is either the new IParameterValue or the value re-read from the
        /// parameter manager.
        /// </summary>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var parameterValue = GetParameterValue(cell);
            if (parameterValue == null)
            {
                return;
            }

            // Only CellEditControl editors are handled here. With any other editing control the
            // event falls through to the grid's default parsing.
            CellEditControl control = grid.EditingControl as CellEditControl;
            if (control == null)
            {
                return;
            }

            // The as-cast yields null when the edit control delivered anything but an
            // IParameterValue, and that takes the abort branch.
            IParameterValue newValue = e.Value as IParameterValue;
            // A write only starts when the edit control reports the value as confirmed and valid;
            // any other case restores the current value from the parameter manager.
            if (newValue != null && newValue.IsValid && control.IsValueConfirmed) // f)Input finished 
            {
                e.ParsingApplied = true;
                ParameterManager.StartWrite(new Speed.WriteParameterResultNotification(this, cell), newValue); 
                // The cell shows the written value right away; the notification passed to
                // StartWrite carries the later write result for this cell.
                e.Value = newValue;

                var gridRow = grid.Rows[e.RowIndex].Tag as Speed.ProfilesGridRow;
                if (gridRow != null)
                {
                    // The row's cached values are kept in step with what was written so the row
                    // data matches the cell.
                    gridRow.ParameterValues[e.ColumnIndex - this.columnIndexFirstParameter] = newValue;
                }
            }
            else // e)Abort input 
            {
                e.ParsingApplied = true;
                // The read uses the parameter from the row, not the cell content, so the cell
                // returns to the manager's value.
                var parameterResult = ParameterManager.Read(parameterValue);
                IParameterValue parameterCurrentValue = parameterResult.ParameterValue;
                e.Value = parameterCurrentValue;
            }
        }

        /// <summary>
        /// The null check throws, but ShowParameterEditor returns early on a null parameter before
        /// calling this.
        /// </summary>
        private static IParameterEditor GetParameterEditor(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            IParameterEditor editor = null;
            // Only bit-field parameters get a dialog editor; for all others null is returned and
            // the cell is edited in place.
            if (parameter.Option is IBitField)
            {
                // A new form is created for each edit, so no state is kept between dialogs.
                editor = new BitListForm();
            }

            return editor;
        }

        /// <summary>
        /// This is the public refresh entry point. It returns silently when the worker is missing
        /// or already running, and otherwise shows the waiting hint, pauses monitoring and starts
        /// the worker.
        /// </summary>
        public void RefreshGridData()
        {
            if (backgroundWorker == null)
            {
                return;
            }

            // A second refresh while one is running is ignored rather than queued.
            if (backgroundWorker.IsBusy)
            {
                return;
            }

            // The waiting hint sets IsDataLoading, which blocks editing in grid_CellBeginEdit
            // until the worker completes.
            ShowWaitingHint(true);

            // The worker is not busy at this point, so the cancellation request reaches no running
            // rebuild.
            AbortReadParameterValues();
            // The monitor is stopped during the reload and restarted in RunWorkerCompleted so live
            // updates do not write into cells being rebuilt.
            parameterMonitorComponent.Stop();
            // DoWork runs on a pool thread, and RunWorkerCompleted follows after the rebuild, as
            // the worker's completion callback.
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// This event is raised from ShowWaitingHint(false): once at the end of Initialize when no
        /// read error occurred, and after each worker run, including runs that end with a read
        /// error.
        /// </summary>
        public event EventHandler RefreshGridDataComplete;


        /// <summary>
        /// With show set, the hint sets the loading state and clears any pending error. With show
        /// cleared, it ends the loading state, keeps the panel only if an error is pending, and
        /// notifies subscribers.
        /// </summary>
        private void ShowWaitingHint(bool show)
        {
            if (show)
            {
                IsDataLoading = true;
                // Clearing the flag here means each refresh judges errors only from its own
                // InitializeValues pass.
                ReadParameterError = false;
                // The panel is centred in the control. For example, a control 600 wide with a
                // 200-wide panel gives X = (600 - 200) / 2 = 200.
                int loadingPositionX = (this.Width - this.panelLoading.Width) / 2;
                int loadingPositionY = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(loadingPositionX, loadingPositionY);
                panelLoading.BackColor = Color.White;
                this.labelLoading.Text = Resource.LoadParameter;
                this.panelLoading.Visible = true;
            }
            else
            {
                IsDataLoading = false;
                // When a read error is pending the panel stays visible so the error hint can reuse
                // it.
                if (!this.ReadParameterError)
                {
                    this.panelLoading.Visible = false;
                }
                // The event fires even when a read error keeps the panel up, so subscribers cannot
                // tell from it whether the read succeeded.
                if (RefreshGridDataComplete != null)
                {
                    RefreshGridDataComplete(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The error hint reuses the waiting panel in red. For example, with 3 failed reads the
        /// label reads "3" followed by a space and the resource error text.
        /// </summary>
        private void ShowErrorHint(bool show)
        {
            if (show)
            {
                IsDataLoading = true;
                int loadingPositionX = (this.Width - this.panelLoading.Width) / 2;
                int loadingPositionY = (this.Height - this.panelLoading.Height) / 2;
                this.panelLoading.Location = new Point(loadingPositionX, loadingPositionY);
                panelLoading.BackColor = Color.Red;
                this.labelLoading.Text = string.Format("{0} {1}", ReadParameterErrorCount, Resource.LoadParameterError);
                // The timer hides the error hint after its interval, which also clears
                // IsDataLoading and re-enables editing.
                timerReadError.Enabled = true;
                // Editing stays blocked through IsDataLoading until timerReadError_Tick calls this
                // method with false.
                this.panelLoading.Visible = true;
            }
            else
            {
                // Hiding the hint always removes the panel and re-enables editing, whatever the
                // error state.
                IsDataLoading = false;
                this.panelLoading.Visible = false;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the context that started it, so the UI updates below run
        /// on the UI thread. The monitor is restarted first, so LED updates resume before the hint
        /// is cleared.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ShowWaitingHint(false) runs before the error check because it clears IsDataLoading
            // and raises RefreshGridDataComplete; the error hint then sets IsDataLoading again
            // until the timer hides it.
            parameterMonitorComponent.Start();
            ShowWaitingHint(false);
            if (this.ReadParameterError)
            {
                ShowErrorHint(true);
            }
        }

        /// <summary>
        /// This method does no grid work on the worker thread; it only forwards InsertRows to the
        /// thread that owns the control.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not inherit the UI culture, so it is copied in; the grid
            // itself is rebuilt by InsertRows on the UI thread that owns the control.
            Thread.CurrentThread.CurrentUICulture = this.CurrentCulture;
            // Invoke blocks the worker until InsertRows has finished on the UI thread, so
            // RunWorkerCompleted always follows a finished rebuild. The cancellation flag is not
            // consulted here.
            this.Invoke((MethodInvoker)InsertRows);

        }

        /// <summary>
        /// This only requests cancellation. WorkerSupportsCancellation is enabled in
        /// InitializeComponent, which is what allows CancelAsync to be called.
        /// </summary>
        public void AbortReadParameterValues()
        {
            if (backgroundWorker != null)
            {
                backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// This builds 18 columns: 7 fixed display columns (LED, four bits, spacer, number) and 11
        /// parameter value columns. The count of parameter columns must stay equal to the 11 slots
        /// of each ProfilesGridRow.
        /// </summary>
        private void CreateColumns(DataGridView dataGridView)
        {
            // InsertRows has already cleared the columns; clearing again keeps this method correct
            // when called on its own.
            dataGridView.Columns.Clear();

            //Empty Col for LED
            columnIndexLed = dataGridView.Columns.Add(new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 25
            });


            // The four bit columns are named "19" down to "16", matching bits 19..16 of 0x5030:10
            // that the LED handler decodes. For the active profile N, row N shows those same bit
            // values.
            columnIndexBit3 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "19",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            columnIndexBit2 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "18",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            columnIndexBit1 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "17",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            columnIndexBit0 = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "16",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            //Empty Col
            columnIndexEmpty = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 20
            });

            // The number column shows the decimal row number set in InitializeRow.
            columnIndexNumber = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resource.NumberShort,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Width = 25
            });
    
            // The first parameter column takes its header from a resource string rather than a
            // parameter name, and has a fixed width of 190. Its values come from subindex 21 + 11
            // * (row - 1).
            columnIndexFirstParameter = dataGridView.Columns.Add(new Speed.ParameterValueColumn()
                             {
                                 Name = Resource.TaTpProfilesPositioningMode,
                                 AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                 SortMode = DataGridViewColumnSortMode.NotSortable,
                                 ReadOnly = false,
                                 Width = 190
                             });

            // For subindexes 22..29 the header is the bracket-free display name, a line break and
            // the unit, and the column auto-sizes to that header but never narrower than its
            // MinimumWidth.
            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 22)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 22)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                Resizable = DataGridViewTriState.True,
                MinimumWidth = 130
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 23)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 23)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 130
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 24)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 24)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 25)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 25)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 26)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 26)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 27)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 27)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 28)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 28)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 29)) + Environment.NewLine + Defines.GetParameterUnit(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 29)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            // The headers for subindexes 30 and 31 carry no unit line.
            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 30)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            dataGridView.Columns.Add(new Speed.ParameterValueColumn()
            {
                Name = HeadlineWithoutBrackets(this.Device, new Lanrovel.Model.Parameter.IndexId(0x5031, 31)),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = false,
                MinimumWidth = 80
            });

            // Columns 1..6 are the four bit columns, the spacer and the number column; only these
            // are centred.
            for (int i = 1; i < 7; i++)
            {
                dataGridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// rowIndex here is the 1-based profile number from CreateRows, not a grid row index. The
        /// highest lookup is row 15, column 10: 21 + 11 * 14 + 10 = 185.
        /// </summary>
        private IParameter GetRowParameter(int columnIndex, int rowIndex)
        {
            // Each profile owns a block of 11 consecutive subindexes of 0x5031, starting at 21 for
            // profile 1. Example: row 1, column 0 gives 21; row 2, column 3 gives 21 + 11 + 3 =
            // 35. The column parameters 22..31 built in CreateColumns match column indexes 1..10
            // of profile 1.
            int parameterIndex = 21 + 11 * (rowIndex - 1);

            parameterIndex += columnIndex;

            // The lookup uses the Device set in Initialize, and its result is stored as-is in the
            // row's Parameters.
            return ParameterManager.GetParameter(Device, new Lanrovel.Model.Parameter.IndexId(0x5031, parameterIndex));
        }

        /// <summary>
        /// Create rows with their tag contains the tag data
        /// </summary>
        /// <returns></returns>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            // Each row is tagged with its ProfilesGridRow; the parameter, value and edit handlers
            // all find their data through that Tag.
            var dataGridViewRows = new List<DataGridViewRow>();

            // Rows are numbered 1..15; profile 0 has no row, matching the indicator logic where 0
            // means none active.
            for (int row = 1; row < 16; row++)
            {
                // The 11 must match the loop below, GetRowParameter's stride and the eleven
                // ParameterValueColumns added in CreateColumns.
                var profilesGridRow = new Speed.ProfilesGridRow(11) { Number = row };
                // The bit columns show the row number in binary, least significant bit in Bit0.
                // Example: row 6 gives Bit3..Bit0 = 0,1,1,0.
                var bitset = new BitArray(BitConverter.GetBytes((UInt32)row));
                // GetBytes gives the low byte first on little-endian Windows, and BitArray index 0
                // is that byte's least significant bit, so Get(0..3) are bits 0..3 of the row
                // number.
                profilesGridRow.Bit0 = bitset.Get(0);
                profilesGridRow.Bit1 = bitset.Get(1);
                profilesGridRow.Bit2 = bitset.Get(2);
                profilesGridRow.Bit3 = bitset.Get(3);
                // Column slot c of row r holds parameter 0x5031 subindex 21 + 11 * (r - 1) + c.
                // For example, row 3, slot 4 gives 47.
                for (int columnIndex = 0; columnIndex < 11; columnIndex++)
                {
                    var parameter = GetRowParameter(columnIndex, row);
                    profilesGridRow.Parameters[columnIndex] = parameter;
                }
                // Storing the offset in the row lets the row map its Parameters and
                // ParameterValues back to grid columns.
                profilesGridRow.FirstParameterColumnIndex = columnIndexFirstParameter;

                // The row carries only its Tag; the grid creates the cells when the row is added.
                var newRow = new DataGridViewRow { Tag = profilesGridRow };
                dataGridViewRows.Add(newRow);
            }

            return dataGridViewRows;
        }

        /// <summary>
        /// This fills the display cells from the tag and puts a default value into each parameter
        /// cell. The LED starts grey until the first 0x5030:10 notification arrives.
        /// </summary>
        public void InitializeRow(DataGridViewRow row, Speed.ProfilesGridRow gridRow)
        {
            row.Cells[columnIndexLed].Value = Resource.LED_off_grey_16x16;
            row.Cells[columnIndexBit3].Value = gridRow.Bit3 ? "1" : "0";
            row.Cells[columnIndexBit2].Value = gridRow.Bit2 ? "1" : "0";
            row.Cells[columnIndexBit1].Value = gridRow.Bit1 ? "1" : "0";
            row.Cells[columnIndexBit0].Value = gridRow.Bit0 ? "1" : "0";
            row.Cells[columnIndexNumber].Value = gridRow.Number.ToString();

            // InitializeValues skips read-only rows, so this line makes every newly built row take
            // part in the batch read.
            row.ReadOnly = false;

            for (int i = 0; i < gridRow.Parameters.Length; i++)
            {
                // Cells are first filled with the default device value so they show something
                // before the device read finishes.
                IParameterValue parameterValue = ParameterManager.CreateParameterValue(gridRow.Parameters[i], null, gridRow.Parameters[i].DefaultValue.DeviceValue);
                // An invalid default leaves the cell's value unset, until InitializeValues fills
                // it or blanks it.
                if (parameterValue.IsValid)
                {
                    row.Cells[columnIndexFirstParameter + i].Value = parameterValue;
                }
            }
        }

        /// <summary>
        /// This is the callback for write results. A result is treated as online for any data
        /// source other than Offline.
        /// </summary>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Offline);
        }

        /// <summary>
        /// A null cell is ignored, so a notification for a cell that is gone after a rebuild does
        /// nothing.
        /// </summary>
        private void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null) return;

            this.UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// Derived controls can override this to style the cell by the online flag; here only the
        /// value is stored.
        /// </summary>
        protected virtual void UpdateValueCell(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null) return;

            cell.Value = parameterValue;
        }

        /// <summary>
        /// On error the cell turns to the read-error colour and holds the error object instead of a
        /// parameter value. A later successful result replaces the value but not that back colour.
        /// </summary>
        public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
            }
            else
            {
                this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Offline); //Update OnlineData
            }
        }

        /// <summary>
        /// Offline values are always shown with the online flag false.
        /// </summary>
        public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
        {
            this.ShowValue(cell, parameterValue, false); //Update OfflineData
        }

        /// <summary>
        /// This works in two passes: it gathers all non-null parameters of the writable, tagged
        /// rows and reads them in one call, then writes each result into its cell. It returns false
        /// if any matched result had an error.
        /// </summary>
        public bool InitializeValues(DataGridView dataGridView)
        {
            var isReadSuccess = true;
            List<IParameter> parameters = new List<IParameter>();
            for (int rowIndex = 0; rowIndex < grid.RowCount; rowIndex++)
            {
                // Rows are set writable in InitializeRow, so this skip only applies to rows marked
                // read-only elsewhere.
                if (dataGridView.Rows[rowIndex].ReadOnly)
                {
                    continue;
                }

                if (!(dataGridView.Rows[rowIndex].Tag is Speed.ProfilesGridRow gridRow))
                {
                    continue;
                }
                
                foreach (IParameter parameter in gridRow.Parameters)
                {
                    if (parameter != null)
                    {
                        parameters.Add(parameter);
                    }
                }
            }

            List<IParameterResult> parameterResults = new List<IParameterResult>();
            // All parameters are read in one batch; results are matched back by id string below.
            parameterResults.AddRange(ParameterManager.Read(parameters));
            // The counter restarts for each call, so the error hint reports only the failures of
            // the latest read.
            ReadParameterErrorCount = 0;
            for (int rowIndex = 0; rowIndex < grid.RowCount; rowIndex++)
            {
                if (dataGridView.Rows[rowIndex].ReadOnly)
                {
                    continue;
                }

                if(!(dataGridView.Rows[rowIndex].Tag is Speed.ProfilesGridRow gridRow))
                {
                    continue;
                }

                for (int columnIndex = 0; columnIndex < gridRow.Parameters.Length; columnIndex++)
                {
                    if (gridRow.Parameters[columnIndex] != null)
                    {
                        IParameter parameter = gridRow.Parameters[columnIndex];
                        // Only writable, non-string parameters get a value; the others are cleared
                        // and greyed.
                        if (!parameter.ValueDataType.Equals(typeof(string)) && parameter.Attributes.HasWriteAccess())
                        {
                            // The search is linear for each cell, up to 165 cells against up to
                            // 165 results, and the first result with a matching id string wins.
                            var parameterResult = parameterResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
                            // When no result matches, the cell keeps the default value from
                            // InitializeRow and its current colour.
                            if (parameterResult != null)
                            {
                                if (!parameterResult.HasError)
                                {
                                    gridRow.ParameterValues[columnIndex] = parameterResult.ParameterValue;
                                    dataGridView.Rows[rowIndex].Cells[columnIndexFirstParameter + columnIndex].Value =
                                        parameterResult.ParameterValue;
                                }
                                else
                                {
                                    isReadSuccess = false;
                                    ReadParameterErrorCount++;
                                    // On a read error the default value is shown and counted, so
                                    // the hint can report how many reads failed.
                                    gridRow.ParameterValues[columnIndex] = parameterResult.Parameter.DefaultValue;
                                    dataGridView.Rows[rowIndex].Cells[columnIndexFirstParameter + columnIndex].Value =
                                        parameterResult.Parameter.DefaultValue;
                                }

                                // Read-only mode colours every value cell as read-only even when
                                // the read succeeded.
                                if (ApplicationController.IsSwitchSet(ApplicationSwitches.ReadOnly))
                                {
                                    dataGridView.Rows[rowIndex].Cells[columnIndexFirstParameter + columnIndex].Style.BackColor = Colors.OfflineReadOnlyValue;
                                }
                                else
                                {
                                    dataGridView.Rows[rowIndex].Cells[columnIndexFirstParameter + columnIndex].Style.BackColor
                                        = Colors.OfflineValue;
                                }
                            }
                        }
                        else
                        {
                            // String and non-writable parameters are blanked and greyed, which
                            // fits grid_CellBeginEdit refusing to edit them.
                            dataGridView.Rows[rowIndex].Cells[columnIndexFirstParameter + columnIndex].Value = string.Empty;
                            dataGridView.Rows[rowIndex].Cells[columnIndexFirstParameter + columnIndex].Style.BackColor =
                                Colors.OfflineReadOnlyValue;
                        }
                    }
                }
            }

            // Even when this returns false, every cell holds either a read value or a default.
            return isReadSuccess;
        }

        /// <summary>
        /// This re-reads one parameter after an edit. With an error or a null result the cell keeps
        /// whatever CellParsing left in it.
        /// </summary>
        private void RefreshSingleValue(int columnIndex, int rowIndex)
        {
            if (!(grid.Rows[rowIndex].Tag is Speed.ProfilesGridRow gridRow))
            {
                return;
            }

            // Offsets below zero are rejected; an offset equal to the array length passes this
            // check.
            if (columnIndex - columnIndexFirstParameter < 0
                || gridRow.Parameters.Length < columnIndex - columnIndexFirstParameter)
            {
                return;
            }

            // The row's parameter is used, so the read reflects what the manager holds, not the
            // edited text.
            var parameter = gridRow.Parameters[columnIndex - columnIndexFirstParameter]; 
            var result = ParameterManager.Read(parameter);
            if (result != null && !result.HasError)
            {
                grid.Rows[rowIndex].Cells[columnIndex].Value = result.ParameterValue;
            }
        }

        /// <summary>
        /// The LED handler drops null results, null values and error results before decoding, so
        /// the LEDs keep their last state in those cases.
        /// </summary>
        private void parameterValueComponentparameterValueComponent0x5030Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null
                || e.ParameterResult == null
                || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Convert.ToInt32 accepts a boxed number or a numeric string, parsed with invariant
            // culture. Example: raw 0x000A1234 gives (0x000A1234 >> 16) & 0xF = 10, so grid row
            // index 9, labelled 10, turns green.
            int num = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
            // The low byte's bits 16..19 hold the active profile number; the mask keeps 0..15.
            // Example: raw 0x00030000 gives 3, which lights row index 2 (profile 3).
            num = (num >> 16) & 0xF; // 0x5030:10.003?0～15

            // Zero means no profile is selected, so the separate indicator turns red and the row
            // LEDs keep whatever state they had.
            if (num == 0)
            {
                this.pictureBoxVal0.Image = Resource.LED_error_red_16x16;
                return;
            }

            // A non-zero profile clears the red indicator before the row LEDs are updated.
            this.pictureBoxVal0.Image = Resource.LED_off_grey_16x16;
            // Every row is rewritten, so exactly one LED is green. Values 1..15 map to grid rows
            // 0..14, and all of those exist.
            for (int rowIndex = 0; rowIndex < this.grid.RowCount; rowIndex++)
            {
                if (rowIndex == (num - 1))
                {
                    this.grid.Rows[rowIndex].Cells[columnIndexLed].Value = Resource.LED_on_green_16x16;
                }
                else
                {
                    this.grid.Rows[rowIndex].Cells[columnIndexLed].Value = Resource.LED_off_grey_16x16;
                }
            }
        }

        /// <summary>
        /// Columns 1..4 are hard-coded and equal columnIndexBit3..Bit0 from CreateColumns. The
        /// header's own value is drawn at 1 pixel right and 12 pixels below the top of the column's
        /// display rectangle.
        /// </summary>
        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells of columns 1..4 (the four bit columns) are drawn by hand with their
            // number text near the bottom of the header.
            if (e.RowIndex == -1 && e.ColumnIndex > 0 && e.ColumnIndex < 5)
            {
                //Draw background
                e.PaintBackground(e.ClipBounds, true);

                //Where the string appears
                Rectangle rrect = grid.GetColumnDisplayRectangle(e.ColumnIndex, true);

                //Draw text
                e.Graphics.DrawString((string)e.Value, this.Font, Brushes.Black, new PointF(rrect.X + 1, rrect.Y + 12));
                // Handled suppresses the default header painting, so only the background and this
                // text appear.
                e.Handled = true;
            }
        }

        /// <summary>
        /// gridWidth is the running sum of the widths of the columns before the current one. With
        /// the fixed widths 25 + 4 * 20 + 20 + 25 + 190 = 340, the column at offset 1 starts at 340
        /// and RefA.Left becomes 345.
        /// </summary>
        private void ColumnWidthChange()
        {
            // calculate grid width
            int gridWidth = 0;
            int refOffset = 5;
            foreach (DataGridViewColumn item in this.grid.Columns)
            {
                // Each reference picture sits 5 pixels right of the left edge of the parameter
                // column it marks, measured from the summed widths of all columns before it.
                switch (item.Index - columnIndexFirstParameter)
                {
                    case 1:
                        pictureBoxRefA.Left = gridWidth + refOffset;
                        break;
                    case 2:
                        pictureBoxRefB.Left = gridWidth + refOffset;
                        break;
                    case 3:
                        pictureBoxRefC.Left = gridWidth + refOffset;
                        break;
                    case 4:
                        pictureBoxRefD.Left = gridWidth + refOffset;
                        break;
                    case 5:
                        pictureBoxRefE.Left = gridWidth + refOffset;
                        break;
                    case 6:
                        pictureBoxRefF.Left = gridWidth + refOffset;
                        break;
                    case 7:
                        pictureBoxRefG.Left = gridWidth + refOffset;
                        break;
                    case 8:
                        pictureBoxRefH.Left = gridWidth + refOffset;
                        break;
                    case 9:
                        pictureBoxRef1.Left = gridWidth + refOffset;
                        break;
                    case 10:
                        pictureBoxRef2.Left = gridWidth + refOffset;
                        break;
                }
                // The width is added after the switch, so each picture is placed from its column's
                // left edge, not its right edge.
                gridWidth = gridWidth + item.Width;
            }

            // set new grid and form width
            this.grid.Width = gridWidth + 5;
            // The control is kept 5 pixels wider than the grid, which is itself the column sum
            // plus 5.
            this.Width = gridWidth + 10;
        }

        /// <summary>
        /// Disabling the timer first makes each enable give a single tick, and hiding the hint then
        /// re-enables editing.
        /// </summary>
        private void timerReadError_Tick(object sender, EventArgs e)
        {
            this.timerReadError.Enabled = false;
            ShowErrorHint(false);
        }

        /// <summary>
        /// The greedy group takes everything before the last bracketed number, and the match need
        /// not reach the end of the text. For example, "Speed[3] max" gives "Speed" and "A[1][2]"
        /// gives "A[1]". Names without such a bracket are returned unchanged.
        /// </summary>
        public static string HeadlineWithoutBrackets(IDevice device, IndexId indexId)
        {
            string displayNameInFrontOfColon = Defines.GetParameterDisplayNameInFrontOfColon(device, indexId);
            // A trailing bracketed number such as "Speed[3]" is cut off, leaving "Speed" as the
            // column header.
            Regex regex = new Regex(@"(.*)\[\d+\]");
            var match = regex.Match(displayNameInFrontOfColon);
            if (match.Success)
            {
                if (match.Groups.Count > 1)
                {
                    return match.Groups[1].Value;
                }
                else
                {
                    return displayNameInFrontOfColon;
                }
            }
            else
            {
                return displayNameInFrontOfColon;
            }
        }
        /// <summary>
        /// Cleanup runs only when disposing and only when the container exists. It stops the
        /// monitor and removes the 0x5030:10 handler so that no LED update reaches the disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
                // The monitor is stopped and the notification handler removed so no updates reach
                // the disposed control.
                parameterMonitorComponent.Stop();
                this.parameterValueComponent0x5030Sub10.ParameterResultNotified -= new EventHandler<ParameterResultEventArgs>(this.parameterValueComponentparameterValueComponent0x5030Sub10_ParameterResultNotified);
            }
            // The base class then releases the control and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer code creates all controls, applies their layout from the resources and
        /// hooks the grid edit events, the worker handlers and the 0x5030:10 notification. It also
        /// sets up the error timer with its 5000 ms interval, already enabled.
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
            this.pictureBoxVal0 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxRefA = new System.Windows.Forms.PictureBox();
            this.pictureBoxRefB = new System.Windows.Forms.PictureBox();
            this.pictureBoxRefC = new System.Windows.Forms.PictureBox();
            this.pictureBoxRefD = new System.Windows.Forms.PictureBox();
            this.pictureBoxRefE = new System.Windows.Forms.PictureBox();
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
            this.pictureBoxRefF = new System.Windows.Forms.PictureBox();
            this.pictureBoxRefG = new System.Windows.Forms.PictureBox();
            this.pictureBoxRefH = new System.Windows.Forms.PictureBox();
            this.pictureBoxRef1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxRef2 = new System.Windows.Forms.PictureBox();
            this.timerReadError = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panelLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVal0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef2)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.BackgroundColor = System.Drawing.SystemColors.Control;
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
            panelLoading.BackColor = Color.White;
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
            this.parameterValueComponent0x5030Sub10.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentparameterValueComponent0x5030Sub10_ParameterResultNotified);
            // 
            // pictureBoxVal0
            // 
            resources.ApplyResources(this.pictureBoxVal0, "pictureBoxVal0");
            this.pictureBoxVal0.Name = "pictureBoxVal0";
            this.pictureBoxVal0.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxRefA
            // 
            this.pictureBoxRefA.Image = Resource.reference_A_16x16;
            resources.ApplyResources(this.pictureBoxRefA, "pictureBoxRefA");
            this.pictureBoxRefA.Name = "pictureBoxRefA";
            this.pictureBoxRefA.TabStop = false;
            // 
            // pictureBoxRefB
            // 
            this.pictureBoxRefB.Image = Resource.reference_B_16x16;
            resources.ApplyResources(this.pictureBoxRefB, "pictureBoxRefB");
            this.pictureBoxRefB.Name = "pictureBoxRefB";
            this.pictureBoxRefB.TabStop = false;
            // 
            // pictureBoxRefC
            // 
            this.pictureBoxRefC.Image = Resource.reference_C_16x16;
            resources.ApplyResources(this.pictureBoxRefC, "pictureBoxRefC");
            this.pictureBoxRefC.Name = "pictureBoxRefC";
            this.pictureBoxRefC.TabStop = false;
            // 
            // pictureBoxRefD
            // 
            this.pictureBoxRefD.Image = Resource.reference_D_16x16;
            resources.ApplyResources(this.pictureBoxRefD, "pictureBoxRefD");
            this.pictureBoxRefD.Name = "pictureBoxRefD";
            this.pictureBoxRefD.TabStop = false;
            // 
            // pictureBoxRefE
            // 
            this.pictureBoxRefE.Image = Resource.reference_E_16x16;
            resources.ApplyResources(this.pictureBoxRefE, "pictureBoxRefE");
            this.pictureBoxRefE.Name = "pictureBoxRefE";
            this.pictureBoxRefE.TabStop = false;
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
            // pictureBoxRefF
            // 
            this.pictureBoxRefF.Image = Resource.reference_F_16x16;
            resources.ApplyResources(this.pictureBoxRefF, "pictureBoxRefF");
            this.pictureBoxRefF.Name = "pictureBoxRefF";
            this.pictureBoxRefF.TabStop = false;
            // 
            // pictureBoxRefG
            // 
            this.pictureBoxRefG.Image = Resource.reference_G_16x16;
            resources.ApplyResources(this.pictureBoxRefG, "pictureBoxRefG");
            this.pictureBoxRefG.Name = "pictureBoxRefG";
            this.pictureBoxRefG.TabStop = false;
            // 
            // pictureBoxRefH
            // 
            this.pictureBoxRefH.Image = Resource.reference_H_16x16;
            resources.ApplyResources(this.pictureBoxRefH, "pictureBoxRefH");
            this.pictureBoxRefH.Name = "pictureBoxRefH";
            this.pictureBoxRefH.TabStop = false;
            // 
            // pictureBoxRef1
            // 
            this.pictureBoxRef1.Image = Resource.reference_1_16x16;
            resources.ApplyResources(this.pictureBoxRef1, "pictureBoxRef1");
            this.pictureBoxRef1.Name = "pictureBoxRef1";
            this.pictureBoxRef1.TabStop = false;
            // 
            // pictureBoxRef2
            // 
            this.pictureBoxRef2.Image = Resource.reference_2_16x16;
            resources.ApplyResources(this.pictureBoxRef2, "pictureBoxRef2");
            this.pictureBoxRef2.Name = "pictureBoxRef2";
            this.pictureBoxRef2.TabStop = false;
            // 
            // timerReadError
            // 
            this.timerReadError.Enabled = true;
            this.timerReadError.Interval = 5000;
            this.timerReadError.Tick += new System.EventHandler(this.timerReadError_Tick);
            // 
            // ProfilesGridControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBoxRef2);
            this.Controls.Add(this.pictureBoxRef1);
            this.Controls.Add(this.pictureBoxRefH);
            this.Controls.Add(this.pictureBoxRefG);
            this.Controls.Add(this.pictureBoxRefF);
            this.Controls.Add(this.pictureBoxRefE);
            this.Controls.Add(this.pictureBoxRefD);
            this.Controls.Add(this.pictureBoxRefC);
            this.Controls.Add(this.pictureBoxRefB);
            this.Controls.Add(this.pictureBoxRefA);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxVal0);
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.grid);
            this.Name = nameof(ProfilesGridControl);
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panelLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVal0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
