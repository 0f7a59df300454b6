namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The grid of the parameter set changeover: its controller gives the columns, the 32 position
    /// rows and their values, read in the background on each refresh; the value set cells are
    /// edited in place and written to their set parameters.
    /// </summary>
    public class ParameterSetGridControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Name = "grid",
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.CellSelect,
            MultiSelect = false,
        };

        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        private ParameterSetChangeoverController controller;

        public ParameterSetGridControl()
        {
            this.Controls.Add(this.grid);
            this.grid.CellBeginEdit += this.grid_CellBeginEdit;
            this.grid.CellParsing += this.grid_CellParsing;
            this.grid.DataError += (sender, e) => e.ThrowException = false;
            this.backgroundWorker.DoWork += this.backgroundWorker_DoWork;
            this.backgroundWorker.RunWorkerCompleted += this.backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Raised when a refresh has filled the grid.
        /// </summary>
        public event EventHandler RefreshGridDataComplete;

        /// <summary>
        /// True while a refresh reads the table.
        /// </summary>
        public bool IsDataLoading { get; private set; }

        public void Initialize(ParameterSetChangeoverController controller)
        {
            this.controller = controller;
            this.controller.CreateColumns(this.grid);
        }

        /// <summary>
        /// Reads the positions and values again; a request while a read runs is dropped.
        /// </summary>
        public void RefreshGridData()
        {
            if (this.controller == null || this.backgroundWorker.IsBusy)
            {
                return;
            }

            this.IsDataLoading = true;
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Drops the rows of a read still running.
        /// </summary>
        public void AbortReadParameterValues()
        {
            this.backgroundWorker.CancelAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = this.controller.CreateRows();
            e.Cancel = this.backgroundWorker.CancellationPending;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                this.grid.Rows.Clear();
                this.grid.Rows.AddRange(((IList<DataGridViewRow>)e.Result).ToArray());
                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    this.controller.InitializeRow(row, (Row)row.Tag);
                }

                this.controller.InitializeValues(this.grid);
            }
            else if (e.Error != null)
            {
                Console.WriteLine("Exception init grid: {0}", e.Error);
            }

            this.IsDataLoading = false;
            if (this.RefreshGridDataComplete != null)
            {
                this.RefreshGridDataComplete(this, EventArgs.Empty);
            }
        }

        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the value set cells of a position with a writable, non-string parameter are
            // edited, and not while loading, read-only or write-protected.
            var row = this.grid.Rows[e.RowIndex].Tag as Row;
            e.Cancel = this.IsDataLoading
                || e.ColumnIndex < ParameterSetChangeoverController.EditColumnStartIndex
                || e.ColumnIndex > this.controller.EditColumnEndIndex
                || this.controller.SecurityState != ParameterSetChangeoverController.SecurityStates.None
                || row == null || row.Parameter == null
                || !row.Parameter.Attributes.HasWriteAccess() || row.Parameter.ValueDataType == typeof(string);
        }

        private void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            // The edit control gives the value of the cell's set parameter; it is written only when
            // confirmed and valid, otherwise the cell keeps its value.
            DataGridViewCell cell = this.grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            var editControl = this.grid.EditingControl as CellEditControl;
            var parameterValue = e.Value as IParameterValue;
            e.ParsingApplied = true;
            if (editControl != null && parameterValue != null && parameterValue.IsValid && editControl.IsValueConfirmed)
            {
                SystemManager.GetService<IParameterManager>().StartWrite(new WriteParameterResultNotification(this.controller, cell), parameterValue);
            }
            else
            {
                e.Value = cell.Value;
            }
        }
    }
}
