/*
 * A WinForms user control that lists communication connections in a grid and identifies the device
 * behind each one in the background. StartWork sets two flags and starts the BackgroundWorker,
 * whose DoWork either builds items from the host's connections or resets the selected ones, then
 * runs Identify on one thread per item and joins them all. Identify threads share a static
 * semaphore that limits how many run at once, and they push every item change back through
 * ReportProgress, so grid rows are only touched in ProgressChanged. Each grid row's Tag holds its
 * IdentificationItem, which is how rows and items are matched. RunWorkerCompleted sets isFinished
 * under lockObject, after which late progress reports are ignored, then unchecks aborted items and
 * tells the host how many connections were found.
 */
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Gui.Common.DataGrid;
using Lanrovel.Gui.DeviceInsertionControls.Properties;
using Lanrovel.Model.Communication;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
	public partial class IdentificationListControl : UserControl, IIdentificationProcessHandler
	{
		/// <summary>
		/// Only builds the designer components and the tracer; the dependency properties below stay
		/// null until Initialize injects them.
		/// </summary>
		public IdentificationListControl()
		{
			InitializeComponent();
			tracing = SystemManager.GetTracing(this);
		}

        private readonly ITracing tracing;

        /// <summary>
        /// These services are filled by SystemManager.InjectServices in Initialize, so nothing that
        /// uses them may run before Initialize.
        /// </summary>
        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        [Dependency]
        public IConfiguration Configuration { get; set; }

        [Dependency]
        public ICommunication Communication { get; set; }

        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
        public IIdentification Identification { get; set; }

        /// <summary>
        /// Set by StopWork and cleared at the start of DoWork. Identify checks it before opening,
        /// after identification and after device creation, so an identification call already
        /// running finishes before the abort takes effect.
        /// </summary>
        public bool IsAborted { get; private set; }

		/// <summary>
		/// Builds a Yes/No question from the channel name (format argument 0) and the address path
		/// (argument 1) and returns true only when the user answers Yes.
		/// </summary>
		public bool AskUserForUpload(IConnection connection)
		{
			var address = ConnectionManager.GetDisplayAddressPath(connection);
			var channel = ConnectionManager.GetDisplayChannelName(connection);
			string text = string.Format(Resources.UploadQuestion, channel, address);
			return DialogResult.Yes == MessageBox.Show(this, text, Resources.Upload, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// When true, the check boxes decide SelectedItems and host notifications; when false, grid
		/// selection does. Initialize reads it to show or hide the check column, so set it before
		/// Initialize.
		/// </summary>
		public bool AllowCheckRow { get; set; }

        /// <summary>
        /// When false, checking a box in column 0 unchecks every other row, giving single-choice
        /// behaviour.
        /// </summary>
        public bool MultipleSelectionAllowed { get; set; }

        /// <summary>
        /// The initial check value given to each newly added row.
        /// </summary>
        public bool SelectAll { get; set; }

        public DataGridViewSelectionMode SelectionMode
		{
			get
			{
				return grid.SelectionMode;
			}
			set
			{
				grid.SelectionMode = value;
			}
		}

		public bool MultiSelect
		{
			get
			{
				return grid.MultiSelect;
			}
			set
			{
				grid.MultiSelect = value;
			}
		}

		private bool hideSelection;
		/// <summary>
		/// When true, the selection colours are copied from the normal cell colours at that moment,
		/// so selected cells look unselected.
		/// </summary>
		public bool HideSelection
		{
			get
			{
				return hideSelection;
			}
			set
			{
				hideSelection = value;
				if (hideSelection)
				{
					grid.DefaultCellStyle.SelectionBackColor = grid.DefaultCellStyle.BackColor;
					grid.DefaultCellStyle.SelectionForeColor = grid.DefaultCellStyle.ForeColor;
				}
				else
				{
					grid.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
					grid.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
				}
			}
		}

        public IIdentificationListHost Host { get; private set; }

        /// <summary>
        /// Must run before StartWork. Column widths are restored from configuration keys of the
        /// form column name plus "_Width", for example "cName_Width"; a missing or zero value keeps
        /// the designer width.
        /// </summary>
        public void Initialize(IIdentificationListHost host)
		{
			SystemManager.InjectServices(this);
            Host = host;
			foreach (DataGridViewColumn column in grid.Columns)
			{
				var key = column.Name + "_Width";
				int width = Configuration.GetValue<int>(key, 0);
				if (width > 0)
				{
					column.Width = width;
				}
			}
			cCheck.Visible = AllowCheckRow;
		}

		/// <summary>
		/// The two flags are read later by DoWork on the worker thread. isFinished is reset under
		/// the lock so progress reports from this new run are processed again. RunWorkerAsync
		/// throws if the worker is still busy from an earlier run.
		/// </summary>
		public void StartWork(bool doRefreshConnections, bool doIdentification)
		{
			DoRefreshConnections = doRefreshConnections;
			DoIdentification = doIdentification;
			lock (lockObject)
			{
				isFinished = false;
			}
			identificationWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Only raises the flag and does not wait; the run ends when every Identify thread has
		/// returned.
		/// </summary>
		public void StopWork()
		{
			IsAborted = true;
		}

        /// <summary>
        /// Builds a fresh list from the row tags, in row order, on every read.
        /// </summary>
        public ICollection<IdentificationItem> IdentificationItems
		{
			get
			{
                List<IdentificationItem> identificationItems = new List<IdentificationItem>();
				foreach (DataGridViewRow row in grid.Rows)
				{
					identificationItems.Add(GetIdentificationItem(row));
				}
				return identificationItems;
			}
		}

        /// <summary>
        /// With check boxes on, the checked rows are returned; otherwise the grid's selected rows
        /// are. The cast to bool holds because every row gets a bool check value when it is
        /// created.
        /// </summary>
        public ICollection<IdentificationItem> SelectedItems
        {
            get
            {
                List<IdentificationItem> identificationItems = new List<IdentificationItem>();
                if (AllowCheckRow)
                {
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        if ((bool)row.Cells[cCheck.Index].Value)
                        {
                            identificationItems.Add(GetIdentificationItem(row));
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in grid.SelectedRows)
                    {
                        identificationItems.Add(GetIdentificationItem(row));
                    }
                }
                return identificationItems;
            }
        }

        /// <summary>
        /// Linear search by Connection.Equals over all rows; returns null when no row holds that
        /// connection.
        /// </summary>
        public IdentificationItem GetIdentificationItem(IConnection connection)
        {
            foreach (var item in IdentificationItems)
            {
                if (item.Connection.Equals(connection))
                {
                    return item;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Only cells whose value differs are written, so CellValueChanged, and with it the host
        /// notification, fires only for rows that really change. Does nothing when check boxes are
        /// off.
        /// </summary>
        public void SetCheckStateForAllItems(bool isChecked)
        {
            if (!AllowCheckRow)
            {
                return;
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((bool)row.Cells[cCheck.Index].Value != isChecked)
                {
                    row.Cells[cCheck.Index].Value = isChecked;
                }
            }
        }

        /// <summary>
        /// A width of zero or less makes the column fill the remaining space; a positive width
        /// fixes it. An invalid column index is ignored.
        /// </summary>
        public void SetColumnWidth(int columnIndex, int width)
		{
			try {
				var column = grid.Columns[columnIndex];
				if (width <= 0)
				{
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				}
				else
				{
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
					column.Width = width;
				}
			}
			catch (Exception) {
				// column index out of range;
			}
			
		}

		/// <summary>
		/// Devices created during identification but absent from the device manager's list are
		/// disconnected before the rows go, then channels that are no longer used are closed. With
		/// no rows, as when Initialize never ran, the loop leaves ConnectionManager untouched and
		/// the null check skips the channel cleanup.
		/// </summary>
		public void ClearList()
		{
            var allDevices = SystemManager.GetService<IDeviceManager>().Devices;
            foreach (var item in IdentificationItems)
            {
                if (item.Device != null)
                {
                    if (!allDevices.Contains(item.Device))
                    {
                        ConnectionManager.Disconnect(item.Device);
                    }
                }
            }
			grid.Rows.Clear();
            if (ApplicationLogic != null)
            {
                ApplicationLogic.CloseUnusedCommunicationChannels();
            }
		}

        /// <summary>
        /// Header events (row -1) are ignored. Column 0 is the check column by designer order; with
        /// single selection, checking one row clears all the others.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex == 0 && !MultipleSelectionAllowed)
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (row.Index != e.RowIndex)
                    {
                        row.Cells[0].Value = false;
                    }
                }
            }
            if (e.ColumnIndex == cCheck.Index)
            {
                Host.NotifySelectionChanged();
            }
        }

		/// <summary>
		/// Commits a check box click immediately, so CellValueChanged fires on the click rather
		/// than when the cell loses focus.
		/// </summary>
		private void grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
            if (grid.IsCurrentCellDirty)
            {
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
		}

        /// <summary>
        /// In row-selection mode the grid selection drives host notifications; in check mode
        /// CellValueChanged does instead.
        /// </summary>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            if (!AllowCheckRow)
            {
                Host.NotifySelectionChanged();
            }
        }
               
        private IdentificationItem GetIdentificationItem(DataGridViewRow row)
        {
            return row.Tag as IdentificationItem;
        }

        /// <summary>
        /// Matches by the item's Equals against each row's Tag; null means the item has no row yet.
        /// </summary>
        private DataGridViewRow GetRow(IdentificationItem identificationItem)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (identificationItem.Equals(row.Tag))
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs on the UI thread from ProgressChanged. A first report adds a row whose cells are
        /// created in column order: check set to SelectAll, no icon, then six empty strings. Every
        /// report then rewrites all display cells, with progress shown out of 100.
        /// </summary>
        private void ShowIdentificationItem(IdentificationItem identificationItem)
        {
            var row = GetRow(identificationItem);
            if (row == null)
            {
                row = new DataGridViewRow { Tag = identificationItem };
                row.CreateCells(grid, SelectAll, null, "", "", "", "", "", "");
                grid.Rows.Add(row);
            }

            row.Cells[cIcon.Index].Value = identificationItem.Icon;
            row.Cells[cName.Index].Value = identificationItem.DeviceName;
            row.Cells[cType.Index].Value = identificationItem.TypeText;
            row.Cells[cVersion.Index].Value = identificationItem.VersionText;
            row.Cells[cAddress.Index].Value = identificationItem.AddressText;
            row.Cells[cProgress.Index].Value = new ProgressInfo(identificationItem.Progress, 100, "");
            row.Cells[cMessage.Index].Value = identificationItem.Message;
        }

        /// <summary>
        /// Unchecks rows whose identification was aborted, so a later read of SelectedItems leaves
        /// them out.
        /// </summary>
        private void DeselectAbortedItems()
        {
            if (!AllowCheckRow)
            {
                return;
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                bool isChecked = (bool)row.Cells[cCheck.Index].Value;
                if (isChecked)
                {
                    IdentificationItem identificationItem = GetIdentificationItem(row);
                    if (identificationItem.Aborted)
                    {
                        row.Cells[cCheck.Index].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Data change notifications stay suspended until
        /// RunWorkerCompleted resumes them. Only the refresh path sets e.Result to the connection
        /// count; otherwise it stays null and the host receives -1.
        /// </summary>
        private void identificationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            tracing.EnterMethod(sender, e);
            IsAborted = false;
            Communication.SuspendDataChange();
            var items = new List<IdentificationItem>();
            if (DoRefreshConnections)
            {
                // Percentages 10 and 20 act as markers: ProgressChanged turns them into
                // NotifyStartScan and NotifyStartIdentification, while item updates use 0.
                identificationWorker.ReportProgress(10, Resources.Searching);
                var connections = Host.GetConnections().ToArray();
                e.Result = connections.Count();
                foreach (var connection in connections)
                {
                    IdentificationItem identificationItem = new IdentificationItem(connection);
                    items.Add(identificationItem);
                    identificationWorker.ReportProgress(0, identificationItem);
                }
            }
            else
            {
                foreach (var identificationItem in SelectedItems)
                {
                    identificationItem.Reset();
                    items.Add(identificationItem);
                }
            }

            if (DoIdentification)
            {
                
                identificationWorker.ReportProgress(20, Resources.Identifying);
                // One thread per item, each using the configured culture; the semaphore in
                // Identify limits how many actually identify at once. Joining all threads keeps
                // DoWork running, so RunWorkerCompleted follows every identification.
                var threads = new List<Thread>();
                foreach (var item in items)
                {
                    Thread thread = new Thread(Identify)
                    {
                        IsBackground = true,
                        Name = "Identification",
                        CurrentCulture = CultureSettings.RegionalSettings,
                        CurrentUICulture = CultureSettings.Language
                    };
                    threads.Add(thread);
                    thread.Start(item);
                }
                foreach (var thread in threads)
                {
                    thread.Join();
                }
            }
            // The empty message reaches Host.NotifyInfo as the final status text.
            identificationWorker.ReportProgress(0, "");
            tracing.LeaveMethod();
        }

		/// <summary>
		/// Reports arriving after isFinished is set are dropped. UserState is either an item, which
		/// updates its row, or a string, which goes to the host.
		/// </summary>
		private void identificationWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			tracing.EnterMethod(sender, e);
			lock (lockObject)
			{
                if (isFinished)
                {
                    return;
                }
                var identificationItem = e.UserState as IdentificationItem;
				if (identificationItem != null)
				{
					ShowIdentificationItem(identificationItem);
				}

				var message = e.UserState as string;
				if (message != null)
				{
					Host.NotifyInfo(message);
				}
                if (e.ProgressPercentage == 10)
                {
                    Host.NotifyStartScan();
                }
                if (e.ProgressPercentage == 20)
                {
                    Host.NotifyStartIdentification();
                }
            }
            tracing.LeaveMethod();
		}

		/// <summary>
		/// Done under the lock so that progress callbacks still running see isFinished and stop.
		/// Example: a refresh that found 3 connections reports 3; a run without refresh reports -1.
		/// </summary>
		private void identificationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
            tracing.EnterMethod(sender, e);
            lock (lockObject)
            {
                isFinished = true;
                DeselectAbortedItems();
                Communication.ResumeDataChange(false);
                int connectionsCount = e.Result == null ? -1 : (int)e.Result;
                Host.NotifyWorkFinished(connectionsCount);
            }
            tracing.LeaveMethod();
        }

        private bool DoRefreshConnections { get; set; }

        private bool DoIdentification { get; set; }

        /// <summary>
        /// Creates on first use one semaphore shared by all controls and connections, with a count
        /// from "ConcurrentIdentificationCount", default 2, so by default two identifications run
        /// at a time.
        /// </summary>
        internal static Semaphore GetSemaphore(IConnection connection)
        {
            if (identificationSemaphore == null)
            {
                var concurrentIdentificationCount = SystemManager.GetService<IConfiguration>().GetValue("ConcurrentIdentificationCount", 2);
                identificationSemaphore = new Semaphore(concurrentIdentificationCount, concurrentIdentificationCount);
            }
            return identificationSemaphore;
        }

        /// <summary>
        /// Thread body for one item. It waits for the semaphore, opens the channel before the
        /// connection, identifies, creates and connects a device when a description was selected,
        /// and reports every item change with percentage 0. Any exception is stored on the item,
        /// and the finally block always releases the semaphore.
        /// </summary>
        void Identify(object obj)
        {
            tracing.EnterMethod(obj);
            var identificationItem = obj as IdentificationItem;
            if (identificationItem == null)
            {
                tracing.LeaveMethod();
                return;
            }
            var semaphore = GetSemaphore(identificationItem.Connection);
            semaphore.WaitOne();
            try
            {
                if (IsAborted)
                {
                    identificationItem.Abort();
                    identificationWorker.ReportProgress(0, identificationItem);
                    tracing.LeaveMethod("Aborted");
                    return;
                }

                var connection = identificationItem.Connection;

                if (!connection.Channel.IsOpen)
                {
                    Communication.Open(connection.Channel);
                }

                if (!connection.IsOpen)
                {
                    Communication.Open(connection);
                }
                identificationItem.NotifyConnectionOpened();
                identificationWorker.ReportProgress(0, identificationItem);

                var identificationProgress = new Progress<Percentage>();
                // This handler may run on a different thread from Identify. Under the lock it
                // stops once the run is finished, and it logs the InvalidOperationException that
                // posting a report can throw once the worker's operation has completed.
                identificationProgress.ProgressChanged += (sender, percentage) =>
                {
                    tracing.Debug($"Identification progress = {percentage}");
                    lock (lockObject)
                    {
                        if (isFinished)
                        {
                            return;
                        }
                        try
                        {
                            int progressPercentage = Convert.ToInt32(percentage.Value);
                            identificationItem.NotifyIdentificationProgress(percentage);
                            if (identificationWorker.IsBusy)
                            {
                                tracing.Debug("Report to worker progress");
                                identificationWorker.ReportProgress(progressPercentage, identificationItem);
                            }
                        }
                        catch (InvalidOperationException ex)
                        {
                            tracing.Exception(ex);
                        }
                    }
                };

                // Blocks until identification ends; passing this as the process handler lets the
                // service call AskUserForUpload.
                var identificationResult = Identification.Identify(connection, this, identificationProgress);
                if (IsAborted)
                {
                    identificationItem.Abort();
                    identificationWorker.ReportProgress(0, identificationItem);
                    return;
                }
                tracing.Debug("Identification finished");
                identificationItem.NotifyIdentificationFinished(identificationResult);
                identificationWorker.ReportProgress(0, identificationItem);

                // Without a selected description no device is created, and the item keeps only the
                // identification result.
                if (identificationResult.SelectedDescription != null)
                {
                    var device = ApplicationLogic.CreateDevice(identificationResult);
                    if (IsAborted)
                    {
                        identificationItem.Abort();
                        identificationWorker.ReportProgress(0, identificationItem);
                        tracing.LeaveMethod("Aborted");
                        return;
                    }
                    // The device is bound to the connection here; ClearList later disconnects it
                    // if it never joined the device manager's list.
                    ConnectionManager.Connect(device, connection);
                    var deviceName = DeviceManager.GetDeviceName(device);
                    identificationItem.NotifyDeviceCreated(device, deviceName);
                    identificationWorker.ReportProgress(0, identificationItem);
                }
                // Called on this identification thread, not on the UI thread.
                Host.NotifyIdentificationFinished(identificationItem);
            }
            catch (Exception ex)
            {
                SystemManager.GetTracing(this).Exception(ex);
                identificationItem.NotifyError(ex);
                identificationWorker.ReportProgress(0, identificationItem);
            }
            finally
            {
                semaphore.Release();
            }
            tracing.LeaveMethod();
        }
               
        /// <summary>
        /// Guards isFinished and serializes ProgressChanged, RunWorkerCompleted and the
        /// identification progress callbacks.
        /// </summary>
        private readonly object lockObject = new object();
        private bool isFinished;
        private static Semaphore identificationSemaphore;

		/// <summary>
		/// ClearList runs first so that devices which were not kept are disconnected and unused
		/// channels are closed before the components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            ClearList();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
