/*
 * Lets the user pick device parameters from a list on the left and arrange them in a grid on the
 * right, then returns the result as a position-to-parameter dictionary through
 * ParameterConfiguration. Initialize chooses one of two grid modes: fixed-slot mode creates
 * numbered rows up front and fills the first empty one, subject to optional duplicate, gap and
 * bit-length limits; user-defined mode adds one row per parameter Id not yet listed and keeps the
 * rows sorted. Each placed parameter is kept in the Tag of its row, and the cells only display it,
 * so reads go through GetParameter or the row Tag and writes through SetParameter or
 * AddUserDefinedParameter. Which identifier columns are shown depends on the device description
 * and the KeypadView configuration value, and is recomputed when that value changes. Import and
 * export move a selection to and from XML, and import also accepts files the parameter file
 * manager can evaluate.
 */
namespace Lanrovel.Gui.CommonDialogs
{
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Gui.CommonDialogs.Properties;
    using Lanrovel.Gui.ParameterList;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Configuration;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ParameterFileManager;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.Configuration;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterFileManager;
    using Unity;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The OK and Cancel buttons close the dialog through their DialogResult values; the selection
    /// is read back through ParameterConfiguration.
    /// </summary>
    public class ParameterSelectionForm : Form
    {
        /// <summary>
        /// Backing field for ParameterFileManager, filled lazily by the property getter or directly
        /// by its setter.
        /// </summary>
        private IParameterFileManager parameterFileManager;

        /// <summary>
        /// Bit budget for the whole selection; 0 means no limit and also keeps the length column
        /// hidden. It is read in Initialize, so it must be set before that call.
        /// </summary>
        public int MaxBitLength { get; set; }

        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                // On first access with no manager assigned, asks SystemManager to inject services
                // into this form and returns whatever the field holds afterwards, which can still
                // be null if the injection does not set it.
                if (this.parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.parameterFileManager;
            }
            set
            {
                this.parameterFileManager = value;
            }
        }

        /// <summary>
        /// Number of fixed slots, 50 unless Initialize passes another count; Initialize(IDevice)
        /// reuses the current value.
        /// </summary>
        private int selectionCount = 50;

        public ParameterSelectionForm()
        {
            this.InitializeComponent();

            this.MaxBitLength = 0;

            FormLayout.InitializeCommonWindow(this);

            this.tsbImport.Image = Lanrovel.Common.Resources.Icons_32x32.ic_import_32x32;
            this.tsbExport.Image = Lanrovel.Common.Resources.Icons_32x32.ic_export_32x32;

            // The handler subscribed here is removed again in Dispose, so the configuration
            // service does not keep a reference to a disposed form.
            this.Configuration = SystemManager.GetService<IConfiguration>();
            if (this.Configuration != null)
            {
                this.Configuration.ConfigurationValueChanged += Configuration_ConfigurationValueChanged;
            }
        }

        /// <summary>
        /// Only the KeypadView key changes which identifier columns apply; other configuration
        /// changes are ignored.
        /// </summary>
        private void Configuration_ConfigurationValueChanged(object sender, SetConfigEventArgs e)
        {
            if (e.ConfigKey == "KeypadView")
            {
                UpdateColumns();
            }
        }

        private IDevice Device { get; set; }

        /// <summary>
        /// When false, buttonRight refuses to place a parameter already present in any slot.
        /// </summary>
        public bool AllowDuplicateParameterSelection { get; set; }

        /// <summary>
        /// Selects user-defined mode (free list of rows) instead of fixed-slot mode (numbered
        /// rows); set once per Initialize and consulted by nearly every handler.
        /// </summary>
        private bool IsUserDefinedSelection { get; set; }

        /// <summary>
        /// Set only in user-defined mode, from the type of the device's first parameter;
        /// UpdateColumns uses it to relabel the index headers.
        /// </summary>
        private bool IsCodeBasedDevice { get; set; }

        [Dependency]
        public IConfiguration Configuration { get; set; }

        /// <summary>
        /// Full initializer that the shorter overloads chain into. It fills the left-hand list,
        /// then either sets up user-defined mode or builds selectionCount empty numbered rows for
        /// fixed-slot mode.
        /// </summary>
        public void Initialize(IDevice device, int count, IList<IParameter> parameters, string title, bool allowDuplicateParameterSelection, bool allowFreeSpaces = true, bool isUserDefinedSelection = false)
        {
            this.Device = device;
            // The length column is only meaningful when a bit budget is enforced.
            if (this.MaxBitLength > 0)
            {
                this.colLength.Visible = true;
            }
            else
            {
                this.colLength.Visible = false;
            }

            this.AllowFreeSpaces = allowFreeSpaces;
            this.AllowDuplicateParameterSelection = allowDuplicateParameterSelection;
            this.Text = title;

            // Loads the left-hand candidate list; the parameters argument may be null when reached
            // through Initialize(device, count).
            parameterSelection.Initialize(device, parameters);

            this.IsUserDefinedSelection = isUserDefinedSelection;
            if (this.IsUserDefinedSelection)
            {
                InitializationOfUserDefinedDataGrid(device);
            }
            else
            {
                // Fixed-slot mode identifies parameters by address only, so the index pair columns
                // stay hidden.
                this.grid.Columns[colIndex.Name].Visible = false;
                this.grid.Columns[colSubIndex.Name].Visible = false;
                this.selectionCount = count;

                // IsKeypad can only be true when ShowAddress is true, so this reduces to hiding
                // the address column exactly in keypad view; for example keypad off and
                // ShowAddress false gives true.
                this.grid.Columns[colAddress.Name].Visible = !this.IsKeypad() || !this.ShowAddress;

                // Each row starts with its 1-based position as a boxed int in colPosition, which
                // GetPosition later casts back; the two empty strings fill the next two columns in
                // grid column order.
                for (int i = 1; i <= this.selectionCount; i++)
                {
                    this.grid.Rows.Add(new object[] { i, string.Empty, string.Empty });
                }
            }
        }

