namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Action;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.Communication;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.HelpManager.ParameterHints;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Created automatically: dependency injections for gui service instances
    /// </summary>
    public partial class ParameterSetChangeoverController
    {
        /// <summary>
        /// Gets or sets instance of ICommunication.
        /// </summary>
        [Unity.Dependency]
        public ICommunication Communication
        {
            get
            {
                // InjectServices fills every Dependency property at once, so a missing service is
                // resolved on first access; if injection also fails, null is returned.
                if (this.communication == null)
                {
                    Engineering.SystemManager.InjectServices(this);  //// in case of instance creation by non-Unity framework class like IAVIEW this service property will be NULL
                }

                return this.communication;
            }

            set
            {
                this.communication = value;
            }
        }

        /// <summary>
        /// Gets or sets instance of IParameterManager.
        /// </summary>
        [Unity.Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (this.parameterManager == null)
                {
                    Engineering.SystemManager.InjectServices(this);  //// in case of instance creation by non-Unity framework class like IAVIEW this service property will be NULL
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// Gets or sets instance of IActionManager.
        /// </summary>
        [Unity.Dependency]
        public IActionManager ActionManager
        {
            get
            {
                if (this.actionManager == null)
                {
                    Engineering.SystemManager.InjectServices(this);  //// in case of instance creation by non-Unity framework class like IAVIEW this service property will be NULL
                }

                return this.actionManager;
            }

            set
            {
                this.actionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets instance of IHelpManagerParameterHints.
        /// </summary>
        [Unity.Dependency]
        public IHelpManagerParameterHints HelpManagerParameterHints
        {
            get
            {
                if (this.helpManagerParameterHints == null)
                {
                    Engineering.SystemManager.InjectServices(this);  //// in case of instance creation by non-Unity framework class like IAVIEW this service property will be NULL
                }

                return this.helpManagerParameterHints;
            }

            set
            {
                this.helpManagerParameterHints = value;
            }
        }

        /// <summary>
        /// Gets or sets instance of IConnectionManager.
        /// </summary>
        [Unity.Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    Engineering.SystemManager.InjectServices(this);  //// in case of instance creation by non-Unity framework class like IAVIEW this service property will be NULL
                }

                return this.connectionManager;
            }

            set
            {
                this.connectionManager = value;
            }
        }
    }

    /// <summary>
    /// Created automatically: dependency injection for gui service instances
    /// </summary>
    public partial class ParameterSetChangeoverController
    {
        /// <summary>
        /// Gets or sets the instance of the type <see cref="IApplicationLogic"/>.
        /// </summary>
        private IApplicationLogic ApplicationLogic
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Make a controller that can deal with all the parameters
    /// </summary>
    public partial class ParameterSetChangeoverController : IParameterSubscriber
    {
        /// <summary>
        /// the device
        /// </summary>
        private IDevice _device;

        /// <summary>
        /// The parameterindex List
        /// </summary>
        private List<IParameter> _parameterIndex;

        /// <summary>
        /// List with the values of the parameter. The value is an index of an parameter of the device
        /// </summary>
        private IParameter[] _parameter;

        /// <summary>
        /// The parametervalue List
        /// </summary>
        private List<List<IParameter>> _parameterVal;

        /// <summary>
        /// The Grid
        /// </summary>
        private DataGridView grid;

        /// <summary>
        /// The lineNumberIndex
        /// </summary>
        private int lineNumberIndex;

        /// <summary>
        /// The codeSubcodeIndex
        /// </summary>
        private int codeSubcodeIndex;

        /// <summary>
        /// The displayCodeIndex
        /// </summary>
        private int displayCodeIndex;

        /// <summary>
        /// The nam index
        /// </summary>
        private int nameIndex;

        /// <summary>
        /// The unit index
        /// </summary>
        private int unitIndex;

        /// <summary>
        /// The active value index
        /// </summary>
        private int activeValueIndex;

        /// <summary>
        /// The valueIndex List
        /// </summary>
        private List<int> valueIndex;

        /// <summary>
        /// The communication service
        /// </summary>
        private ICommunication communication;

        /// <summary>
        /// The parameter manager service
        /// </summary>
        private IParameterManager parameterManager;

        /// <summary>
        /// The action manager service
        /// </summary>
        private IActionManager actionManager;

        /// <summary>
        /// The parameter hints help manager service
        /// </summary>
        private IHelpManagerParameterHints helpManagerParameterHints;

        /// <summary>
        /// The connection manager service
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// Gets or sets the state if the parameter column are readonly
        /// </summary>
        private SecurityStates securityState;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterSetChangeoverController"/> class.
        /// </summary>
        /// <param name="device">the device</param>
        /// <param name="countOfParameter">the count of parameter subcode in the array</param>
        /// <param name="parameterIndex">the parameter array</param>
        /// <param name="parameterValue">array for all the parameter arrays</param>
        public ParameterSetChangeoverController(IDevice device, int countOfParameter, ParameterId parameterIndex, params ParameterId[] parameterValue)
        {
            this._device = device;
            ////Object are injected by unity only available during service initialization
            this.ApplicationLogic = Engineering.SystemManager.GetService<IApplicationLogic>();
            // View-only mode makes the value columns read-only from the start; setting
            // SecurityState raises SecurityChanged, which is why the handler is attached on the
            // next line and not earlier.
            if (this.ApplicationLogic != null && this.ApplicationLogic.IsViewOnlyModeActive)
            {
                // At this point grid is still null, so any refresh runs into the catch in
                // RefreshCellBackgroundColor.
                this.SecurityState |= SecurityStates.ReadOnly;
            }

            this.SecurityChanged += this.ParameterSetChangeoverController_SecurityChanged;
            this._parameterIndex = new List<IParameter>();
            this._parameterVal = new List<List<IParameter>>();
            this._parameter = new IParameter[countOfParameter];
            this.valueIndex = new List<int>();
            this.CountParameterInList = countOfParameter;
            this.CountValueColumnsInList = parameterValue.Length;
            // Reading ConnectionManager may call InjectServices when the field is still null, so
            // the services need not be injected before construction.
            this.ConnectionManager.ConnectionStateChanged += this.ConnectionManager_ConnectionStateChanged;

            // Parameter i of a list is the base id with its subcode or subindex raised by i, so
            // one base id plus a count describes a whole run of consecutive entries.
            for (int i = 0; i < this.CountParameterInList; i++)
            {
                IParameter param = this.ParameterManager.GetParameter(device, GetParameterId(parameterIndex, i));
                this._parameterIndex.Add(param);
            }

            // Each params entry becomes one value column holding countOfParameter consecutive
            // parameters; CountValueColumnsInList and _parameterVal.Count therefore always match.
            for (int index = 0; index < parameterValue.Count(); index++)
            {
                this._parameterVal.Add(new List<IParameter>());
                for (int i = 0; i < countOfParameter; i++)
                {
                    IParameter param = this.ParameterManager.GetParameter(device, GetParameterId(parameterValue[index], i));
                    this._parameterVal[index].Add(param);
                }
            }
        }

        /// <summary>
        /// Handles the SecurityChanged event of the <see cref="ParameterSetChangeoverController"/>
        /// </summary>
        /// <param name="sender">Indicates the sender of the event</param>
        /// <param name="e">Event Arguments</param>
        private void ParameterSetChangeoverController_SecurityChanged(object sender, EventArgs e)
        {
            this.RefreshCellBackgroundColor(this.grid);
        }

        /// <summary>
        /// Handles the ConnectionStateChanged event of the ConnectionManager.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            ////check if the device is the current device of this controller
            if (e.Device == this.Device && this.ConnectionStateChanged != null)
            {
                // Only events for this controller's device are passed on, so dialogs for other
                // devices do not react.
                this.ConnectionStateChanged.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device is connected.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                bool isOnline = false;
                if (this.ConnectionManager != null)
                {
                    if (this.ConnectionManager.GetConnectionState(this.Device) == ConnectionState.Connected)
                    {
                        isOnline = true;
                    }
                }

                return isOnline;
            }
        }

        /// <summary>
        /// Gets or sets the state if the parameter column are readonly
        /// </summary>
        internal SecurityStates SecurityState
        {
            get
            {
                return this.securityState;
            }

            set
            {
                this.securityState = value;
                if (this.SecurityChanged != null)
                {
                    // The event is raised on every assignment, even when the value does not
                    // change, and the sender is always null.
                    this.SecurityChanged.Invoke(null, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets the Device
        /// </summary>
        public IDevice Device
        {
            get { return this._device; }
        }
        
        /// <summary>
        /// Gets or sets the number of parameters per list
        /// </summary>
        private int CountParameterInList { get; set; }

        /// <summary>
        /// Gets or sets the number of value columns per list
        /// </summary>
        internal int CountValueColumnsInList { get; set; }

        /// <summary>
        /// Occurs when [security changed].
        /// </summary>
        public event EventHandler SecurityChanged;
        
        /// <summary>
        /// Occurs when [connection state changed].
        /// </summary>
        public event EventHandler ConnectionStateChanged;

        /// <summary>
        /// Gets the start column index.
        /// </summary>
        public static int EditColumnStartIndex
        {
            get { return Row.EditColumnStartIndex; }
        }

        /// <summary>
        /// Gets the end column index.
        /// </summary>
        public int EditColumnEndIndex
        {
            get
            {
                if (this._parameterVal != null)
                {
                    // Value columns follow the start column directly, so with four value sets and
                    // a start index of 6 the range is 6 to 9.
                    return EditColumnStartIndex + this._parameterVal.Count - 1;
                }

                // With no value lists the start index is still returned, so one column is always
                // taken as editable.
                return EditColumnStartIndex;
            }
        }

        /// <summary>
        /// Gets the Parameter from value.
        /// </summary>
        /// <param name="value">Value of the Parameter.</param>
        /// <returns>Parameter object</returns> 
        public IParameter GetParameterFromValue(IParameterValue value)
        {
            if (value == null)
            {
                return null;
            }

            // The device value packs a parameter reference: bits 16-31 hold the index and bits
            // 8-15 the subindex; the low byte is ignored. For example 0x20220600 yields index
            // 0x2022, subindex 6. The cast to uint throws if Value is not boxed as a uint.
            var val = (uint)value.Value;
            var index = Convert.ToInt32(val >> 16);
            var subIndex = Convert.ToInt32((val & 0xFF00) >> 8);
            return this.ParameterManager.GetParameter(this.Device, new IndexId(index, subIndex));
        }

        /// <summary>
        /// Creates the value of the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter object.</param>
        /// <returns>the value of the specified parameter</returns> 
        public static uint GetValueFromParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                return 0;
            }

            // Only index-addressed parameters can be encoded; a parameter whose Id is not an
            // IndexId makes this cast throw.
            var indexPar = (IndexId)parameter.Id;
            // Inverse of GetParameterFromValue: index 0x2022 and subindex 6 give 0x20220600. Bits
            // above 16 of the index and above 8 of the subindex are masked off, and the low byte
            // is always zero.
            var value = Convert.ToUInt32(indexPar.Index & 0xFFFF) << 16;
            value += Convert.ToUInt32(indexPar.SubIndex & 0xFF) << 8;
            return value;
        }

        /// <summary>
        /// Gets the Parameter object
        /// </summary>
        /// <param name="parameterResult">result of reading the parameter</param>
        /// <returns> the parameteobject</returns>
        private IParameter GetParameter(IParameterResult parameterResult)
        {
            IParameter parameter = null;
            // Only index parameters hold a packed reference; for any other parameter the row is
            // left without a parameter.
            if (parameterResult.Parameter is IIndexParameter)
            {
                parameter = this.GetParameterFromValue(parameterResult.ParameterValue);
            }

            return parameter;
        }

        /// <summary>
        /// Gets the Parameter for the Valuecell or the activevaluecell
        /// </summary>
        /// <param name="colIndex">Columnindex of the cell</param>
        /// <param name="rowIndex">Rowindex of the cell</param>
        /// <returns>the Parameter</returns>
        public IParameter GetParameter(int colIndex, int rowIndex)
        {
            IParameter param = null;
            // Only value-set columns resolve to a parameter; the active value column and the
            // descriptive columns give null.
            if (colIndex >= EditColumnStartIndex && colIndex <= this.EditColumnEndIndex)
            {
                if (rowIndex >= 0 && rowIndex < this._parameterVal[colIndex - EditColumnStartIndex].Count)
                {
                    param = this._parameterVal[colIndex - EditColumnStartIndex][rowIndex];
                }
            }

            return param;
        }

        /// <summary>
        /// Gets the parameter object for the given DataGridViewCell
        /// </summary>
        /// <param name="cell">DataGridViewCell</param>
        /// <returns>the parameterobject</returns>
        public IParameter GetParameterValue(DataGridViewCell cell)
        {
            if (cell == null)
            {
                return null;
            }

            return this.GetParameter(cell.ColumnIndex, cell.RowIndex);
        }

        /// <summary>
        /// Gets the parameterId of the line
        /// </summary>
        /// <param name="parameterId">Parameter id</param>
        /// <param name="offset">offset to the activeparameter Id</param>
        /// <returns>the Id</returns>
        private static ParameterId GetParameterId(ParameterId parameterId, int offset)
        {
            // Returns null when the id is neither a CodeId nor an IndexId; that null is then
            // passed on to GetParameter.
            ParameterId param = null;
            var id = parameterId as CodeId;
            if (id != null)
            {
                // The offset is added to the subcode, so base subcode 3 with offset 2 yields
                // subcode 5.
                param = new CodeId(id.Code, id.SubCode + offset);
            }
            else
            {
                var indexId = parameterId as IndexId;
                if (indexId != null)
                {
                    param = new IndexId(indexId.Index, indexId.SubIndex + offset);
                }
            }

            return param;
        }

        /// <summary>
        /// gibt den Index des angegebenen Parameters zurück
        /// </summary>
        /// <param name="parameter">die Parameter</param>
        /// <returns> der Index</returns>
        private int? GetParameterIndex(IParameter parameter)
        {
            int? retval;
            retval = null;
            // Returns the first matching position, or null if the parameter is not in the list;
            // parameter must not be null.
            for (int i = 0; i < this._parameterIndex.Count; i++)
            {
                if (parameter.Id.IdString == this._parameterIndex[i].Id.IdString)
                {
                    retval = i;
                    break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Creates the parameter which needs a continuously update e.g. active parameter value
        /// </summary>
        /// <param name="parameters">the list of parameters</param>
        private void CreateParameterValueComponent(IParameter[] parameters)
        {
            if (parameters == null)
            {
                return;
            }

            // Unsubscribing first replaces any earlier subscription, so calling CreateRows again
            // does not leave duplicate notifications.
            this.ParameterManager.Unsubscribe(this);
            List<IParameter> listParameter = new List<IParameter>();
            foreach (var parameter in parameters)
            {
                // Empty assignment slots are left out of the subscription.
                if (parameter != null)
                {
                    listParameter.Add(parameter);
                }
            }

            this.ParameterManager.Subscribe(this, listParameter);
        }

        /// <summary>
        /// Called if a parameter ist notified.
        /// </summary>
        /// <param name="parameterResult">the parameterresult</param>
        public void Notify(IParameterResult parameterResult)
        {
            // Notify needs CreateColumns to have run first, since it uses grid and
            // activeValueIndex; before that grid is null.
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if (row.Tag is Row)
                {
                    var r = (Row)row.Tag;
                    if (r != null)
                    {
                        var param = r.Parameter;
                        // Parameters are matched by IdString, so every row showing the same
                        // parameter receives the update.
                        if (param != null && param.Id.IdString == parameterResult.Parameter.Id.IdString)
                        {
                            row.Cells[this.activeValueIndex].Value = parameterResult.ParameterValue;
                            r.ParameterValue = parameterResult.ParameterValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// creates Rows of the Grid
        /// </summary>
        /// <returns>the rowlist</returns>
        public IList<DataGridViewRow> CreateRows()
        {
            // The active assignments are read first; each result carries a packed index reference
            // that is turned into the parameter actually assigned to that position.
            List<DataGridViewRow> rowsToAdd = new List<DataGridViewRow>();
            var read = this.ParameterManager.Read(this._parameterIndex);
            // read.Count is expected not to exceed countOfParameter, the length of _parameter; a
            // longer read result would overflow the array.
            for (int i = 0; i < read.Count; i++)
            {
                this._parameter[i] = this.GetParameter(read[i]);
            }

            int count = 0;
            // One row is built per assignment slot, including empty slots whose parameter is null;
            // InitializeRow makes those rows read-only.
            for (int i = 0; i < this._parameter.Length; i++)
            {
                var param = this._parameter[i];
                IParameter[] parameterSetValues = new IParameter[this._parameterVal.Count];
                for (int j = 0; j < this._parameterVal.Count; j++)
                {
                    // Row i takes the i-th parameter of every value list, so every inner list of
                    // _parameterVal must hold at least countOfParameter entries, which the
                    // constructor guarantees.
                    parameterSetValues[j] = this._parameterVal[j][i];
                }

                var row = new Row();
                row.Index = count;
                row.Parameter = param;
                row.SetParameterSetValues(parameterSetValues);
                var dataGridRow = new DataGridViewRow() { Tag = row };
                rowsToAdd.Add(dataGridRow);
                count++;
            }

            // The assigned parameters are subscribed so that Notify can refresh the active value
            // column while the dialog is open.
            this.CreateParameterValueComponent(this._parameter);
            return rowsToAdd;
        }

        /// <summary>
        /// creates the columns of the Grid
        /// </summary>
        /// <param name="dataGridView">the grid</param>
        public void CreateColumns(DataGridView dataGridView)
        {
            this.grid = dataGridView;
            this.grid.Columns.Clear();
            // Columns.Add returns the position of each new column; those positions are stored and
            // later used to address cells, so InitializeRow, Notify and InitializeValues depend on
            // this method running first.
            this.lineNumberIndex = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resources.Line,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 30
            });

            this.codeSubcodeIndex = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resources.Address, //// Adresse
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 80
            });

            this.displayCodeIndex = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resources.DisplayCode,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 80
            });

            this.nameIndex = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resources.Name,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 180
            });

            this.unitIndex = dataGridView.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = Resources.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 40
            });

            this.activeValueIndex = dataGridView.Columns.Add(new ParameterValueColumn()
            {
                Name = Resources.ActiveValue,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = 100
            });

            //// Add value columns
            for (int value = 0; value < this._parameterVal.Count; value++)
            {
                var valueIndexTem = dataGridView.Columns.Add(new ParameterValueColumn()
                {
                    Name = string.Format(CultureInfo.InvariantCulture, Resources.ValueN, value + 1),
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    ReadOnly = false,
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                    Width = 100
                });

                this.valueIndex.Add(valueIndexTem);
            }
        }

        /// <summary>
        /// Initializes the given dataGridViewRow.
        /// </summary>
        /// <param name="row">the row to initialize</param>
        /// <param name="parameterRow">the parameter of the row</param>
        public void InitializeRow(DataGridViewRow row, Row parameterRow)
        {
            // The line number shown is 1-based, while Row.Index is 0-based.
            row.Cells[this.lineNumberIndex].Value = parameterRow.Index + 1;
            if (parameterRow.Parameter != null)
            {
                row.ReadOnly = false;
                IParameterValue val;
                if (parameterRow.Parameter is ICodeParameter)
                {
                    var cp = (ICodeParameter)parameterRow.Parameter;
                    row.Cells[this.codeSubcodeIndex].Value = cp.CodeText;
                }
                else if (parameterRow.Parameter is IIndexParameter)
                {
                    var param = (IIndexParameter)parameterRow.Parameter;
                    row.Cells[this.codeSubcodeIndex].Value = param.Id.IdString;
                }

                if (parameterRow.Parameter is ICodeParameter)
                {
                    row.Cells[this.displayCodeIndex].Value = string.Empty;
                }
                else if (parameterRow.Parameter is IIndexParameter)
                {
                    var par = (IIndexParameter)parameterRow.Parameter;
                    row.Cells[this.displayCodeIndex].Value = par.DisplayCode;
                }

                row.Cells[this.nameIndex].Value = parameterRow.Parameter.DisplayName;
                row.Cells[this.unitIndex].Value = parameterRow.Parameter.Unit;

                // Before a device value is read, the active value cell shows the parameter's
                // default; an invalid value leaves the cell empty.
                val = this.ParameterManager.CreateParameterValue(parameterRow.Parameter, null, parameterRow.Parameter.DefaultValue.DeviceValue);
                if (val.IsValid == true)
                {
                    row.Cells[this.activeValueIndex].Value = val;
                }

                // The background tells an online read-only value from an offline one.
                if (this.IsOnline == true)
                {
                    row.Cells[this.activeValueIndex].Style.BackColor = Colors.DeviceReadOnlyValue;
                }
                else
                {
                    row.Cells[this.activeValueIndex].Style.BackColor = Colors.OfflineReadOnlyValue;
                }
            }
            else
            {
                // A slot with no assigned parameter is shown empty and cannot be edited.
                row.Cells[this.activeValueIndex].Value = string.Empty;
                row.ReadOnly = true;
            }
        }

        /// <summary>
        /// Refreshes the cell background color.
        /// </summary>
        /// <param name="dataGridView">the datagridview</param>
        private void RefreshCellBackgroundColor(DataGridView dataGridView)
        {
            try
            {
                // Only columns from Row.EditColumnStartIndex onwards are recolored; the
                // descriptive columns keep their style.
                for (int i = Row.EditColumnStartIndex; i < dataGridView.ColumnCount; i++)
                {
                    for (int j = 0; j < dataGridView.RowCount; j++)
                    {
                        if (dataGridView.Rows[j] != null)
                        {
                            if (dataGridView.Rows[j].ReadOnly == false)
                            {
                                // A row that is not read-only is expected to carry a Row tag;
                                // otherwise this throws and the empty catch ends the whole
                                // refresh, leaving the later cells unchanged.
                                var parameter = (dataGridView.Rows[j].Tag as Row).Parameter;
                                if (parameter != null)
                                {
                                    // String parameters and parameters without write access never
                                    // have editable set values; their cells are cleared and
                                    // greyed.
                                    if (parameter.ValueDataType != typeof(string) && parameter.Attributes.HasWriteAccess() == true)
                                    {
                                        // Either security flag alone is enough to show the set
                                        // values as read-only.
                                        if (this.securityState.HasFlag(SecurityStates.ReadOnly) == true ||
                                            this.securityState.HasFlag(SecurityStates.WriteAccessPortection) == true)
                                        {
                                            dataGridView.Rows[j].Cells[i].Style.BackColor = Colors.OfflineReadOnlyValue;
                                        }
                                        else
                                        {
                                            dataGridView.Rows[j].Cells[i].Style.BackColor = Colors.OfflineValue;
                                        }
                                    }
                                    else
                                    {
                                        dataGridView.Rows[j].Cells[i].Value = string.Empty;
                                        dataGridView.Rows[j].Cells[i].Style.BackColor = Colors.OfflineReadOnlyValue;
                                    }
                                }
                            }
                            else
                            {
                                dataGridView.Rows[j].Cells[i].Value = string.Empty;
                                dataGridView.Rows[j].Cells[i].Style.BackColor = Colors.OfflineReadOnlyValue;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initialize the values of the Valuecell like offline and active
        /// </summary>
        /// <param name="dataGridView">the grid</param>
        public void InitializeValues(DataGridView dataGridView)
        {
            List<IParameter> parameters = new List<IParameter>();
            foreach (var parameterList in this._parameterVal)
            {
                foreach (var paremeter in parameterList)
                {
                    if (paremeter != null)
                    {
                        parameters.Add(paremeter);
                    }
                }
            }

            // All set values are fetched in one read; results are then matched by IdString rather
            // than by position, so null parameters left out of the read do not shift the matches.
            var read = this.ParameterManager.Read(parameters);

            for (int index = 0; index < this.CountValueColumnsInList; index++)
            {
                for (int i = 0; i < this.CountParameterInList; i++)
                {
                    // Rows beyond the grid's row count are skipped, so a grid with fewer rows than
                    // parameters does not throw.
                    if (i < dataGridView.RowCount)
                    {
                        if (dataGridView.Rows[i].ReadOnly == false)
                        {
                            var r = dataGridView.Rows[i].Tag as Row;
                            if (r != null)
                            {
                                var param = r.Parameter;
                                if (param != null)
                                {
                                    if (param.ValueDataType != typeof(string) && param.Attributes.HasWriteAccess() == true)
                                    {
                                        var par = this._parameterVal[index][i];
                                        var readResultPar = read.FirstOrDefault(o => o.Parameter.Id.IdString == par.Id.IdString);
                                        if (readResultPar != null)
                                        {
                                            // A failed read leaves the cell's previous value and
                                            // color unchanged.
                                            if (readResultPar.HasError == false)
                                            {
                                                // The device value is converted to the assigned
                                                // parameter's data type, since the set value is
                                                // shown in the units and format of that parameter.
                                                object tempDevValue = Convert.ChangeType(readResultPar.ParameterValue.DeviceValue, param.ValueDataType, CultureInfo.InvariantCulture);
                                                var val = this.ParameterManager.CreateParameterValue(param, null, tempDevValue);
                                                // The Row keeps the value of the last value column
                                                // processed, because each pass over the columns
                                                // overwrites it.
                                                r.ParameterValue = val;
                                                dataGridView.Rows[i].Cells[this.valueIndex[index]].Value = val;
                                                if (this.securityState.HasFlag(SecurityStates.ReadOnly) == true ||
                                                     this.securityState.HasFlag(SecurityStates.WriteAccessPortection) == true)
                                                {
                                                    dataGridView.Rows[i].Cells[this.valueIndex[index]].Style.BackColor = Colors.OfflineReadOnlyValue;
                                                }
                                                else
                                                {
                                                    dataGridView.Rows[i].Cells[this.valueIndex[index]].Style.BackColor = Colors.OfflineValue;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        dataGridView.Rows[i].Cells[this.valueIndex[index]].Value = string.Empty;
                                        dataGridView.Rows[i].Cells[this.valueIndex[index]].Style.BackColor = Colors.OfflineReadOnlyValue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            dataGridView.Rows[i].Cells[this.valueIndex[index]].Value = string.Empty;
                            dataGridView.Rows[i].Cells[this.valueIndex[index]].Style.BackColor = Colors.OfflineReadOnlyValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Notifies the online result.
        /// </summary>
        /// <param name="cell">the cell.</param>
        /// <param name="parameterResult">the parameterresult.</param>
        public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            // NOTE: no unit label editing here!

            if (parameterResult.HasError == true)
            {
                cell.Style.BackColor = Colors.ReadError;
                cell.Value = parameterResult.Error;
            }
            else 
            {
                // Values from the cache are not shown as online values.
                this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Cache);
            }
        }

        /// <summary>
        /// Notifies the offline value.
        /// </summary>
        /// <param name="cell">the cell.</param>
        /// <param name="parameterValue">the parameterresult.</param>
        public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
        {
            // NOTE: no unit label editing here!
            this.ShowValue(cell, parameterValue, false);
        }

        /// <summary>
        /// Notifies the write result.
        /// </summary>
        /// <param name="cell">the cell.</param>
        /// <param name="parameterResult">the parameterResult.</param>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            // NOTE: no unit label editing here!
            this.ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.Cache);
        }

        /// <summary>
        /// Shows the value.
        /// </summary>
        /// <param name="cell">the cell</param>
        /// <param name="parameterValue">value</param>
        /// <param name="isOnlineValue">boolean to set background color</param>
        private void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            this.UpdateValueCell(cell, parameterValue, isOnlineValue);
        }

        /// <summary>
        /// updates the value of the cell with the new parametervalue
        /// </summary>
        /// <param name="cell">the cell</param>
        /// <param name="parameterValue">the value</param>
        /// <param name="isOnlineValue">boolean to change the background color</param>
        protected virtual void UpdateValueCell(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
        {
            if (cell == null)
            {
                return;
            }

            cell.Value = parameterValue;
        }

        /// <summary>
        /// Reads the values of the grid
        /// </summary>
        /// <returns>the parameter configurations of the grid</returns>
        public IList<ParameterConfiguration> ParameterConfigurationRead()
        {
            List<ParameterConfiguration> parList = new List<ParameterConfiguration>();
            List<IParameter> parameterForRead = new List<IParameter>();
            for (int i = 0; i < this.grid.RowCount; i++)
            {
                var row = this.grid.Rows[i].Tag as Row;
                if (row != null && row.Parameter != null)
                {
                    foreach (var parameter in row.ParameterSetValues)
                    {
                        // Every set value of each assigned row is read in one batch, and results
                        // are then matched by IdString.
                        parameterForRead.Add(parameter);
                    }
                }
            }

            var parameterResult = this.ParameterManager.Read(parameterForRead);

            for (int i = 0; i < this.grid.RowCount; i++)
            {
                var row = this.grid.Rows[i].Tag as Row;
                if (row != null)
                {
                    var param = row.Parameter;
                    if (param != null)
                    {
                        ParameterConfiguration parConfi = new ParameterConfiguration();
                        // Position is 1-based, matching the subindex used when the configuration
                        // is written back.
                        parConfi.Position = i + 1;
                        parConfi.Parameter = param;
                        List<int> valueList = new List<int>();
                        foreach (var parVal in row.ParameterSetValues)
                        {
                            var result = parameterResult.FirstOrDefault(o => o.Parameter.Id.IdString == parVal.Id.IdString);
                            // A missing read result is dropped, so later values move up one
                            // column.
                            if (result != null)
                            {
                                // The device value is cast to int; a value boxed as any other type
                                // makes this cast throw.
                                valueList.Add((int)result.ParameterValue.DeviceValue);
                            }
                        }

                        parConfi.ParameterValues.Clear();
                        foreach (var valueListEntry in valueList)
                        {
                            parConfi.ParameterValues.Add(valueListEntry);
                        }

                        parList.Add(parConfi);
                    }
                }
            }

            return parList;
        }

        /// <summary>
        /// Writes the given values to the grid
        /// </summary>
        /// <param name="parameterConfigurationValues">the values.</param>
        public void ParameterConfigurationWrite(IList<ParameterConfiguration> parameterConfigurationValues)
        {
            // Any exception in either write, including a missing IIndexParameterManager service or
            // a failed conversion, is passed on to the caller.
            try
            {
            
            IIndexParameterManager indParMan = Engineering.SystemManager.GetService<IIndexParameterManager>();
            List<IParameterValue> parVals = new List<IParameterValue>(this.CountParameterInList);
            for (int count = 1; count <= this.CountParameterInList; count++)
            {
                // Subindex count (1-based) of index 0x4041 holds the assignment for grid position
                // count; positions not present in the configuration are written as 0, which clears
                // that slot.
                var indPar = indParMan.GetIndexParameter(this.Device, 0x4041, count);

                //// if position is in list, write value, else default
                if (parameterConfigurationValues.Any(o => o.Position == count) == true)
                {
                    // The assigned parameter is stored as its packed index/subindex value,
                    // produced by GetValueFromParameter.
                    object tmpVal = Convert.ChangeType(GetValueFromParameter(parameterConfigurationValues.FirstOrDefault(o => o.Position == count).Parameter), indPar.ValueDataType, CultureInfo.InvariantCulture);
                    var parVal = this.ParameterManager.CreateParameterValue(indPar, null, tmpVal);
                    parVals.Add(parVal);
                }
                else
                {
                    object tmpVal = Convert.ChangeType(0, indPar.ValueDataType, CultureInfo.InvariantCulture);
                    var parVal = this.ParameterManager.CreateParameterValue(indPar, null, tmpVal);
                    parVals.Add(parVal);
                }
            }

            // The assignment list is written in full before the set values, so the device sees the
            // parameter assignment before the values that belong to it.
            indParMan.Write(parVals);

            parVals = new List<IParameterValue>(this.CountParameterInList * this.CountValueColumnsInList);
            for (int valueColumn = 0; valueColumn < this.CountValueColumnsInList; valueColumn++)
            {
                for (int count = 1; count <= this.CountParameterInList; count++)
                {
                    // Each value column has its own index following 0x4041: column 0 uses 0x4042,
                    // column 1 uses 0x4043, and so on, with the subindex again being the 1-based
                    // position.
                    var indPar = indParMan.GetIndexParameter(this.Device, 0x4042 + valueColumn, count);

                    //// if position is in list, write value, else default
                    if (parameterConfigurationValues.Any(o => o.Position == count) == true)
                    {
                        //// if the value count is lower than the possible value count, write defaultvalue
                        if (parameterConfigurationValues.FirstOrDefault(o => o.Position == count).ParameterValues.Count > valueColumn)
                        {
                            // A configuration may carry fewer values than there are columns; only
                            // the columns it covers take its values, the rest fall through to the
                            // parameter default or 0.
                            object tmpVal = Convert.ChangeType(parameterConfigurationValues.FirstOrDefault(o => o.Position == count).ParameterValues[valueColumn], indPar.ValueDataType, CultureInfo.InvariantCulture);
                            var parVal = this.ParameterManager.CreateParameterValue(indPar, null, tmpVal);
                            parVals.Add(parVal);
                        }
                        else if (parameterConfigurationValues.FirstOrDefault(o => o.Position == count).Parameter != null)
                        {
                            //// if no value for the given column is given, write defaultvalue
                            object tmpVal = Convert.ChangeType(parameterConfigurationValues.FirstOrDefault(o => o.Position == count).Parameter.DefaultValue.DeviceValue, indPar.ValueDataType, CultureInfo.InvariantCulture);
                            var parVal = this.ParameterManager.CreateParameterValue(indPar, null, tmpVal);
                            parVals.Add(parVal);
                        }
                        else
                        {
                            object tmpVal = Convert.ChangeType(0, indPar.ValueDataType, CultureInfo.InvariantCulture);
                            var parVal = this.ParameterManager.CreateParameterValue(indPar, null, tmpVal);
                            parVals.Add(parVal);
                        }
                    }
                    else
                    {
                        object tmpVal = Convert.ChangeType(0, indPar.ValueDataType, CultureInfo.InvariantCulture);
                        var parVal = this.ParameterManager.CreateParameterValue(indPar, null, tmpVal);
                        parVals.Add(parVal);
                    }
                }
            }

            indParMan.Write(parVals);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the parameter from A to B
        /// </summary>
        /// <param name="source">the source dataset</param>
        /// <param name="target">the target dataset</param>
        internal void CopyValues(CopyValuesFrom.SourceValues source, CopyValuesFrom.TargetValues target)
        {
            IIndexParameterManager indParMan = Engineering.SystemManager.GetService<IIndexParameterManager>();
            List<IParameterValue> parVals = new List<IParameterValue>();
            List<IParameter> parameterForRead = new List<IParameter>();
            List<IParameter> sourceParameters = new List<IParameter>();
            foreach (var row in this.grid.Rows)
            {
                var r = (row as DataGridViewRow).Tag as Row;
                if (r != null)
                {
                    IParameter parameter = null;
                    switch (source)
                    {
                        // Copying from the active value reads the parameter currently assigned to
                        // the row rather than one of the set value parameters.
                        case CopyValuesFrom.SourceValues.ActiveValue:
                            parameter = r.Parameter;
                            break;
                        case CopyValuesFrom.SourceValues.Value1:
                            parameter = r.GetParameterSetValueByIndex(0);
                            break;
                        case CopyValuesFrom.SourceValues.Value2:
                            parameter = r.GetParameterSetValueByIndex(1);
                            break;
                        case CopyValuesFrom.SourceValues.Value3:
                            parameter = r.GetParameterSetValueByIndex(2);
                            break;
                        case CopyValuesFrom.SourceValues.Value4:
                            parameter = r.GetParameterSetValueByIndex(3);
                            break;
                    }

                    if (parameter != null)
                    {
                        parameterForRead.Add(parameter);
                    }

                    sourceParameters.Add(parameter);
                }
            }

            var parameterResult = this.ParameterManager.Read(parameterForRead);

            // count advances once per row carrying a Row tag, matching the order of
            // sourceParameters.
            int count = 0;
            foreach (var row in this.grid.Rows)
            {
                var r = (row as DataGridViewRow).Tag as Row;
                if (r != null)
                {
                    IParameter parameter = null;
                    switch (target)
                    {
                        case CopyValuesFrom.TargetValues.Value1:
                            parameter = r.GetParameterSetValueByIndex(0);
                            break;
                        case CopyValuesFrom.TargetValues.Value2:
                            parameter = r.GetParameterSetValueByIndex(1);
                            break;
                        case CopyValuesFrom.TargetValues.Value3:
                            parameter = r.GetParameterSetValueByIndex(2);
                            break;
                        case CopyValuesFrom.TargetValues.Value4:
                            parameter = r.GetParameterSetValueByIndex(3);
                            break;
                    }

                    if (parameter != null && sourceParameters[count] != null)
                    {
                        try
                        {
                            // The read result of this row's source parameter is matched by
                            // IdString.
                            object tmpVal = Convert.ChangeType(parameterResult.First(o => o.Parameter.Id.IdString == sourceParameters[count].Id.IdString).ParameterValue.DeviceValue, parameter.ValueDataType, CultureInfo.InvariantCulture);
                            var parVal = this.ParameterManager.CreateParameterValue(parameter, null, tmpVal);
                            parVals.Add(parVal);
                        }
                        catch (Exception ex)
                        {
                            // A value that cannot be converted is only logged and left out of the
                            // write; the other rows are still copied.
                            System.Console.WriteLine("Exception converting parameter set change over: {0}", ex);
                        }
                    }

                    count++;
                }
            }

            // All target values are written in one batch after every row has been converted.
            indParMan.Write(parVals);
        }

        /// <summary>
        /// Activates the given parameter set on the device.
        /// </summary>
        /// <param name="parameterSet">the parameter set to load</param>
        /// <returns>true if the parameter set was loaded</returns>
        internal bool LoadParameterSet(ParameterSets parameterSet)
        {
            bool done = false;
            if (this.ParameterManager != null)
            {
                    // Each parameter set is selected by its own subindex counted from 6:
                    // ParameterSet1 (enum value 1) writes subindex 7, ParameterSet4 writes
                    // subindex 10. None maps to subindex 6.
                    var param = this.ParameterManager.GetParameter(this.Device, new IndexId(0x2022, 6 + (int)parameterSet));
                    if (param != null)
                    {
                        // Writing 1 to the selected subindex is what triggers the activation; the
                        // value is converted to the parameter's own data type first so
                        // CreateParameterValue accepts it.
                        object tmpVal = Convert.ChangeType(1, param.ValueDataType, CultureInfo.InvariantCulture);
                        var parameterValue = this.ParameterManager.CreateParameterValue(param, null, tmpVal);
                        if (parameterValue.IsValid == true)
                        {
                            if (this.ParameterManager.Write(parameterValue).HasError == false)
                            {
                                done = true;
                            }
                        }
                    }
            }

            return done;
        }
        
        /// <summary>
        /// defines the different Parametersets
        /// </summary>
        internal enum ParameterSets
        {
            /// <summary>
            /// None
            /// </summary>
            None,

            /// <summary>
            /// Parameterdataset 1
            /// </summary>
            ParameterSet1,

            /// <summary>
            /// Parameterdataset 2
            /// </summary>
            ParameterSet2,

            /// <summary>
            /// Parameterdataset 3
            /// </summary>
            ParameterSet3,

            /// <summary>
            /// Parameterdataset 4
            /// </summary>
            ParameterSet4
        }

        /// <summary>
        /// defines the different state as flags because any enabling needs separate states
        /// </summary>
        [Flags]
        internal enum SecurityStates
        {
            /// <summary>
            /// No read only.
            /// </summary>
            None = 0x0000,

            /// <summary>
            /// Read only.
            /// </summary>
            ReadOnly = 0x0001,

            /// <summary>
            /// Read only because of write access protection
            /// </summary>
            WriteAccessPortection = 0x0002
        }

        /// <summary>
        /// Disposes this parameter set controller instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose undoes the subscriptions made in the constructor and in CreateRows, so the
            // services stop calling back into this controller.
            this.SecurityChanged -= this.ParameterSetChangeoverController_SecurityChanged;
            if (this.ConnectionManager != null)
            {
                 this.ConnectionManager.ConnectionStateChanged -= this.ConnectionManager_ConnectionStateChanged;
            }

            if (this.ParameterManager != null)
            {
                this.ParameterManager.Unsubscribe(this);
            }
        }
    }
}
