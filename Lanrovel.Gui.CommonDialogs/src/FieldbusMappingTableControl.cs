/*
 * Shows a device's fieldbus mapping table in a grid and lets the user rewrite it. Initialize
 * stores the device, the mapping object's IndexId and the limits, then RefreshData builds one
 * entry parameter per slot (subindex 1 up to the count). It reads them on a BackgroundWorker and,
 * on completion, decodes each 32-bit entry into the mapped parameter, subscribes to its live
 * values and rebuilds the grid. The edit button opens ParameterSelectionForm on the current
 * mapping, and the MappedParameters setter encodes the chosen parameters back and writes them to
 * the device. Initialize must run before OnShow, and OnShow and OnHide pair up the
 * protection-event handler, the monitor and the value subscription.
 */
namespace Lanrovel.Gui.CommonDialogs
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Lanrovel.Model.Communication;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.WriteAccessProtection;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.WriteAccessProtection;

    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Gui.ParameterToolbox;
    using Enums = Lanrovel.Model.Parameter;

    public class FieldbusMappingTableControl : UserControl, IParameterSubscriber
    {
        private int mappingParameterCountRemember;
        /// <summary>
        /// Positions of the four grid columns, set each time CreateColumns rebuilds them and used
        /// by InitializeRow and Notify to address cells.
        /// </summary>
        private int parameterColumnIndex;
        private int activeColumnIndex;
        private int unitColumnIndex;
        private int lengthColumnIndex;

        /// <summary>
        /// Entry objects of the mapping parameter, where array position k holds subindex
        /// MappingParameter.SubIndex + k + 1; rebuilt by RefreshData and sized to
        /// MappingParameterCount.
        /// </summary>
        private IParameter[] indexParameter;
        /// <summary>
        /// Parameters decoded from the entry values, parallel to indexParameter; null where a slot
        /// is empty, failed to read, or the read count did not match.
        /// </summary>
        private IParameter[] mappedParameter;
        /// <summary>
        /// Written by the background read and consumed on completion by InsertData.
        /// </summary>
        private Lanrovel.Engineering.IReadOnlyCollection<IParameterResult> indexParameterValues;

        private bool readOnlyMode;

        private IContainer components;
        private DataGridView grid;
        private ParameterMonitorComponent parameterMonitorComponent;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private Button buttonEdit;
        private Button buttonRefresh;
        private Label label1;
        private BackgroundWorker backgroundWorker1;
        private Panel panelWait;
        private Label label2;
        private ToolTip toolTip1;

        // Constructor
        public FieldbusMappingTableControl()
        {
            this.InitializeComponent();

            // Services are fetched only when SystemManager is initialized; otherwise
            // ParameterManager and ConnectionManager stay null, which IsOnline tolerates.
            if (SystemManager.IsInitialized)
            {
                this.ParameterManager = SystemManager.GetService<IParameterManager>();
                this.ConnectionManager = SystemManager.GetService<IConnectionManager>();
            }

            this.ShowOnlyMappedParameter = false;
        }

        /// <summary>
        /// Gets or sets the number of mapping entries
        /// </summary>
        private int MappingParameterCount { get; set; }

        /// <summary>
        /// Gets or sets the IndexId for the mapping parameter (e.g. 2100:0)
        /// </summary>
        public IndexId MappingParameter { get; set; }

        /// <summary>
        /// Read the value of the MappingParameter.object and show only the mapped parameter
        /// </summary>
        public bool ShowOnlyMappedParameter { get; set; }

        /// <summary>
        /// Gets or sets the maximum bit length for the mapping
        /// </summary>
        private int MaxBitLength { get; set; }

        /// <summary>
        /// Last protection state seen for Device, compared in the state-changed handler so that
        /// reloads happen only on a real change.
        /// </summary>
        private WriteProtectionState WapState { get; set; }

        private IApplicationController ApplicationController { get; set; }

        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        private IParameterManager ParameterManager { get; set; }

        private IConnectionManager ConnectionManager { get; set; }

        private IDevice Device { get; set; }

        /// <summary>
        /// Selects which parameters the edit dialog offers; the Initialize overload without a type
        /// uses PdoType.Both.
        /// </summary>
        public PdoType AppliedPdoType { get; set; }

        /// <summary>
        /// Raised with a null sender when a load starts; ReloadDataFinished follows once the grid
        /// is rebuilt. A refresh dropped because the worker is busy raises neither.
        /// </summary>
        public event EventHandler ReloadDataStart;

        public event EventHandler ReloadDataFinished;

        /// <summary>
        /// Initializes the control before it is shown.
        /// </summary>
        public void Initialize(IDevice device, IndexId mappingParameter, int mappingParameterCount, int maxBitLength)
        {
            this.Initialize(device, mappingParameter, mappingParameterCount, maxBitLength, PdoType.Both);
        }

        /// <summary>
        /// Initializes the control before it is shown.
        /// </summary>
        public void Initialize(IDevice device, IndexId mappingParameter, int mappingParameterCount, int maxBitLength, PdoType pdoType)
        {
            // Services are fetched here without the SystemManager check the constructor makes, and
            // the protection state is captured for later comparison.
            this.Device = device;
            this.AppliedPdoType = pdoType;
            this.ApplicationController = SystemManager.GetService<IApplicationController>();
            this.WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            this.WapState = this.WriteAccessProtectionManager.GetWriteAccessProtectionState(this.Device);

            this.MaxBitLength = maxBitLength;
            this.MappingParameter = mappingParameter;
            this.MappingParameterCount = mappingParameterCount;
            this.mappingParameterCountRemember = mappingParameterCount;

            this.parameterMonitorComponent.Initialize(device);

            // Loads the table at once; OnShow loads again, and a call that arrives while this
            // first load runs is ignored.
            this.RefreshData();
        }

        /// <summary>
        /// Notifies the control that it is shown.
        /// </summary>
        public void OnShow()
        {
            // Requires Initialize first, which sets WriteAccessProtectionManager; OnHide removes
            // this handler, so calls should come in pairs to avoid subscribing twice.
            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged += this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

            this.parameterMonitorComponent.Start();

            this.RefreshData();
        }

        /// <summary>
        /// Notifies the control that it is hidden.
        /// </summary>
        public void OnHide()
        {
            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

            this.parameterMonitorComponent.Stop();

            // Drops the live-value subscription made by CreateParameterValueComponent so hidden
            // rows get no more Notify calls.
            this.ParameterManager.Unsubscribe(this);
        }

        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // The event is handled without a device filter, so the state for this control's device
            // is re-read and compared; only a change reloads, which also re-evaluates whether
            // editing is enabled.
            var newState = this.WriteAccessProtectionManager.GetWriteAccessProtectionState(this.Device);
            if (newState != this.WapState)
            {
                this.WapState = newState;
                this.RefreshData();
            }
        }

        /// <summary>
        /// Initializes the parameters
        /// </summary>
        public void RefreshData()
        {
            // Only one load runs at a time; a request during a running load is dropped, not
            // queued.
            if (this.backgroundWorker1.IsBusy)
            {
                return;
            }

            if (this.ReloadDataStart != null)
            {
                this.ReloadDataStart(null, new EventArgs());
            }

            this.buttonEdit.Enabled = false;
            this.buttonRefresh.Enabled = false;
            // Rows are cleared at once so stale entries are not shown while the load runs.
            this.grid.Rows.Clear();
            this.panelWait.Visible = true;

            // In this mode the slot count comes from the device: the value at offset 0 of
            // MappingParameter. If that read fails or has no value, the previous count is kept.
            if (this.ShowOnlyMappedParameter)
            {
                IParameter numberOfMappingParameters = this.ParameterManager.GetParameter(this.Device, GetParameterId(this.MappingParameter, 0));
                IParameterResult readResult = this.ParameterManager.Read(numberOfMappingParameters);
                if (!readResult.HasError && readResult.ParameterValue != null)
                {
                    int mappingParameterCount = Convert.ToInt32(readResult.ParameterValue.Value);
                    this.MappingParameterCount = mappingParameterCount;
                }
            }

            // Slots are numbered from 1, so with MappingParameter 1A00:0 and a count of 3 the
            // entries are 1A00:1, 1A00:2 and 1A00:3 at array positions 0 to 2.
            this.indexParameter = new IParameter[this.MappingParameterCount];
            this.mappedParameter = new IParameter[this.MappingParameterCount];

            for (int j = 1; j <= this.MappingParameterCount; j++)
            {
                this.indexParameter[j - 1] = this.ParameterManager.GetParameter(this.Device, GetParameterId(this.MappingParameter, j));
            }

            // The reads run on the worker thread; the grid is touched only in the completed
            // handler, which BackgroundWorker raises on the thread that started it.
            this.backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Reads all entry objects in one call; the result is indexed like indexParameter.
        /// </summary>
        private Lanrovel.Engineering.IReadOnlyCollection<IParameterResult> ReadParameter()
        {
            return this.ParameterManager.Read(this.indexParameter);
        }

        private void InsertData()
        {
            // A result whose count differs from MappingParameterCount leaves every slot null and
            // skips resubscribing, so the grid shows blank rows.
            this.mappedParameter = new IParameter[this.MappingParameterCount];
            if (this.indexParameterValues.Count == this.MappingParameterCount)
            {
                for (int i = 0; i < this.MappingParameterCount; i++)
                {
                    // Failed or missing entries stay null and show as empty rows.
                    if (this.indexParameterValues[i] != null && !this.indexParameterValues[i].HasError)
                    {
                        this.mappedParameter[i] = this.GetParameterFromValue(this.indexParameterValues[i].ParameterValue);
                    }
                }

                this.CreateParameterValueComponent(this.mappedParameter);
            }

            this.InsertRows();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and only stores the result; all UI work waits for
            // completion.
            this.indexParameterValues = this.ReadParameter();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.InsertData();
            this.panelWait.Visible = false;
            this.buttonRefresh.Enabled = true;

            // Editing is allowed only when the application is not in offline-data mode, the device
            // is not write-protected and ReadOnly is clear; otherwise the button stays disabled
            // from RefreshData.
            if (!this.ApplicationController.IsSwitchSet(ApplicationSwitches.OfflineData) && !this.WriteAccessProtectionManager.IsWriteProtected(this.Device) && !this.ReadOnly)
            {
                this.buttonEdit.Enabled = true;
            }

            if (this.ReloadDataFinished != null)
            {
                this.ReloadDataFinished(null, new EventArgs());
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Dictionary<int, IParameter> MappedParameters
        {
            get
            {
                // Keys run from 1 to the slot count in slot order, matching each entry's subindex;
                // empty slots appear with a null value.
                Dictionary<int, IParameter> result = new Dictionary<int, IParameter>();

                int i = 1;
                foreach (IParameter parameter in this.mappedParameter)
                {
                    result.Add(i, parameter);
                    i++;
                }

                return result;
            }

            set
            {
                // Writes a new mapping in a fixed order: subindex 0 of the mapping index is set to
                // 0, the changed entries and the count parameter go out in one batch, then
                // subindex 0 is set to the number of positions in use. Keys of value are read as 1
                // to value.Count; a missing key throws, and any exception is shown in an error box
                // instead of propagating.
                try
                {
                    var parameterService = SystemManager.GetService<IIndexParameterManager>();

                    var values = new List<IParameterValue>(this.MappingParameterCount + 1);

                    // count check for restore;
                    var indexValues = parameterService.Read(this.indexParameter);
                    // The count object always uses subindex 0 of the mapping index, whatever
                    // subindex MappingParameter carries, and it is zeroed before any entry is
                    // written.
                    var mappingObjectCountParameter = parameterService.GetIndexParameter(this.Device, this.MappingParameter.Index, 0);
                    var mappingObjectCountValue = parameterService.Parse(mappingObjectCountParameter, 0.ToString());
                    var results = new List<IParameterResult> { parameterService.Write(mappingObjectCountValue.Value) };

                    int activeCount = 0;
                    for (int i = 0; i < this.indexParameter.Length; i++)
                    {
                        IParameter parameter = this.indexParameter[i];
                        // Slots beyond value.Count, and slots holding a null parameter, are
                        // written as 0.
                        uint newValue = 0;

                        if (value.Count > i)
                        {
                            IParameter mappingParameter = value[i + 1];
                            newValue = GetValueFromParameter(mappingParameter);
                        }

                        // The active count reaches up to the last non-zero entry. Empty slots in
                        // the middle of the list take up positions and are counted.
                        if (newValue > 0)
                        {
                            // Example: four slots with parameters only in slots 1 and 3 give
                            // activeCount 3; slot 2 is written as 0 but still counted, slot 4 is
                            // not.
                            activeCount = i + 1;
                        }

                        // Only entries whose device value differs are written; the comparison uses
                        // the values read before the count was zeroed, and the cast expects each
                        // read value to be a boxed uint.
                        if ((uint)indexValues[i].ParameterValue.Value != newValue)
                        {
                            values.Add(parameterService.CreateParameterValue(parameter, newValue, null));
                        }
                    }

                    // MappingParameter itself is read and set to value.Count when it differs; the
                    // final write below still sets subindex 0 to activeCount.
                    var count = parameterService.GetParameter(this.Device, this.MappingParameter);
                    if (Convert.ToInt32(parameterService.Read(count).ParameterValue.Value) != value.Count)
                    {
                        values.Add(parameterService.CreateParameterValue(count, (uint)value.Count, null));
                    }

                    // Entry and count changes go out in one batch call, and its results join the
                    // result of the zeroing write.
                    results.AddRange(parameterService.Write(values));

                    // count check for restore;
                    var activeCountValue = parameterService.Parse(mappingObjectCountParameter, activeCount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // After this last write only the first failed result of all steps is reported;
                    // writes that already succeeded are not undone.
                    results.Add(parameterService.Write(activeCountValue.Value));
                    var failed = results.FirstOrDefault(result => result.HasError);
                    if (failed != null)
                    {
                        MessageBox.Show(this, failed.Error.ToString(), Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(this, exception.Message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this.readOnlyMode;
            }

            set
            {
                // Clearing ReadOnly enables the edit button at once; the offline and
                // write-protection checks are made only when a load completes.
                this.readOnlyMode = value;
                this.buttonEdit.Enabled = !this.readOnlyMode;
            }
        }

        public bool ShowEdit
        {
            get
            {
                return this.buttonEdit.Visible;
            }

            set
            {
                this.buttonEdit.Visible = value;
            }
        }

        private uint GetValueFromParameter(IParameter parameter)
        {
            // Packs a parameter into a 32-bit entry: index in bits 16 to 31, subindex in bits 8 to
            // 15, the item data type length (0 when unknown) in the low bits. Example: 6040:00
            // with length 0x10 gives 0x60400010. A null parameter yields 0, an empty slot.
            if (parameter == null)
            {
                return 0;
            }

            // The casts assume the parameter is identified by an IndexId and is an
            // IIndexParameter.
            IndexId parameterId = (IndexId)parameter.Id;

            var index = Convert.ToUInt32(parameterId.Index & 0xFFFF) << 16;
            var subindex = Convert.ToUInt32((parameterId.SubIndex & 0xFF) << 8);
            var length = Convert.ToUInt32((((IIndexParameter)parameter).ItemDataType.GetItemDataTypeLength()).HasValue ? ((IIndexParameter)parameter).ItemDataType.GetItemDataTypeLength().Value : 0);

            return index | subindex | length;
        }

        private static ParameterId GetParameterId(IndexId parameterId, int offset)
        {
            // Adds offset to the subindex: 2100:0 with offset 2 gives 2100:2, and a null id gives
            // null.
            ParameterId result = null;
            if (parameterId != null)
            {
                result = new IndexId(parameterId.Index, parameterId.SubIndex + offset);
            }

            return result;
        }

        private IParameter GetParameterFromValue(IParameterValue value)
        {
            // Reverses GetValueFromParameter for lookup: the bits from 16 up give the index, bits
            // 8 to 15 the subindex, and the length byte is ignored, so 0x60400010 resolves to
            // 6040:0. A null value yields null.
            if (value == null)
            {
                return null;
            }

            var val = Convert.ToInt32(value.Value);
            var index = Convert.ToInt32(val >> 16);
            var subIndex = Convert.ToInt32((val & 0xFF00) >> 8);
            return this.ParameterManager.GetParameter(this.Device, new IndexId(index, subIndex));
        }

        private void CreateColumns()
        {
            // Columns are rebuilt on each load, and the indexes returned by Add are kept so cells
            // are addressed by position.
            this.grid.Columns.Clear();

            this.parameterColumnIndex = this.grid.Columns.Add(new DataGridViewTextBoxColumn { Name = Strings.Parameter, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true });
            this.activeColumnIndex = this.grid.Columns.Add(new DataGridViewTextBoxColumn { Name = Strings.ActiveValue, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, Width = 100 });
            this.unitColumnIndex = this.grid.Columns.Add(new DataGridViewTextBoxColumn { Name = Strings.Unit, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, Width = 80 });
            this.lengthColumnIndex = this.grid.Columns.Add(new DataGridViewTextBoxColumn { Name = Strings.Length, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true, Width = 100 });
        }

        private IEnumerable<DataGridViewRow> CreateRows()
        {
            // One row per slot, each tagged with its slot number and decoded parameter so Notify
            // can match updates to rows.
            var result = new List<DataGridViewRow>();

            for (int i = 0; i < this.MappingParameterCount; i++)
            {
                DataGridViewRow row = new DataGridViewRow
                {
                    Tag = new MappingRow
                    {
                        Index = i,
                        Parameter = this.mappedParameter[i],
                    },
                };

                result.Add(row);
            }

            return result;
        }

        private void InsertRows()
        {
            // EndInit sits after the catch, so a failure while building still closes the init
            // bracket; the exception is only written to the console and the grid may be left
            // partly filled.
            lock (this.grid)
            {
                ((ISupportInitialize)this.grid).BeginInit();

                this.grid.Columns.Clear();
                this.grid.Rows.Clear();
                try
                {
                    this.CreateColumns();

                    IEnumerable<DataGridViewRow> rows = this.CreateRows();

                    this.grid.Rows.AddRange(rows.ToArray());

                    foreach (DataGridViewRow row in this.grid.Rows)
                    {
                        this.InitializeRow(row, (MappingRow)row.Tag);
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Exception init grid: {0}", exception);
                }

                ((ISupportInitialize)this.grid).EndInit();
            }
        }

        private void InitializeRow(DataGridViewRow row, MappingRow mappingRow)
        {
            // Every row starts read-only with the offline background; filled rows show id,
            // optional display code and name, the default device value as the active value until
            // Notify supplies a live one, the unit and the item length.
            if (mappingRow == null)
            {
                return;
            }

            foreach (object o in row.Cells)
            {
                ((DataGridViewCell)o).Style.BackColor = Gui.Common.Colors.OfflineReadOnlyValue;
            }

            row.ReadOnly = true;

            if (this.mappedParameter[mappingRow.Index] != null)
            {
                IIndexParameter indexParameter = (IIndexParameter)this.mappedParameter[mappingRow.Index];

                if (string.IsNullOrEmpty(indexParameter.DisplayCode))
                {
                    row.Cells[this.parameterColumnIndex].Value = string.Format("{0} {1}", indexParameter.Id.IdString, indexParameter.DisplayName);
                }
                else
                {
                    row.Cells[this.parameterColumnIndex].Value = string.Format("{0} ({1}) {2}", indexParameter.Id.IdString, indexParameter.DisplayCode, indexParameter.DisplayName);
                }

                // The active cell is set only when the default converts to a valid value;
                // otherwise it stays empty.
                IParameterValue defaultParameterValue = this.ParameterManager.CreateParameterValue(this.mappedParameter[mappingRow.Index], null, this.mappedParameter[mappingRow.Index].DefaultValue.DeviceValue);

                if (defaultParameterValue.IsValid)
                {
                    row.Cells[this.activeColumnIndex].Value = defaultParameterValue;
                }

                row.Cells[this.unitColumnIndex].Value = this.mappedParameter[mappingRow.Index].Unit;
                row.Cells[this.lengthColumnIndex].Value = (((IIndexParameter)this.mappedParameter[mappingRow.Index]).ItemDataType.GetItemDataTypeLength()).HasValue ? ((IIndexParameter)this.mappedParameter[mappingRow.Index]).ItemDataType.GetItemDataTypeLength().Value : 0;

                // When the device is connected the active cell gets the device colour, setting it
                // apart from the offline background given to the other cells.
                if (this.IsOnline)
                {
                    row.Cells[this.activeColumnIndex].Style.BackColor = Gui.Common.Colors.DeviceReadOnlyValue;
                }
            }
            else
            {
                row.Cells[this.parameterColumnIndex].Value = string.Empty;
                row.Cells[this.activeColumnIndex].Value = string.Empty;
                row.Cells[this.unitColumnIndex].Value = string.Empty;
                row.Cells[this.lengthColumnIndex].Value = string.Empty;
            }
        }

        private bool IsOnline
        {
            get
            {
                bool result = false;

                // False when ConnectionManager was never fetched or the device is in any state
                // other than Connected.
                if (this.ConnectionManager != null)
                {
                    if (this.ConnectionManager.GetConnectionState(this.Device) == ConnectionState.Connected)
                    {
                        result = true;
                    }
                }

                return result;
            }
        }

        private void CreateParameterValueComponent(IEnumerable<IParameter> parameters)
        {
            // Replaces the whole subscription: unsubscribing first drops parameters from a
            // previous load, then only non-null mapped parameters are subscribed, one list entry
            // per filled slot.
            if (parameters == null)
            {
                return;
            }

            // first unsubscribe to reset the component
            this.ParameterManager.Unsubscribe(this);

            List<IParameter> parms = new List<IParameter>();
            foreach (IParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    parms.Add(parameter);
                }
            }

            // subscribe for new parameter values
            this.ParameterManager.Subscribe(this, parms);
        }

        public void Notify(IParameterResult parameterResult)
        {
            // Ignores null and failed results. Rows are matched by the parameter's IdString and
            // the loop stops at the first match, so a parameter mapped in two slots updates only
            // the upper row.
            if (parameterResult == null || parameterResult.HasError)
            {
                return;
            }

            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (row.Tag is MappingRow)
                {
                    MappingRow mappingRow = (MappingRow)row.Tag;
                    if (mappingRow != null)
                    {
                        IParameter parameter = mappingRow.Parameter;
                        if (parameter != null && parameter.Id.IdString == parameterResult.Parameter.Id.IdString)
                        {
                            row.Cells[this.activeColumnIndex].Value = parameterResult.ParameterValue;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Row tag: Index is the zero-based slot, Parameter the decoded parameter or null.
        /// </summary>
        private class MappingRow
        {
            public int Index { get; set; }

            public IParameter Parameter { get; set; }
        }

        /// <summary>
        /// Passed to ParameterSelectionForm.Initialize when the edit button opens the dialog.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // The dialog offers the device's parameters filtered by AppliedPdoType: Receive takes
            // those with the TxPdo attribute, Transmit those with RxPdo, Both those with either;
            // any other type offers none.
            ParameterSelectionForm selectionForm = new ParameterSelectionForm();

            selectionForm.MaxBitLength = this.MaxBitLength;

            IList<IParameter> allParameters = new List<IParameter>();

            foreach (IParameter iParameter in this.ParameterManager.GetParameters(this.Device))
            {
                if (this.AppliedPdoType == PdoType.Receive)
                {
                    if ((iParameter.Attributes & Enums.ParameterAttributes.TxPdo) == Enums.ParameterAttributes.TxPdo)
                    {
                        allParameters.Add(iParameter);
                    }
                }
                else if (this.AppliedPdoType == PdoType.Transmit)
                {
                    if ((iParameter.Attributes & Enums.ParameterAttributes.RxPdo) == Enums.ParameterAttributes.RxPdo)
                    {
                        allParameters.Add(iParameter);
                    }
                }
                else if (this.AppliedPdoType == PdoType.Both)
                {
                    if ((iParameter.Attributes & Enums.ParameterAttributes.RxPdo) == Enums.ParameterAttributes.RxPdo || (iParameter.Attributes & Enums.ParameterAttributes.TxPdo) == Enums.ParameterAttributes.TxPdo)
                    {
                        allParameters.Add(iParameter);
                    }
                }
            }

            // The dialog gets the slot count and MaxBitLength as limits and starts from the
            // current mapping.
            selectionForm.Initialize(this.Device, this.MappingParameterCount, allParameters, this.Title, false, false, false);

            selectionForm.ParameterConfiguration = this.MappedParameters;

            // On cancel nothing is written and no reload happens.
            if (selectionForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Assigning runs the setter, which writes to the device synchronously before the
            // reload reads the result back.
            this.MappedParameters = selectionForm.ParameterConfiguration;
            selectionForm.Dispose();
            selectionForm = null;
            this.RefreshData();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            // Undoes what OnShow set up: the protection handler and the monitor are released
            // before the designer components.
            if (disposing && (this.components != null))
            {
                this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

                if (this.parameterMonitorComponent != null)
                {
                    this.parameterMonitorComponent.Stop();
                    this.parameterMonitorComponent.Dispose();
                    this.parameterMonitorComponent = null;
                }

                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the grid, buttons, wait panel, tooltip and worker and wires the
        /// button and worker handlers; the grid's working columns are added at load by
        /// CreateColumns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldbusMappingTableControl));
            this.grid = new System.Windows.Forms.DataGridView();
            this.parameterMonitorComponent = new ParameterMonitorComponent(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panelWait = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)this.grid).BeginInit();
            this.panelWait.SuspendLayout();
            this.SuspendLayout();

            // grid
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowEditingIcon = false;

            // dataGridViewTextBoxColumn1
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";

            // dataGridViewTextBoxColumn2
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";

            // dataGridViewTextBoxColumn3
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";

            // dataGridViewTextBoxColumn4
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";

            // dataGridViewTextBoxColumn5
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";

            // buttonEdit
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);

            // buttonRefresh
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Image = Properties.Resources.update;
            this.buttonRefresh.Name = "buttonRefresh";
            this.toolTip1.SetToolTip(this.buttonRefresh, resources.GetString("buttonRefresh.ToolTip"));
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);

            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            // backgroundWorker1
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);

            // panelWait
            resources.ApplyResources(this.panelWait, "panelWait");
            this.panelWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWait.Controls.Add(this.label2);
            this.panelWait.Name = "panelWait";

            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            // FieldbusMappingTableControl
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.grid);
            resources.ApplyResources(this, "$this");
            this.Name = "FieldbusMappingTableControl";
            ((System.ComponentModel.ISupportInitialize)this.grid).EndInit();
            this.panelWait.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