        /// <summary>
        /// Prepares user-defined mode: detects a code-based device, hides reordering, freezes
        /// column sorting and sets the initial column layout and OK state.
        /// </summary>
        private void InitializationOfUserDefinedDataGrid(IDevice device)
        {
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager != null)
            {
                // Only the first parameter is inspected; the device is treated as code-based if
                // that one is an ICodeParameter.
                var parameter = parameterManager.GetParameters(device).FirstOrDefault();
                if (parameter != null)
                {
                    if (parameter is ICodeParameter)
                    {
                        IsCodeBasedDevice = true;
                    }
                }
            }
            // Row order in this mode comes from SortItems after each addition, so manual up and
            // down moves are not offered.
            this.buttonUp.Visible = false;
            this.buttonDown.Visible = false;

            // Header clicks must not reorder rows, because the sort applied by SortItems defines
            // the order this mode reports.
            this.grid.Columns[colAddress.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grid.Columns[colIndex.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grid.Columns[colSubIndex.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grid.Columns[colDisplayCode.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grid.Columns[colName.Name].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.grid.Columns[colPosition.Name].Visible = false;
            // Both calls must follow the flag and column settings above: UpdateColumns reads
            // IsCodeBasedDevice, and the grid is still empty so OK starts disabled.
            UpdateColumns();
            this.EnableDisableOkButton();
        }

        /// <summary>
        /// Chooses one of three column layouts: keypad view shows display codes only, address
        /// devices show address plus display code, and all others show the index and subindex pair.
        /// </summary>
        private void UpdateColumns()
        {
            if (this.IsKeypad())
            {
                this.grid.Columns[colAddress.Name].Visible = false;
                this.grid.Columns[colDisplayCode.Name].Visible = true;
                this.grid.Columns[colIndex.Name].Visible = false;
                this.grid.Columns[colSubIndex.Name].Visible = false;
            }
            else
            {
                if (this.ShowAddress)
                {
                    this.grid.Columns[colAddress.Name].Visible = true;
                    this.grid.Columns[colDisplayCode.Name].Visible = true;
                    this.grid.Columns[colIndex.Name].Visible = false;
                    this.grid.Columns[colSubIndex.Name].Visible = false;
                }
                else
                {
                    this.grid.Columns[colAddress.Name].Visible = false;
                    this.grid.Columns[colDisplayCode.Name].Visible = false;
                    this.grid.Columns[colIndex.Name].Visible = true;
                    this.grid.Columns[colSubIndex.Name].Visible = true;
                    // For code-based devices the index pair holds code and subcode values, so both
                    // headers get the resource text for code instead of the designer labels.
                    if (IsCodeBasedDevice)
                    {
                        this.grid.Columns[colIndex.Name].HeaderText = Properties.Resources.Code;
                        this.grid.Columns[colSubIndex.Name].HeaderText = Properties.Resources.Code;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to no duplicates, free spaces allowed and fixed-slot mode.
        /// </summary>
        public void Initialize(IDevice device, int count, IList<IParameter> parameters, string title)
        {
            this.Initialize(device, count, parameters, title, false, true, false);
        }

        public void Initialize(IDevice device, int count, IList<IParameter> parameters)
        {
            this.Initialize(device, count, parameters, this.Text);
        }

        /// <summary>
        /// Chain: this overload passes the current slot count, the next passes null parameters,
        /// then the form's current title, then the defaults above.
        /// </summary>
        public void Initialize(IDevice device)
        {
            this.Initialize(device, this.selectionCount);
        }

        /// <summary>
        /// When false, the filled slots are kept contiguous from position 1: removals compact the
        /// rest upward and swaps with an empty slot are refused.
        /// </summary>
        public bool AllowFreeSpaces { get; set; }

        /// <summary>
        /// Getter: in fixed-slot mode the keys are slot positions with empty slots omitted, so
        /// {1:A, 3:B} means slot 2 is empty; in user-defined mode the keys are 1..row count in
        /// current grid order. Setter: fixed-slot mode overwrites every slot, clearing those
        /// without a key; user-defined mode replaces all rows.
        /// </summary>
        public Dictionary<int, IParameter> ParameterConfiguration
        {
            get
            {
                Dictionary<int, IParameter> result = new Dictionary<int, IParameter>();
                // The dictionary is rebuilt from the grid on every read, so repeated reads in a
                // loop see each change made between them.
                if (!IsUserDefinedSelection)
                {
                    for (int i = 1; i <= this.selectionCount; i++)
                    {
                        IParameter p = this.GetParameter(i);
                        if (p != null)
                        {
                            result.Add(i, p);
                        }
                    }
                }
                else
                {
                    // Keys follow the displayed row order, so after SortItems the numbering
                    // matches the sorted view rather than insertion order.
                    for (int i = 1; i <= grid.Rows.Count; i++)
                    {
                        result.Add(i, grid.Rows[i - 1].Tag as IParameter);
                    }
                }
                return result;
            }

            set
            {
                // Keys are discarded here: the values are re-added in dictionary order, repeated
                // Ids are dropped by AddUserDefinedParameter, and the result is sorted again.
                if (IsUserDefinedSelection && value != null)
                {
                    this.grid.Rows.Clear();
                    AddUserDefinedParameter(value.Values.ToList());
                    EnableDisableOkButton();
                }
                else
                {
                    // Keys outside 1..selectionCount are ignored, because only existing slots are
                    // visited.
                    for (int i = 1; i <= this.selectionCount; i++)
                    {
                        if (value.ContainsKey(i))
                        {
                            this.SetParameter(i, value[i]);
                        }
                        else
                        {
                            this.SetParameter(i, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lowest empty 1-based slot, or -1 when every slot is filled.
        /// </summary>
        private int GetFreePosition()
        {
            for (int pos = 1; pos <= this.selectionCount; pos++)
            {
                if (this.GetParameter(pos) == null)
                {
                    return pos;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sums the data-type lengths of all placed parameters; a type with no known length counts
        /// as 0.
        /// </summary>
        private uint GetUsedBitLength()
        {
            uint usedLength = 0;
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                var parameter = row.Tag as IParameter;
                if (parameter != null)
                {
                    usedLength = usedLength + Convert.ToUInt32(parameter.ItemDataType.GetItemDataTypeLength().HasValue ? parameter.ItemDataType.GetItemDataTypeLength().Value : 0);
                }
            }
            return usedLength;
        }

        /// <summary>
        /// Maps a 1-based position to row index pos-1 and returns null past the last row, so it
        /// relies on rows staying in position order; buttonDoubleLeft re-sorts by colPosition to
        /// restore that order.
        /// </summary>
        private IParameter GetParameter(int pos)
        {
            int index = pos - 1;
            if (this.grid.Rows.Count < (index + 1))
            {
                return null;
            }

            return this.grid.Rows[index].Tag as IParameter;
        }

        /// <summary>
        /// Stores the parameter in the row's Tag and refreshes its cells; positions past the last
        /// row are silently ignored. Null clears the visible cells but leaves colPosition
        /// untouched, so the slot keeps its number.
        /// </summary>
        private void SetParameter(int pos, IParameter parameter)
        {
            int index = pos - 1;
            if (this.grid.Rows.Count < (index + 1))
            {
                return;
            }
            DataGridViewRow row = this.grid.Rows[index];
            row.Tag = parameter;
            // Display code and length exist only for index parameters; other parameter kinds keep
            // whatever those two cells held before.
            var indexParam = parameter as IIndexParameter;
            if (parameter != null)
            {
                row.Cells[this.colAddress.Index].Value = parameter.Id.IdString;
                row.Cells[this.colName.Index].Value = parameter.DisplayName;
                if (indexParam != null)
                {
                    row.Cells[this.colDisplayCode.Index].Value = indexParam.DisplayCode;
                    row.Cells[this.colLength.Index].Value = (indexParam.ItemDataType.GetItemDataTypeLength().HasValue ? indexParam.ItemDataType.GetItemDataTypeLength().Value : 0);
                }
                // Selecting the filled row lets the user see and act on what was just placed or
                // moved.
                row.Selected = true;
            }
            else
            {
                row.Cells[this.colAddress.Index].Value = string.Empty;
                row.Cells[this.colName.Index].Value = string.Empty;
                row.Cells[this.colDisplayCode.Index].Value = string.Empty;
                row.Cells[this.colLength.Index].Value = string.Empty;
            }
        }

        /// <summary>
        /// The cast requires the cell to hold a boxed int, which the fixed-slot rows built in
        /// Initialize provide; user-defined rows hold an empty string there.
        /// </summary>
        private int GetPosition(DataGridViewRow row)
        {
            return (int)row.Cells[colPosition.Index].Value;
        }

        /// <summary>
        /// Exchanges the contents of two slots and returns false without changing anything when
        /// gaps are not allowed and either slot is empty.
        /// </summary>
        private bool SwapParameters(int posA, int posB)
        {
            IParameter a = this.GetParameter(posA);
            IParameter b = this.GetParameter(posB);
            // Moving a filled entry into an empty slot would open a gap, which this setting
            // forbids.
            if (!this.AllowFreeSpaces)
            {
                if ((a == null) || (b == null))
                {
                    return false;
                }
            }
            this.SetParameter(posA, b);
            this.SetParameter(posB, a);
            return true;
        }

        /// <summary>
        /// Fixed-slot mode places each selected candidate into the first free slot and scrolls so
        /// the last placed row is visible; user-defined mode appends the candidates as rows and
        /// resorts.
        /// </summary>
        private void buttonRight_Click(object sender, EventArgs e)
        {
            this.grid.ClearSelection();
            if (!IsUserDefinedSelection)
            {
                int? firstFreePosition = null;
                int lastFreePosition = 0;
                // Running total of bits already placed, grown with each accepted candidate and
                // checked against MaxBitLength.
                uint usedLength = this.GetUsedBitLength();

                foreach (IParameter p in this.parameterSelection.SelectedParameters)
                {
                    // ParameterConfiguration is rebuilt on each check, so a candidate selected
                    // twice in one batch is rejected the second time.
                    if (!this.AllowDuplicateParameterSelection && this.ParameterConfiguration.ContainsValue(p))
                    {
                        MessageBox.Show(this, string.Format(Strings.ParameterAlreadyIncludeInSelection, p), Strings.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        continue;
                    }
                    // Returning here or at the bit-limit check keeps the candidates placed earlier
                    // in this batch, but skips the scrolling and the clearing of the left-hand
                    // selection.
                    int pos = this.GetFreePosition();
                    if (pos < 0)
                    {
                        MessageBox.Show(this, Strings.NoFreeSpace, Strings.Warning, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }
                    // Example: with MaxBitLength 64, 48 bits already used and a 32-bit candidate,
                    // the total becomes 80, exceeds the budget and stops the batch before this
                    // candidate is placed.
                    usedLength = usedLength + Convert.ToUInt32(p.ItemDataType.GetItemDataTypeLength().HasValue ? p.ItemDataType.GetItemDataTypeLength().Value : 0);
                    if(this.MaxBitLength > 0 && usedLength > this.MaxBitLength)
                    {
                        MessageBox.Show(this, string.Format(Strings.ErrorPdo64bit, this.MaxBitLength), Strings.Error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    this.SetParameter(pos, p);
                    // Only the last placed position drives the scrolling below; the first is
                    // recorded but not used further.
                    if (!firstFreePosition.HasValue)
                    {
                        firstFreePosition = pos;
                    }
                    lastFreePosition = pos;
                }

                if (firstFreePosition.HasValue)
                {
                    var countOfVisibleRows = this.grid.DisplayedRowCount(false);
                    // The first displayed row's index (Mono's grid gives no first displayed cell once its selection is cleared).
                    var firstVisibleRow = this.grid.FirstDisplayedScrollingRowIndex;
                    // Row indexes are 0-based while positions are 1-based, so position p sits in
                    // row p-1.
                    var lastVisibleRow = firstVisibleRow + countOfVisibleRows - 1;

                    //Scroll to bottom
                    if (lastFreePosition > (lastVisibleRow + 1))
                    {
                        // Example: with 10 rows shown from index 0 and the last placement at
                        // position 15 (row 14), 15 > 10, so the view starts at row 5 and row 14
                        // becomes the bottom visible row.
                        this.grid.FirstDisplayedScrollingRowIndex = lastFreePosition - countOfVisibleRows;
                    }
                    //Scroll to top
                    else if ((lastFreePosition <= firstVisibleRow) && (lastFreePosition > 0))
                    {
                        // Brings the placed row to the top when it lies above the view, for
                        // example position 3 while the view starts at row 5 sets row 2 as first.
                        this.grid.FirstDisplayedScrollingRowIndex = lastFreePosition - 1;
                    }
                }
            }
            else
            {
                AddUserDefinedParameter(this.parameterSelection.SelectedParameters.ToList());
                EnableDisableOkButton();
            }
            // Clearing the left-hand selection after a completed transfer prevents the same
            // candidates from being added again by a second click.
            parameterSelection.ClearSelection();
        }

        /// <summary>
        /// Appends one row per parameter whose Id is not already in the grid, compared with ==,
        /// then resorts. A null or empty list does nothing and leaves the current order unsorted.
        /// </summary>
        private void AddUserDefinedParameter(List<IParameter> parameterList)
        {
            if (parameterList != null && parameterList.Count > 0)
            {
                foreach (IParameter parameter in parameterList)
                {
                    bool alreadyInList = false;
                    // Duplicates are checked against the rows as they grow, so a repeated Id
                    // within the same list is also skipped.
                    foreach (DataGridViewRow row in this.grid.Rows)
                    {
                        var param = row.Tag as IParameter;
                        if (param.Id == parameter.Id)
                        {
                            alreadyInList = true;
                            break;
                        }
                    }
                    if (!alreadyInList)
                    {
                        string displayCode = string.Empty;
                        var indexParam = parameter as IIndexParameter;
                        if (indexParam != null && !string.IsNullOrEmpty(indexParam.DisplayCode))
                        {
                            displayCode = indexParam.DisplayCode;
                        }
                        var row = new DataGridViewRow() { Tag = parameter };
                        int code = 0;
                        int subcode = 0;
                        // The cells are passed in grid column order (position, address, index,
                        // subindex, display code, name), so changing the designer's column order
                        // shifts these values into the wrong columns.
                        if (parameter.Id is IndexId)
                        {
                            code = ((IndexId)parameter.Id).Index;
                            subcode = ((IndexId)parameter.Id).SubIndex;
                            // The index is shown in hex with a 0x prefix, for example 8192 becomes
                            // 0x2000, while the subindex stays a plain integer.
                            row.CreateCells(grid, "", parameter.Id.IdString, string.Format("0x{0:X}", code), subcode, displayCode, parameter.DisplayName);
                        }
                        else if (parameter.Id is CodeId)
                        {
                            code = ((CodeId)parameter.Id).Code;
                            subcode = ((CodeId)parameter.Id).SubCode;
                            // Code identifiers have no display code, so that cell is left empty.
                            row.CreateCells(grid, "", parameter.Id.IdString, code, subcode, string.Empty, parameter.DisplayName);
                        }
                        row.Tag = parameter;
                        this.grid.Rows.Add(row);
                        row.Selected = true;
                    }
                }
                // Sorting once after the whole batch, rather than per row, defines the final order
                // the getter reports.
                this.SortItems();
            }
        }
        /// <summary>
        /// Passes null candidates, so the left-hand list is initialized without an explicit
        /// parameter list.
        /// </summary>
        public void Initialize(IDevice device, int count)
        {
            this.Initialize(device, count, null);
        }

        /// <summary>
        /// Fixed-slot mode empties the selected slots but keeps their rows; user-defined mode
        /// deletes the selected rows outright.
        /// </summary>
        private void buttonLeft_Click(object sender, EventArgs e)
        {
            if (!IsUserDefinedSelection)
            {
                foreach (DataGridViewRow row in this.grid.SelectedRows)
                {
                    this.SetParameter(this.GetPosition(row), null);
                }
                // Without free spaces, the holes just created are closed by moving later entries
                // up.
                if (!AllowFreeSpaces)
                {
                    this.RemoveEntryRows();
                    this.grid.ClearSelection();
                }
            }
            else
            {
                // OK is re-evaluated afterwards because removing the last row must disable it.
                foreach (DataGridViewRow row in this.grid.SelectedRows)
                {
                    this.grid.Rows.Remove(row);
                    this.grid.ClearSelection();
                }
                this.EnableDisableOkButton();
            }
        }

        /// <summary>
        /// Compacts filled slots upward. Example: A, empty, B, C becomes A, B, C, empty, because B
        /// moves to free slot 2 and then C to free slot 3.
        /// </summary>
        private void RemoveEntryRows()
        {
            // Becomes true at the first empty slot; every filled slot after it is moved to the
            // lowest free position, which is always above it.
            bool clear = false;
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                int pos = GetPosition(row);
                IParameter param = this.GetParameter(pos);
                if ((param != null) && clear)
                {
                    var newPos = this.GetFreePosition();
                    this.SetParameter(newPos, param);
                    this.SetParameter(pos, null);
                }
                else if (param == null)
                {
                    clear = true;
                }
            }
        }

        /// <summary>
        /// Moves each selected entry up by one slot, processing from the top so a block of adjacent
        /// rows moves together.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Keyed by position so entries are processed in ascending order; processing a lower
            // one first would swap it back into its moved neighbour.
            SortedList<int, DataGridViewRow> rows = new SortedList<int, DataGridViewRow>();
            foreach (DataGridViewRow row in this.grid.SelectedRows)
            {
                int pos = this.GetPosition(row);
                // If any selected entry is already in slot 1, the whole move is cancelled so the
                // block keeps its shape.
                if (pos == 1)
                {
                    return;
                }
                rows.Add(pos, row);
            }

            // A refused swap (an empty neighbour while gaps are not allowed) stops the remaining
            // moves at that point.
            foreach (DataGridViewRow row in rows.Values)
            {
                int pos = this.GetPosition(row);
                if (!this.SwapParameters(pos, pos - 1))
                {
                    return;
                }
                row.Selected = false;
                // The selection follows the moved parameter to the row above.
                this.grid.Rows[row.Index - 1].Selected = true;
            }
        }

        /// <summary>
        /// Mirror of buttonUp_Click: moves each selected entry down one slot, processing the lowest
        /// first.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            SortedList<int, DataGridViewRow> rows = new SortedList<int, DataGridViewRow>();
            foreach (DataGridViewRow row in this.grid.SelectedRows)
            {
                int pos = this.GetPosition(row);
                if (pos == this.grid.Rows.Count)
                {
                    return;
                }
                // Negated keys make the sorted list run from the highest position to the lowest.
                rows.Add(-pos, row);
            }

            foreach (DataGridViewRow row in rows.Values)
            {
                int pos = this.GetPosition(row);
                if (!this.SwapParameters(pos, pos + 1))
                {
                    return;
                }
                row.Selected = false;
                this.grid.Rows[row.Index + 1].Selected = true;
            }
        }

        /// <summary>
        /// Reads a selection file and replaces the current selection with it. A file the parameter
        /// file manager can evaluate is used as such; otherwise the file is read as the XML written
        /// by tsbExport_Click. Problems are gathered and shown in one warning at the end.
        /// </summary>
        private void tsbImport_Click(object sender, EventArgs e)
        {
            DialogResult result = this.openFileDialog.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }
            string errors = string.Empty;
            List<string> notFoundParams = new List<string>();
            try
            {
                Dictionary<int, IParameter> data = new Dictionary<int, IParameter>();

                if (string.IsNullOrEmpty(this.openFileDialog.FileName))
                {
                    return;
                }

                FileInfo file = new FileInfo(this.openFileDialog.FileName);

                if (!file.Exists)
                {
                    return;
                }

                IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

                IParameterFileInfo fileInfo = null;
                // Any read error here is swallowed so the XML reading below can still be tried.
                try
                {
                    fileInfo = this.ParameterFileManager.ReadParameterFile(file);
                }
                catch
                {
                }

                // Only a file that yields a PdbId is evaluated against the device; all others go
                // to the XML path.
                if (fileInfo != null && !string.IsNullOrEmpty(fileInfo.PdbId))
                {
                    var result2 = this.ParameterFileManager.EvaluateParameterFile(fileInfo, Device, false);
                    if (result2 != null)
                    {
                        // Positions are handed out 1, 2, 3 across all parameter sets in file
                        // order, skipping entries that cannot be resolved.
                        int i = 1;
                        foreach (IParameterSetValues paramSet in result2.ParameterSets)
                        {
                            foreach (object importedParameter in paramSet.AllImportedParameters)
                            {
                                IParameter parameter = null;
                                var parameterValue = importedParameter as IParameterValue;
                                var parameterUniqueId = importedParameter as ParameterId;

                                if (parameterValue != null)
                                {
                                    parameter = (importedParameter as IParameterValue).Parameter;
                                }
                                else if (parameterUniqueId != null)
                                {
                                    parameter = parameterManager.GetParameter(Device, parameterUniqueId);
                                }

                                if (parameter != null)
                                {
                                    // In fixed-slot mode entries beyond the slot count are listed
                                    // as not imported instead of being dropped silently.
                                    if ((i <= this.selectionCount) || IsUserDefinedSelection)
                                    {
                                        data[i] = parameter;
                                        i++;
                                    }
                                    else
                                    {
                                        notFoundParams.Add(parameter.Id.IdString);
                                    }
                                }
                                else
                                {
                                    notFoundParams.Add(parameterUniqueId.IdString);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Expects Parameter elements anywhere in the document, each identified by
                    // Code/SubCode or Index/SubIndex and placed by DisplayPosition.
                    XmlDocument dataFile = new XmlDocument();
                    // With no resolver, loading does not fetch external resources such as DTDs or
                    // external entities.
                    dataFile.XmlResolver = null;
                    dataFile.Load(this.openFileDialog.FileName);

                    XmlNodeList nodes = dataFile.SelectNodes(@"//Parameter");

                    if (nodes != null)
                    {
                        foreach (XmlElement node in nodes)
                        {
                            ParameterId uniqueId = null;

                            // A missing SubCode or SubIndex defaults to 0; a non-numeric value
                            // throws and is reported below as an invalid file format.
                            XmlElement element = node["Code"];
                            if (element != null)
                            {
                                int code = Int32.Parse(element.InnerText, CultureInfo.InvariantCulture);
                                int subCode = 0;
                                element = node["SubCode"];
                                if (element != null)
                                {
                                    subCode = Int32.Parse(element.InnerText, CultureInfo.InvariantCulture);
                                }
                                uniqueId = new CodeId(code, subCode);
                            }
                            // When both Code and Index elements are present, the Index pair wins
                            // because it is assigned last.
                            element = node["Index"];
                            if (element != null)
                            {
                                int index = Int32.Parse(element.InnerText, CultureInfo.InvariantCulture);
                                int subIndex = 0;
                                element = node["SubIndex"];
                                if (element != null)
                                {
                                    subIndex = Int32.Parse(element.InnerText, CultureInfo.InvariantCulture);
                                }
                                uniqueId = new IndexId(index, subIndex);
                            }

                            // An element with neither identifier adds a generic unknown-parameter
                            // line instead of an Id.
                            if (uniqueId == null)
                            {
                                errors += Strings.UnknownParameter + "\r\n";
                                continue;
                            }

                            // Entries without DisplayPosition, unknown on this device, or beyond
                            // the slot count in fixed-slot mode are all listed as not imported.
                            element = node["DisplayPosition"];
                            if (element != null)
                            {
                                int displayPosition = Int32.Parse(element.InnerText, CultureInfo.InvariantCulture);

                                IParameter parameter = parameterManager.GetParameter(Device, uniqueId);

                                if (parameter != null)
                                {
                                    if ((displayPosition <= this.selectionCount) || IsUserDefinedSelection)
                                    {
                                        // A later entry with the same DisplayPosition replaces an
                                        // earlier one.
                                        data[displayPosition] = parameter;
                                    }
                                    else
                                    {
                                        notFoundParams.Add(uniqueId.IdString);
                                    }
                                }
                                else
                                {
                                    notFoundParams.Add(uniqueId.IdString);
                                }
                            }
                            else
                            {
                                notFoundParams.Add(uniqueId.IdString);
                            }
                        }
                    }
                }

                // Reached only when reading completed without an exception, so a failed import
                // leaves the grid unchanged.
                ParameterConfiguration = data;
            }
            catch (Exception)
            {
                // Any exception from parsing or lookup is reported as a format error; entries
                // already listed in notFoundParams are still shown below.
                if (!string.IsNullOrEmpty(this.openFileDialog.FileName))
                {
                    errors += Strings.InvalidFileFormat;
                }
            }
            // At most five missing Ids are listed; from the sixth on, a single "..." is appended,
            // so seven Ids show five lines and "...".
            if (notFoundParams.Count > 0)
            {
                for (int i = 0; i < notFoundParams.Count; i++)
                {
                    if (i < 5)
                    {
                        errors = errors + notFoundParams[i] + "\r\n";
                    }
                    else
                    {
                        errors = errors + "...";
                        break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(errors))
            {
                MessageBox.Show(Strings.NotImported + "\r\n" + errors,
                    Strings.NotImportedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the current selection as a Templates/Template document with device identity data
        /// and one Parameter element per entry, in the format the XML branch of tsbImport_Click
        /// reads back.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            DialogResult result = this.saveFileDialog.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // The structure built here is Templates, Template with a Name attribute, then
                // Device and Parameters as children of Template.
                XmlElement rootNode = doc.CreateElement("Templates");
                doc.AppendChild(rootNode);

                XmlElement template = doc.CreateElement("Template");
                rootNode.AppendChild(template);
                template.SetAttribute("Name", "Monitor window parameter selection");

                XmlElement device = doc.CreateElement("Device");
                template.AppendChild(device);

                var descriptionManager = SystemManager.GetService<IDescriptionManager>();

                IDeviceDescription deviceDescription = descriptionManager.GetDescription(Device);

                XmlElement productName = doc.CreateElement("ProductName");
                device.AppendChild(productName);
                productName.InnerText = deviceDescription.ProductName;

                XmlElement type = doc.CreateElement("Type");
                device.AppendChild(type);
                type.InnerText = deviceDescription.Identity.EncodedType;

                XmlElement displayName = doc.CreateElement("DisplayName");
                device.AppendChild(displayName);
                displayName.InnerText = this.Device.DisplayName;

                XmlElement version = doc.CreateElement("Version");
                device.AppendChild(version);
                version.InnerText = deviceDescription.Identity.Version.ToString();

                XmlElement parameters = doc.CreateElement("Parameters");
                template.AppendChild(parameters);

                // In user-defined mode the positions written are the current row numbers, not slot
                // numbers.
                foreach (KeyValuePair<int, IParameter> position in this.ParameterConfiguration)
                {
                    IParameter p = position.Value;
                    if (p != null)
                    {
                        XmlElement param = doc.CreateElement("Parameter");
                        parameters.AppendChild(param);

                        XmlElement paramName = doc.CreateElement("Name");
                        param.AppendChild(paramName);
                        paramName.InnerText = p.DisplayName;

                        // A parameter gets the Code pair, the Index pair or both, depending on the
                        // interfaces it implements; import prefers the Index pair when both exist.
                        var codeParam = p as ICodeParameter;
                        if (codeParam != null)
                        {
                            paramName = doc.CreateElement("Code");
                            param.AppendChild(paramName);
                            paramName.InnerText = codeParam.Code.ToString(CultureInfo.InvariantCulture);

                            paramName = doc.CreateElement("SubCode");
                            param.AppendChild(paramName);
                            paramName.InnerText = codeParam.SubCode.ToString(CultureInfo.InvariantCulture);
                        }
                        var indexParam = p as IIndexParameter;
                        if (indexParam != null)
                        {
                            paramName = doc.CreateElement("Index");
                            param.AppendChild(paramName);
                            paramName.InnerText = indexParam.Index.ToString(CultureInfo.InvariantCulture);

                            paramName = doc.CreateElement("SubIndex");
                            param.AppendChild(paramName);
                            paramName.InnerText = indexParam.SubIndex.ToString(CultureInfo.InvariantCulture);
                        }

                        // DisplayPosition is required on import; an element without it is reported
                        // as not imported.
                        paramName = doc.CreateElement("DisplayPosition");
                        param.AppendChild(paramName);
                        paramName.InnerText = position.Key.ToString(CultureInfo.InvariantCulture);
                    }
                }
                doc.Save(this.saveFileDialog.FileName);
            }
            catch (Exception exception)
            {
                // Failures are only written to the console; the user gets no message and no file
                // may be written.
                Console.WriteLine(exception);
            }
        }

        /// <summary>
        /// Empties every slot in fixed-slot mode or deletes all rows in user-defined mode.
        /// </summary>
        private void buttonDoubleLeft_Click(object sender, EventArgs e)
        {
            if (!IsUserDefinedSelection)
            {
                foreach (DataGridViewRow row in this.grid.Rows)
                {
                    this.SetParameter(this.GetPosition(row), null);
                }
                if (!AllowFreeSpaces)
                {
                    this.RemoveEntryRows();
                    this.grid.ClearSelection();
                }
                // Restores row order by slot number, which GetParameter's pos-1 row mapping
                // depends on.
                this.grid.Sort(this.colPosition, ListSortDirection.Ascending);
            }
            else
            {
                this.grid.Rows.Clear();
                this.EnableDisableOkButton();
            }
        }

        /// <summary>
        /// The Delete key behaves like buttonLeft_Click on the selected rows.
        /// </summary>
        private void grid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (!IsUserDefinedSelection)
                {
                    foreach (DataGridViewRow row in this.grid.SelectedRows)
                    {
                        this.SetParameter(this.GetPosition(row), null);
                    }
                    if (!AllowFreeSpaces)
                    {
                        this.RemoveEntryRows();
                        this.grid.ClearSelection();
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in this.grid.SelectedRows)
                    {
                        this.grid.Rows.Remove(row);
                        this.grid.ClearSelection();
                    }
                    this.EnableDisableOkButton();
                }
            }
        }

        /// <summary>
        /// OK is enabled only while the grid has at least one row; this is called only on
        /// user-defined paths, where rows come and go.
        /// </summary>
        private void EnableDisableOkButton()
        {
            this.buttonOK.Enabled = grid.Rows.Count != 0;
        }

        /// <summary>
        /// Queries the device description on every read and is true only when its encoded type
        /// starts with one of two prefixes, compared without regard to case; a missing description
        /// gives false.
        /// </summary>
        private bool ShowAddress
        {
            get
            {
                var descriptionManager = SystemManager.GetService<IDescriptionManager>();
                var description = descriptionManager.GetDescription(Device);
                if (description == null)
                {
                    return false;
                }
                return description.Identity.EncodedType.StartsWith("IOFW5", StringComparison.OrdinalIgnoreCase) ||
                    description.Identity.EncodedType.StartsWith("i500", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Keypad view applies only to address-showing devices and additionally needs the
        /// KeypadView configuration value set to true.
        /// </summary>
        private bool IsKeypad()
        {
            if (!ShowAddress)
            {
                return false;
            }
            bool keyPatView = false;
            var config = SystemManager.GetService<IConfiguration>();
            if (config != null && config.GetValue("KeypadView", false))
            {
                keyPatView = true;
            }
            return keyPatView;
        }

        /// <summary>
        /// Orders user-defined rows by display code in keypad view, by address for address-showing
        /// devices, and otherwise by the index and subindex columns through TwoColumnComparer.
        /// </summary>
        private void SortItems()
        {
            if (this.grid.Rows.Count > 0)
            {
                if (this.IsKeypad())
                {
                    this.grid.Sort(this.grid.Columns["colDisplayCode"], ListSortDirection.Ascending);
                    var row = this.grid.Rows[0];
                    // DataGridView throws when CurrentCell is set to a cell in a hidden column, so
                    // the visibility check guards the assignment.
                    if (row.Cells["colDisplayCode"].Visible == true)
                        this.grid.CurrentCell = row.Cells["colDisplayCode"];
                }
                else if (this.ShowAddress)
                {
                    this.grid.Sort(this.grid.Columns["colAddress"], ListSortDirection.Ascending);
                    var row = this.grid.Rows[0];
                    if (row.Cells["colAddress"].Visible == true)
                        this.grid.CurrentCell = row.Cells["colAddress"];
                }
                else
                {
                    TwoColumnComparer comparer = new TwoColumnComparer(this.colIndex.Name, this.colSubIndex.Name);
                    this.grid.Sort(comparer);
                }
            }
        }

        private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Drops the device reference and unsubscribes from configuration changes before the base
        /// class releases the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.Device = null;
                this.components.Dispose();
            }
            if (disposing && this.Configuration != null)
            {
                this.Configuration.ConfigurationValueChanged -= Configuration_ConfigurationValueChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the grid is read-only with full-row selection and no user-added
        /// or user-deleted rows, and its column order is the one Initialize and
        /// AddUserDefinedParameter fill by position.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterSelectionForm));
            this.panelLeft = new Panel();
            this.parameterSelection = new ParameterSelectionControl();
            this.label1 = new Label();
            this.panelMiddle = new Panel();
            this.buttonDoubleLeft = new Button();
            this.buttonDown = new Button();
            this.buttonUp = new Button();
            this.buttonLeft = new Button();
            this.buttonRight = new Button();
            this.panelRight = new Panel();
            this.grid = new DataGridView();
            this.toolStrip = new ToolStrip();
            this.tsbImport = new ToolStripButton();
            this.tsbExport = new ToolStripButton();
            this.label2 = new Label();
            this.panelBottom = new Panel();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.openFileDialog = new OpenFileDialog();
            this.saveFileDialog = new SaveFileDialog();
            this.splitContainer1 = new SplitContainer();
            this.colPosition = new DataGridViewTextBoxColumn();
            this.colAddress = new DataGridViewTextBoxColumn();
            this.colIndex = new DataGridViewTextBoxColumn();
            this.colSubIndex = new DataGridViewTextBoxColumn();
            this.colDisplayCode = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colLength = new DataGridViewTextBoxColumn();
            this.panelLeft.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((ISupportInitialize)(this.grid)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.parameterSelection);
            this.panelLeft.Controls.Add(this.label1);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            // 
            // parameterSelection
            // 
            resources.ApplyResources(this.parameterSelection, "parameterSelection");
            this.parameterSelection.MultipleSelect = true;
            this.parameterSelection.Name = "parameterSelection";
            this.parameterSelection.ShowButtons = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.buttonDoubleLeft);
            this.panelMiddle.Controls.Add(this.buttonDown);
            this.panelMiddle.Controls.Add(this.buttonUp);
            this.panelMiddle.Controls.Add(this.buttonLeft);
            this.panelMiddle.Controls.Add(this.buttonRight);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // 
            // buttonDoubleLeft
            // 
            resources.ApplyResources(this.buttonDoubleLeft, "buttonDoubleLeft");
            this.buttonDoubleLeft.Image = Properties.Resources.doubleLeft;
            this.buttonDoubleLeft.Name = "buttonDoubleLeft";
            this.buttonDoubleLeft.UseVisualStyleBackColor = true;
            this.buttonDoubleLeft.Click += new EventHandler(this.buttonDoubleLeft_Click);
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Image = Properties.Resources.down_32x32;
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Image = Properties.Resources.up_32x32;
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            // 
            // buttonLeft
            // 
            resources.ApplyResources(this.buttonLeft, "buttonLeft");
            this.buttonLeft.Image = Properties.Resources.left_32x32;
            this.buttonLeft.Name = "buttonLeft";
            this.buttonLeft.UseVisualStyleBackColor = true;
            this.buttonLeft.Click += new EventHandler(this.buttonLeft_Click);
            // 
            // buttonRight
            // 
            resources.ApplyResources(this.buttonRight, "buttonRight");
            this.buttonRight.Image = Properties.Resources.right_32x32;
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.Click += new EventHandler(this.buttonRight_Click);
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.grid);
            this.panelRight.Controls.Add(this.toolStrip);
            this.panelRight.Controls.Add(this.label2);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.BackgroundColor = SystemColors.Window;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.colPosition,
            this.colAddress,
            this.colIndex,
            this.colSubIndex,
            this.colDisplayCode,
            this.colName,
            this.colLength});
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.KeyUp += new KeyEventHandler(this.grid_KeyUp);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.tsbImport,
            this.tsbExport});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = ToolStripRenderMode.System;
            this.toolStrip.Stretch = true;
            // 
            // tsbImport
            // 
            this.tsbImport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbImport.Image = Properties.Resources.import_32x32;
            resources.ApplyResources(this.tsbImport, "tsbImport");
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Click += new EventHandler(this.tsbImport_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbExport.Image = Properties.Resources.export_32x32;
            resources.ApplyResources(this.tsbExport, "tsbExport");
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Click += new EventHandler(this.tsbExport_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panelLeft);
            this.splitContainer1.Panel2.Controls.Add(this.panelRight);
            this.splitContainer1.Panel2.Controls.Add(this.panelMiddle);
            // 
            // colPosition
            // 
            resources.ApplyResources(this.colPosition, "colPosition");
            this.colPosition.Name = "colPosition";
            this.colPosition.ReadOnly = true;
            // 
            // colAddress
            // 
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            // 
            // colIndex
            // 
            resources.ApplyResources(this.colIndex, "colIndex");
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            // 
            // colSubIndex
            // 
            resources.ApplyResources(this.colSubIndex, "colSubIndex");
            this.colSubIndex.Name = "colSubIndex";
            this.colSubIndex.ReadOnly = true;
            // 
            // colDisplayCode
            // 
            resources.ApplyResources(this.colDisplayCode, "colDisplayCode");
            this.colDisplayCode.Name = "colDisplayCode";
            this.colDisplayCode.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colLength
            // 
            resources.ApplyResources(this.colLength, "colLength");
            this.colLength.Name = "colLength";
            this.colLength.ReadOnly = true;
            // 
            // ParameterSelectionForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterSelectionForm";
            this.ShowInTaskbar = false;
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.panelMiddle.ResumeLayout(false);
            this.panelMiddle.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            ((ISupportInitialize)(this.grid)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;
        private Panel panelLeft;
        private Panel panelMiddle;
        private Panel panelRight;
        private Label label1;
        private DataGridView grid;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Label label2;
        private Button buttonDown;
        private Button buttonUp;
        private Button buttonLeft;
        private Button buttonRight;
        private ParameterSelectionControl parameterSelection;
        private ToolStrip toolStrip;
        private ToolStripButton tsbImport;
        private ToolStripButton tsbExport;
        private Panel panelBottom;
        private Button buttonCancel;
        private Button buttonOK;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private Button buttonDoubleLeft;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Holds each fixed slot's 1-based number as a boxed int, which GetPosition casts back and
        /// buttonDoubleLeft_Click sorts by.
        /// </summary>
        private DataGridViewTextBoxColumn colPosition;
        private DataGridViewTextBoxColumn colAddress;
        private DataGridViewTextBoxColumn colIndex;
        private DataGridViewTextBoxColumn colSubIndex;
        private DataGridViewTextBoxColumn colDisplayCode;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colLength;
    }
}
