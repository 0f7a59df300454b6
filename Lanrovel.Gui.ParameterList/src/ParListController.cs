/*
 * Fills a DataGridView with parameter rows. CreateColumns adds six columns in a fixed order and
 * keeps each one in a property, and every later member finds its cells through those columns'
 * indexes, so CreateColumns must run first. For index parameters, each row shows the address,
 * display code, unit and the value taken from the offline device source. The keypad layout hides
 * the address column and sorts the rows by display code once they exist.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterList.Properties;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Gui.ParameterList
{
    public class ParListController : ParameterListControllerBase
    {
        private IIndexParameterManager parameterManager;

        public ParListController()
        {
            IsKeypadView = false;
        }

        public ParListController(bool isKeypadView)
        {
            IsKeypadView = isKeypadView;
        }

        protected bool IsKeypadView { get; }

        /// <summary>
        /// CreateColumns sets these; until then they are null, and GetValueCell and GetIconCell
        /// return null in that state.
        /// </summary>
        protected DataGridViewColumn IconColumn { get; set; }
        protected DataGridViewColumn AddressColumn { get; set; }
        protected DataGridViewColumn ParColumn { get; set; }
        protected DataGridViewColumn NameColumn { get; set; }
        protected DataGridViewColumn ValueColumn { get; set; }
        protected DataGridViewColumn UnitColumn { get; set; }

        #region Service Dependencies

        /// <summary>
        /// Gets or sets the index parameter manager.
        /// </summary>
        /// <value>
        /// The <see cref="IIndexParameterManager"/>.
        /// </value>
        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            // While the field is null, this getter calls SystemManager.InjectServices on this
            // instance and then returns the field, which can still be null if no injection set it.
            get
            {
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

        #endregion

        public override void CreateColumns(DataGridView dataGridView)
        {
            IconColumn = new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 20
            };
            dataGridView.Columns.Add(IconColumn);
            // This is set after the column is added: a null NullValue makes an image cell with no
            // image draw nothing, instead of the image column's default placeholder.
            IconColumn.DefaultCellStyle.NullValue = null;

            // In keypad view this column is hidden but still added, so the column indexes are the
            // same in both layouts.
            AddressColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.Address,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 80,
                Visible = !IsKeypadView
            };
            dataGridView.Columns.Add(AddressColumn);

            ParColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.DisplayCode,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 100
            };
            dataGridView.Columns.Add(ParColumn);

            NameColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.Name,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = true,
                Width = 200
            };
            dataGridView.Columns.Add(NameColumn);

            // ParameterValueColumn makes each cell a ParameterValueCell, which shows the value's
            // ValueText and edits through its own control; InitializeRow can still lock this cell
            // row by row.
            ValueColumn = new ParameterValueColumn
            {
                Name = Resources.Value,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                ReadOnly = false,
                SortMode = DataGridViewColumnSortMode.NotSortable, // Sorting by Value column is useless
                Width = 300
            };
            dataGridView.Columns.Add(ValueColumn);

            // Fill mode lets the unit column take whatever width the fixed-width columns leave
            // over.
            UnitColumn = new DataGridViewTextBoxColumn
            {
                Name = Resources.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true,
                Width = 50
            };
            dataGridView.Columns.Add(UnitColumn);
        }

        public override void InitializeRow(DataGridViewRow row, IParameter parameter)
        {
            foreach (var cell in row.Cells)
            {
                ((DataGridViewCell) cell).Style.BackColor = Colors.OfflineReadOnlyValue;
            }

            row.Cells[NameColumn.Index].Value = parameter.DisplayName;
            // The value cell is editable only when the parameter's attributes grant write access.
            row.Cells[ValueColumn.Index].ReadOnly = !parameter.Attributes.HasWriteAccess();

            var indexParameter = parameter as IIndexParameter;
            // A parameter that is not an IIndexParameter keeps only its name and background
            // colour; its address, display code, unit and value stay empty.
            if (indexParameter == null) return;
            row.Cells[AddressColumn.Index].Value = indexParameter.Id.IdString;
            row.Cells[ParColumn.Index].Value = indexParameter.DisplayCode;
            row.Cells[UnitColumn.Index].Value = parameter.Unit;

            // The shown value comes from the offline device data source, not from a read of a live
            // device.
            this.ShowValue(row, this.ParameterManager.Read(parameter, ParameterValueDataSource.OfflineDevice));
        }

        #region Edit

        public override int EditColumnIndex
        {
            get { return this.ValueColumn.Index; }
        }

        protected override DataGridViewCell GetValueCell(DataGridViewRow row)
        {
            if (row == null || this.ValueColumn == null)
            {
                return null;
            }

            return row?.Cells[this.ValueColumn.Index];
        }

        protected override DataGridViewCell GetIconCell(DataGridViewRow row)
        {
            if (row == null || this.IconColumn == null)
            {
                return null;
            }

            return row?.Cells[this.IconColumn.Index];
        }

        #endregion

        #region Search
        /// <summary>
        /// Overridden: gets string of values for search
        /// </summary>
        /// <param name="parameter"><see cref="IParameter"/></param>
        /// <returns>Array of string</returns>
        public override System.Collections.Generic.IEnumerable<string> GetSearchTexts(IParameter parameter)
        {
            // A null parameter gives an empty list, never null.
            var list = new System.Collections.Generic.List<string>();
            if (parameter == null)
            {
                return list;
            }

            // Add parameter texts (Id, Name, Unit, ...)
            list.AddRange(base.GetSearchTexts(parameter));

            // Add Par specific texts (0x<Index>:<SubIndex> like 0x2030:5 (=without subindex array 0), DisplayCode
            var par = parameter as IIndexParameter;
            if (par == null)
            {
                return list;
            }
            // For example, Index 0x2030 and SubIndex 5 give "0x2030:5": X prints the index in
            // upper-case hex, and the sub index stays decimal.
            list.Add(string.Format(CultureSettings.RegionalSettings, "0x{0:X}:{1}", par.Index, par.SubIndex));
            if (!string.IsNullOrEmpty(par.DisplayCode))
            {
                list.Add(par.DisplayCode);
            }
            return list;
        }
        #endregion

        #region Initialize after rows created

        /// <summary>
        /// Notifies after rows created.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public override void AfterRowsCreated(DataGridView grid)
        {
            // The base handling runs first; only in keypad view are the rows then reordered by the
            // display code column in ascending order.
            base.AfterRowsCreated(grid);

            if (this.IsKeypadView)
            {
                // Sort by Par (for example: P1.17 P1.18 P2.19)
                // Arguments: the column to sort by, and the direction to sort in.
                grid.Sort(this.ParColumn, ListSortDirection.Ascending);
            }
        }

        #endregion
    }
}
