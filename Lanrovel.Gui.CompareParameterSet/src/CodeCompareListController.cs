/*
 * Builds a nine-column grid that compares parameters keyed by code and subcode, and fills one row
 * per compared parameter from its actual and reference value. CreateColumns rebuilds the columns
 * and keeps them in fields. InitializeRow, GetValueCell, GetIconCell and SetColumnsWidth then find
 * cells through those fields' Index, so CreateColumns has to run on the grid first. Each row is
 * first painted entirely in the read-only color, and later steps switch single cells to the
 * editable color based on the row's takeover and writable flags. The last column takes whatever
 * width the other columns leave.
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
    /// columns show code and subcode.
    /// </summary>
    public class CodeCompareListController : ParameterListControllerBase
    {
        #region Constants

        /// <summary>
        /// Width of the icon column
        /// </summary>
        private const int ColumnWidthIcon = 25;
        /// <summary>
        /// Width of the code column
        /// </summary>
        private const int ColumnWidthCode = 80;
        /// <summary>
        /// Width of the sub code column
        /// </summary>
        private const int ColumnWidthSubCode = 80;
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
        /// Code column
        /// </summary>
        private DataGridViewColumn codeColumn;
        /// <summary>
        /// Subcode column
        /// </summary>
        private DataGridViewColumn subCodeColumn;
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
        /// Reference unit of the parameter
        /// </summary>
        private DataGridViewColumn unitRefColumn;

        #endregion

        /// <summary>
        /// Discards any existing columns and recreates every one, so a second call replaces the
        /// stored column fields with new instances. The order of the Add calls fixes each column's
        /// Index, which all other methods use to address cells.
        /// </summary>
        public override void CreateColumns(DataGridView dataGridView)
        {
            var codeGridView = dataGridView;



            // Cleanup
            codeGridView.Columns.Clear();

            // icon column
            this.iconColumn = new DataGridViewImageColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthIcon,

                // Allows to to show the row header icon when column is hidden
                DefaultCellStyle = { NullValue = null }
            };
            // Added first, so the icon column gets index 0. In this controller it is not sortable.
            codeGridView.Columns.Add(this.iconColumn);

            // code column
            this.codeColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Code,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthCode
            };
            codeGridView.Columns.Add(this.codeColumn);

            //sub code column
            this.subCodeColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Subcode,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthSubCode
            };
            codeGridView.Columns.Add(this.subCodeColumn);

            // name of parameter column
            this.nameColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Name,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthName
            };
            codeGridView.Columns.Add(this.nameColumn);

            // value of parameter column
            this.valueColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Value,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthValue
            };
            codeGridView.Columns.Add(this.valueColumn);

            // Unit column
            this.unitColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthUnit
            };
            // The unit column is added right after the value column, so it sits between value and
            // takeover even though its field is declared after the reference value field.
            codeGridView.Columns.Add(this.unitColumn);

            //Take over column
            this.takeoverColumn = new DataGridViewCheckBoxColumn
            {
                Name = string.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                Width = CodeCompareListController.ColumnWidthTakeover
            };
            // The takeover check box is the only column not marked ReadOnly at column level, so
            // InitializeRow decides per cell whether it can be ticked.
            codeGridView.Columns.Add(this.takeoverColumn);

            //reference value of parameter comlumn
            this.referenceValueColumn = new DataGridViewTextBoxColumn
            {
                Name = Resx.Resources.ReferenceValue,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthReferenceValue
            };
            codeGridView.Columns.Add(this.referenceValueColumn);

            //Unit column
            this.unitRefColumn = new DataGridViewTextBoxColumn
            {

                Name = Resx.Resources.Unit,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                SortMode = DataGridViewColumnSortMode.Automatic,
                ReadOnly = true,
                Width = CodeCompareListController.ColumnWidthRefUnit
            };
            // Added last; SetColumnsWidth stretches this column to fill the remaining width.
            codeGridView.Columns.Add(this.unitRefColumn);
        }

        /// <summary>
        /// Fills one row from the row's comparison set. Code, subcode and name come from the actual
        /// value, or from the reference value when there is none, so at least one of the two must
        /// be non-null or reading param.Parameter fails. Background colors are set in several
        /// passes, and later assignments overwrite earlier ones.
        /// </summary>
        public override void InitializeRow(DataGridViewRow row, Row parameterRow)
        {
            // Start from an all read-only background. Only the branches below switch single cells
            // to the editable color, so any cell they don't touch keeps the read-only color.
            foreach (DataGridViewCell cell in row.Cells)
            {
                cell.Style.BackColor = Colors.OfflineReadOnlyValue;
            }

            //Icon
            if(parameterRow.CompareParameterSet.InfoIconShow)
            {
                // Without the flag the icon cell keeps a null value, which the column's null
                // NullValue shows as no image.
                row.Cells[this.iconColumn.Index].Value = Resx.Resources.ic_warning4_16x16;
            }

            //Code
            var param = parameterRow.CompareParameterSet.ActualValue;
            // Falls back to the reference value so that a parameter present only in the reference
            // still gets code, subcode and name.
            if (param == null) param = parameterRow.CompareParameterSet.ReferenceValue;
            // ICodeParameter is tested first and the index test is an else branch, so a parameter
            // implementing both interfaces shows its code.
            if (param.Parameter is ICodeParameter)
            {
                var codeParam = (ICodeParameter)param.Parameter;
                row.Cells[this.codeColumn.Index].Value = codeParam.Code;
            }
            else if (param.Parameter is IIndexParameter)
            {
                var indexParam = (IIndexParameter)param.Parameter;
                // The index is shown as uppercase hexadecimal padded to four digits. For example,
                // 26 gives 0x001A and 4096 gives 0x1000, and wider values keep all their digits.
                row.Cells[this.codeColumn.Index].Value = string.Format(CultureInfo.InvariantCulture, @"0x{0:X4}", indexParam.Index);
            }

            //SubCode
            if (param.Parameter is ICodeParameter)
            {
                var codeParam = (ICodeParameter)param.Parameter;
                // Same precedence as the code column. The subindex is stored as a raw value,
                // without hex formatting.
                row.Cells[this.subCodeColumn.Index].Value = codeParam.SubCode;
            }
            else if (param.Parameter is IIndexParameter)
            {
                var indexParam = (IIndexParameter)param.Parameter;
                row.Cells[this.subCodeColumn.Index].Value = indexParam.SubIndex;
            }

            //Name
            row.Cells[this.nameColumn.Index].Value = param.Parameter.DisplayName;

            //Take over
            if (parameterRow.CompareParameterSet.TakeoverShow)
            {
                // A disabled takeover leaves the check box read-only, read-only colored and
                // without a value, so TakeoverSelected is not shown.
                if (parameterRow.CompareParameterSet.TakeoverDisable)
                {
                    row.Cells[this.takeoverColumn.Index].ReadOnly = true;
                }
                else
                {
                    row.Cells[this.takeoverColumn.Index].Style.BackColor = Colors.OfflineValue;
                    // Only an enabled takeover carries the selection state into the check box.
                    row.Cells[this.takeoverColumn.Index].Value = parameterRow.CompareParameterSet.TakeoverSelected;
                }
            }
            else
            {
                row.Cells[this.takeoverColumn.Index].ReadOnly = true;
            }

            //Value
            if (parameterRow.CompareParameterSet.ActualValue != null)
            {
                row.Cells[this.unitColumn.Index].Value = parameterRow.CompareParameterSet.ActualValue.Parameter.Unit;
                row.Cells[this.valueColumn.Index].Value = parameterRow.CompareParameterSet.ActualValue.ValueText;
                // Editable color when takeover is shown and enabled, read-only color when it is
                // hidden. When shown but disabled, the color is left as set by the first loop. For
                // writable parameters the last pass overrides this choice.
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
                // Without an actual value the value cell is cleared, and the unit cell is left
                // unset.
                row.Cells[this.valueColumn.Index].Value = null;
            }

            //ReferenceValue
            if (parameterRow.CompareParameterSet.ReferenceValue != null)
            {
                row.Cells[this.referenceValueColumn.Index].Value =
                parameterRow.CompareParameterSet.ReferenceValue.ValueText;
                // The reference unit is read from the reference value's own parameter, so it can
                // differ from the unit next to the actual value.
                row.Cells[this.unitRefColumn.Index].Value = parameterRow.CompareParameterSet.ReferenceValue.Parameter.Unit;
            }
            else
            {
                row.Cells[this.referenceValueColumn.Index].Value = null;
            }

            //Read only or not
            if (parameterRow.CompareParameterSet.WritableParameter)
            {
                // For writable parameters, the value and reference cells get the editable color
                // whenever they hold a value, replacing the takeover-based color chosen above. For
                // example, writable with takeover shown but disabled and an actual value present
                // ends in OfflineValue.
                if (parameterRow.CompareParameterSet.ActualValue == null)
                {
                    row.Cells[this.valueColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
                }
                else
                {
                    row.Cells[this.valueColumn.Index].Style.BackColor = Common.Colors.OfflineValue;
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
                // For non-writable parameters only the reference cell is forced to the read-only
                // color; the value cell keeps the color from the value step.
                row.Cells[this.referenceValueColumn.Index].Style.BackColor = Colors.OfflineReadOnlyValue;
            }
        }

        /// <summary>
        /// Returns -1 until CreateColumns has created the takeover column.
        /// </summary>
        public override int TakeoverColumnIndex()
        {
            if (this.takeoverColumn == null) return -1;
            return this.takeoverColumn.Index;
        }

        /// <summary>
        /// A null row gives null. A non-null row needs CreateColumns to have run, because
        /// valueColumn is used without a null check.
        /// </summary>
        protected override DataGridViewCell GetValueCell(DataGridViewRow row)
        {
            if (row == null) return null;
            return row.Cells[valueColumn.Index];
        }

        /// <summary>
        /// Same rule as GetValueCell: null for a null row, otherwise iconColumn must already exist.
        /// </summary>
        protected override DataGridViewCell GetIconCell(DataGridViewRow row)
        {
            if (row == null) return null;
            return row.Cells[this.iconColumn.Index];
        }

        /// <summary>
        /// Gives the reference unit column the width left over by the grid. It reads the current
        /// widths of the other eight columns, not the constants.
        /// </summary>
        public override void SetColumnsWidth(DataGridView dataGridView)
        {
            // With default widths the fixed columns take 25+80+80+200+150+25+150+50 = 760, so a
            // grid 1000 wide leaves 1000 - 760 - 3 = 237 for the last column.
            int widthSum = dataGridView.Width - this.iconColumn.Width - this.codeColumn.Width - this.subCodeColumn.Width - this.nameColumn.Width - this.valueColumn.Width - this.takeoverColumn.Width - this.referenceValueColumn.Width - this.unitColumn.Width - 3;
            // Clamped to 50. A grid 780 wide (780 - 763 = 17) still gets a 50-wide last column,
            // which makes the columns wider in total than the grid.
            if (widthSum < 50) widthSum = 50;
            dataGridView.Columns[this.unitRefColumn.Index].Width = widthSum;
        }
    }
}
