/*
 * A user control that lists the stations found on a device in a read-only grid and keeps two
 * status columns live. A refresh reads a station count from parameter 0x5851 subindex 7, then
 * reads six parameters per station (indexes 0x5860 to 0x5865, subindex = 1-based station number)
 * on a background worker. It rebuilds columns and rows on the UI thread, and subscribes to indexes
 * 0x5864 and 0x5865 of each station so Notify can update those cells. Callers must run the
 * constructor, then Initialize, then OnShow, and call OnHide to undo OnShow's subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;

namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    public partial class EtherCatTableControl : UserControl, IParameterSubscriber
    {
        /// <summary>
        /// Per-row data kept in DataGridViewRow.Tag; InitializeRow copies it into cells and Notify
        /// uses Index to find the row for a parameter result.
        /// </summary>
        private class MappingRow
        {
            /// <summary>
            /// Zero-based station position, equal to the parameter subindex minus one.
            /// </summary>
            public int Index { get; set; }
            public string StationAddress { get; set; }
            public string DeviceName { get; set; }
            public string DeviceType { get; set; }
            public string IsMandatory { get; set; }
            public string Initialization { get; set; }
            public string ActualStatus { get; set; }
            public string Comment { get; set; }
        }

        /// <summary>
        /// Column positions returned by grid.Columns.Add in CreateColumns, in add order 0 to 6;
        /// Notify writes to literal columns 4 and 5, which match initializationColumnIndex and
        /// actualStatusColumnIndex only while this order is kept.
        /// </summary>
        private int stationAddressColumnIndex;
        private int deviceNameColumnIndex;
        private int deviceTypeColumnIndex;
        private int isMandatoryColumnIndex;
        private int initializationColumnIndex;
        private int actualStatusColumnIndex;
        private int commentColumnIndex;
        /// <summary>
        /// Minimum column widths in pixels; a header wider than this plus 14 pixels of padding
        /// widens its column.
        /// </summary>
        private const int columnWidthShort = 80;
        private const int columnWidthLarge = 120;
        private int gridWidth;

        private WriteProtectionState WapState { get; set; }
        private ConnectionState connectionState { get; set; }
        /// <summary>
        /// Station count from the last successful count read; CreateRows builds this many rows and
        /// expects six values per station in indexParameterValues.
        /// </summary>
        private int configuredSlaves { get; set; }
        private IApplicationController ApplicationController { get; set; }
        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }
        private IParameterManager ParameterManager { get; set; }
        private IConnectionManager ConnectionManager { get; set; }
        private IDevice Device { get; set; }
        /// <summary>
        /// Read results in blocks of six per station, in index order 0x5860 to 0x5865, so station
        /// i's values sit at i*6 to i*6+5.
        /// </summary>
        private List<IParameterResult> indexParameterValues;
        public string Title { get; set; }
        /// <summary>
        /// Raised on the UI thread once per station read, with a null sender.
        /// </summary>
        public event ReadDataProgressDelegate ReadDataProgress;

        public delegate void ReadDataProgressDelegate(object sender, ReadDataProgressEventArgs args);
        /// <summary>
        /// Services are resolved only when SystemManager is initialized; otherwise ParameterManager
        /// and ConnectionManager stay null, and Initialize and OnShow depend on them.
        /// </summary>
        public EtherCatTableControl()
        {
            this.InitializeComponent();
            if (SystemManager.IsInitialized)
            {
                ParameterManager = SystemManager.GetService<IParameterManager>();
                ConnectionManager = SystemManager.GetService<IConnectionManager>();
            }
        }

        /// <summary>
        /// Must run before OnShow: it stores the device that every parameter lookup uses and takes
        /// the current write-protection and connection states as baselines for the change handlers.
        /// </summary>
        public void Initialize(IDevice device)
        {
            Device = device;
            ApplicationController = SystemManager.GetService<IApplicationController>();
            WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            WapState = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
            connectionState = ConnectionManager.GetConnectionState(Device);
            parameterMonitorComponent.Initialize(device);
        }

        /// <summary>
        /// Hooks both state-change events and starts the monitor before the first refresh, so
        /// changes that occur during that read still trigger a later refresh.
        /// </summary>
        public void OnShow()
        {
            WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
            ConnectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
            parameterMonitorComponent.Start();
            RefreshData();
        }
        /// <summary>
        /// Reverses OnShow and also drops the live parameter subscription, so Notify gets no
        /// further results until the next refresh subscribes again.
        /// </summary>
        public void OnHide()
        {
            if (WriteAccessProtectionManager != null)
            {
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
            }
            if(ConnectionManager != null)
            {
                ConnectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            }
            if (parameterMonitorComponent != null)
            {
                parameterMonitorComponent.Stop();
            }
            ParameterManager.Unsubscribe(this);
        }

        /// <summary>
        /// Refreshes only when the write-protection state for this device actually differs from the
        /// stored one; events that leave it unchanged are ignored.
        /// </summary>
        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender,
            DeviceEventArgs deviceEventArgs)
        {
            WriteProtectionState newWapState = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
            if (newWapState != WapState)
            {
                WapState = newWapState;
                RefreshData();
            }
        }

        /// <summary>
        /// Refreshes on every connection event, since the connection state decides the background
        /// colour of the status cells in InitializeRow.
        /// </summary>
        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            connectionState = ConnectionManager.GetConnectionState(Device);
            RefreshData();
        }

        /// <summary>
        /// A request made while a read is running is dropped, not queued; for example, a connection
        /// change during a read leaves the grid showing the running read's result, coloured by
        /// whatever connectionState holds when InsertRows runs.
        /// </summary>
        public void RefreshData()
        {
            if (backgroundWorker1.IsBusy)
                return;

            // The wait label and the disabled button stay until
            // backgroundWorker1_RunWorkerCompleted restores them, which happens even when nothing
            // was read.
            labelWait.Visible = true;
            buttonRefresh.Enabled = false;
            backgroundWorker1.RunWorkerAsync();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (grid.InvokeRequired)
            {
                // DoWork runs on a worker thread, so the device reads stay here and only the grid
                // updates are marshalled onto the UI thread. If the handle is not yet created,
                // InvokeRequired is false and nothing is read.
                ReadParameters();
            }
        }

        /// <summary>
        /// Runs on the worker thread. If the count parameter is missing, the read fails or the
        /// value is unverified, nothing is changed and the grid keeps its previous contents.
        /// </summary>
        private void ReadParameters()
        {
            IParameter configuredStationsCountParameter = ParameterManager.GetParameter(Device, new IndexId(0x5851, 7));

            if (configuredStationsCountParameter != null)
            {
                IParameterResult configuredStationsCountResult = ParameterManager.Read(configuredStationsCountParameter);

                if (configuredStationsCountResult != null && !configuredStationsCountResult.HasError &&
                    configuredStationsCountResult.ParameterValue.IsVerified)
                {
                    configuredSlaves = Convert.ToInt32(configuredStationsCountResult.ParameterValue.DeviceValue);

                    // Each station contributes exactly two live parameters (offsets 4 and 5) and
                    // six read parameters, hence the sizes; a count of 0 gives empty arrays and a
                    // grid with columns but no rows.
                    IParameter[] actualstatusParameters = new IParameter[configuredSlaves*2];
                    IParameter[] indexParameters = new IParameter[configuredSlaves * 6];
                    int listIndex = 0;
                    int index = 0;
                    // Fills indexParameters station by station; with 3 stations, station 2
                    // (subindex 2) takes slots 6 to 11 and its 0x5864 and 0x5865 entries land in
                    // actualstatusParameters slots 2 and 3.
                    for (int subindex = 1; subindex <= configuredSlaves; subindex++)
                    {
                        for (int i = 0; i <= 5; i++)
                        {
                            indexParameters[listIndex] = ParameterManager.GetParameter(Device,
                                new IndexId(0x5860 + i, subindex));
                            if (i >= 4)
                            {
                                actualstatusParameters[index] = indexParameters[listIndex];
                                index++;
                            }
                            listIndex++;
                        }
                    }

                    // Drops the previous subscription before values are re-read;
                    // CreateParameterValueComponent subscribes again once the rows are rebuilt.
                    ParameterManager.Unsubscribe(this);
                    indexParameterValues = new List<IParameterResult>();

                    for (int i = 0; i < configuredSlaves; i++)
                    {
                        // Reads one station at a time, so progress can be reported after each
                        // station's six values arrive.
                        IParameter[] parameterBlock = new[]
                            {
                                indexParameters[i*6],
                                indexParameters[i*6+1],
                                indexParameters[i*6+2],
                                indexParameters[i*6+3],
                                indexParameters[i*6+4],
                                indexParameters[i*6+5]
                            };

                        ReadOnlyCollection<IParameterResult> results = ParameterManager.Read(parameterBlock);
                        indexParameterValues.AddRange(results);
                        // Progress is marshalled to the UI thread, not sent through
                        // ReportProgress. ProgressPercentage carries the 1-based row number and
                        // UserState the total, e.g. 3 of 8 stations gives "3" and "8".
                        grid.Invoke(new MethodInvoker(() => backgroundWorker1_ProgressChanged(this, new ProgressChangedEventArgs(i+1, configuredSlaves))));
                    }

                    // Rows are built only after every station has been read, because CreateRows
                    // indexes into the complete indexParameterValues list.
                    grid.Invoke(new MethodInvoker(() =>
                    {
                        InsertRows();

                        CreateParameterValueComponent(actualstatusParameters);
                    }));
                }
            }
        }

        /// <summary>
        /// Runs after DoWork returns whether or not rows were rebuilt, so the button is always
        /// re-enabled.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonRefresh.Enabled = true;
            labelWait.Visible = false;
        }

        /// <summary>
        /// Called through grid.Invoke from ReadParameters. UserState holds the total as a boxed
        /// int, which Convert.ToInt32 unwraps; current row and total are passed to Resource.ReadRow
        /// for the wait label, then the event is raised.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ReadDataProgressEventArgs args = new ReadDataProgressEventArgs();
            args.CurrentRow = e.ProgressPercentage;
            args.TotalNumberOfRows = Convert.ToInt32(e.UserState);
            labelWait.Text = String.Format(Resource.ReadRow, args.CurrentRow, args.TotalNumberOfRows);
            if (ReadDataProgress != null)
            {
                ReadDataProgress(null, args);
            }
        }

        /// <summary>
        /// Rebuilds the seven columns; each width is the larger of its minimum and the measured
        /// header text plus 14. A header measuring 100.4 pixels in a short column gives (int)100.4
        /// + 14 = 114, which beats 80.
        /// </summary>
        private void CreateColumns()
        {
            grid.Columns.Clear();
            var graphics = grid.CreateGraphics();
            SizeF siz = graphics.MeasureString(Resource.StationAddress, grid.Font);
            stationAddressColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.StationAddress,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthShort < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthShort)
            });
            siz = graphics.MeasureString(Resource.DeviceName, grid.Font);
            deviceNameColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.DeviceName,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthLarge < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthLarge)
            });
            siz = graphics.MeasureString(Resource.DeviceType, grid.Font);
            deviceTypeColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.DeviceType,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthLarge < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthLarge)
            });
            siz = graphics.MeasureString(Resource.IsMandatory, grid.Font);
            isMandatoryColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.IsMandatory,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthShort < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthShort)
            });
            siz = graphics.MeasureString(Resource.Initialization, grid.Font);
            initializationColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.Initialization,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthLarge < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthLarge)
            });
            siz = graphics.MeasureString(Resource.ActualStatus, grid.Font);
            actualStatusColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.ActualStatus,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthLarge < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthLarge)
            });
            siz = graphics.MeasureString(Resource.Comment, grid.Font);
            commentColumnIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = Resource.Comment,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = (columnWidthLarge < (int)siz.Width + 14 ? (int)siz.Width + 14 : columnWidthLarge)
            });

            // Sizes the control to the sum of column widths; InsertRows resizes it again after
            // InitializeRow may have widened the device type column.
            gridWidth = 0;
            foreach (DataGridViewColumn col in grid.Columns)
            {
                gridWidth += col.Width;
            }
            Width = gridWidth;
        }

        /// <summary>
        /// Builds detached rows that hold only a Tag; cell values are filled later by InitializeRow
        /// once the rows belong to the grid and its columns.
        /// </summary>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            var tempRows = new List<DataGridViewRow>();

            for (int i = 0; i < configuredSlaves; i++)
            {
                var newRow = new DataGridViewRow
                {
                    Tag =
                        new MappingRow
                        {
                            Index = i,
                            StationAddress = indexParameterValues[i * 6].ParameterValue.ValueText,
                            DeviceName = indexParameterValues[i * 6 + 1].ParameterValue.Value.ToString(),
                            DeviceType = indexParameterValues[i * 6 + 2].ParameterValue.Value.ToString(),
                            IsMandatory = indexParameterValues[i * 6 + 3].ParameterValue.ValueText,
                            Initialization = indexParameterValues[i * 6 + 4].ParameterValue.ValueText,
                            ActualStatus = indexParameterValues[i * 6 + 5].ParameterValue.ValueText,
                            Comment = i == 0 ? Resource.ThisDevice : string.Empty
                        }
                };
                tempRows.Add(newRow);
            }
            return tempRows;
        }

        /// <summary>
        /// Called on the UI thread through grid.Invoke. Columns and rows are rebuilt between
        /// BeginInit and EndInit, and any exception is written to the console and swallowed so
        /// EndInit still runs.
        /// </summary>
        private void InsertRows()
        {
            lock (grid)
            {
                ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
                grid.Columns.Clear();
                grid.Rows.Clear();

                try
                {
                    CreateColumns();
                    var tempRows = CreateRows();
                    grid.Rows.AddRange(tempRows.ToArray());
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        // Cells are filled only after AddRange, because a row's Cells collection
                        // matches the grid's columns only once the row is in the grid.
                        InitializeRow(row, (MappingRow)row.Tag);
                    }

                    // Uses the visible column widths after InitializeRow, so a widened device type
                    // column is included.
                    Width = grid.Columns.GetColumnsWidth(DataGridViewElementStates.Visible);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception init grid: {0}", ex);
                }

                ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            }
        }

        /// <summary>
        /// A row without a MappingRow is left untouched. Initialization and actual status cells get
        /// the device colour while connected and the offline colour otherwise; every other cell
        /// always gets the offline colour.
        /// </summary>
        private void InitializeRow(DataGridViewRow row, MappingRow mappingRow)
        {
            if (mappingRow == null)
            {
                return;
            }

            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.ColumnIndex == initializationColumnIndex ||
                    cell.ColumnIndex == actualStatusColumnIndex)
                {
                    if (connectionState == ConnectionState.Connected)
                    {
                        cell.Style.BackColor = Colors.DeviceReadOnlyValue;
                    }
                    else
                    {
                        cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                    }
                }
                else
                {
                    cell.Style.BackColor = Colors.OfflineReadOnlyValue;
                }
            }
            row.ReadOnly = true;

            // A station with an empty address gets blank cells in every column but the comment,
            // which stays unset.
            if (!string.IsNullOrEmpty(mappingRow.StationAddress))
            {
                row.Cells[stationAddressColumnIndex].Value = mappingRow.StationAddress;
                row.Cells[deviceNameColumnIndex].Value = mappingRow.DeviceName;
                // Widens the device type column to the measured text width, without the 14-pixel
                // padding CreateColumns adds, and never narrows it.
                SizeF siz = grid.CreateGraphics().MeasureString(mappingRow.DeviceType, grid.Font);
                if (grid.Columns[deviceTypeColumnIndex].Width < siz.Width)
                {
                    grid.Columns[deviceTypeColumnIndex].Width = Convert.ToInt32(siz.Width);
                }
                row.Cells[deviceTypeColumnIndex].Value = mappingRow.DeviceType;
                row.Cells[isMandatoryColumnIndex].Value = mappingRow.IsMandatory;
                row.Cells[initializationColumnIndex].Value = mappingRow.Initialization;
                row.Cells[actualStatusColumnIndex].Value = mappingRow.ActualStatus;
                row.Cells[commentColumnIndex].Value = mappingRow.Comment;
            }
            else
            {
                row.Cells[stationAddressColumnIndex].Value = string.Empty;
                row.Cells[deviceNameColumnIndex].Value = string.Empty;
                row.Cells[deviceTypeColumnIndex].Value = string.Empty;
                row.Cells[isMandatoryColumnIndex].Value = string.Empty;
                row.Cells[initializationColumnIndex].Value = string.Empty;
                row.Cells[actualStatusColumnIndex].Value = string.Empty;
            }
        }

        /// <summary>
        /// Replaces any existing subscription with one for the non-null parameters only, so a
        /// station whose 0x5864 or 0x5865 lookup returned null simply gets no live updates.
        /// </summary>
        private void CreateParameterValueComponent(IEnumerable<IParameter> parameters)
        {
            if (parameters == null)
            {
                return;
            }
            ParameterManager.Unsubscribe(this);
            List<IParameter> newParameters = new List<IParameter>();
            foreach (IParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    newParameters.Add(parameter);
                }
            }
            ParameterManager.Subscribe(this, newParameters);
        }

        private delegate void NotifyDelegate(IParameterResult parameterResult);

        /// <summary>
        /// Calls from other threads are re-posted with BeginInvoke and handled later on the UI
        /// thread. Results with errors are ignored.
        /// </summary>
        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null || parameterResult.HasError)
            {
                return;
            }

            if (grid == null)
            {
                return;
            }

            if (grid.InvokeRequired)
            {
                grid.BeginInvoke(new NotifyDelegate(Notify), parameterResult);
                return;
            }

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag is MappingRow)
                {
                    MappingRow mappingRow = (MappingRow)row.Tag;
                    if (mappingRow != null)
                    {
                        // The row is chosen by subindex and the column by index: a result for
                        // 0x5865 subindex 3 updates row Index 2, column 5 (actual status). The
                        // cell receives the ParameterValue object itself, not its ValueText.
                        IndexId id = (IndexId)parameterResult.Parameter.Id;
                        if (mappingRow.Index == id.SubIndex-1)
                        {
                            if (id.Index == 0x5864)
                            {
                                row.Cells[4].Value = parameterResult.ParameterValue;
                            }
                            if (id.Index == 0x5865)
                            {
                                row.Cells[5].Value = parameterResult.ParameterValue;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Progress data for ReadDataProgress: CurrentRow is 1-based and TotalNumberOfRows is the
    /// station count.
    /// </summary>
    public class ReadDataProgressEventArgs
    {
        public int CurrentRow { get; set; }
        public int TotalNumberOfRows { get; set; }
    }

}
