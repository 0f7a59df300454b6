/*
 * Builds and runs a six-column DataGridView layout for index parameters: icon, hexadecimal index,
 * subindex, name, editable value and unit. CreateColumns must run first, because it stores the
 * grid, creates every column and hooks the custom sort handler. InitializeRow, EditColumnIndex,
 * UnitColumnInvisible, the cell getters and the sort code all find their cells through those
 * column objects. Rows are filled from an IParameter, and for index parameters the cached value is
 * read through the parameter manager and handed to ShowValue. Search texts extend the base ones
 * with an index and subindex string.
 */
namespace Lanrovel.Gui.ParameterList
{
    #region using

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Gui.ParameterList.Properties;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Unity;

    #endregion using

    /// <summary>
    /// Controller for collecting information and layout for index parameter execution
    /// </summary>
    public class IndexListController : ParameterListControllerBase
    {
        /// <summary>
        /// Set by CreateColumns; UnitColumnInvisible and the sort code dereference it, so they need
        /// CreateColumns to have run first.
        /// </summary>
        private DataGridView grid;
        /// <summary>
        /// Backing field for ParameterManager, filled by its setter or by the lazy injection in the
        /// getter.
        /// </summary>
        private IIndexParameterManager parameterManager;

        #region Property

        /// <summary>Gets or sets icon column.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected DataGridViewColumn IconColumn { get; set; }

        /// <summary>Gets or sets sub index column.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected DataGridViewColumn SubIndexColumn { get; set; }

        /// <summary>Gets or sets index column.</summary>
        protected DataGridViewColumn IndexColumn { get; set; }

        /// <summary>Gets or sets name column.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected DataGridViewColumn NameColumn { get; set; }

        /// <summary>Gets or sets value column.</summary>
        protected DataGridViewColumn ValueColumn { get; set; }

        /// <summary>Gets or sets unit column.</summary>
        protected DataGridViewColumn UnitColumn { get; set; }

        /// <summary>Gets or sets the parameter manager.</summary>
        /// <value>The parameter manager.</value>
        [Dependency]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        
        public IIndexParameterManager ParameterManager
        {
            get
            {
                // On first read with nothing assigned, injection into this instance is requested,
                // and the getter returns whatever the field holds afterwards.
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }
            set
            {
                this.parameterManager = value;
            }
        }

        #endregion Property

        #region Methods

        /// <summary>
        /// Create all columns for showing parameter list
        /// </summary>
        /// <param name="dataGridView">grid used for showing elements</param>
        public override void CreateColumns(DataGridView dataGridView)
        {
            // Kept for later use by UnitColumnInvisible and the sort handlers, which need the rows
            // and columns of this exact grid.
            this.grid = dataGridView;

            // The order of the Add calls below sets display order and the Index of each column
            // (icon, index, subindex, name, value, unit), which every later cell lookup relies on.
            this.IconColumn = new DataGridViewImageColumn
                              {
                                  Name = string.Empty,
                                  AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                  ReadOnly = true,
                                  Width = 20
                              };

            dataGridView.Columns.Add(this.IconColumn);

            // no default icons for this column
            this.IconColumn.DefaultCellStyle.NullValue = null;

            this.IndexColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.Index,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 45
            };

            dataGridView.Columns.Add(this.IndexColumn);

            this.SubIndexColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.SubIndex,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 30
            };

            dataGridView.Columns.Add(this.SubIndexColumn);

