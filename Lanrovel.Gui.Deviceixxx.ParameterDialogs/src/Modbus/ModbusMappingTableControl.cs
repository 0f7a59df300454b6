/*
 * Shows a read-only grid of 24 rows that maps Modbus holding registers to device parameters, and
 * lets callers read or write that mapping as a dictionary. Initialize builds two arrays of 24
 * consecutive parameters, one holding register numbers and one holding packed index words.
 * RefreshData reads both arrays, decodes each packed word into the parameter it points at,
 * subscribes to those parameters and rebuilds the grid. Notify then copies live values into the
 * active-value column of the matching row. OnShow and OnHide start and stop the monitor component,
 * and Initialize must run before MappedParameters is used because the arrays stay null until then.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

#endregion


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus
{
    public class ModbusMappingTableControl : UserControl, IParameterSubscriber
    {
        #region Fields

        /// <summary>
        /// Default start of the register-number parameters: the 24 rows use subindexes 1 to 24 of
        /// this index.
        /// </summary>
        private static readonly IndexId ParameterId232CSub1 = new IndexId(0x232C, 1);
        /// <summary>
        /// Default start of the 24 index-word parameters that the parameterless Initialize uses;
        /// its subindexes also run from 1 up to 24.
        /// </summary>
        private static readonly IndexId ParameterId23BCSub1 = new IndexId(0x232B, 1);

        /// <summary>
        /// Row count and length of all three parameter arrays; RefreshData decodes mappings only
        /// when exactly this many index results come back.
        /// </summary>
        private const int RegisterCount = 24;
        /// <summary>
        /// Column positions returned by grid.Columns.Add in CreateColumns; they are reassigned
        /// every time the grid is rebuilt.
        /// </summary>
        private int registerIndex;
        private int addressIndex;
        private int displayCodeIndex;
        private int nameIndex;
        private int unitIndex;
        private int activeValueIndex;
        /// <summary>
        /// Per row, the parameter whose value is the register offset that InitializeRow shows as
        /// 40001 plus that value.
        /// </summary>
        private IParameter[] registerParameter;
        /// <summary>
        /// Per row, the parameter holding the packed index and subindex of the mapped parameter;
        /// the MappedParameters setter writes these.
        /// </summary>
        private IParameter[] indexParameter;
        /// <summary>
        /// Parameters decoded from the index words; an entry stays null when its read was missing
        /// or failed.
        /// </summary>
        private IParameter[] mappedParameter;
        /// <summary>
        /// Results of the last read, aligned by position with the parameter arrays; InitializeRow
        /// reads the register column from here.
        /// </summary>
        private Engineering.IReadOnlyCollection<IParameterResult> registerParameterValues;
        private Engineering.IReadOnlyCollection<IParameterResult> indexParameterValues;

        #endregion

        #region Properties

        private IParameterManager ParameterManager { get; set; }
        private IConnectionManager ConnectionManager { get; set; }
        private IDevice Device { get; set; }

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Services are fetched only when SystemManager is initialized, so in the designer
        /// ParameterManager stays null, and Initialize and RefreshData depend on it.
        /// </summary>
        public ModbusMappingTableControl()
        {
            InitializeComponent();
            if (Engineering.SystemManager.IsInitialized)
            {
                ParameterManager = Engineering.SystemManager.GetService<IParameterManager>();
                ConnectionManager = Engineering.SystemManager.GetService<IConnectionManager>();
            }
        }

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Uses the default start ids for both parameter ranges.
        /// </summary>
        public void Initialize(IDevice device)
        {
            Initialize(device, ParameterId232CSub1, ParameterId23BCSub1);
        }

        /// <summary>
        /// For row i, GetParameterId adds i to the start subindex, so a start of sub 1 gives row 0
        /// sub 1 and row 23 sub 24. RefreshData then reads the values and fills the grid.
        /// </summary>
        public void Initialize(IDevice device, IndexId registerStartParameter, IndexId indexStartParameter)
        {
            Device = device;

            //Modbus
            parameterMonitorComponent.Initialize(device);
            // The arrays are recreated on each call, so a second Initialize replaces the previous
            // device's parameters.
            registerParameter = new IParameter[RegisterCount];
            indexParameter = new IParameter[RegisterCount];
            mappedParameter = new IParameter[RegisterCount];

            for (int i = 0; i < RegisterCount; i++)
            {
                registerParameter[i] = this.ParameterManager.GetParameter(device, GetParameterId(registerStartParameter, i));
                indexParameter[i] = this.ParameterManager.GetParameter(device, GetParameterId(indexStartParameter, i));
            }
            RefreshData();
        }

        /// <summary>
        /// Rereads both ranges so the grid matches the device each time the control is shown.
        /// </summary>
        public void OnShow()
        {
            parameterMonitorComponent.Start();
            RefreshData();
        }

        /// <summary>
        /// Removes the subscription that CreateParameterValueComponent made, together with stopping
        /// the monitor.
        /// </summary>
        public void OnHide()
        {
            parameterMonitorComponent.Stop();
            ParameterManager.Unsubscribe(this);
        }

        public void RefreshData()
        {
            if (registerParameter != null && indexParameter != null)
            {
                // Both reads return results in the same order as the arrays they were given, which
                // the index lookups below rely on.
                registerParameterValues = ParameterManager.Read(registerParameter);
                indexParameterValues = ParameterManager.Read(indexParameter);
                // Reset before decoding so that stale mappings are cleared; if the count check
                // fails, every row shows empty and the previous subscription is kept.
                mappedParameter = new IParameter[RegisterCount];

                if (indexParameterValues.Count == RegisterCount)
                {
                    for (int i = 0; i < RegisterCount; i++)
                    {
                        // A missing or failed result leaves that row unmapped.
                        if (indexParameterValues[i] != null && !indexParameterValues[i].HasError)
                        {
                            mappedParameter[i] = GetParameterFromValue(indexParameterValues[i].ParameterValue);
                        }
                    }
                    // Resubscribes to the non-null mapped parameters only.
                    CreateParameterValueComponent(mappedParameter);
                }
            }
            // Runs even when the reads were skipped, so the grid is always rebuilt.
            InsertRows();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Dictionary<int, IParameter> MappedParameters
        {
            // Keys run from 1 to 24 in row order, and null entries are kept, so row 0 is key 1
            // even when it is unmapped.
            get
            {
                Dictionary<int, IParameter> parameters = new Dictionary<int, IParameter>();
                int key = 1;
                foreach (IParameter parameter in mappedParameter)
                {
                    parameters.Add(key, parameter);
                    key++;
                }
                return parameters;
            }
            // Entry i of the incoming dictionary is looked up under key i + 1, matching the
            // getter. Registers beyond value.Count are written as 0. A null parameter also packs
            // to 0. Only values that differ from what is currently read from the device are
            // collected, and they are sent in one Write call. A failed read or write is shown to
            // the user.
            set {
                try
                {
                    // Reading and writing here go through IIndexParameterManager rather than the
                    // ParameterManager property.
                    IIndexParameterManager parameterManager = Engineering.SystemManager.GetService<IIndexParameterManager>();
                    List<IParameterValue> parameterValues = new List<IParameterValue>(32);
                    // The current device values are read first so that unchanged registers are not
                    // written.
                    Engineering.ReadOnlyCollection<IParameterResult> originalValue = parameterManager.Read(indexParameter);

                    for (int i = 0; i < indexParameter.Length; i++)
                    {
                        IParameter parameter = indexParameter[i];
                        UInt32 val = 0;
                        if (value.Count > i)
                        {
                            val = GetValueFromParameter(value[i + 1]);
                        }
                        // The cast requires the read value to be a boxed UInt32.
                        if ((UInt32)originalValue[i].ParameterValue.Value != val)
                            parameterValues.Add(parameterManager.CreateParameterValue(parameter, val, null));
                    }
                    // Collects the id strings of the writes that failed, to be listed in one
                    // message.
                    IList<string> failed = parameterManager.Write(parameterValues).Where(result => result.HasError).Select(result => result.Parameter.Id.IdString).ToList();
                    if (failed.Any())
                    {
                        ShowWriteErrorMessage(string.Join(", ", failed));
                    }
                }
                catch (Exception exception)
                {
                    ShowWriteErrorMessage(exception.Message);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shows a fixed resource text followed by the detail on a new line.
        /// </summary>
        private static void ShowWriteErrorMessage(string detail)
        {
            MessageBox.Show(Resource.WriteOperationErrorMessage + "\n" + detail, Resource.ParameterError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Packs the index into bits 16 to 31 and the subindex into bits 8 to 15, leaving the low
        /// byte 0; index 0x2000 sub 3 gives 0x20000300. The parameter id must be an IndexId,
        /// otherwise the cast throws.
        /// </summary>
        private uint GetValueFromParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                return 0;
            }
            IndexId indexId = (IndexId)parameter.Id;
            UInt32 Index = Convert.ToUInt32(indexId.Index & 0xFFFF) << 16;
            UInt32 SubIndex = Convert.ToUInt32(indexId.SubIndex & 0xFF) << 8;
            return Index | SubIndex;
        }

        /// <summary>
        /// Returns null when no start id is given, and that null is then passed to GetParameter.
        /// </summary>
        private static ParameterId GetParameterId(IndexId parameterId, int offset)
        {
            ParameterId parid = null;

            if (parameterId != null)
            {
                parid = new IndexId(parameterId.Index, parameterId.SubIndex + offset);
            }

            return parid;
        }

        /// <summary>
        /// Inverse of GetValueFromParameter: 0x20000300 gives index 0x2000 sub 3, and the low byte
        /// is ignored. A value of 0 asks for index 0 sub 0.
        /// </summary>
        private IParameter GetParameterFromValue(IParameterValue value)
        {
            if (value == null)
            {
                return null;
            }

            UInt32 v = (UInt32)value.Value;
            int Index = Convert.ToInt32(v >> 16);
            int SubIndex = Convert.ToInt32((v & 0xFF00) >> 8);
            return this.ParameterManager.GetParameter(Device, new IndexId(Index, SubIndex));
        }

        /// <summary>
        /// Adds six read-only, unsortable columns in the order register, address, display code,
        /// name, active value and unit, storing each position. Only the name column fills the
        /// remaining width.
        /// </summary>
        private void CreateColumns()
        {
            grid.Columns.Clear();
            this.registerIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
                                                    {
                                                        Name = Resource.Register,
                                                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                                        SortMode = DataGridViewColumnSortMode.NotSortable,
                                                        ReadOnly = true,
                                                        Width = 80,
                                                    });


            this.addressIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
                                                {
                                                    Name = Resource.Address,
                                                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                                    SortMode = DataGridViewColumnSortMode.NotSortable,
                                                    ReadOnly = true,
                                                    Width = 80,
                                                });


            this.displayCodeIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
                                                        {
                                                            Name = Resource.DisplayCode,
                                                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                                            SortMode = DataGridViewColumnSortMode.NotSortable,
                                                            ReadOnly = true,
                                                            Width = 80,
                                                        });


            this.nameIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
                                                {
                                                    Name = Resource.Name,
                                                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                                                    SortMode = DataGridViewColumnSortMode.NotSortable,
                                                    ReadOnly = true,
                                                    Width = 140,
                                                });


            this.activeValueIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
                                                        {
                                                            Name = Resource.ActiveValue,
                                                            AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                                            SortMode = DataGridViewColumnSortMode.NotSortable,
                                                            ReadOnly = true,
                                                            Width = 100,
                                                        });


            this.unitIndex = grid.Columns.Add(new DataGridViewTextBoxColumn
                                                {
                                                    Name = Resource.Unit,
                                                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                                    SortMode = DataGridViewColumnSortMode.NotSortable,
                                                    ReadOnly = true,
                                                    Width = 80,
                                                });

        }

        /// <summary>
        /// Builds one row per register; the Tag carries the row index and the mapped parameter so
        /// that InitializeRow and Notify can find them.
        /// </summary>
        private IEnumerable<DataGridViewRow> CreateRows()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = 0; i < RegisterCount; i++)
            {
                DataGridViewRow row = new DataGridViewRow
                                        {
                                            Tag = new MappingRow { Index = i, Parameter = mappedParameter[i] }
                                        };

                rows.Add(row);
            }

            return rows;
        }

        /// <summary>
        /// Clears and rebuilds the columns and rows between BeginInit and EndInit. An exception is
        /// only written to the console, so the grid may be left partly filled. The lock only keeps
        /// out other code that also locks on grid.
        /// </summary>
        private void InsertRows()
        {
            lock (grid)
            {
                ((ISupportInitialize)this.grid).BeginInit();
                grid.Columns.Clear();
                grid.Rows.Clear();
                try
                {
                    CreateColumns();
                    IEnumerable<DataGridViewRow> rows = CreateRows();
                    grid.Rows.AddRange(rows.ToArray());

                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        InitializeRow(row, (MappingRow)row.Tag);
                    }
                }
                catch (Exception x)
                {
                    Console.WriteLine(@"Exception init grid: {0}", x);
                }
                ((ISupportInitialize)this.grid).EndInit();
            }
        }

        /// <summary>
        /// Colors every cell as offline read-only first. The register column shows 40001 plus the
        /// read value only when a result exists, the device is online and the result has no error;
        /// otherwise it is empty. A value of 5 shows 40006.
        /// </summary>
        private void InitializeRow(DataGridViewRow row, MappingRow mappingRow)
        {
            if (mappingRow == null)
            {
                return;
            }
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = Colors.OfflineReadOnlyValue;
            }

            row.ReadOnly = true;

            if (registerParameterValues[mappingRow.Index] != null)
            {
                if (IsOnline)
                {
                    if (!registerParameterValues[mappingRow.Index].HasError)
                    {

                        int val = Convert.ToInt32(registerParameterValues[mappingRow.Index].ParameterValue.Value, CultureInfo.InvariantCulture);

                        
                        row.Cells[registerIndex].Value = 40001 + val;
                    }
                    else
                    {
                        row.Cells[registerIndex].Value = string.Empty;
                    }
                }
                else
                {
                    row.Cells[registerIndex].Value = string.Empty;
                }
            }
            else
            {
                row.Cells[registerIndex].Value = string.Empty;
            }

            // The casts require the mapped parameter to be an IIndexParameter.
            if (mappedParameter[mappingRow.Index] != null)
            {
                IIndexParameter indexParameter = (IIndexParameter)mappedParameter[mappingRow.Index];

                row.Cells[addressIndex].Value = indexParameter.Id.IdString;

                IIndexParameter iindexParameter = (IIndexParameter)mappedParameter[mappingRow.Index];
                row.Cells[displayCodeIndex].Value = iindexParameter.DisplayCode;

                row.Cells[nameIndex].Value = mappedParameter[mappingRow.Index].DisplayName;

                // The active value starts out as the parameter's default, and Notify replaces it
                // when live values arrive; an invalid value leaves the cell blank.
                IParameterValue parValue = ParameterManager.CreateParameterValue(mappedParameter[mappingRow.Index], null,
                    mappedParameter[mappingRow.Index].DefaultValue.DeviceValue);

                if (parValue.IsValid)
                {
                    row.Cells[activeValueIndex].Value = parValue;
                }

                row.Cells[unitIndex].Value = mappedParameter[mappingRow.Index].Unit;

                // Online, the active-value cell gets the device color, unlike the rest of the row.
                if (IsOnline)
                {
                    row.Cells[activeValueIndex].Style.BackColor = Colors.DeviceReadOnlyValue;
                }
            }
            else
            {
                row.Cells[addressIndex].Value = string.Empty;
                row.Cells[displayCodeIndex].Value = string.Empty;
                row.Cells[nameIndex].Value = string.Empty;
                row.Cells[unitIndex].Value = string.Empty;
                row.Cells[activeValueIndex].Value = string.Empty;

            }
        }

        /// <summary>
        /// False when there is no connection manager, as in the designer.
        /// </summary>
        private bool IsOnline
        {
            get
            {
                bool isOnline = false;
                if (ConnectionManager != null && (ConnectionManager.GetConnectionState(Device) == ConnectionState.Connected))
                {
                    isOnline = true;
                }

                return isOnline;
            }
        }

        /// <summary>
        /// Drops the old subscription and subscribes to the non-null parameters only; a null
        /// argument returns early and keeps the old subscription.
        /// </summary>
        private void CreateParameterValueComponent(IEnumerable<IParameter> parameters)
        {
            if (parameters == null)
            {
                return;
            }

            ParameterManager.Unsubscribe(this);
            List<IParameter> parameterList = new List<IParameter>();
            foreach (IParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    parameterList.Add(parameter);
                }
            }

            ParameterManager.Subscribe(this, parameterList);
        }

        #endregion

        #endregion

        /// <summary>
        /// Matches rows by id string and updates only the first match, so a parameter mapped to two
        /// registers refreshes one row. Error results are ignored, and the cell keeps its last
        /// value.
        /// </summary>
        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null || parameterResult.HasError)
            {
                return;
            }

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag is MappingRow)
                {
                    MappingRow mappingRow = (MappingRow)row.Tag;
                    if (mappingRow != null)
                    {
                        IParameter parameterControlInfo = mappingRow.Parameter;
                        if (parameterControlInfo != null && parameterControlInfo.Id.IdString == parameterResult.Parameter.Id.IdString)
                        {
                            row.Cells[activeValueIndex].Value = parameterResult.ParameterValue;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Row tag pairing the row position with the parameter mapped there, or null.
        /// </summary>
        private class MappingRow
        {
            #region Properties

            public int Index { get; set; }
            public IParameter Parameter { get; set; }

            #endregion
        }

        #region Protected methods

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The monitor is stopped before it is disposed, and both happen only when components
            // is not null.
            if (disposing && (components != null))
            {
                if (parameterMonitorComponent != null)
                {
                    parameterMonitorComponent.Stop();
                    parameterMonitorComponent.Dispose();
                    parameterMonitorComponent = null;
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusMappingTableControl));
            this.grid = new System.Windows.Forms.DataGridView();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeColumns = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.grid, "grid");
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowEditingIcon = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // ModbusMappingTableControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.grid);
            this.Name = "ModbusMappingTableControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView grid;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

        #endregion
    }
}
