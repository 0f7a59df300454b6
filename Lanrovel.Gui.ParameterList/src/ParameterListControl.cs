using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Parameters.Gui.Wpf.Controls.ParameterDetails;
using Lanrovel.Gui.EditControls;
using Lanrovel.Gui.ParameterList.Properties;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterGuiManager;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.ParameterHints;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterGuiManager;
using Unity;
using BitListForm = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.BitListForm;
using CellEditControl = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.CellEditControl;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// UserControl for showing and editing of parameters.
    /// </summary>
    public sealed partial class ParameterListControl : UserControl, IParameterSubscriber
    {
        /// <summary>
        /// Shared lock object for nextUpdate, used by the UI thread and the update worker. Being an
        /// interned string literal, the same instance is shared by every ParameterListControl and
        /// any other code that locks on the same literal.
        /// </summary>
        private const string UpdateLock = "LockObject";

        private readonly ParameterDetailsBox parameterDetailsControl = ParameterDetailsBox.Create();
        private IParameterFileManager parameterFileManager;
        private bool IsInitializing;
        private readonly ITracing tracing;
        private bool allowEdit;
        private bool allowDrag = true;
        private Thread updateCommunicationWorker;
        private bool workerActive;
        private bool communicationSuspended;
        private IParameter dragDropParameter;
        private DateTime nextUpdate = DateTime.MinValue;
        private readonly List<IParameter> subscribedParameters = new List<IParameter>();

        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                // If the property was never injected, the first read injects services into this
                // control.
                if (parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return parameterFileManager;
            }

            set { parameterFileManager = value; }
        }

        /// <summary>
        /// Gets or sets the view context used as prefix for the stored column widths.
        /// </summary>
        public string ViewContext { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterListControl"/> class.
        /// </summary>
        public ParameterListControl()
        {
            ShowInvisible = true;

            tracing = SystemManager.GetTracing(this);

            InitializeComponent();

            // Services are resolved only when SystemManager is ready; otherwise, for example in
            // the designer, they stay null and the null checks elsewhere skip their features.
            if (SystemManager.IsInitialized)
            {
                ParameterManager = SystemManager.GetService<IParameterManager>();
                ParameterGuiManager = SystemManager.GetService<IParameterGuiManager>();
                ConnectionManager = SystemManager.GetService<IConnectionManager>();
                ActionManager = SystemManager.GetService<IActionManager>();
                HelpManagerParameterHints = SystemManager.GetService<IHelpManagerParameterHints>();
                HelpChmFiles = SystemManager.GetService<IHelpChmFiles>();
                HelpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
                Configuration = SystemManager.GetService<Services.Configuration.IConfiguration>();
                ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
            }
        }

        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        /// <value>The parameter manager.</value>
        private IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the parameter GUI manager.
        /// </summary>
        /// <value>The parameter GUI manager.</value>
        private IParameterGuiManager ParameterGuiManager { get; set; }

        /// <summary>
        /// Gets or sets the connection manager.
        /// </summary>
        /// <value>The connection manager.</value>
        private IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Gets or sets the action manager.
        /// </summary>
        /// <value>The action manager.</value>
        private IActionManager ActionManager { get; set; }

        /// <summary>
        /// Gets or sets the HelpManagerParameterHints.
        /// </summary>
        private IHelpManagerParameterHints HelpManagerParameterHints { get; set; }

        /// <summary>
        /// Gets or sets the HelpChmFiles.
        /// </summary>
        private IHelpChmFiles HelpChmFiles { get; set; }

        /// <summary>
        /// Gets or sets the help provider factory.
        /// </summary>
        /// <value>The HelpProviderFactory.</value>
        private IHelpProviderFactory HelpProviderFactory { get; set; }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        private Services.Configuration.IConfiguration Configuration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show invisible parameters.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool ShowInvisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the grid is editable.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool AllowEdit
        {
            get { return allowEdit; }

            set
            {
                allowEdit = value;
                grid.ReadOnly = !value;

                foreach (DataGridViewRow row in grid.Rows)
                {
                    Controller.RefreshRow(row);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grid allows drag
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool AllowDrag
        {
            get { return allowDrag; }

            set { allowDrag = value; }
        }

        /// <summary>
        /// Gets or sets the scroll position of the grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollPosition
        {
            get { return grid.FirstDisplayedScrollingRowIndex; }

            set
            {
                // Values outside the row range are ignored instead of throwing.
                if (value < 0 || value >= grid.RowCount)
                {
                    return;
                }

                grid.FirstDisplayedScrollingRowIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected grid row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedRowIndex
        {
            get
            {
                DataGridViewRow row = grid.CurrentRow;
                if (row == null)
                {
                    return -1;
                }

                return row.Index;
            }

            set
            {
                if (value < 0 || value >= grid.RowCount)
                {
                    return;
                }

                DataGridViewRow row = grid.Rows[value];
                grid.CurrentCell = row.Cells[Controller.EditColumnIndex];
            }
        }

        /// <summary>
        /// Gets or sets the selected parameter in the grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameter CurrentParameter
        {
            get { return GetParameter(grid.CurrentCell); }

            set { SetCurrentCell(value); }
        }

        /// <summary>
        /// Event is raised if the current selected parameters of the parameter list are changed.
        /// </summary>
        public event EventHandler SelectedParametersChanged;

        /// <summary>
        /// Gets the ParameterListController.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterListController Controller { get; private set; }

        /// <summary>
        /// Initializes this control.
        /// </summary>
        /// <param name="parameterListController">The controller of this list control.</param>
        public void Initialize(IParameterListController parameterListController)
        {
            // IsInitializing keeps CellParsing from writing or reading values while the columns
            // are rebuilt and the widths restored.
            IsInitializing = true;
            Controller = parameterListController;
            grid.Columns.Clear();
            Controller.CreateColumns(grid);
            RestoreConfiguration();
            IsInitializing = false;
        }

        /// <summary>
        /// Restores the stored column widths for this control.
        /// </summary>
        public void RestoreConfiguration()
        {
            // Key prefix is "<ViewContext>_", or "ParameterListColumnWidth_" when the context is
            // null or blank. With ViewContext "Main", column "Value" is stored under "Main_Value".
            // The stored width is used if present, otherwise the column keeps its current width.
            string consigKey = string.IsNullOrWhiteSpace(ViewContext) ? "ParameterListColumnWidth_" : $"{ViewContext}_";
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (!grid.IsDisposed)
                {
                    column.Width = Configuration.GetValue(consigKey + column.Name, column.Width);
                }
            }
        }

        /// <summary>
        /// Fills the grid using the given list of parameters.
        /// </summary>
        /// <param name="parameters">A list of parameters to fill into the grid.</param>
        public void FillList(IEnumerable<IParameter> parameters)
        {
            InsertRows(parameters);
        }

        /// <summary>
        /// Suspends communication of parameter values to the device.
        /// </summary>
        public void SuspendCommunication()
        {
            communicationSuspended = true;
            UpdateParameterSubscription();
        }

        /// <summary>
        /// Resumes communication of parameter values to the device.
        /// </summary>
        public void ResumeCommunication()
        {
            communicationSuspended = false;
            UpdateParameterSubscription();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the info box for a parameter value is visible.
        /// </summary>
        public bool IsInfoVisible
        {
            get { return panelInfo.Visible; }

            set { panelInfo.Visible = value; }
        }

        /// <summary>
        /// Gets the selected parameters.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<IParameter> SelectedParameters
        {
            get
            {
                var selected = new List<IParameter>();
                DataGridViewCell cell = grid.CurrentCell;
                if (cell != null)
                {
                    IParameter parameter = GetParameter(cell);
                    if (parameter != null)
                    {
                        selected.Add(parameter);
                    }
                }

                return new ReadOnlyCollection<IParameter>(selected);
            }
        }

        /// <summary>
        /// Gets all parameters.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<IParameter> AllParameters
        {
            get
            {
                var parameters = new List<IParameter>();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    IParameter parameter = GetParameter(row);
                    if (parameter != null)
                    {
                        parameters.Add(parameter);
                    }
                }

                return new ReadOnlyCollection<IParameter>(parameters);
            }
        }

        /// <summary>
        /// Cancels the current editing.
        /// </summary>
        public void CancelEdit()
        {
            // The custom edit control is cancelled first so that the grid's EndEdit does not
            // commit its confirmed value through CellParsing.
            var editingControl = grid.EditingControl as CellEditControl;
            if (editingControl != null)
            {
                editingControl.CancelEdit();
            }

            grid.CancelEdit();
            grid.EndEdit();
        }

        /// <summary>
        /// Writes the default value for the given parameters, if the default value exists.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void WriteDefaultValue(ReadOnlyCollection<IParameter> parameters)
        {
            CancelEdit();
            foreach (IParameter parameter in parameters)
            {
                // Only parameters with a verified default value are written; all others are
                // skipped silently.
                if (parameter.DefaultValue.IsVerified)
                {
                    DataGridViewRow row = GetRow(parameter);
                    if (row != null)
                    {
                        DataGridViewCell cell = row.Cells[Controller.EditColumnIndex];
                        // The controller is told about the write before it starts, so the cell
                        // shows the pending state before any result notification arrives.
                        Controller.NotifyStartWrite(cell, parameter.DefaultValue);
                        var notification = new WriteParameterResultNotification(Controller, cell);
                        ParameterManager.StartWrite(notification, parameter.DefaultValue);
                    }
                }
            }
        }

        /// <summary>
        /// Hides the parameter info panel
        /// </summary>
        public void HideParameterInfoPanel()
        {
            panelInfo.Height = 0;
        }

        /// <summary>
        /// Gets the row with the given parameter in the tag information, or null if no row was found.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The row with the given parameter.</returns>
        private DataGridViewRow GetRow(IParameter parameter)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag == parameter)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the parameter for a given row, or null if the row has no valid parameter.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The parameter.</returns>
        private static IParameter GetParameter(DataGridViewRow row)
        {
            if (row == null)
            {
                return null;
            }

            return row.Tag as IParameter;
        }

        /// <summary>
        /// Gets the parameter for a given cell, or null if the cell has no valid parameter.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>The parameter.</returns>
        private static IParameter GetParameter(DataGridViewCell cell)
        {
            if (cell == null)
            {
                return null;
            }

            return GetParameter(cell.OwningRow);
        }

        /// <summary>
        /// Returns the parameter value of the view for the given parameter, if it is available.
        /// </summary>
        /// <param name="parameter">The parameter of the requested parameter value.</param>
        /// <returns>The parameter value.</returns>
        public IParameterValue GetParameterValue(IParameter parameter)
        {
            if (Controller == null)
            {
                return null;
            }

            DataGridViewRow row = GetRow(parameter);
            if (row == null)
            {
                return null;
            }

            // The value is read through the row's first cell; the controller maps any cell to the
            // value of its row.
            return Controller.GetParameterValue(row.Cells[0]);
        }

        /// <summary>
        /// Returns the parameter value of the view for the selected parameter, if it is available.
        /// </summary>
        /// <returns>The parameter value.</returns>
        public IParameterValue GetSelectedParameterValue()
        {
            if (Controller == null || grid == null || grid.CurrentCell == null)
            {
                return null;
            }

            return Controller.GetParameterValue(grid.CurrentCell);
        }

        /// <summary>
        /// Sets the current cell to the row with the given parameter.
        /// </summary>
        /// <param name="parameter">The parameter of the row to be selected.</param>
        private void SetCurrentCell(IParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }

            DataGridViewRow row = GetRow(parameter);

            if (row == null)
            {
                return;
            }

            grid.CurrentCell = row.Cells[Controller.EditColumnIndex];
            // Scrolls so the selected row becomes the first visible one.
            grid.FirstDisplayedScrollingRowIndex = row.Index;
            row.Selected = true;
        }

        /// <summary>
        /// Notifies the grid about the new parameter result.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void Notify(IParameterResult parameterResult)
        {
            IParameter parameter = parameterResult.Parameter;
            if (parameter == null)
            {
                return;
            }

            DataGridViewRow row = GetRow(parameter);
            if (row == null)
            {
                return;
            }

            Controller.NotifyParameterResult(row, parameterResult);
            // The details box is refreshed only when the result belongs to the row it is currently
            // showing.
            if (Controller.CurrentRow == row)
            {
                UpdateInfoText(row);
            }

            SelectedParametersChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Starts the worker that updates the subscription of the rows in the visible rect of the grid.
        /// </summary>
        private void StartUpdateCommunicationWorker()
        {
            if (DesignMode)
            {
                return;
            }

            if (updateCommunicationWorker == null)
            {
                // Only one worker is ever created per control; later calls only push the deadline
                // forward. The thread copies the UI cultures so anything it formats matches the
                // calling thread.
                updateCommunicationWorker = new Thread(CheckIfUpdateRequired)
                                                {
                                                    Name = "ParameterListUpdateCommunicationWorker",
                                                    IsBackground = true,
                                                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                                                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                                                };
                // The flag is set before Start so the loop in CheckIfUpdateRequired does not exit
                // on its first pass; it is cleared only in Dispose, which then joins the thread.
                workerActive = true;
                updateCommunicationWorker.Start();
            }

            // Every trigger moves the deadline to now + 200 ms, so a burst of scroll or resize
            // events within 200 ms of each other causes a single subscription update after the
            // burst ends.
            lock (UpdateLock)
            {
                nextUpdate = DateTime.Now.AddMilliseconds(200);
            }
        }

        /// <summary>
        /// Checks if the parameter subscription needs to be updated.
        /// </summary>
        private void CheckIfUpdateRequired()
        {
            // Polls every 100 ms. Once the deadline passes, the next deadline is set 5000 ms
            // ahead, so without new triggers the subscription is refreshed at most once every 5
            // seconds.
            do
            {
                bool updateRequired;
                lock (UpdateLock)
                {
                    // Reading and moving nextUpdate under the same lock as
                    // StartUpdateCommunicationWorker keeps a UI trigger from being lost between
                    // the check and the reset.
                    updateRequired = DateTime.Now > nextUpdate;
                    if (updateRequired)
                    {
                        nextUpdate = DateTime.Now.AddMilliseconds(5000);
                    }
                }

                if (updateRequired)
                {
                    // The subscription touches the grid, so it is marshalled to the UI thread;
                    // BeginInvoke returns at once, so the worker keeps polling while the update is
                    // queued.
                    if (InvokeRequired)
                    {
                        BeginInvoke(new ThreadStart(UpdateParameterSubscription));
                    }
                    else
                    {
                        UpdateParameterSubscription();
                    }
                }
                else
                {
                    Thread.Sleep(100);
                }
            }
            while (workerActive);
        }

        /// <summary>
        /// Updates the subscription of the rows in the visible rect of the grid.
        /// </summary>
        private void UpdateParameterSubscription()
        {
            if (ParameterManager == null)
            {
                return;
            }

            // While suspended, each previously subscribed row is refreshed from the cache before
            // all subscriptions are dropped, so rows keep their last known value instead of a live
            // one.
            if (communicationSuspended)
            {
                foreach (IParameter parameter in subscribedParameters)
                {
                    DataGridViewRow row = GetRow(parameter);
                    if (row != null)
                    {
                        Controller.NotifyParameterResult(row, ParameterManager.Read(parameter, ParameterValueDataSource.Cache));
                    }
                }

                subscribedParameters.Clear();
                ParameterManager.Unsubscribe(this);
            }
            else
            {
                // Keeps the subscription equal to the rows currently on screen: rows that scrolled
                // away are unsubscribed, and newly visible rows are subscribed. Parameters already
                // subscribed are neither re-added nor unsubscribed.
                List<IParameter> parametersInView = GetParametersInView();

                // Removals are collected first because subscribedParameters cannot be changed
                // while it is being enumerated.
                var removedParameters = new List<IParameter>();
                foreach (IParameter parameter in subscribedParameters)
                {
                    if (!parametersInView.Contains(parameter))
                    {
                        removedParameters.Add(parameter);
                    }
                }

                foreach (IParameter parameter in removedParameters)
                {
                    // A removed parameter may no longer have a row, for example after the grid was
                    // refilled; its cached value is only shown when the row still exists.
                    if (GetRow(parameter) != null)
                    {
                        Controller.NotifyParameterResult(GetRow(parameter), ParameterManager.Read(parameter, ParameterValueDataSource.Cache));
                    }

                    subscribedParameters.Remove(parameter);
                }

                ParameterManager.Unsubscribe(this, removedParameters);

                var addedParameters = new List<IParameter>();
                foreach (IParameter parameter in parametersInView)
                {
                    // The Contains check keeps subscribedParameters free of duplicates even if a
                    // parameter appears in more than one visible row.
                    if (!subscribedParameters.Contains(parameter))
                    {
                        addedParameters.Add(parameter);
                        subscribedParameters.Add(parameter);
                    }
                }

                ParameterManager.Subscribe(this, addedParameters);
            }
        }

        /// <summary>
        /// Gets all parameters in view of the parameter list.
        /// </summary>
        /// <returns>A list of parameters in view.</returns>
        private List<IParameter> GetParametersInView()
        {
            var parametersInView = new List<IParameter>();
            // DisplayedRowCount(true) includes a partly visible last row. With
            // FirstDisplayedScrollingRowIndex 10 and 5 displayed rows, rows 10 to 14 are read.
            int countRows = grid.DisplayedRowCount(true);
            int startIndex = grid.FirstDisplayedScrollingRowIndex;
            for (int index = startIndex; index < startIndex + countRows; index++)
            {
                var parameter = grid.Rows[index].Tag as IParameter;
                if (parameter != null)
                {
                    parametersInView.Add(parameter);
                }
            }

            return parametersInView;
        }

        #region Eventhandling

        /// <summary>
        /// Handles the ConnectionStateChanged event of the ConnectionManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DeviceEventArgs"/> instance containing the event data.</param>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            StartUpdateCommunicationWorker();
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.ClientSizeChanged"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grid_ClientSizeChanged(object sender, EventArgs e)
        {
            StartUpdateCommunicationWorker();
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.Sorted"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grid_Sorted(object sender, EventArgs e)
        {
            StartUpdateCommunicationWorker();
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.Scroll"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grid_Scroll(object sender, ScrollEventArgs e)
        {
            StartUpdateCommunicationWorker();
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.VisibleChanged"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grid_VisibleChanged(object sender, EventArgs e)
        {
            StartUpdateCommunicationWorker();
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.CellBeginEdit"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellCancelEventArgs"/> instance containing the event data.</param>
        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Edits are refused unless the action manager is at project execution level; with no
            // action manager, this check is skipped.
            if (ActionManager != null && ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Project)
            {
                e.Cancel = true;
                return;
            }

            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!Controller.IsEditAllowed(cell))
            {
                e.Cancel = true;
                return;
            }

            // Inline editing is cancelled for parameters that have their own editor dialog; the
            // dialog is opened from CellClick or the Return key instead.
            if (IsParameterEditorAvailable(cell))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.CellParsing"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellParsingEventArgs"/> instance containing the event data.</param>
        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (GetParameter(cell) == null)
            {
                return;
            }

            var editingControl = grid.EditingControl as CellEditControl;

            if (editingControl == null)
            {
                return;
            }

            var parameterValue = e.Value as IParameterValue;

            // A value is written only if it is valid and the edit control reports it as confirmed.
            // In every other case the cell falls back to the controller's current value, so a
            // rejected entry never reaches the device.
            if (parameterValue != null && parameterValue.IsValid && editingControl.IsValueConfirmed)
            {
                // ParsingApplied is set in both branches so the grid keeps e.Value and does not
                // run its own parsing on the edited value.
                e.ParsingApplied = true;
                // While Initialize is running, parsing does not start writes or ask the controller
                // for values.
                if (!IsInitializing)
                {
                    Controller.NotifyStartWrite(cell, parameterValue);
                    var notification = new WriteParameterResultNotification(Controller, cell);
                    ParameterManager.StartWrite(notification, parameterValue);
                }
            }
            else
            {
                e.ParsingApplied = true;
                IParameterValue value = null;
                if (!IsInitializing)
                {
                    value = Controller.GetParameterValue(cell);
                }

                e.Value = value;
            }
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.KeyDown"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!grid.IsCurrentCellInEditMode)
                {
                    DataGridViewRow currentRow = grid.CurrentRow;
                    if (currentRow != null)
                    {
                        DataGridViewCell currentCell = currentRow.Cells[Controller.EditColumnIndex];
                        grid.CurrentCell = currentCell;
                        // Return first moves the current cell to the edit column, so the editor or
                        // inline edit always applies to the value cell and not to the column that
                        // was clicked.
                        if (ShowParameterEditor(currentCell))
                        {
                            e.Handled = true;
                        }
                        else if (!currentCell.ReadOnly)
                        {
                            grid.BeginEdit(true);
                            e.Handled = true;
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.C && e.Control)
            {
                var lstPar = new List<IParameterValue>();

                // Ctrl+C copies only the first selected parameter's value. When nothing is
                // selected the clipboard is cleared; a selected parameter with no value leaves it
                // as it is.
                if (SelectedParameters.Count > 0)
                {
                    IParameterValue paraVal = GetParameterValue(SelectedParameters.FirstOrDefault());

                    if (paraVal != null)
                    {
                        lstPar.Add(paraVal);
                        ParameterFileManager.WriteDataToClipBoard(lstPar);
                        return;
                    }
                }
                else
                {
                    Clipboard.Clear();
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.CellClick"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == Controller.EditColumnIndex)
            {
                DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell == null)
                {
                    return;
                }

                // ShowParameterEditor returns true once it has shown its dialog; only parameters
                // without an editor fall back to inline editing.
                if (!ShowParameterEditor(cell))
                {
                    grid.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.SelectionChanged"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            foreach (object item in grid.SelectedCells)
            {
                var cell = item as DataGridViewCell;
                if (cell != null)
                {
                    UpdateToolTipWindow(cell);
                    UpdateInfoText(cell.OwningRow);
                }
            }

            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                UpdateInfoText(row);
            }

            SelectedParametersChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.MouseDown"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (!allowDrag)
            {
                return;
            }

            // The drag is not started here. The 500 ms dragDropTimer starts it only if the button
            // is still held, because MouseUp clears dragDropParameter first; a short click never
            // starts a drag.
            int index = grid.HitTest(e.X, e.Y).RowIndex;
            if (index < 0)
            {
                return;
            }

            dragDropParameter = GetParameter(grid.Rows[index]);
            if (dragDropParameter == null)
            {
                return;
            }

            dragDropTimer.Start();
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.MouseUp"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void grid_MouseUp(object sender, MouseEventArgs e)
        {
            dragDropParameter = null;
        }

        /// <summary>
        /// Handles the <see cref="DataGridView.ColumnWidthChanged"/> event of the grid.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="DataGridViewColumnEventArgs"/> instance containing the event data.</param>
        private void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Unlike RestoreConfiguration, this checks only for null. An empty or blank
            // ViewContext saves under "_"+name but is read back under
            // "ParameterListColumnWidth_"+name, so the two keys do not match.
            string consigKey = ViewContext == null ? "ParameterListColumnWidth_" : $"{ViewContext}_";
            Configuration.SetValue(Model.Configuration.StorageOption.LocalMachine, consigKey + e.Column.Name, e.Column.Width);
        }

        /// <summary>
        /// Handles the Tick event of the dragDropTimer.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void dragDropTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer fires once per MouseDown.
            dragDropTimer.Stop();

            if (dragDropParameter == null)
            {
                return;
            }

            IDevice device = ParameterManager.GetDevice(dragDropParameter);

            DoDragDrop($"$Device${device.DisplayName}$Parameter${dragDropParameter.Id.IdString}", DragDropEffects.All);
            dragDropParameter = null;
        }

        #endregion

        /// <summary>
        /// Updates the info text for the given row.
        /// </summary>
        /// <param name="row">The row containing the parameter in any cell.</param>
        private void UpdateInfoText(DataGridViewRow row)
        {
            if (row == null)
            {
                parameterDetailsControl.ParameterProperty = new ParameterProperty();
                return;
            }

            // A row without a parameter leaves the details box unchanged.
            var parameter = row.Tag as IParameter;
            if (parameter == null)
            {
                return;
            }

            // Controller.CurrentRow is updated here, and Notify compares against it to decide when
            // the details box needs refreshing.
            Controller.CurrentRow = row;
            IParameterValue parameterValue = Controller.GetParameterValue(row);
            IParameterResult parameterResult = Controller.GetParameterResult(row);
            var paraProp = new ParameterProperty(parameter, parameterValue, parameterResult);

            parameterDetailsControl.ParameterProperty = paraProp;
        }

        /// <summary>
        /// Creates a parameter editor dialog for the given cell.
        /// </summary>
        /// <param name="cell">The cell containing the parameter to edit.</param>
        private bool ShowParameterEditor(DataGridViewCell cell)
        {
            IParameter parameter = GetParameter(cell);
            if (parameter == null)
            {
                return false;
            }

            IParameterEditor parameterEditor = ParameterGuiManager.GetParameterEditor(parameter);
            if (parameterEditor == null)
            {
                return false;
            }

            // A bit list editor opened on a read-only cell is switched to read-only; other editor
            // types open as they are.
            if (parameterEditor is BitListForm && cell.ReadOnly)
            {
                ((BitListForm)parameterEditor).IsReadOnly = true;
            }

            // The editor starts from the value currently shown in the cell, and its write results
            // are reported back to the same cell through the notification.
            parameterEditor.Initialize(parameter, Controller.GetParameterValue(cell));
            IParameterResultNotification notification = new WriteParameterResultNotification(Controller, cell);
            parameterEditor.ParameterResultNotification = notification;

            parameterEditor.ShowDialog(this);

            return true;
        }

        /// <summary>
        /// Determines whether a parameter editor is available for the specified cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns><c>true</c> if a parameter editor is available; otherwise <c>false</c>.</returns>
        private bool IsParameterEditorAvailable(DataGridViewCell cell)
        {
            IParameter parameter = GetParameter(cell);
            if (parameter == null)
            {
                return false;
            }

            IParameterEditor parameterEditor = ParameterGuiManager.GetParameterEditor(parameter);
            if (parameterEditor == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Request help information.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="hlpevent">The HelpEventArgs of the event.</param>
        private void ParameterListControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help is only handled when F1 is pressed with no modifier keys held.
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            try
            {
                // grid.CurrentCell can be null here; the resulting exception is traced by the
                // catch below instead of being passed on.
                DataGridViewRow currentRow = grid.CurrentCell.OwningRow;

                if (currentRow == null)
                {
                    return;
                }

                IParameter parameter = GetParameter(currentRow);

                if (parameter == null)
                {
                    return;
                }

                bool helpFileExists = false;

                // A device help file is preferred. When it exists, any open parameter hint is
                // closed; otherwise the hint help for the parameter is shown.
                if (HelpChmFiles != null && HelpProviderFactory != null)
                {
                    IHelpProvider helpProvider = HelpProviderFactory.GetParameterHelpProvider(parameter);
                    helpFileExists = HelpChmFiles.HelpFileExists(helpProvider, HelpFileSearchPrecision.Device);

                    if (helpFileExists)
                    {
                        HelpChmFiles.ShowHelp(helpProvider);
                    }
                }

                if (HelpManagerParameterHints != null)
                {
                    if (helpFileExists)
                    {
                        HelpManagerParameterHints.CloseParameterHintHelp();
                    }
                    else
                    {
                        HelpManagerParameterHints.ShowParameterHintHelp(parameter);
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Updates the tool tip window content for the given cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        private void UpdateToolTipWindow(DataGridViewCell cell)
        {
            if (cell == null)
            {
                return;
            }

            IParameter parameter = GetParameter(cell);
            if (parameter == null)
            {
                return;
            }

            if (HelpManagerParameterHints != null)
            {
                HelpManagerParameterHints.UpdateParameterHintHelp(parameter);
            }
        }

        /// <summary>
        /// Fills the grid with the given parameters.
        /// </summary>
        /// <param name="parameters">The parameters to fill.</param>
        private void InsertRows(IEnumerable<IParameter> parameters)
        {
            lock (grid)
            {
                ((ISupportInitialize)grid).BeginInit();
                // Clearing the rows before the first UpdateParameterSubscription leaves no rows in
                // view, so all earlier subscriptions are removed before the new parameters are
                // added.
                grid.Rows.Clear();

                // Passing null clears the details box, because the old current row no longer
                // exists.
                UpdateParameterSubscription();
                UpdateInfoText(null);

                var rows = new List<DataGridViewRow>();
                foreach (IParameter parameter in parameters)
                {
                    // Invisible parameters are skipped only when ShowInvisible is false; the
                    // constructor sets it to true.
                    if (ShowInvisible || (parameter.Attributes & ParameterAttributes.Invisible) == 0)
                    {
                        var row = new DataGridViewRow { Tag = parameter };

                        rows.Add(row);
                    }
                }

                // Rows are added in one AddRange inside BeginInit/EndInit instead of one at a
                // time; InitializeRow runs afterwards because it is called on rows already owned
                // by the grid.
                grid.Rows.AddRange(rows.ToArray());

                foreach (DataGridViewRow row in grid.Rows)
                {
                    Controller.InitializeRow(row, row.Tag as IParameter);
                }

                ((ISupportInitialize)grid).EndInit();

                // A single row uses cell selection; more rows, or none, use full row selection.
                if (grid.Rows.Count == 1)
                {
                    grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
                }
                else
                {
                    grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                }

                Controller.AfterRowsCreated(grid);
            }

            // Called again after the grid is filled so that the rows now on screen get subscribed
            // at once, without waiting for the worker.
            UpdateParameterSubscription();
        }

        public void ApplyFactorySettings()
        {
            if (CanWriteValue(Resources.ApplyFactorySetting))
            {
                WriteDefaultValue(SelectedParameters);
            }
        }

        private bool CanWriteValue(string msgBoxCaption)
        {
            IParameter notSelectedParam = null;
            // Before writing, the user is asked to confirm if a selected parameter has scrolled
            // out of view. The method returns false only when that dialog is answered with
            // something other than Yes.
            List<IParameter> parametersInView = GetParametersInView();

            foreach (IParameter param in SelectedParameters)
            {
                if (!parametersInView.Contains(param))
                {
                    notSelectedParam = param;
                    break;
                }
            }

            if (notSelectedParam != null && MessageBox.Show(FindForm(),
                    string.Format(CultureSettings.Language, Resources.ParameterNotInViewMsg,
                        notSelectedParam.FullName),
                     msgBoxCaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return false;

            // Any pending edit is cancelled so its parse cannot write over the value about to be
            // written.
            CancelEdit();
            return true;
        }

        public void WriteValueFromOfflineToOnlineDevice(IParameterValue parameterValue)
        {
            if (CanWriteValue(Resources.WriteValueFromLinkedOfflineDeviceIntoDevice))
            {

                foreach (IParameter parameter in SelectedParameters)
                {
                    DataGridViewRow row = GetRow(parameter);
                    if (row != null)
                    {
                        DataGridViewCell cell = row.Cells[Controller.EditColumnIndex];
                        Controller.NotifyStartWrite(cell, parameterValue);
                        var notification = new WriteParameterResultNotification(Controller, cell);
                        ParameterManager.StartWrite(notification, parameterValue);
                    }
                }
            }
        }

        public void ApplyWriteProtection(bool isWriteProtected)
        {
            // Write protection applies only to the two favorites controllers; any other controller
            // ignores it.
            var favoritesIndexListController = Controller as FavoritesIndexListController;
            if (favoritesIndexListController != null)
            {
                favoritesIndexListController.RefreshGrid(grid, isWriteProtected);
            }
            else
            {
                var favoritesparListController = Controller as FavoritesParListController;
                favoritesparListController?.RefreshGrid(grid, isWriteProtected);
            }
        }

        public void FilterActiveVisibility(bool visible)
        {
            if (panelFilterActive.Visible != visible)
            {
                panelFilterActive.Visible = visible;
                panelFilterActive.Refresh();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources;
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        /// <filterpriority>1</filterpriority>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (grid.IsCurrentCellInEditMode)
                {
                    grid.CancelEdit();
                }

                // The worker exits within 100 ms of seeing the flag. It is joined before
                // unsubscribing so it cannot queue another subscription update afterwards.
                workerActive = false;
                if (updateCommunicationWorker != null)
                {
                    updateCommunicationWorker.Join();
                }

                ParameterManager?.Unsubscribe(this);
                subscribedParameters.Clear();

                if (ConnectionManager != null)
                {
                    // Unhooked so the connection manager does not keep this disposed control alive
                    // or call back into it.
                    ConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
                    ConnectionManager = null;
                }

                // Mono's grid clears its selection while it is disposed: the list's owner, already
                // disposed, is not told of it.
                grid.SelectionChanged -= grid_SelectionChanged;
                grid.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