            this.NameColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.Name,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 200
            };

            dataGridView.Columns.Add(this.NameColumn);

            // Only the value column is editable and unsortable; InitializeRow can still lock
            // single value cells per row.
            this.ValueColumn = new ParameterValueColumn
                               {
                                   Name = Resources.Value,
                                   AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                   ReadOnly = false,
                                   SortMode = DataGridViewColumnSortMode.NotSortable,
                                   Width = 300
                               };

            dataGridView.Columns.Add(this.ValueColumn);

            this.UnitColumn = new DataGridViewTextBoxColumn
                              {
                                  Name = Resources.Unit,
                                  AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                                  ReadOnly = true,
                                  Width = 50
                              };

            dataGridView.Columns.Add(this.UnitColumn);

            // Only the index and subindex columns get custom ordering in the handler; other
            // columns keep the grid's default sorting.
            dataGridView.SortCompare += this.dataGridView_SortCompare;

        }

        /// <summary>
        /// Fill all cells for a given row (with no value!)
        /// </summary>
        /// <param name="row">current row</param>
        /// <param name="parameter">parameter for which the row should be initialized</param>
        public override void InitializeRow(DataGridViewRow row, IParameter parameter)
        {
            // Every cell, the value cell included, starts with the offline read-only background.
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = Colors.OfflineReadOnlyValue;
            }

            row.Cells[this.NameColumn.Index].Value      = parameter.DisplayName;

            // The value cell is writable only when the parameter's attributes grant write access.
            row.Cells[this.ValueColumn.Index].ReadOnly  = !parameter.Attributes.HasWriteAccess();

            var indexParameter = parameter as IIndexParameter;

            // Parameters that are not index parameters keep only name and access state; index,
            // subindex, unit and value stay empty.
            if (indexParameter == null)
            {
                return;
            }

            // X4 pads to at least four hex digits, so 0x10 shows as "0x0010" and 0x1A00 as
            // "0x1A00". Because the cell holds a string, this padding keeps string order equal to
            // numeric order up to 0xFFFF.
            row.Cells[this.IndexColumn.Index].Value     = string.Format(CultureSettings.RegionalSettings, "0x{0:X4}", indexParameter.Index);
            // Stored as the raw subindex value, not a string, so the index tiebreak in the sort
            // handler compares it through Comparer.Default as that type.
            row.Cells[this.SubIndexColumn.Index].Value  = indexParameter.SubIndex;
            row.Cells[this.UnitColumn.Index].Value      = parameter.Unit;

            // read value of parameter
            this.ShowValue(row, this.ParameterManager.Read(parameter, ParameterValueDataSource.Cache));
        }

        /// <summary>
        /// Gets the edit cell index.
        /// </summary>
        /// <value>edit cell index.</value>
        public override int EditColumnIndex
        {
            // The grid uses this to know which column holds the editable parameter value.
            get { return this.ValueColumn.Index; }
        }

        /// <summary>
        /// Indicates if the unit column was hidden.
        /// 
        /// When attached to visible state it hides or shows the column.
        /// </summary>
        public bool UnitColumnInvisible
        {
            // Inverts the column's Visible flag, so true means hidden.
            get { return !this.grid.Columns[this.UnitColumn.Index].Visible; }
            set { this.grid.Columns[this.UnitColumn.Index].Visible = !value; }
        }

        #region Implemented abstract members

        protected override DataGridViewCell GetValueCell(DataGridViewRow row)
        {
            // Returns null for a null row or before CreateColumns has created the column.
            if (row == null || this.ValueColumn == null)
            {
                return null;
            }

            return row?.Cells[this.ValueColumn.Index];
        }

        protected override DataGridViewCell GetIconCell(DataGridViewRow row)
        {
            if(row == null || this.IconColumn == null)
            {
                return null;
            }

            return row?.Cells[this.IconColumn.Index];
        }

        #endregion Implemented abstract members

        /// <summary>
        /// Gets a list of strings for filtering a parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// A list of strings for filtering a parameter.
        /// </returns>
        public override IEnumerable<string> GetSearchTexts(IParameter parameter)
        {
            // A null parameter yields an empty list, not null.
            var texts = new List<string>();

            if (parameter == null)
            {
                return texts;
            }

            texts.AddRange(base.GetSearchTexts(parameter));

            // Only ids of type IndexId add the extra text; any other id leaves just the base
            // texts.
            IndexId parameterId = parameter.Id as IndexId;

            if (parameterId == null)
            {
                return texts;
            }

            // No width on X here, so index 0x10 with subindex 1 gives "0x10:1", unlike the grid's
            // padded "0x0010". Index 0x1A00 with subindex 2 gives "0x1A00:2".
            texts.Add(string.Format(CultureSettings.RegionalSettings, "0x{0:X}:{1}", parameterId.Index, parameterId.SubIndex));

            return texts;
        }

        #endregion Methods

        #region Event handler

        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Index cells hold padded hex strings, so comparing them as strings orders them
            // numerically. Equal indexes then fall back to the subindex values: "0x2000" with
            // subindex 1 sorts before "0x2000" with subindex 3.
            if (e.Column == this.IndexColumn)
            {
                e.SortResult = Comparer.Default.Compare(e.CellValue1, e.CellValue2);
                if (e.SortResult == 0)
                {
                    // The event supplies only row positions, so the subindex cells are fetched
                    // from the stored grid.
                    DataGridViewRow row1 = this.grid.Rows[e.RowIndex1];
                    DataGridViewRow row2 = this.grid.Rows[e.RowIndex2];
                    e.SortResult = Comparer.Default.Compare(row1.Cells[this.SubIndexColumn.Index].Value, row2.Cells[this.SubIndexColumn.Index].Value);
                }
                // Setting Handled makes the grid use SortResult instead of its own comparison.
                e.Handled = true;
            }
            else if (e.Column == this.SubIndexColumn)
            {
                // Sorts by a key with the subindex first and the index second, so rows group by
                // subindex and are ordered by index within each group.
                e.SortResult = Comparer.Default.Compare(this.GetIndexSortString(e.RowIndex1), this.GetIndexSortString(e.RowIndex2));
                e.Handled = true;
            }
        }

        private string GetIndexSortString(int rowIndex)
        {
            // Both cells are read as invariant strings, so the key ignores their original types.
            DataGridViewRow row = this.grid.Rows[rowIndex];
            string index = Convert.ToString(row.Cells[this.IndexColumn.Index].Value, CultureInfo.InvariantCulture);
            // Padding to three digits keeps subindex order numeric: 5 becomes "005" and sorts
            // before "012", while plain "12" would sort before "5". An empty cell converts to an
            // empty string and pads to "000".
            string subIndex = Convert.ToString(row.Cells[this.SubIndexColumn.Index].Value, CultureInfo.InvariantCulture).PadLeft(3, '0');
            // Subindex 5 with index "0x1000" gives the key "005:0x1000".
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", subIndex, index);
        }
        #endregion Event Handler
    }
}
