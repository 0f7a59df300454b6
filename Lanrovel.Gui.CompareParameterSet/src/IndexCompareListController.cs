/*
 * Builds a nine-column grid that compares parameters keyed by index and subindex, and fills one
 * row per compared parameter from its actual and reference value. CreateColumns clears the grid,
 * hooks a custom sort for the icon column and stores each new column in a field. InitializeRow,
 * the cell getters and SetColumnsWidth then address cells through those fields, so CreateColumns
 * must run first. Row filling paints every cell read-only, then switches single cells to the
 * editable color according to the takeover and writable flags. The icon column sorts by whether a
 * warning icon is present, and the last column absorbs the leftover width.
 */
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// Overrides the column, row and cell hooks of ParameterListControllerBase for a grid whose key
    /// columns show index and subindex.
    /// </summary>
    public class IndexCompareListController : ParameterListControllerBase
    {
        #region Constants

        /// <summary>
        /// Width of the icon column
        /// </summary>
        private const int ColumnWidthIcon = 25;
        /// <summary>
        /// Width of the index column
        /// </summary>
        private const int ColumnWidthIndex = 80;
        /// <summary>
        /// Width of the sub index column
        /// </summary>
        private const int ColumnWidthSubIndex = 80;
        /// <summary>
        /// Width of the name column
        /// </summary>
        private const int ColumnWidthName = 200;
        /// <summary>
        /// Width of the value column
        /// </summary>
        private const int ColumnWidthValue = 150;
        /// <summary>
        /// Width of the takeover column
        /// </summary>
        private const int ColumnWidthTakeover = 25;
        /// <summary>
        /// Width of the reference value column
        /// </summary>
        private const int ColumnWidthReferenceValue = 150;
        /// <summary>
        /// Width of the unit column
        /// </summary>
        private const int ColumnWidthUnit = 50;
        /// <summary>
        /// Width of the reference unit column
        /// </summary>
        private const int ColumnWidthRefUnit = 50;

        #endregion

        #region Colunm fields

        /// <summary>
        /// Info column
        /// </summary>
        private DataGridViewColumn iconColumn;
        /// <summary>
        /// Index column
        /// </summary>
        private DataGridViewColumn indexColumn;
        /// <summary>
        /// Subindex column
        /// </summary>
        private DataGridViewColumn subIndexColumn;
        /// <summary>
        /// Name of the parameter column
        /// </summary>
        private DataGridViewColumn nameColumn;
        /// <summary>
        /// Value of the parameter
        /// </summary>
        private DataGridViewColumn valueColumn;
        /// <summary>
        /// Takeover check box
        /// </summary>
        private DataGridViewColumn takeoverColumn;
        /// <summary>
        /// Reference value of the parameter
        /// </summary>
        private DataGridViewColumn referenceValueColumn;
        /// <summary>
        /// Unit of the parameter
        /// </summary>
        private DataGridViewColumn unitColumn;
        /// <summary>
        /// ReferenceUnit of the parameter
        /// </summary>
        private DataGridViewColumn unitRefColumn;

        #endregion

        /// <summary>
        /// Recreates every column on each call, replacing the stored fields. The Add order fixes
        /// the Index used by every other method.
        /// </summary>
        public override void CreateColumns(DataGridView dataGridView)
        {
            var codeGridView = dataGridView;

            // Cleanup
            codeGridView.Columns.Clear();
            // Removing the handler before adding it keeps a single subscription of this
            // controller's handler when CreateColumns runs again on the same grid. Removing a
            // handler that was never added does nothing.
            codeGridView.SortCompare -= this.OnIconSortCompare;
            codeGridView.SortCompare += this.OnIconSortCompare;

            // icon column
            this.iconColumn = new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthIcon,

                // Allows to to show the row header icon when column is hidden
                DefaultCellStyle = { NullValue = null }
            };
            // Unlike the code-based controller, the icon column here is sortable, and
            // OnIconSortCompare supplies its ordering instead of comparing the images.
            codeGridView.Columns.Add(this.iconColumn);

            // index column
            this.indexColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Index,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthIndex
            };
            codeGridView.Columns.Add(this.indexColumn);

            //sub index column
            this.subIndexColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Subindex,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthSubIndex
            };
            codeGridView.Columns.Add(this.subIndexColumn);

            // name of parameter column
            this.nameColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Name,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthName
            };
            codeGridView.Columns.Add(this.nameColumn);

            // value of parameter column
            this.valueColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Value,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthValue
            };
            codeGridView.Columns.Add(this.valueColumn);

            // Unit column
            this.unitColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthUnit
            };
            // Added right after the value column, so unit appears between value and takeover.
            codeGridView.Columns.Add(this.unitColumn);

            //Take over column
            this.takeoverColumn = new DataGridViewCheckBoxColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Width = IndexCompareListController.ColumnWidthTakeover
            };
            // The only column without column-level ReadOnly; InitializeRow locks or unlocks its
            // cells one by one.
            codeGridView.Columns.Add(this.takeoverColumn);

            //reference value of parameter comlumn
            this.referenceValueColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.ReferenceValue,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthReferenceValue
            };
            codeGridView.Columns.Add(this.referenceValueColumn);

            //Unit column
            this.unitRefColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = IndexCompareListController.ColumnWidthRefUnit
            };
            // Added last, so SetColumnsWidth can stretch it to fill the remaining width.
            codeGridView.Columns.Add(this.unitRefColumn);
        }

        /// <summary>
        /// Fills one row from the row's comparison set. Index, subindex and name come from the
        /// actual value, or from the reference value when the actual value is null, so one of them
        /// must be set or reading param.Parameter fails. Colors are set in passes where later
        /// assignments win.
        /// </summary>
        public override void InitializeRow(DataGridViewRow row, Row parameterRow)
        {
            // Every cell starts in the read-only color, so cells not touched below stay read-only
            // colored.
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = Colors.OfflineReadOnlyValue;
            }

            //Icon
            if (parameterRow.CompareParameterSet.InfoIconShow)
            {
                // Without the flag the icon cell stays null. OnIconSortCompare relies on this null
                // to sort rows without a warning.
                row.Cells[this.iconColumn.Index].Value = Resx.Resources.ic_warning4_16x16;
            }

            //Index
            var param = parameterRow.CompareParameterSet.ActualValue;
            // The reference value stands in when there is no actual value, so rows present only in
            // the reference still show their key and name.
            if (param == null) param = parameterRow.CompareParameterSet.ReferenceValue;
            // The two interface checks are separate if statements. For a parameter implementing
            // both, the code branch runs second and its code overwrites the hex index.
            if (param.Parameter is IIndexParameter)
            {
                var indexParam = (IIndexParameter)param.Parameter;
                // Uppercase hex padded to four digits: an index of 26 gives 0x001A, and 4096 gives
                // 0x1000.
                row.Cells[this.indexColumn.Index].Value = string.Format(CultureInfo.InvariantCulture, @"0x{0:X4}", indexParam.Index); ;
            }
            if (param.Parameter is ICodeParameter)
            {
                var codeParam = (ICodeParameter)param.Parameter;
                row.Cells[this.indexColumn.Index].Value = codeParam.Code;
            }

            //SubIndex
            if (param.Parameter is IIndexParameter)
            {
                var indexParam = (IIndexParameter)param.Parameter;
                // The subindex goes in unformatted. As with the index, a code parameter's subcode
                // overwrites it when both interfaces apply.
                row.Cells[this.subIndexColumn.Index].Value = indexParam.SubIndex;
            }
            if (param.Parameter is ICodeParameter)
            {
                var codeParam = (ICodeParameter)param.Parameter;
                row.Cells[this.subIndexColumn.Index].Value = codeParam.SubCode;
            }

            //Name
            row.Cells[this.nameColumn.Index].Value = param.Parameter.DisplayName;

            //Take over
            if (parameterRow.CompareParameterSet.TakeoverShow)
            {
                // A disabled takeover locks the check box and leaves it without a value and in the
                // read-only color.
                if (parameterRow.CompareParameterSet.TakeoverDisable)
                {
                    row.Cells[this.takeoverColumn.Index].ReadOnly = true;
                }
                else
                {
                    row.Cells[this.takeoverColumn.Index].Style.BackColor = Colors.OfflineValue;
                    // Only here does the check box receive TakeoverSelected and the editable
                    // color.
                    row.Cells[this.takeoverColumn.Index].Value = parameterRow.CompareParameterSet.TakeoverSelected;
                }
            }
            else
            {
                // A hidden takeover is locked as well.
                row.Cells[this.takeoverColumn.Index].ReadOnly = true;
            }

            //Value
            if (parameterRow.CompareParameterSet.ActualValue != null)
            {
                row.Cells[this.unitColumn.Index].Value = parameterRow.CompareParameterSet.ActualValue.Parameter.Unit;
                row.Cells[this.valueColumn.Index].Value = parameterRow.CompareParameterSet.ActualValue.ValueText;
                // Editable color for a shown and enabled takeover, read-only for a hidden one.
                // Shown but disabled keeps the color from the first loop. The writable pass below
                // can still replace this.
                if (parameterRow.CompareParameterSet.TakeoverShow && !parameterRow.CompareParameterSet.TakeoverDisable)
                {
                    row.Cells[this.valueColumn.Index].Style.BackColor = Colors.OfflineValue;
                }
                else if (!parameterRow.CompareParameterSet.TakeoverShow)
                {
                    row.Cells[this.valueColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
                }
            }
            else
            {
                // Without an actual value the value cell is cleared, and its unit cell is not
                // written.
                row.Cells[this.valueColumn.Index].Value = null;
            }

            //ReferenceValue
            if (parameterRow.CompareParameterSet.ReferenceValue != null)
            {
                row.Cells[this.referenceValueColumn.Index].Value =
                parameterRow.CompareParameterSet.ReferenceValue.ValueText;
                // The reference unit comes from the reference value's own parameter and can differ
                // from the actual value's unit.
                row.Cells[this.unitRefColumn.Index].Value = parameterRow.CompareParameterSet.ReferenceValue.Parameter.Unit;
            }
            else
            {
                row.Cells[this.referenceValueColumn.Index].Value = null;
            }

            //Read only or not
            if (parameterRow.CompareParameterSet.WritableParameter)
            {
                // For writable parameters each value cell is editable-colored exactly when it
                // holds a value, overriding the takeover-based color. For example, takeover hidden
                // but writable with an actual value ends in OfflineValue.
                if (parameterRow.CompareParameterSet.ActualValue == null)
                {
                    row.Cells[this.valueColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
                }
                else
                {
                    row.Cells[this.valueColumn.Index].Style.BackColor = Colors.OfflineValue;
                }
                if (!parameterRow.CompareParameterSet.TakeoverShow)
                {
                    row.Cells[this.takeoverColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
                }
                if (parameterRow.CompareParameterSet.ReferenceValue == null)
                {
                    row.Cells[this.referenceValueColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
                }
                else
                {
                    row.Cells[this.referenceValueColumn.Index].Style.BackColor = Colors.OfflineValue;
                }
            }
            else
            {
                // For non-writable parameters only the reference cell is reset to read-only; the
                // value cell keeps the color from the value step.
                row.Cells[this.referenceValueColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
            }
        }

        /// <summary>
        /// Orders the icon column by whether a row shows the warning icon.
        /// </summary>
        private void OnIconSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Comparisons in other columns return without setting Handled, so the grid applies its
            // default comparison there.
            if (e.Column != this.iconColumn) return;
            // Compares presence rather than images: false sorts before true, so in ascending order
            // rows without a warning come first. For example, a null first value against an icon
            // second gives -1, and two icons give 0.
            e.SortResult = (e.CellValue1 != null).CompareTo(e.CellValue2 != null);
            // Handled tells the grid to use SortResult instead of its own comparison.
            e.Handled = true;
        }

        /// <summary>
        /// Returns -1 while CreateColumns has not yet created the takeover column.
        /// </summary>
        public override int TakeoverColumnIndex()
        {
            if (this.takeoverColumn == null) return -1;
            return this.takeoverColumn.Index;
        }

        /// <summary>
        /// A null row gives null. Otherwise valueColumn must exist, since it is not null-checked.
        /// </summary>
        protected override DataGridViewCell GetValueCell(DataGridViewRow row)
        {
            if (row == null) return null;
            return row.Cells[valueColumn.Index];
        }

        /// <summary>
        /// A null row gives null. Otherwise iconColumn must already have been created.
        /// </summary>
        protected override DataGridViewCell GetIconCell(DataGridViewRow row)
        {
            if (row == null) return null;
            return row.Cells[this.iconColumn.Index];
        }

        /// <summary>
        /// Stretches the reference unit column over the width the other eight columns leave, using
        /// their current widths rather than the constants.
        /// </summary>
        public override void SetColumnsWidth(DataGridView dataGridView)
        {
            // With default widths the others sum to 760, so a grid 1000 wide leaves 1000 - 760 - 3
            // = 237.
            int widthSum = dataGridView.Width - this.iconColumn.Width - this.indexColumn.Width - this.subIndexColumn.Width - this.nameColumn.Width - this.valueColumn.Width - this.takeoverColumn.Width - this.referenceValueColumn.Width - this.unitColumn.Width - 3;
            // Never below 50. A grid 780 wide would give 17, which becomes 50, and the columns
            // then exceed the grid's width.
            if (widthSum < 50) widthSum = 50;
            dataGridView.Columns[this.unitRefColumn.Index].Width = widthSum;
        }
    }
}
